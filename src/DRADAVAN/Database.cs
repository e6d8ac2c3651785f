using System;
using System.Data;
using System.Data.OleDb;

namespace DRADAVAN
{
	public static class Database
	{
		public static DatabaseError Open_Connection_OLEDB(OleDbConnection theConnection, string theFilename) { throw new NotImplementedException(); }
		public static string DatabaseError_Message(DatabaseError theDatabaseError) { throw new NotImplementedException(); }
	}

	public static class Adapter
	{
		public static DatabaseError Load_DataSet(ref string theResult, ref DataSet theDataSet, ref OleDbDataAdapter theAdapter, string theFilename, string theQuery) { throw new NotImplementedException(); }
		public static DatabaseError Load_DataTable(ref string theResult, ref DataTable theDataTable, string theFilename, string theTableName, string theQuery) { throw new NotImplementedException(); }
		public static DatabaseError Load_DataRow_From_Database_Using_Query(ref string theResult, ref DataRow theDataRow, string theFilename, string theQuery) { throw new NotImplementedException(); }
	}

	public static class Schema
	{
		public static DatabaseError Create_TableSchema_from_ConfigFile(ref string theResult, ref DataTable theDataTable, string theFilename, string theTableName, string theFieldNameColumn, string theDataTypeColumn, string theUnitsColumn, string theTypeCodeColumn) { throw new NotImplementedException(); }
		public static int SQL_Command(OleDbConnection theConnection, string theSQL) { throw new NotImplementedException(); }
	}

	public class SymbolTable
	{
		public SymbolTable(string theFilename, string theTableName, string theKeyField) { throw new NotImplementedException(); }
		public bool Contains(string theKey) { throw new NotImplementedException(); }
		public DataRow this[string theKey] { get { throw new NotImplementedException(); } }
		/// <summary>
		/// The loaded table, rows in sheet order (ADIF.CreateSection writes fields in this order).
		/// </summary>
		public DataTable Table { get { throw new NotImplementedException(); } }
	}

	public static class LogManager
	{
		public static DatabaseError Create_EmptyLog_HRD5(string theFilename) { throw new NotImplementedException(); }
		public static LogType Get_LogType(string theFilename) { throw new NotImplementedException(); }
	}
}
