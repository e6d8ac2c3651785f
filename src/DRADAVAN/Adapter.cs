using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DRADAVAN
{
	/// <summary>
	/// Loads query results from a log or workbook. Errors go into the result text and the returned
	/// DatabaseError.
	/// </summary>
	public static class Adapter
	{
		/// <summary>
		/// Fills the data set from the query. The adapter left behind has a command builder, so
		/// Update writes the filled table back.
		/// </summary>
		public static DatabaseError Load_DataSet(ref string theResult, ref DataSet theDataSet, ref OleDbDataAdapter theAdapter, string theFilename, string theQuery)
		{
			if (!File.Exists(theFilename))
			{
				theResult += string.Format("File Not Found: {0}\r\n", theFilename);
				return DatabaseError.DataSourceError;
			}

			OleDbConnection myConnection = new OleDbConnection();
			myConnection.ConnectionString = Database.ConnectionString_OLEDB(theFilename);
			theAdapter = new OleDbDataAdapter();
			theAdapter.SelectCommand = new OleDbCommand(theQuery, myConnection);
			new OleDbCommandBuilder(theAdapter);
			try
			{
				theAdapter.Fill(theDataSet);
			}
			catch (Exception myException)
			{
				theResult += string.Format("Query Failed: {0}: {1}\r\n", theQuery, myException.Message);
				return DatabaseError.QueryError;
			}
			return DatabaseError.OK;
		}

		/// <summary>
		/// Fills a table named theTableName from the query; it is left empty on an error.
		/// </summary>
		public static DatabaseError Load_DataTable(ref string theResult, ref DataTable theDataTable, string theFilename, string theTableName, string theQuery)
		{
			DataSet myDataSet = new DataSet();
			OleDbDataAdapter myAdapter = null;
			DatabaseError myErr = Load_DataSet(ref theResult, ref myDataSet, ref myAdapter, theFilename, theQuery);

			theDataTable = new DataTable();
			if (myDataSet.Tables.Count > 0)
			{
				theDataTable = myDataSet.Tables[0];
				myDataSet.Tables.Remove(theDataTable);
			}
			theDataTable.TableName = theTableName;
			return myErr;
		}

		/// <summary>
		/// The query's first row, or null when there is none or the file is missing.
		/// </summary>
		public static DatabaseError Load_DataRow_From_Database_Using_Query(ref string theResult, ref DataRow theDataRow, string theFilename, string theQuery)
		{
			DataTable myTable = null;
			DatabaseError myErr = Load_DataTable(ref theResult, ref myTable, theFilename, "", theQuery);

			theDataRow = (myTable.Rows.Count > 0) ? myTable.Rows[0] : null;
			if (myErr == DatabaseError.OK && theDataRow == null) myErr = DatabaseError.DataError;
			return myErr;
		}
	}
}
