using System;
using System.Net;
using System.Text;
using System.Xml;

namespace DRADAVAN
{
	/// <summary>
	/// Calls to QRZ.com's XML service, whose address is the setting [QRZ] XML_URL.
	/// </summary>
	public static class XML
	{
		public const string c_QRZ_Namespace = "http://xmldata.qrz.com";
		public const string c_QRZ_Agent = "PelnoDex";

		/// <summary>
		/// Asks QRZ.com for a callsign's record and then for its DXCC entity. It logs on with the
		/// [Credentials] QRZ.USERID and QRZ.PASSWORD when the logon response holds no session key,
		/// and once more when the key is refused; the logon response keeps the session for the next
		/// call. theDXCC_Entity, when given, is asked instead of the callsign's own entity;
		/// theBioOption, when given, also asks for the callsign's biography. The answers of an
		/// earlier call are dropped first, so a failed call leaves none behind.
		/// </summary>
		public static AppErrorCode QRZ_CallsignQuery(ref XmlDocument theLogonResponse, ref XmlDocument theCallsignResponse, ref XmlDocument theDXCC_Response, ref XmlDocument theBioResponse, string theCallsign, string theDXCC_Entity, string theBioOption)
		{
			theCallsignResponse = null;
			theDXCC_Response = null;
			theBioResponse = null;

			string myURL = Globals.ConfigFile.GetParameter("QRZ", "XML_URL", true);
			string myKey = XML_GetDescendantValue(ref theLogonResponse, "Key", true);
			try
			{
				if (myKey.Length <= 0) myKey = QRZ_Logon(ref theLogonResponse, myURL);
				if (myKey.Length <= 0) return AppErrorCode.APP_Error_Logon_QRZ;

				theCallsignResponse = QRZ_Get(myURL, "s=" + myKey + ";callsign=" + Uri.EscapeDataString(theCallsign));

				// An expired or invalid key is answered with an error and no key: log on again once.
				if (XML_GetDescendantValue(ref theCallsignResponse, "Key", true).Length <= 0)
				{
					theCallsignResponse = null;
					myKey = QRZ_Logon(ref theLogonResponse, myURL);
					if (myKey.Length <= 0) return AppErrorCode.APP_Error_Logon_QRZ;
					theCallsignResponse = QRZ_Get(myURL, "s=" + myKey + ";callsign=" + Uri.EscapeDataString(theCallsign));
				}

				string myDXCC = theDXCC_Entity;
				if (myDXCC.Length <= 0) myDXCC = XML_GetDescendantValue(ref theCallsignResponse, "dxcc", true);
				if (myDXCC.Length > 0) theDXCC_Response = QRZ_Get(myURL, "s=" + myKey + ";dxcc=" + Uri.EscapeDataString(myDXCC));

				if (theBioOption.Length > 0) theBioResponse = QRZ_Get(myURL, "s=" + myKey + ";bio=" + Uri.EscapeDataString(theCallsign));
			}
			catch (Exception)
			{
				return AppErrorCode.APP_Error_Connection_QRZ;
			}

			if (XML_GetDescendantValue(ref theCallsignResponse, "Callsign", true).Length <= 0) return AppErrorCode.APP_Error_CallsignNotFound_QRZ;
			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// The text of the first element of that local name, in QRZ.com's namespace when
		/// theNamespace is set; "" when the document is null or has no such element.
		/// </summary>
		public static string XML_GetDescendantValue(ref XmlDocument theDocument, string theName, bool theNamespace)
		{
			if (theDocument == null) return "";

			XmlNodeList myNodes;
			if (theNamespace) myNodes = theDocument.GetElementsByTagName(theName, c_QRZ_Namespace);
			else myNodes = theDocument.GetElementsByTagName(theName);

			if (myNodes.Count <= 0) return "";
			return myNodes[0].InnerText;
		}

		/// <summary>
		/// Logs on with the settings' QRZ.com credentials, keeps the answer in theLogonResponse and
		/// returns its session key, "" when the logon is refused.
		/// </summary>
		private static string QRZ_Logon(ref XmlDocument theLogonResponse, string theURL)
		{
			string myUserID = Globals.ConfigFile.GetParameter("Credentials", "QRZ.USERID", true);
			string myPassword = Globals.ConfigFile.GetParameter("Credentials", "QRZ.PASSWORD", true);

			theLogonResponse = QRZ_Get(theURL, "username=" + Uri.EscapeDataString(myUserID) + ";password=" + Uri.EscapeDataString(myPassword) + ";agent=" + c_QRZ_Agent);
			return XML_GetDescendantValue(ref theLogonResponse, "Key", true);
		}

		/// <summary>
		/// Fetches theURL?theQuery and reads the answer as an XML document.
		/// </summary>
		private static XmlDocument QRZ_Get(string theURL, string theQuery)
		{
			XmlDocument myDocument = new XmlDocument();
			using (WebClient myWebClient = new WebClient())
			{
				myWebClient.Encoding = Encoding.UTF8;
				myDocument.LoadXml(myWebClient.DownloadString(theURL + "?" + theQuery));
			}
			return myDocument;
		}
	}
}
