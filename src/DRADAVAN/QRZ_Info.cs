using System.Xml;

namespace DRADAVAN
{
	/// <summary>
	/// The fields of QRZ.com's session, callsign and DXCC answers; a missing answer or field
	/// leaves "".
	/// </summary>
	public class QRZ_Info
	{
		public string m_Key = "", m_SubExp = "", m_Error = "";
		public string m_Fname = "", m_Name = "", m_Addr1 = "", m_Addr2 = "", m_State = "", m_ZIP = "", m_Country = "", m_DXCC = "", m_County = "";
		public string m_Lat = "", m_Lon = "", m_Grid = "", m_CQ_Zone = "", m_ITU_Zone = "", m_IOTA = "", m_Continent = "", m_EMAIL = "", m_URL = "", m_Efdate = "", m_Expdate = "";

		/// <summary>
		/// Reads the session key, the subscription's expiry and the session error.
		/// </summary>
		public void GetSessionInfo(XmlDocument theDocument)
		{
			m_Key = XML.XML_GetDescendantValue(ref theDocument, "Key", true);
			m_SubExp = XML.XML_GetDescendantValue(ref theDocument, "SubExp", true);
			m_Error = XML.XML_GetDescendantValue(ref theDocument, "Error", true);
		}

		/// <summary>
		/// Reads the callsign record, and the session error of the query (e.g. "Not found: W1XYZ")
		/// when there is one.
		/// </summary>
		public void GetCallsignInfo(XmlDocument theDocument)
		{
			m_Fname = XML.XML_GetDescendantValue(ref theDocument, "fname", true);
			m_Name = XML.XML_GetDescendantValue(ref theDocument, "name", true);
			m_Addr1 = XML.XML_GetDescendantValue(ref theDocument, "addr1", true);
			m_Addr2 = XML.XML_GetDescendantValue(ref theDocument, "addr2", true);
			m_State = XML.XML_GetDescendantValue(ref theDocument, "state", true);
			m_ZIP = XML.XML_GetDescendantValue(ref theDocument, "zip", true);
			m_Country = XML.XML_GetDescendantValue(ref theDocument, "country", true);
			m_DXCC = XML.XML_GetDescendantValue(ref theDocument, "dxcc", true);
			m_County = XML.XML_GetDescendantValue(ref theDocument, "county", true);
			m_Lat = XML.XML_GetDescendantValue(ref theDocument, "lat", true);
			m_Lon = XML.XML_GetDescendantValue(ref theDocument, "lon", true);
			m_Grid = XML.XML_GetDescendantValue(ref theDocument, "grid", true);
			m_CQ_Zone = XML.XML_GetDescendantValue(ref theDocument, "cqzone", true);
			m_ITU_Zone = XML.XML_GetDescendantValue(ref theDocument, "ituzone", true);
			m_IOTA = XML.XML_GetDescendantValue(ref theDocument, "iota", true);
			m_EMAIL = XML.XML_GetDescendantValue(ref theDocument, "email", true);
			m_URL = XML.XML_GetDescendantValue(ref theDocument, "url", true);
			m_Efdate = XML.XML_GetDescendantValue(ref theDocument, "efdate", true);
			m_Expdate = XML.XML_GetDescendantValue(ref theDocument, "expdate", true);

			string myError = XML.XML_GetDescendantValue(ref theDocument, "Error", true);
			if (myError.Length > 0) m_Error = myError;
		}

		/// <summary>
		/// Reads the DXCC entity's continent, and its zones where the callsign record gave none.
		/// </summary>
		public void Get_DXCC_Info(XmlDocument theDocument)
		{
			m_Continent = XML.XML_GetDescendantValue(ref theDocument, "continent", true);
			if (m_CQ_Zone.Length <= 0) m_CQ_Zone = XML.XML_GetDescendantValue(ref theDocument, "cqzone", true);
			if (m_ITU_Zone.Length <= 0) m_ITU_Zone = XML.XML_GetDescendantValue(ref theDocument, "ituzone", true);
		}
	}
}
