// Stand-in for the Access/Excel OLE DB engine (Microsoft.ACE.OLEDB.12.0 behind System.Data.OleDb),
// which cannot be had under Mono ("OleDb is not implemented"). Only the members the program calls.
// It hands on to Mono.Data.Sqlite: the connection string's Data Source picks the store.
//  - .mdb / .accdb: a SQLite database file at that path, read and written. Opening a missing file
//    creates it, as SQLite does; LogManager.Create_EmptyLog_HRD5 relies on that.
//  - .xlsx: read with ExcelDataReader and copied into an in-memory SQLite database, each sheet a
//    table named "<sheet>$" (as Excel's OLE DB names it), its first row the column names. A column
//    whose values are all dates is DATETIME, all numbers DOUBLE (REAL affinity; Mono.Data.Sqlite
//    reads a column declared REAL back as Single), else TEXT. Changes are not saved.
// Access SQL passes through unchanged except "#...#" date literals, which become quoted text in the
// form Mono.Data.Sqlite stores DateTime values ("yyyy-MM-dd HH:mm:ss", a fraction only when there is
// one), and the DDL word COUNTER, which becomes INTEGER PRIMARY KEY AUTOINCREMENT.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// A connection to an Access file or Excel workbook, held as a SQLite connection.
	/// </summary>
	public class OleDbConnection : DbConnection
	{
		private string m_ConnectionString = "";
		internal SqliteConnection m_Sqlite;

		public override string ConnectionString { get { return m_ConnectionString; } set { m_ConnectionString = value ?? ""; } }
		public override string Database { get { return ""; } }
		public override string DataSource { get { return new DbConnectionStringBuilder { ConnectionString = m_ConnectionString }.TryGetValue("Data Source", out object myValue) ? myValue.ToString() : ""; } }
		public override string ServerVersion { get { return m_Sqlite == null ? "" : m_Sqlite.ServerVersion; } }
		public override ConnectionState State { get { return m_Sqlite == null ? ConnectionState.Closed : m_Sqlite.State; } }

		/// <summary>
		/// Opens the file, or reads the workbook into a new in-memory database.
		/// </summary>
		public override void Open()
		{
			string myFilename = DataSource;
			if (string.Equals(Path.GetExtension(myFilename), ".xlsx", StringComparison.OrdinalIgnoreCase))
			{
				m_Sqlite = new SqliteConnection("Data Source=:memory:");
				m_Sqlite.Open();
				CopyWorkbook(myFilename);
			}
			else
			{
				m_Sqlite = new SqliteConnection("Data Source=" + myFilename);
				m_Sqlite.Open();
			}
		}

		public override void Close()
		{
			if (m_Sqlite != null) m_Sqlite.Dispose();
			m_Sqlite = null;
		}

		public override void ChangeDatabase(string theDatabaseName) { throw new NotSupportedException(); }
		protected override DbTransaction BeginDbTransaction(IsolationLevel theIsolationLevel) { return m_Sqlite.BeginTransaction(theIsolationLevel); }
		protected override DbCommand CreateDbCommand() { return new OleDbCommand("", this); }

		/// <summary>
		/// The schema collections of SQLite, e.g. "Tables" with TABLE_NAME and TABLE_TYPE.
		/// </summary>
		public override DataTable GetSchema(string theCollectionName) { return m_Sqlite.GetSchema(theCollectionName); }

		/// <summary>
		/// Copies every sheet into a table "&lt;sheet&gt;$", typed per column from its values.
		/// </summary>
		private void CopyWorkbook(string theFilename)
		{
			using (FileStream myStream = File.Open(theFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader myReader = ExcelReaderFactory.CreateOpenXmlReader(myStream))
			{
				do
				{
					List<object[]> myRows = new List<object[]>();
					while (myReader.Read())
					{
						object[] myRow = new object[myReader.FieldCount];
						for (int i = 0; i < myRow.Length; i++) myRow[i] = myReader.GetValue(i);
						myRows.Add(myRow);
					}
					if (myRows.Count <= 0) continue;

					object[] myHeader = myRows[0];
					List<string> myColumns = new List<string>();
					List<string> myParameters = new List<string>();
					for (int i = 0; i < myHeader.Length; i++)
					{
						bool isDate = true, isNumber = true;
						for (int r = 1; r < myRows.Count; r++)
						{
							object myValue = myRows[r][i];
							if (myValue == null || myValue is DBNull) continue;
							isDate &= myValue is DateTime;
							isNumber &= myValue is double || myValue is int || myValue is long || myValue is decimal;
						}
						string myType = isDate && !isNumber ? "DATETIME" : isNumber && !isDate ? "DOUBLE" : "TEXT";
						string myName = myHeader[i] == null ? "F" + (i + 1) : myHeader[i].ToString();
						myColumns.Add(string.Format("[{0}] {1}", myName, myType));
						myParameters.Add("@p" + i);
					}

					using (SqliteCommand myCommand = m_Sqlite.CreateCommand())
					{
						myCommand.CommandText = string.Format("CREATE TABLE [{0}$] ({1})", myReader.Name, string.Join(", ", myColumns));
						myCommand.ExecuteNonQuery();
						myCommand.CommandText = string.Format("INSERT INTO [{0}$] VALUES ({1})", myReader.Name, string.Join(", ", myParameters));
						for (int r = 1; r < myRows.Count; r++)
						{
							myCommand.Parameters.Clear();
							for (int i = 0; i < myHeader.Length; i++) myCommand.Parameters.AddWithValue("@p" + i, myRows[r][i] ?? DBNull.Value);
							myCommand.ExecuteNonQuery();
						}
					}
				} while (myReader.NextResult());
			}
		}
	}

	/// <summary>
	/// A command in Access SQL, run as SQLite SQL.
	/// </summary>
	public class OleDbCommand : DbCommand
	{
		private static readonly Regex c_DateLiteral = new Regex(@"#([^#\r\n]+)#");
		private static readonly Regex c_Counter = new Regex(@"\bCOUNTER(\s+PRIMARY\s+KEY)?\b", RegexOptions.IgnoreCase);

		private readonly SqliteCommand m_Sqlite = new SqliteCommand();
		private OleDbConnection m_Connection;

		public OleDbCommand(string theCommandText) { CommandText = theCommandText; }
		public OleDbCommand(string theCommandText, OleDbConnection theConnection) { CommandText = theCommandText; m_Connection = theConnection; }

		public override string CommandText { get; set; }
		public override int CommandTimeout { get { return m_Sqlite.CommandTimeout; } set { m_Sqlite.CommandTimeout = value; } }
		public override CommandType CommandType { get { return CommandType.Text; } set { } }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get { return m_Sqlite.UpdatedRowSource; } set { m_Sqlite.UpdatedRowSource = value; } }
		public new OleDbConnection Connection { get { return m_Connection; } set { m_Connection = value; } }
		protected override DbConnection DbConnection { get { return m_Connection; } set { m_Connection = (OleDbConnection)value; } }
		protected override DbParameterCollection DbParameterCollection { get { return m_Sqlite.Parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		public override void Cancel() { m_Sqlite.Cancel(); }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new SqliteParameter(); }

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior theBehavior) { return Ready().ExecuteReader(theBehavior); }
		public override int ExecuteNonQuery() { return Ready().ExecuteNonQuery(); }
		public override object ExecuteScalar() { return Ready().ExecuteScalar(); }

		/// <summary>
		/// Points the SQLite command at the open connection, with the text in SQLite's dialect.
		/// </summary>
		private SqliteCommand Ready()
		{
			if (m_Connection == null || m_Connection.m_Sqlite == null) throw new InvalidOperationException("The connection is not open.");
			m_Sqlite.Connection = m_Connection.m_Sqlite;
			m_Sqlite.CommandText = Translate(CommandText);
			return m_Sqlite;
		}

		/// <summary>
		/// "#2020-Mar-01 12:02:00#" (or any date the current culture reads) becomes
		/// '2020-03-01 12:02:00'; COUNTER becomes INTEGER PRIMARY KEY AUTOINCREMENT.
		/// </summary>
		private static string Translate(string theSQL)
		{
			string mySQL = c_DateLiteral.Replace(theSQL ?? "", delegate (Match theMatch)
			{
				DateTime myDate;
				if (!DateTime.TryParse(theMatch.Groups[1].Value, CultureInfo.CurrentCulture, DateTimeStyles.None, out myDate)) return theMatch.Value;
				return "'" + myDate.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
			});
			return c_Counter.Replace(mySQL, "INTEGER PRIMARY KEY AUTOINCREMENT");
		}
	}

	/// <summary>
	/// Fills data sets from a select command and writes rows back through the other three.
	/// </summary>
	public class OleDbDataAdapter : DbDataAdapter
	{
		public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
		public new OleDbCommand InsertCommand { get { return (OleDbCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
		public new OleDbCommand UpdateCommand { get { return (OleDbCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
		public new OleDbCommand DeleteCommand { get { return (OleDbCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }

		/// <summary>
		/// Raised before each row is written; a command builder supplies missing commands here.
		/// </summary>
		public event EventHandler<RowUpdatingEventArgs> RowUpdating;

		protected override void OnRowUpdating(RowUpdatingEventArgs theEvent)
		{
			if (RowUpdating != null) RowUpdating(this, theEvent);
		}
	}

	/// <summary>
	/// Supplies an adapter's insert, update and delete commands from its select command.
	/// </summary>
	public class OleDbCommandBuilder : DbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter theAdapter)
		{
			QuotePrefix = "[";
			QuoteSuffix = "]";
			DataAdapter = theAdapter;
		}

		protected override void ApplyParameterInfo(DbParameter theParameter, DataRow theRow, StatementType theStatementType, bool theWhereClause) { }
		protected override string GetParameterName(int theNumber) { return "@p" + theNumber; }
		protected override string GetParameterName(string theName) { return "@" + theName; }
		protected override string GetParameterPlaceholder(int theNumber) { return "@p" + theNumber; }

		protected override void SetRowUpdatingHandler(DbDataAdapter theAdapter)
		{
			// Called with the adapter being left (still DataAdapter) or the one being taken.
			if (theAdapter == DataAdapter) ((OleDbDataAdapter)theAdapter).RowUpdating -= Handle_RowUpdating;
			else ((OleDbDataAdapter)theAdapter).RowUpdating += Handle_RowUpdating;
		}

		private void Handle_RowUpdating(object theSender, RowUpdatingEventArgs theEvent) { RowUpdatingHandler(theEvent); }
	}
}
