using System;
using System.Collections;
using System.Xml;

namespace DRADAVAN
{
	public static class XML
	{
		public static AppErrorCode QRZ_CallsignQuery(ref XmlDocument theLogonResponse, ref XmlDocument theCallsignResponse, ref XmlDocument theDXCC_Response, ref XmlDocument theBioResponse, string theCallsign, string theDXCC, string theBio) { throw new NotImplementedException(); }
		public static string XML_GetDescendantValue(ref XmlDocument theDocument, string theName, bool theNamespace) { throw new NotImplementedException(); }
	}

	public class QRZ_Info
	{
		public string m_Key = "", m_SubExp = "", m_Error = "";
		public string m_Fname = "", m_Name = "", m_Addr1 = "", m_Addr2 = "", m_State = "", m_ZIP = "", m_Country = "", m_DXCC = "", m_County = "";
		public string m_Lat = "", m_Lon = "", m_Grid = "", m_CQ_Zone = "", m_ITU_Zone = "", m_IOTA = "", m_Continent = "", m_EMAIL = "", m_URL = "", m_Efdate = "", m_Expdate = "";
		public void GetSessionInfo(XmlDocument theDocument) { throw new NotImplementedException(); }
		public void GetCallsignInfo(XmlDocument theDocument) { throw new NotImplementedException(); }
		public void Get_DXCC_Info(XmlDocument theDocument) { throw new NotImplementedException(); }
	}

	public class DXCC_DatabaseInfo
	{
		public string m_CountryCode = "", m_CountryPrefix = "", m_DXCCname = "", m_Continent = "";
	}

	public static class LocationManager
	{
		public static ArrayList GetCallsignPrefixList(string theDXCC_Filename, string theCallsign) { throw new NotImplementedException(); }
		public static AppErrorCode CalculateCountryInfoFromCallsign(ref DXCC_DatabaseInfo theInfo, string theDXCC_Filename, string thePrefix) { throw new NotImplementedException(); }
	}
}
