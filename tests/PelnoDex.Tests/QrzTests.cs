/*
 * Tests the QRZ.com lookup that fills log records, running each lookup against a local Python
 * server started for that test. QrzStandIn walks up from the test binary folder to the stubs
 * folder, starts the server on port 0, and reads the URL from the server's first output line. It
 * writes that URL and a user ID and password into the shared settings, and kills the process on
 * dispose. Each test calls Setup first, because its settings reset would otherwise wipe the URL
 * the server object writes. Record then builds a row from the HRD5 schema, and Apply runs
 * LogSynthesis.Apply_QSO_Options_QRZ on it.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Xml;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	/// <summary>
	/// Runs the QRZ.com stand-in (stubs/qrz) on a free port and points the settings at it.
	/// </summary>
	sealed class QrzStandIn : IDisposable
	{
		/// <summary>
		/// Started once per test; its redirected standard output is read only for the first line,
		/// which carries the URL.
		/// </summary>
		private Process m_Process;

		public QrzStandIn()
		{
			DirectoryInfo myRoot = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(myRoot.FullName, "stubs"))) myRoot = myRoot.Parent;
			string myServer = Path.Combine(myRoot.FullName, "stubs", "qrz", "qrz_server.py");
			// The script path is quoted so a folder with spaces stays one argument;
			// UseShellExecute must be false for RedirectStandardOutput to work.
			m_Process = Process.Start(new ProcessStartInfo("python3", "\"" + myServer + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
			// ReadLine blocks until the server prints its first line, and that whole line becomes
			// the XML endpoint, so the server must print its address before anything else.
			Globals.ConfigFile.SetParameter("QRZ", "XML_URL", m_Process.StandardOutput.ReadLine(), true);
			SetPassword("stand-in");
		}

		/// <summary>
		/// Writes the user ID and password together, so a test can switch to a refused logon while
		/// the same server keeps running.
		/// </summary>
		public void SetPassword(string thePassword)
		{
			Globals.ConfigFile.SetParameter("Credentials", "QRZ.USERID", "N0PDX", true);
			Globals.ConfigFile.SetParameter("Credentials", "QRZ.PASSWORD", thePassword, true);
		}

		public void Dispose()
		{
			// WaitForExit after Kill makes sure the process has ended before Dispose releases its
			// handle and the next test starts another server.
			m_Process.Kill();
			m_Process.WaitForExit();
			m_Process.Dispose();
		}
	}

	public class QrzTests
	{
		/// <summary>
		/// Test 145 compares the whole notes field, so this text must match exactly what is
		/// appended after a CRLF in Note mode.
		/// </summary>
		const string c_OutsideNote = "QSO Date Outside QRZ.com Effective Time Interval!";

		/// <summary>
		/// Fresh settings, no QRZ.com session yet, and the given options.
		/// </summary>
		static void Setup(UpdateAction theUpdate, QRZ_DateIntervalOptions theDates = QRZ_DateIntervalOptions.Note)
		{
			Fixture.ResetSettings();
			// A null cached logon makes the first lookup log on afresh, so no session from an
			// earlier test is reused.
			LogSynthesis.m_QRZ_LogonResponse = null;
			LogSynthesis.m_QSO_Options = new QSO_Options { m_QRZ_UpdateOption = theUpdate, m_QRZ_DateInterval_Option = theDates };
		}

		/// <summary>
		/// An empty HRD5 record of that callsign and time, worked from grid FN31.
		/// </summary>
		static DataRow Record(string theCall, string theTimeOn)
		{
			string myResult = "";
			DataTable myTable = new DataTable();
			// Reads the schema file and table names from settings, so it must run after
			// ResetSettings; the message text returned in myResult is ignored.
			Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myTable, Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_HRD5", true), Globals.ConfigFile.GetParameter("Schema", "SchemaTable_HRD5_QSO", true), "FieldName", "DataTypeSystem", "Units", "TypeCode");
			DataRow myRecord = myTable.NewRow();
			myRecord["COL_CALL"] = theCall;
			myRecord["COL_TIME_ON"] = theTimeOn;
			// The own grid is the start point for the heading and distance that test 109-110
			// checks.
			myRecord["COL_MY_GRIDSQUARE"] = "FN31";
			return myRecord;
		}

		/// <summary>
		/// Passes on the integer result: the tests expect 0 for a normal lookup and 1 when the QSO
		/// date lies outside the callsign record's interval.
		/// </summary>
		static int Apply(ref DataRow theRecord)
		{
			string myResult = "";
			return LogSynthesis.Apply_QSO_Options_QRZ(ref myResult, ref theRecord);
		}

		/// <summary>
		/// FILL keeps the name and IOTA already present; UPDATE takes the looked-up name but keeps
		/// IOTA because the lookup gives none; NEW takes the lookup even when it is empty, so IOTA
		/// is cleared.
		/// </summary>
		[Theory]
		[InlineData(UpdateAction.FILL, "Peggy Holloway", "NA-001")]
		[InlineData(UpdateAction.UPDATE, "Margaret Holloway", "NA-001")]
		[InlineData(UpdateAction.NEW, "Margaret Holloway", "")]
		public void KnownCallsign_FillsTheRecordByTheUpdateRule(UpdateAction theUpdate, string theName, string theIOTA)
		{
			Setup(theUpdate);
			using (new QrzStandIn())
			{
				DataRow myRecord = Record("K4PDX", "2024-06-01 12:00:00");
				myRecord["COL_NAME"] = "Peggy Holloway";
				myRecord["COL_IOTA"] = "NA-001";

				Assert.Equal(0, Apply(ref myRecord));

				Assert.Equal(theName, myRecord["COL_NAME"].ToString());
				Assert.Equal(theIOTA, myRecord["COL_IOTA"].ToString());
				Assert.Equal("Oak Ridge, TN", myRecord["COL_QTH"].ToString());
				Assert.Equal("Margaret Holloway / K4PDX\r\n412 Elm Hollow Rd\r\nOak Ridge, TN 37830\r\nUnited States", myRecord["COL_ADDRESS"].ToString());
				Assert.Equal("291", myRecord["COL_DXCC"].ToString());
				Assert.Equal("United States", myRecord["COL_COUNTRY"].ToString());
				Assert.Equal("TN", myRecord["COL_STATE"].ToString());
				Assert.Equal("TN,Anderson", myRecord["COL_CNTY"].ToString());
				Assert.Equal("4", myRecord["COL_CQZ"].ToString());
				Assert.Equal("8", myRecord["COL_ITUZ"].ToString());
				Assert.Equal("NA", myRecord["COL_CONT"].ToString());
				Assert.Equal("EM76", myRecord["COL_GRIDSQUARE"].ToString());
				// Latitude and longitude are compared to four decimals, while heading and distance
				// are compared only after rounding to whole numbers.
				Assert.Equal(36.0104, Convert.ToDouble(myRecord["COL_LAT"]), 4);
				Assert.Equal(-84.2696, Convert.ToDouble(myRecord["COL_LON"]), 4);
				Assert.Equal(241.64, Convert.ToDouble(myRecord["COL_HEADING"]), 0);
				Assert.Equal(1150.74, Convert.ToDouble(myRecord["COL_DISTANCE"]), 0);
			}
		}

		[Fact]
		public void CallsignRecordWithoutZones_TakesThemFromItsDXCC_Entity()
		{
			Setup(UpdateAction.UPDATE);
			using (new QrzStandIn())
			{
				// A /P suffix still reaches the callsign record; its zones and continent come from
				// the DXCC entity because the callsign record lacks them.
				DataRow myRecord = Record("G4PDX/P", "2024-06-01 12:00:00");
				Apply(ref myRecord);

				Assert.Equal("223", myRecord["COL_DXCC"].ToString());
				Assert.Equal("14", myRecord["COL_CQZ"].ToString());
				Assert.Equal("27", myRecord["COL_ITUZ"].ToString());
				Assert.Equal("EU", myRecord["COL_CONT"].ToString());
				Assert.Equal("Bath, England", myRecord["COL_QTH"].ToString());
			}
		}

		[Theory]
		[InlineData(QRZ_DateIntervalOptions.Note, "Alistair Penrose")]
		[InlineData(QRZ_DateIntervalOptions.Enforce, "")]
		public void QsoOutsideEffectiveDates_NotedOrLeftUnfilled(QRZ_DateIntervalOptions theDates, string theName)
		{
			Setup(UpdateAction.UPDATE, theDates);
			using (new QrzStandIn())
			{
				// The QSO date lies outside the record's effective interval, so Apply returns 1.
				// Note fills the name and appends the warning, while Enforce fills nothing and
				// leaves the notes as they were.
				DataRow myRecord = Record("G4PDX", "2009-06-01 12:00:00");
				myRecord["COL_NOTES"] = "Field Day";

				Assert.Equal(1, Apply(ref myRecord));

				Assert.Equal(theName, myRecord["COL_NAME"].ToString());
				Assert.Equal(theDates == QRZ_DateIntervalOptions.Note ? "Field Day\r\n" + c_OutsideNote : "Field Day", myRecord["COL_NOTES"].ToString());
			}
		}

		[Fact]
		public void UnknownCallsignOrRefusedLogon_KeepsTheRecordsOwnValues()
		{
			// Ignore keeps date checking out of this test.
			Setup(UpdateAction.UPDATE, QRZ_DateIntervalOptions.Ignore);
			using (QrzStandIn myStandIn = new QrzStandIn())
			{
				// A stale session key is refused: the lookup logs on again.
				LogSynthesis.m_QRZ_LogonResponse = new XmlDocument();
				// A cached key that the server refuses must lead to a new logon, after which the
				// lookup still fills the name.
				LogSynthesis.m_QRZ_LogonResponse.LoadXml("<QRZDatabase xmlns=\"http://xmldata.qrz.com\"><Session><Key>stale</Key></Session></QRZDatabase>");
				DataRow myRecord = Record("VE3PDX", "2024-06-01 12:00:00");
				Apply(ref myRecord);
				Assert.Equal("Lucien Tremblay", myRecord["COL_NAME"].ToString());

				// The server does not know this callsign, so UPDATE keeps the record's own name,
				// QTH and address, yet DXCC and country are still filled.
				myRecord = Record("W1XYZ", "2024-06-01 12:00:00");
				myRecord["COL_NAME"] = "Own Name";
				myRecord["COL_QTH"] = "Own QTH";
				myRecord["COL_ADDRESS"] = "Own Address";
				Apply(ref myRecord);
				Assert.Equal("Own Name|Own QTH|Own Address", myRecord["COL_NAME"] + "|" + myRecord["COL_QTH"] + "|" + myRecord["COL_ADDRESS"]);
				Assert.Equal("291", myRecord["COL_DXCC"].ToString());
				Assert.Equal("United States", myRecord["COL_COUNTRY"].ToString());

				// A refused logon leaves no answer of the earlier record behind.
				myStandIn.SetPassword("wrong");
				// Clearing the cache forces a logon with the wrong password. After the refusal,
				// the record keeps its own name, the grid stays empty, and the stored callsign
				// response is null rather than the earlier answer.
				LogSynthesis.m_QRZ_LogonResponse = null;
				myRecord = Record("VE3PDX", "2024-06-01 12:00:00");
				myRecord["COL_NAME"] = "Own Name";
				Apply(ref myRecord);
				Assert.Equal("Own Name", myRecord["COL_NAME"].ToString());
				Assert.Equal("", myRecord["COL_GRIDSQUARE"].ToString());
				Assert.Null(LogSynthesis.m_QRZ_CallsignQueryResponse);
			}
		}

		[Fact]
		public void NoUpdate_AsksNothing_AndNoServiceIsAConnectionError()
		{
			// OLD never queries, so an unreachable URL causes no error here and DXCC stays empty.
			Setup(UpdateAction.OLD);
			Globals.ConfigFile.SetParameter("QRZ", "XML_URL", "http://127.0.0.1:9/xml/current/", true);
			DataRow myRecord = Record("K4PDX", "2024-06-01 12:00:00");
			Assert.Equal(0, Apply(ref myRecord));
			Assert.Equal("", myRecord["COL_DXCC"].ToString());

			// The callsign and DXCC documents start out non-null to show that a failed connection
			// sets both to null.
			XmlDocument myLogon = null, myCallsign = new XmlDocument(), myDXCC = new XmlDocument(), myBio = null;
			Assert.Equal(AppErrorCode.APP_Error_Connection_QRZ, XML.QRZ_CallsignQuery(ref myLogon, ref myCallsign, ref myDXCC, ref myBio, "K4PDX", "", ""));
			Assert.Null(myCallsign);
			Assert.Null(myDXCC);
		}

		/// <summary>
		/// The first list entry is the prefix that places the station: a leading foreign prefix, or
		/// the base call when the suffix is /P or a digit. The last entry is the primary call in
		/// upper case. A prefix that matches no entity gives CallsignNotFound with an empty code
		/// and prefix.
		/// </summary>
		[Theory]
		[InlineData("VE3/W1AW/P", "VE3", "W1AW", "1", "VE")]
		[InlineData("W1AW/P", "W1AW", "W1AW", "291", "W")]
		[InlineData("w1aw/4", "W1AW", "W1AW", "291", "W")]
		[InlineData("KH6/W1AW", "KH6", "W1AW", "110", "KH6")]
		[InlineData("GM4ABC/M", "GM4ABC", "GM4ABC", "279", "GM")]
		[InlineData("DL1ABC", "DL1ABC", "DL1ABC", "230", "DL")]
		[InlineData("Q1ABC", "Q1ABC", "Q1ABC", "", "")]
		public void PrefixList_PlacesTheStationByItsLongestKnownPrefix(string theCall, string theStationPrefix, string thePrimary, string theDXCC, string thePrefix)
		{
			Fixture.ResetSettings();
			string myDXCC_File = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Files", "DXCC_Database", true);
			ArrayList myList = LocationManager.GetCallsignPrefixList(myDXCC_File, theCall);
			Assert.Equal(theStationPrefix, myList[0]);
			Assert.Equal(thePrimary, myList[myList.Count - 1]);

			DXCC_DatabaseInfo myInfo = new DXCC_DatabaseInfo();
			AppErrorCode myErr = LocationManager.CalculateCountryInfoFromCallsign(ref myInfo, myDXCC_File, theStationPrefix);
			// The expected error follows from the row: a non-empty DXCC code means success.
			Assert.Equal(theDXCC.Length > 0 ? AppErrorCode.APP_OK : AppErrorCode.APP_Error_CallsignNotFound_DXCC, myErr);
			Assert.Equal(theDXCC, myInfo.m_CountryCode);
			Assert.Equal(thePrefix, myInfo.m_CountryPrefix);
		}
	}
}
