using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;

namespace DRADAVAN
{
	/// <summary>
	/// A DXCC entity as the local DXCC table (sheet DXCC) gives it.
	/// </summary>
	public class DXCC_DatabaseInfo
	{
		public string m_CountryCode = "", m_CountryPrefix = "", m_DXCCname = "", m_Continent = "";
	}

	/// <summary>
	/// Places a callsign in its DXCC entity.
	/// </summary>
	public static class LocationManager
	{
		/// <summary>
		/// Slash parts that mark how a station operates, not where.
		/// </summary>
		public static readonly string[] c_OperatingMarks = { "P", "M", "MM", "AM", "QRP" };

		private static SymbolTable m_DXCC_Table = null;
		private static string m_DXCC_Filename = "";

		/// <summary>
		/// Splits a callsign at its slashes, from the prefix that places the station (first) to the
		/// primary callsign, its longest part (last): "VE3/W1AW/P" gives VE3 and W1AW, "W1AW/P"
		/// and "W1AW" give W1AW alone. Operating marks and lone call area digits place nothing.
		/// </summary>
		public static ArrayList GetCallsignPrefixList(string theDXCC_Filename, string theCallsign)
		{
			ArrayList myList = new ArrayList();
			string[] myParts = theCallsign.Trim().ToUpper().Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

			string myPrimary = "";
			foreach (string myPart in myParts) if (myPart.Length > myPrimary.Length) myPrimary = myPart;

			foreach (string myPart in myParts)
			{
				if (myPart == myPrimary || Array.IndexOf(c_OperatingMarks, myPart) >= 0 || !Regex.IsMatch(myPart, "[A-Z]")) continue;
				myList.Add(myPart);
			}
			if (myPrimary.Length > 0) myList.Add(myPrimary);

			return myList;
		}

		/// <summary>
		/// Fills theInfo from the row of the DXCC table whose Prefix is the longest start of
		/// thePrefix; APP_Error_CallsignNotFound_DXCC when no row matches.
		/// </summary>
		public static AppErrorCode CalculateCountryInfoFromCallsign(ref DXCC_DatabaseInfo theInfo, string theDXCC_Filename, string thePrefix)
		{
			if (m_DXCC_Table == null || m_DXCC_Filename != theDXCC_Filename)
			{
				m_DXCC_Table = new SymbolTable(theDXCC_Filename, "[DXCC$]", "Prefix");
				m_DXCC_Filename = theDXCC_Filename;
			}

			string myPrefix = thePrefix.Trim().ToUpper();
			for (int myLength = myPrefix.Length; myLength > 0; myLength--)
			{
				string myCandidate = myPrefix.Substring(0, myLength);
				if (!m_DXCC_Table.Contains(myCandidate)) continue;

				DataRow myRow = m_DXCC_Table[myCandidate];
				theInfo.m_CountryCode = myRow["DXCC"].ToString();
				theInfo.m_CountryPrefix = myCandidate;
				theInfo.m_DXCCname = myRow["Name"].ToString();
				theInfo.m_Continent = myRow["Continent"].ToString();
				return AppErrorCode.APP_OK;
			}

			return AppErrorCode.APP_Error_CallsignNotFound_DXCC;
		}
	}
}
