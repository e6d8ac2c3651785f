using System.Collections.Generic;
using System.Data;

namespace DRADAVAN
{
	/// <summary>
	/// The rows of a workbook table keyed by one field. The first row of a repeated key wins, empty
	/// keys are skipped, and a missing file or table gives an empty table.
	/// </summary>
	public class SymbolTable
	{
		private readonly Dictionary<string, DataRow> m_Rows = new Dictionary<string, DataRow>();

		/// <summary>
		/// The loaded table, rows in sheet order.
		/// </summary>
		public DataTable Table { get; private set; }

		public SymbolTable(string theFilename, string theTableName, string theKeyField)
		{
			string myResult = "";
			DataTable myTable = null;
			Adapter.Load_DataTable(ref myResult, ref myTable, theFilename, theTableName, "SELECT * FROM " + theTableName);

			Table = myTable;
			foreach (DataRow myRow in myTable.Rows)
			{
				string myKey = myRow[theKeyField].ToString();
				if (myKey.Length > 0 && !m_Rows.ContainsKey(myKey)) m_Rows.Add(myKey, myRow);
			}
		}

		public bool Contains(string theKey) { return m_Rows.ContainsKey(theKey); }

		public DataRow this[string theKey] { get { return m_Rows[theKey]; } }
	}
}
