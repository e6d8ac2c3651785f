using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Windows.Forms;

namespace DRADAVAN
{
	/// <summary>
	/// Shared static state: the URL, the last fetched or loaded page and the proxy setting live
	/// here, so every command reads and overwrites the same page.
	/// </summary>
	public static class HTML
	{
		public static WebClient m_WebClient;

		public static string m_URL = "";
		public static string m_HtmlString = "";
		public static string m_ProxyServer = "";

		public static string AddHttpPrefix(string theURL)
		{
			if (Regex.IsMatch(theURL, "^http://", RegexOptions.IgnoreCase)) return theURL;
			if (Regex.IsMatch(theURL, "^https://", RegexOptions.IgnoreCase)) return theURL;

			return "http://" + theURL;
		}

		/// <summary>
		/// Fetches m_URL and appends the URL line and the page to the result; when the download
		/// throws, the error text is appended instead and APP_Error_Exception returned.
		/// </summary>
		public static AppErrorCode HTML_Get(ref string theResultString)
		{
			String theURL = AddHttpPrefix(m_URL);

			// One WebClient is created on first use and then reused for every later call.
			if (m_WebClient == null) m_WebClient = new WebClient();

			if (m_ProxyServer.Length > 0)
			{
				m_WebClient.Proxy = new WebProxy(AddHttpPrefix(m_ProxyServer));
			}
			else
			{
				m_WebClient.Proxy = WebRequest.DefaultWebProxy;
			}
			theResultString = theResultString + (string.Format("URL={0}\r\n", theURL));

			try
			{
				// On failure m_HtmlString keeps its previous value, but the earlier page is not
				// appended after the error message.
				m_HtmlString = m_WebClient.DownloadString(theURL);
			}
			catch (Exception ex)
			{
				theResultString = theResultString + (ex.Message + "\r\n");
				return AppErrorCode.APP_Error_Exception;
			}

			theResultString = theResultString + (m_HtmlString);

			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// Echoes the current URL and the page held in memory without fetching anything.
		/// </summary>
		public static AppErrorCode HTML_Show(ref string theResultString)
		{
			theResultString = theResultString + (string.Format("URL={0}\r\n", m_URL));
			theResultString = theResultString + (m_HtmlString);

			return AppErrorCode.APP_OK;
		}

		public static AppErrorCode HTML_GetProxy(ref string theResultString)
		{
			theResultString = theResultString + (string.Format("URL={0}\r\n", m_URL));
			theResultString = theResultString + (m_HtmlString);

			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// Returns APP_Error_Exception on any failure; the body is held in m_HtmlString, as
		/// HTML_Get holds its page, and appended to the result.
		/// </summary>
		public static AppErrorCode HTML_GetHttps(ref string theResultString, string theURL)
		{
			theResultString = theResultString + (string.Format("URL={0}\r\n", theURL));

			WebResponse myWebResponse = null;
			try
			{
				// A URL without a scheme throws here, inside the try, because no http prefix is
				// added.
				Uri httpsAddress = new Uri(theURL);
				// Create a new 'HttpWebRequest' object to the mentioned URL.
				WebRequest myhttpWebRequest = WebRequest.Create(httpsAddress);

				// Assign the generic credentials to the web request object.
				myhttpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
				// Ten second limit, in milliseconds, for getting the response.
				myhttpWebRequest.Timeout = 10000;
				// Get the response.
				myWebResponse = myhttpWebRequest.GetResponse();

				theResultString = theResultString + (string.Format("Content length is {0}\r\n", myWebResponse.ContentLength));
				theResultString = theResultString + (string.Format("Content type is {0}\r\n", myWebResponse.ContentType));


				Stream receiveStream = myWebResponse.GetResponseStream();

				// Read the content fully; it becomes the held page and is appended below.
				StreamReader sr = new StreamReader(receiveStream, System.Text.Encoding.UTF8);


				m_HtmlString = sr.ReadToEnd();


				// Close the response.
				myWebResponse.Close();
				sr.Close();
			}
			catch (Exception ex)
			{
				// A stream that fails midway leaves the response open; it is closed here.
				if (myWebResponse != null) myWebResponse.Close();
				theResultString = theResultString + (ex.Message);
				return AppErrorCode.APP_Error_Exception;
			}

			// The freshly read body is now the held page.
			theResultString = theResultString + (m_HtmlString);

			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// Replaces the held page with the chosen file; a cancelled dialog leaves it unchanged and
		/// returns APP_Error_NoFilename.
		/// </summary>
		public static AppErrorCode HTML_Load(ref string theResultString)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "HTML File|*.htm;*.html;*.mht";

			DialogResult theDialogResult = openFileDialog.ShowDialog();

			if (theDialogResult == DialogResult.OK)
			{
				string theFilename = openFileDialog.FileName;
				m_HtmlString = File.ReadAllText(theFilename);

				theResultString = theResultString + (m_HtmlString);
			}
			else
			{
				return AppErrorCode.APP_Error_NoFilename;
			}

			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// Writes the held page to the chosen file, overwriting any existing file.
		/// </summary>
		public static AppErrorCode HTML_Save(ref string theResultString)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "HTML File|*.htm;*.html;*.mht";

			DialogResult theDialogResult = saveFileDialog.ShowDialog();

			if (theDialogResult == DialogResult.OK)
			{
				string theFilename = saveFileDialog.FileName;
				File.WriteAllText(theFilename, m_HtmlString);
			}
			else
			{
				return AppErrorCode.APP_Error_NoFilename;
			}

			return AppErrorCode.APP_OK;
		}

		/// <summary>
		/// Private overload of the same fetch, taking its URL from m_URL instead of a parameter.
		/// </summary>
		static AppErrorCode HTML_GetHttps(ref string theResult)
		{
			theResult = theResult + (string.Format("URL={0}\r\n", m_URL));

			WebResponse myWebResponse = null;
			try
			{
				Uri httpsAddress = new Uri(m_URL);
				// Create a new 'HttpWebRequest' object to the mentioned URL.
				WebRequest myhttpWebRequest = WebRequest.Create(httpsAddress);

				// Assign the generic credentials to the web request object.
				myhttpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
				myhttpWebRequest.Timeout = 10000;
				// Get the response.
				myWebResponse = myhttpWebRequest.GetResponse();

				theResult = theResult + (string.Format("Content length is {0}\r\n", myWebResponse.ContentLength));
				theResult = theResult + (string.Format("Content type is {0}\r\n", myWebResponse.ContentType));

				Stream receiveStream = myWebResponse.GetResponseStream();

				// Read the content fully; it becomes the held page and is appended below.
				StreamReader sr = new StreamReader(receiveStream, System.Text.Encoding.UTF8);

				m_HtmlString = sr.ReadToEnd();

				// Close the response.
				myWebResponse.Close();
				sr.Close();
			}
			catch (Exception ex)
			{
				if (myWebResponse != null) myWebResponse.Close();
				theResult = theResult + (ex.Message);
				return AppErrorCode.APP_Error_Exception;
			}

			theResult = theResult + (m_HtmlString);

			return AppErrorCode.APP_OK;
		}
	}
}
