using System;
using System.Data;
using System.Data.OleDb;

namespace DRADAVAN
{
	/// <summary>
	/// Builds tables from schema workbooks and runs SQL commands.
	/// </summary>
	public static class Schema
	{
		/// <summary>
		/// An empty table with one column per schema row, in row order, named from theFieldNameColumn
		/// and typed by the .NET type named in theDataTypeColumn (e.g. System.Double).
		/// </summary>
		public static DatabaseError Create_TableSchema_from_ConfigFile(ref string theResult, ref DataTable theDataTable, string theFilename, string theTableName, string theFieldNameColumn, string theDataTypeColumn, string theUnitsColumn, string theTypeCodeColumn)
		{
			DataTable mySchemaTable = null;
			theDataTable = new DataTable();
			DatabaseError myErr = Adapter.Load_DataTable(ref theResult, ref mySchemaTable, theFilename, theTableName, "SELECT * FROM " + theTableName);
			if (myErr != DatabaseError.OK) return myErr;

			foreach (DataRow mySchemaRow in mySchemaTable.Rows)
			{
				string myName = mySchemaRow[theFieldNameColumn].ToString();
				Type myType = Type.GetType(mySchemaRow[theDataTypeColumn].ToString());
				if (myType == null)
				{
					theResult += string.Format("Unknown Data Type {0} for Field {1} in {2}\r\n", mySchemaRow[theDataTypeColumn], myName, theTableName);
					return DatabaseError.DataError;
				}
				theDataTable.Columns.Add(myName, myType);
			}
			return DatabaseError.OK;
		}

		/// <summary>
		/// Runs a non-query on an open connection: the rows affected, or -1 when it fails.
		/// </summary>
		public static int SQL_Command(OleDbConnection theConnection, string theSQL)
		{
			try
			{
				return new OleDbCommand(theSQL, theConnection).ExecuteNonQuery();
			}
			catch (Exception)
			{
				return -1;
			}
		}
	}
}
