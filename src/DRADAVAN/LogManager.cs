using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DRADAVAN
{
	/// <summary>
	/// Creates empty logs and tells log kinds apart by their tables.
	/// </summary>
	public static class LogManager
	{
		/// <summary>
		/// A new HRD5 log holding an empty TABLE_HRD_CONTACTS_V01 whose columns follow the HRD5
		/// schema workbook in its order, COL_PRIMARY_KEY an autonumber.
		/// </summary>
		public static DatabaseError Create_EmptyLog_HRD5(string theFilename)
		{
			string myResult = "";
			DataTable mySchema = null;
			string mySchemaFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_HRD5", true);
			string mySchemaTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_HRD5_QSO", true);
			DatabaseError myErr = Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref mySchema, mySchemaFilename, mySchemaTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
			if (myErr != DatabaseError.OK) return myErr;

			List<string> myColumns = new List<string>();
			foreach (DataColumn myColumn in mySchema.Columns)
			{
				string myType;
				if (myColumn.ColumnName == "COL_PRIMARY_KEY") myType = "COUNTER PRIMARY KEY";
				else if (myColumn.DataType == typeof(System.DateTime)) myType = "DATETIME";
				else if (myColumn.DataType == typeof(double)) myType = "DOUBLE";
				else if (myColumn.DataType == typeof(int)) myType = "INTEGER";
				else myType = "TEXT(255)";
				myColumns.Add(string.Format("[{0}] {1}", myColumn.ColumnName, myType));
			}

			OleDbConnection myConnection = new OleDbConnection();
			myErr = Database.Open_Connection_OLEDB(myConnection, theFilename);
			if (myErr != DatabaseError.OK) return myErr;
			int myCount = Schema.SQL_Command(myConnection, string.Format("CREATE TABLE [TABLE_HRD_CONTACTS_V01] ({0})", string.Join(", ", myColumns)));
			myConnection.Close();
			return (myCount < 0) ? DatabaseError.QueryError : DatabaseError.OK;
		}

		/// <summary>
		/// HRD5, PRIRENIA, N1MM or DXLAB from the log's QSO table, else UNKNOWN; ERROR when the
		/// log cannot be opened.
		/// </summary>
		public static LogType Get_LogType(string theFilename)
		{
			if (!File.Exists(theFilename)) return LogType.ERROR;

			OleDbConnection myConnection = new OleDbConnection();
			if (Database.Open_Connection_OLEDB(myConnection, theFilename) != DatabaseError.OK) return LogType.ERROR;

			List<string> myTables = new List<string>();
			try
			{
				foreach (DataRow myRow in myConnection.GetSchema("Tables").Rows) myTables.Add(myRow["TABLE_NAME"].ToString());
			}
			catch (System.Exception)
			{
				return LogType.ERROR;
			}
			finally
			{
				myConnection.Close();
			}

			if (myTables.Contains("TABLE_HRD_CONTACTS_V01")) return LogType.HRD5;
			if (myTables.Contains("QSO_LOG")) return LogType.PRIRENIA;
			if (myTables.Contains("DXLOG")) return LogType.N1MM;
			if (myTables.Contains("QSOs")) return LogType.DXLAB;
			return LogType.UNKNOWN;
		}
	}
}
