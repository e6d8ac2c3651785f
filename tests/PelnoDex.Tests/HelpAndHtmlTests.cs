/*
 * Checks three things: F1 help on the converter window, click geometry on BasicForm, and the HTML
 * class's fetch, show, save and load calls against small HTTP servers run inside the test on the
 * loopback interface. Help requests end in a helper program whose output line is read back through
 * Fixture.WaitForStub. The HTML calls share the static fields m_URL, m_ProxyServer and
 * m_HtmlString. The test therefore sets them before each call and restores the URL and proxy after
 * each detour.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	public class HelpAndHtmlTests
	{
		private static void PressF1(Control theControl)
		{
			// Calls the protected OnHelpRequested directly, raising HelpRequested as an F1 press
			// on that control would.
			typeof(Control).GetMethod("OnHelpRequested", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(theControl, new object[] { new HelpEventArgs(Point.Empty) });
		}

		[Fact]
		public void F1_OpensTheControlsPageOrSaysThereIsNone()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				PressF1(Fixture.Control<Button>(myForm, "B_CombineLogs"));
				// The page path is the config directory, then Help/, then the control's name with
				// .html.
				Assert.Contains("HelpBrowser: file://" + Globals.ConfigFileDirectory + "Help/B_CombineLogs.html", Fixture.WaitForStub("B_CombineLogs"));
				Assert.Contains("Succeeded", Fixture.StatusText(myForm));

				Label myProgress = Fixture.Control<Label>(myForm, "L_Progress");
				// L_Progress's Tag holds a longer name, and the page opened is named after the Tag
				// rather than the control.
				Assert.Equal("LogConverter_Form_L_Progress", myProgress.Tag);
				PressF1(myProgress);
				Assert.Contains("Help/LogConverter_Form_L_Progress.html", Fixture.WaitForStub("L_Progress"));

				// RB_ADX has no page, so the status bar reports that instead of a page opening.
				PressF1(Fixture.Control<RadioButton>(myForm, "RB_ADX"));
				Assert.Contains("Help File Not Available", Fixture.StatusText(myForm));
			}
		}

		[Fact]
		public void BasicForm_PartitionsButtonsAndChecksClicks()
		{
			using (BasicForm myForm = new BasicForm())
			using (Button myButton = new Button { Name = "B_Part", Text = "Part", Size = new Size(100, 40) })
			{
				// The click is at 75 across and 30 down on a button 100 wide and 40 high.
				MouseEventArgs myClick = new MouseEventArgs(MouseButtons.Left, 1, 75, 30, 0);
				Assert.Equal(101, myForm.GetButtonPartition(myButton, myClick));
				Assert.Equal(2, myForm.GetButtonHorizontalPartition(myButton, myClick, 3));
				Assert.Equal(1, myForm.GetButtonVerticalPartition(myButton, myClick));
				Assert.True(myForm.ClickIsValid(myButton, myClick));
				// Points outside the button, x = -1 or y = 41 against a height of 40, are
				// rejected.
				Assert.False(myForm.ClickIsValid(myButton, new MouseEventArgs(MouseButtons.Left, 1, -1, 5, 0)));
				Assert.False(myForm.ClickIsValid(myButton, new MouseEventArgs(MouseButtons.Left, 1, 5, 41, 0)));
				Assert.Contains("Name=B_Part\r\nText=Part\r\n", myForm.GetMouseClickProperties(myButton, myClick));
				Assert.Contains("X=75\r\nY=30\r\n", myForm.GetMouseClickProperties(myButton, myClick));
			}
		}

		/// <summary>
		/// Serves theBody on 127.0.0.1 for the requests that come, until disposed; theBody gets the
		/// request line appended, so a test can see which address was asked for.
		/// </summary>
		private sealed class LocalServer : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system choose a free port. Port reads the chosen port back after
			/// Start.
			/// </summary>
			private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
			public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

			public LocalServer(string theBody)
			{
				m_Listener.Start();
				new Thread(() =>
				{
					try
					{
						// Serves connections one after another on a background thread until Stop
						// makes AcceptTcpClient throw. The empty catch then ends the thread, and
						// being a background thread it never holds the process open.
						for (;;)
						{
							using (TcpClient myClient = m_Listener.AcceptTcpClient())
							using (NetworkStream myStream = myClient.GetStream())
							{
								// Reads only the request line. The headers are left unread, since
								// the reply does not depend on them.
								string myRequestLine = new StreamReader(myStream).ReadLine();
								byte[] myBody = Encoding.UTF8.GetBytes(theBody + "[" + myRequestLine + "]");
								// Content-Length counts the body's UTF-8 bytes, and Connection:
								// close ends each exchange. The header is ASCII, so its character
								// count equals its byte count.
								string myHeader = "HTTP/1.0 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + myBody.Length + "\r\nConnection: close\r\n\r\n";
								myStream.Write(Encoding.ASCII.GetBytes(myHeader), 0, myHeader.Length);
								myStream.Write(myBody, 0, myBody.Length);
							}
						}
					}
					catch (Exception) { }
				}) { IsBackground = true }.Start();
			}

			public void Dispose() { m_Listener.Stop(); }
		}

		[Fact]
		public void Html_GetShowGetHttpsLoadSave()
		{
			using (LocalServer myServer = new LocalServer("<html>page</html>"))
			using (LocalServer myProxy = new LocalServer("<html>proxied</html>"))
			using (Form myForm = new Form())
			{
				string myURL = "127.0.0.1:" + myServer.Port + "/index.html";
				HTML.m_URL = myURL;
				HTML.m_ProxyServer = "";
				string myResult = "";
				Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_Get(ref myResult));
				Assert.Contains("URL=http://" + myURL + "\r\n<html>page</html>[GET /index.html", myResult);

				// Loopback is never sent through a proxy: a name only the proxy knows shows the way taken.
				HTML.m_URL = "pelnodex.test/index.html";
				HTML.m_ProxyServer = "127.0.0.1:" + myProxy.Port;
				myResult = "";
				HTML.HTML_Get(ref myResult);
				Assert.Contains("<html>proxied</html>[GET http://pelnodex.test/index.html", myResult);
				HTML.m_URL = myURL;
				HTML.m_ProxyServer = "";

				// A failed fetch says so and does not show the page held from before.
				HTML.m_URL = "127.0.0.1:1/";
				myResult = "";
				// Port 1 on loopback is expected to refuse the connection.
				Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_Get(ref myResult));
				Assert.DoesNotContain("proxied", myResult);
				HTML.m_URL = myURL;

				myResult = "";
				HTML.HTML_Show(ref myResult);
				// HTML_Show writes m_URL as stored, with no scheme added, followed by the page it
				// holds.
				Assert.Equal("URL=" + myURL + "\r\n" + HTML.m_HtmlString, myResult);

				myResult = "";
				Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_GetHttps(ref myResult, "http://" + myURL));
				Assert.Contains("Content type is text/html", myResult);
				myResult = "";
				Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_GetHttps(ref myResult, "http://127.0.0.1:1/"));
				// An address without a scheme fails here, unlike with HTML_Get.
				Assert.Equal(AppErrorCode.APP_Error_Exception, HTML.HTML_GetHttps(ref myResult, myURL));

				string myFile = Path.Combine(Fixture.TempDirectory(), "page.html");
				myForm.Show();
				// The answer is queued before HTML_Save, because HTML_Save blocks until the dialog
				// closes.
				Fixture.AnswerDialogs(Fixture.FileName(myFile));
				Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_Save(ref myResult));
				Assert.Equal(HTML.m_HtmlString, File.ReadAllText(myFile));

				File.WriteAllText(myFile, "<html>from file</html>");
				Fixture.AnswerDialogs(Fixture.FileName(myFile));
				Assert.Equal(AppErrorCode.APP_OK, HTML.HTML_Load(ref myResult));
				Assert.Equal("<html>from file</html>", HTML.m_HtmlString);

				// Cancelling the dialog gives APP_Error_NoFilename.
				Fixture.AnswerDialogs(Fixture.FileName(null));
				Assert.Equal(AppErrorCode.APP_Error_NoFilename, HTML.HTML_Load(ref myResult));
			}
		}
	}
}
