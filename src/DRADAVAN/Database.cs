using System;
using System.Data.OleDb;
using System.IO;

namespace DRADAVAN
{
	/// <summary>
	/// Opens Access logs and Excel workbooks through OLE DB and names the outcomes.
	/// </summary>
	public static class Database
	{
		/// <summary>
		/// The ACE OLE DB connection string for an Access (.mdb, .accdb) or Excel (.xlsx) file.
		/// </summary>
		internal static string ConnectionString_OLEDB(string theFilename)
		{
			string myString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};", theFilename);
			if (string.Equals(Path.GetExtension(theFilename), ".xlsx", StringComparison.OrdinalIgnoreCase))
				myString += "Extended Properties=\"Excel 12.0 Xml;HDR=YES\";";
			else
				myString += "Persist Security Info=False;";
			return myString;
		}

		/// <summary>
		/// Sets the connection string for the file and opens the connection.
		/// </summary>
		public static DatabaseError Open_Connection_OLEDB(OleDbConnection theConnection, string theFilename)
		{
			if (theConnection == null || string.IsNullOrEmpty(theFilename)) return DatabaseError.ArgumentError;
			try
			{
				theConnection.ConnectionString = ConnectionString_OLEDB(theFilename);
				theConnection.Open();
			}
			catch (Exception)
			{
				return DatabaseError.DataSourceError;
			}
			return DatabaseError.OK;
		}

		/// <summary>
		/// A readable text for each outcome, as shown in the status bar.
		/// </summary>
		public static string DatabaseError_Message(DatabaseError theDatabaseError)
		{
			switch (theDatabaseError)
			{
				case DatabaseError.OK: return "OK";
				case DatabaseError.ArgumentError: return "Missing or Invalid Argument";
				case DatabaseError.DataError: return "Data Error: No or Invalid Records";
				case DatabaseError.DataSetError: return "Data Set Could Not Be Loaded";
				case DatabaseError.DataSourceError: return "Data Source Could Not Be Opened";
				case DatabaseError.QueryError: return "Query Could Not Be Run";
				default: return "Unknown Database Error";
			}
		}
	}
}
