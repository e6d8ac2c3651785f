/*
 * Runs the Combine Logs job end to end through LogSynthesis.MergeLogs, with a shown
 * LogConverter_Form receiving progress. Each test writes its sources into a fresh temporary
 * directory and sets the static LogSynthesis fields the dialogs would set. It then merges into an
 * Access target and reads back the target's HRD5 QSO table, ordered by call and time on. The tests
 * cover ADIF and Access sources, the target merge options, station and QRZ.com filling, QSO
 * corrections, QSL marks and the button's refusals. Merge state lives in static fields and the
 * settings and journal in Globals, so most tests reset settings first.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	/// <summary>
	/// The Combine Logs job, run through LogSynthesis.MergeLogs as the button runs it.
	/// </summary>
	public class CombineTests
	{
		/// <summary>
		/// Two records. The first has a four-digit TIME_ON, USB mode, an RST and a NAME. The second
		/// is a CW contact that starts at 23:58 and has a TIME_OFF after midnight, with no RST or
		/// NAME.
		/// </summary>
		const string c_ADIF = "Test log <ADIF_VER:5>2.2.7 <PROGRAMID:6>Tester <PROGRAMVERSION:3>1.0 <EOH>\n"
			+ "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:4>1200 <BAND:3>20m <FREQ:6>14.250 <MODE:3>USB <RST_SENT:2>59 <STATION_CALLSIGN:5>K1ABC <NAME:5>Hiram <EOR>\n"
			+ "<CALL:5>DL1XX <QSO_DATE:8>20200301 <TIME_ON:6>235800 <TIME_OFF:6>000500 <BAND:3>40m <FREQ:5>7.025 <MODE:2>CW <STATION_CALLSIGN:5>K1ABC <EOR>\n";

		static string Write(string theDirectory, string theName, string theText)
		{
			string myFilename = Path.Combine(theDirectory, theName);
			File.WriteAllText(myFilename, theText);
			return myFilename;
		}

		static QSO_Options Options(TargetLogMergeOptions theMerge)
		{
			// An HRD5 target with a one-hour matching tolerance. Callers change the merge option
			// and other fields on the returned object as each test needs.
			return new QSO_Options { m_TargetLogMergeOption = theMerge, m_TargetLogType = LogType.HRD5, m_TimeTolerance = TimeSpan.FromHours(1) };
		}

		/// <summary>
		/// Sets what the dialogs set (target, sources, journal beside the target) and merges.
		/// </summary>
		static string Merge(LogConverter_Form theForm, string theTarget, QSO_Options theOptions, params string[] theSources)
		{
			// MergeLogs reads these statics, so all of them must be set before the call. Putting
			// the journal beside the target under a fixed name lets the test read it back
			// afterwards.
			LogSynthesis.m_ParentForm = theForm;
			LogSynthesis.m_QSO_Options = theOptions;
			LogSynthesis.m_TargetLogFilename = theTarget;
			LogSynthesis.m_SourceLogFilenames = theSources;
			Globals.Journal.Filename = Path.Combine(Path.GetDirectoryName(theTarget), "Target - Journal.log");
			string myResult = "";
			// Progress goes through the form's ProgressAndRate handler, which is what fills the
			// L_Source, L_Progress and L_Rate labels checked later.
			LogSynthesis.MergeLogs(ref myResult, new ProgressAndRateHandler(theForm.ProgressAndRate));
			return myResult;
		}

		static DataTable Read(string theLog)
		{
			string myResult = "";
			DataTable myTable = null;
			// Ordering by COL_CALL and then COL_TIME_ON fixes row positions. In c_ADIF the CW
			// contact's call sorts first, so it is row 0.
			Adapter.Load_DataTable(ref myResult, ref myTable, theLog, "QSOs", "SELECT * FROM " + LogSynthesis.c_HRD5_QSO_TABLE + " ORDER BY COL_CALL, COL_TIME_ON");
			return myTable;
		}

		static string Text(LogConverter_Form theForm, string theName)
		{
			// Looks the label up by control name among the form's top-level controls.
			return theForm.Controls[theName].Text;
		}

		[Fact]
		public void Adif_IntoNewHRD5Log()
		{
			Fixture.ResetSettings();
			string myDirectory = Fixture.TempDirectory();
			string mySource = Write(myDirectory, "Source.adi", c_ADIF);
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				string myResult = Merge(myForm, myTarget, Options(TargetLogMergeOptions.Create), mySource);

				DataTable myTable = Read(myTarget);
				Assert.Equal(2, myTable.Rows.Count);
				DataRow myDL = myTable.Rows[0], myW1AW = myTable.Rows[1];
				// USB is stored as mode SSB, with USB kept in user-defined field 1 and the mode
				// group PHONE in user-defined field 0.
				Assert.Equal("W1AW|20m|SSB|USB|PHONE|59|Hiram|K1ABC", string.Join("|", new[] { "COL_CALL", "COL_BAND", "COL_MODE", "COL_USER_DEFINED_1", "COL_USER_DEFINED_0", "COL_RST_SENT", "COL_NAME", "COL_STATION_CALLSIGN" }.Select(c => myW1AW[c])));
				// FREQ is given in MHz in ADIF but stored in Hz: 14.250 becomes 14250000.
				Assert.Equal(14250000.0, myW1AW["COL_FREQ"]);
				Assert.Equal(new DateTime(2020, 3, 1, 12, 0, 0), myW1AW["COL_TIME_ON"]);
				// The source has no TIME_OFF, so time off is set equal to time on.
				Assert.Equal(myW1AW["COL_TIME_ON"], myW1AW["COL_TIME_OFF"]);
				Assert.Equal("CW|CW|7025000", string.Join("|", myDL["COL_MODE"], myDL["COL_USER_DEFINED_0"], myDL["COL_FREQ"]));
				Assert.Equal(new DateTime(2020, 3, 1, 23, 58, 0), myDL["COL_TIME_ON"]);
				// TIME_OFF 000500 is earlier on the clock than TIME_ON 235800, so it is placed on
				// the following day.
				Assert.Equal(new DateTime(2020, 3, 2, 0, 5, 0), myDL["COL_TIME_OFF"]);

				string myJournal = File.ReadAllText(Globals.Journal.Filename);
				// Each line must appear both in the text MergeLogs returns and in the journal
				// file.
				foreach (string myLine in new[] { "Create New Target Log and Append Source Log", "Target Log Type = HRD5", "Time Tolerance = 01:00:00", "ADIF Version = 2.2.7, Program ID = Tester, Program Version = 1.0", "Source Records=2, Target Records=2, Updated=0, Added=2, Deleted=0" })
				{
					Assert.Contains(myLine, myResult);
					Assert.Contains(myLine, myJournal);
				}
				Assert.Equal("Source: Source.adi", Text(myForm, "L_Source"));
				// When the merge ends, the progress label shows only the source record count.
				Assert.Equal("Progress: Source Records=2", Text(myForm, "L_Progress"));
				Assert.StartsWith("Rate: ", Text(myForm, "L_Rate"));
			}
		}

		[Fact]
		public void TargetOptions_CreateClearAppendAndMerge()
		{
			Fixture.ResetSettings();
			string myDirectory = Fixture.TempDirectory();
			string mySource = Write(myDirectory, "Source.adi", c_ADIF);
			// The same QSO 30 minutes later, bringing a QTH the target lacks and another name.
			string myLater = Write(myDirectory, "Later.adi", "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:4>1230 <BAND:3>20m <MODE:3>USB <STATION_CALLSIGN:5>K1ABC <NAME:3>Bob <QTH:6>Newton <EOR>");
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Merge(myForm, myTarget, Options(TargetLogMergeOptions.Create), mySource);
				// Merging the same source again matches both records within tolerance: both are
				// updated and no row is added.
				Assert.Contains("Updated=2, Added=0", Merge(myForm, myTarget, Options(TargetLogMergeOptions.Merge), mySource));
				Assert.Equal(2, Read(myTarget).Rows.Count);

				// The later QSO is 30 minutes after the stored one, inside the one-hour tolerance,
				// so it updates that row.
				Assert.Contains("Updated=1, Added=0", Merge(myForm, myTarget, Options(TargetLogMergeOptions.Merge), myLater));
				DataRow myW1AW = Read(myTarget).Rows[1];
				// The stored name and RST are kept and only the empty QTH is filled, so the
				// default update keeps target values and fills blanks.
				Assert.Equal("Hiram|Newton|59", string.Join("|", myW1AW["COL_NAME"], myW1AW["COL_QTH"], myW1AW["COL_RST_SENT"]));
				// The row keeps the target's own time on, not the later source time.
				Assert.Equal(new DateTime(2020, 3, 1, 12, 0, 0), myW1AW["COL_TIME_ON"]);

				// Outside a narrow tolerance the later QSO is another one.
				QSO_Options myNarrow = Options(TargetLogMergeOptions.Merge);
				myNarrow.m_TimeTolerance = TimeSpan.FromMinutes(5);
				// 30 minutes exceeds the 5-minute tolerance, so the later QSO is added as a new
				// row.
				Assert.Contains("Updated=0, Added=1", Merge(myForm, myTarget, myNarrow, myLater));
				// Append adds without matching, so both records come in again. That gives 2 + 1 +
				// 2 = 5 rows.
				Assert.Contains("Updated=0, Added=2", Merge(myForm, myTarget, Options(TargetLogMergeOptions.Append), mySource));
				Assert.Equal(5, Read(myTarget).Rows.Count);

				// Clear and Create both overwrite an existing target, leaving only the rows of the
				// source just merged.
				Assert.Contains("Overwriting Existing Target Log", Merge(myForm, myTarget, Options(TargetLogMergeOptions.Clear), myLater));
				Assert.Equal(1, Read(myTarget).Rows.Count);
				Assert.Contains("Overwriting Existing Target Log", Merge(myForm, myTarget, Options(TargetLogMergeOptions.Create), mySource));
				Assert.Equal(2, Read(myTarget).Rows.Count);
			}
		}

		[Fact]
		public void AccessSources_AreToldApartAndTranslated()
		{
			Fixture.ResetSettings();
			string myDirectory = Fixture.TempDirectory();
			string myHRD5 = Path.Combine(myDirectory, "HRD5.mdb");
			LogManager.Create_EmptyLog_HRD5(myHRD5);
			// A native HRD5 log with one contact, inserted straight into its QSO table.
			Fixture.Sql(myHRD5, "INSERT INTO TABLE_HRD_CONTACTS_V01 (COL_CALL, COL_BAND, COL_MODE, COL_FREQ, COL_TIME_ON, COL_STATION_CALLSIGN) VALUES ('JA1AA', '15m', 'USB', 21250000, #2021-05-01 10:00:00#, 'K1ABC')");
			string myN1MM = Path.Combine(myDirectory, "N1MM.mdb");
			// An N1MM log with the contest, contest instance, QSO and station tables that its
			// query joins. The station row supplies the operator's own latitude and longitude.
			Fixture.Sql(myN1MM, "CREATE TABLE Contest (Name TEXT(10))", "CREATE TABLE ContestInstance (ContestName TEXT(10), StartDate DATETIME, ContestNR INTEGER)",
				"CREATE TABLE DXLOG (ContestNR INTEGER, TS DATETIME, Call TEXT(15), Band DOUBLE, Freq DOUBLE, Mode TEXT(6), SNT TEXT(10), RCV TEXT(15), SentNr INTEGER, NR INTEGER, Power TEXT(8), Operator TEXT(20), StationPrefix TEXT(15), Continent TEXT(2), ContestName TEXT(10))",
				"CREATE TABLE Station (Call TEXT(20), Latitude DOUBLE, Longitude DOUBLE)",
				"INSERT INTO Contest VALUES ('CQWWCW')", "INSERT INTO ContestInstance VALUES ('CQWWCW', #2021-11-27#, 1)",
				"INSERT INTO DXLOG VALUES (1, #2021-11-27 01:02:03#, 'EA8AA', 28, 28025.5, 'CW', '599', '579', 7, 33, '100', 'K1ABC', 'K1ABC', 'AF', 'CQWWCW')",
				"INSERT INTO Station VALUES ('K1ABC', 42.5, 71.25)");
			string myDXLab = Path.Combine(myDirectory, "DXLab.mdb");
			// A DXLab log: a QTH table and a QSOs table with the frequency in kHz and latitude as
			// text.
			Fixture.Sql(myDXLab, "CREATE TABLE QTHs (MYQTHID TEXT(20))",
				"CREATE TABLE QSOs (MYQTHID TEXT(20), CALL TEXT(13), QSO_Begin DATETIME, QSO_End DATETIME, BAND TEXT(6), FREQ DOUBLE, MODE TEXT(8), TX_PWR TEXT(8), STATION_CALLSIGN TEXT(13), LAT TEXT(12))",
				"INSERT INTO QTHs VALUES ('Home')", "INSERT INTO QSOs VALUES ('Home', 'VK2AA', #2022-01-02 03:04:05#, #2022-01-02 03:10:00#, '40m', 7074.0, 'FT8', '50', 'K1ABC', '-33.5')");
			string myOther = Path.Combine(myDirectory, "Other.mdb");
			// An Access file whose only table matches no known log type.
			Fixture.Sql(myOther, "CREATE TABLE Contacts (Call TEXT(20))");
			// An N1MM log without the tables its query joins loads nothing; the later sources still run.
			string myBroken = Path.Combine(myDirectory, "Broken.mdb");
			Fixture.Sql(myBroken, "CREATE TABLE DXLOG (Call TEXT(15))");
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// Sources run in the order given. A failure, an unknown type or a missing file is
				// reported and the next source still runs.
				string myResult = Merge(myForm, myTarget, Options(TargetLogMergeOptions.Create), myHRD5, myBroken, myN1MM, myDXLab, myOther, Path.Combine(myDirectory, "None.adi"));
				foreach (string myLine in new[] { "HRD5.mdb, Type HRD5", "NO Data Loaded from Source Log=" + myBroken, "N1MM.mdb, Type N1MM", "DXLab.mdb, Type DXLAB", "Other.mdb, Type UNKNOWN NOT Supported, NOT Processed", "Source Log Non-Existent: " + Path.Combine(myDirectory, "None.adi") })
					Assert.Contains(myLine, myResult);
				// The source label ends on the last file that exists, not on the missing ADIF
				// file.
				Assert.Equal("Source: Other.mdb", Text(myForm, "L_Source"));

				DataTable myTable = Read(myTarget);
				// Only three rows arrive: one each from the HRD5, N1MM and DXLab logs.
				Assert.Equal(3, myTable.Rows.Count);
				Func<int, string[], string> Fields = (i, theColumns) => string.Join("|", theColumns.Select(c => myTable.Rows[i][c]));
				// The N1MM translation maps band 28 to 10m and frequency 28025.5 kHz to 28025500
				// Hz. It takes the operator's position from the Station table and flips the
				// longitude sign: 71.25 becomes -71.25.
				Assert.Equal("EA8AA|10m|28025500|CW|CW|599|579|7|33|100|AF|CQWWCW|K1ABC|42.5|-71.25", Fields(0, new[] { "COL_CALL", "COL_BAND", "COL_FREQ", "COL_MODE", "COL_USER_DEFINED_0", "COL_RST_SENT", "COL_RST_RCVD", "COL_STX", "COL_SRX", "COL_TX_PWR", "COL_CONT", "COL_CONTEST_ID", "COL_STATION_CALLSIGN", "COL_MY_LAT", "COL_MY_LON" }));
				// The N1MM record has only one timestamp, so time off equals time on.
				Assert.Equal(new DateTime(2021, 11, 27, 1, 2, 3), myTable.Rows[0]["COL_TIME_OFF"]);
				Assert.Equal("JA1AA|15m|21250000|SSB|USB|PHONE", Fields(1, new[] { "COL_CALL", "COL_BAND", "COL_FREQ", "COL_MODE", "COL_USER_DEFINED_1", "COL_USER_DEFINED_0" }));
				// DXLab's 7074 kHz becomes 7074000 Hz, FT8 falls in the DATA mode group, and the
				// text latitude is copied as it stands.
				Assert.Equal("VK2AA|40m|7074000|FT8|DATA|50|-33.5|K1ABC", Fields(2, new[] { "COL_CALL", "COL_BAND", "COL_FREQ", "COL_MODE", "COL_USER_DEFINED_0", "COL_TX_PWR", "COL_LAT", "COL_STATION_CALLSIGN" }));
				Assert.Equal(new DateTime(2022, 1, 2, 3, 10, 0), myTable.Rows[2]["COL_TIME_OFF"]);
			}
		}

		[Fact]
		public void SectionToState_GivesTheSectionsState()
		{
			DataTable mySource = new DataTable(), myTarget = new DataTable(), myVector = new DataTable();
			mySource.Columns.Add("Sect");
			myTarget.Columns.Add("COL_STATE");
			myVector.Columns.Add("SourceNames");
			myVector.Columns.Add("TargetNames");
			myVector.Columns.Add("Translation");
			DataRow mySourceRow = mySource.Rows.Add("EMA"), myTargetRow = myTarget.NewRow(), myVectorRow = myVector.Rows.Add("Sect", "COL_STATE", "Section_to_State");
			// Reads the value from the source column named in SourceNames and writes the section's
			// state to the column in TargetNames: EMA gives MA.
			LogSynthesis.TranslateSpecial(ref mySourceRow, ref myTargetRow, ref myVectorRow, TranslationAction.Section_to_State, 0, 0);
			Assert.Equal("MA", myTargetRow["COL_STATE"]);
		}

		[Theory]
		[InlineData(UpdateAction.FILL, "Mine", "IC-7300")]
		[InlineData(UpdateAction.UPDATE, "Old", "IC-7300")]
		[InlineData(UpdateAction.NEW, "Old", "IC-7300")]
		[InlineData(UpdateAction.OLD, "Mine", "")]
		public void StationInfo_FillsFromTheLocationInForce(UpdateAction theOption, string theCity, string theRig)
		{
			Fixture.ResetSettings();
			// The station setting names a workbook in the settings folder with its Location sheet.
			string myStation = "StationTest_" + Guid.NewGuid().ToString("N") + ".xlsx";
			// The columns of the Location sheet that station info is filled from.
			string[] myColumns = { "BEGIN_DATE", "END_DATE", "STATION_CALLSIGN", "OWNER_CALLSIGN", "EQ_CALL", "MY_NAME", "MY_STREET", "MY_CITY", "MY_STATE", "MY_CNTY", "MY_POSTAL_CODE", "MY_COUNTRY", "MY_GRIDSQUARE", "MY_LAT", "MY_LON", "MY_CQ_ZONE", "MY_ITU_ZONE", "MY_IOTA", "MY_RIG", "MY_SIG", "MY_SIG_INFO" };
			// Every location has the same station and owner callsigns and the same rig. Only the
			// dates, city and CQ zone differ between the two.
			Func<DateTime, DateTime, string, string, object[]> myRow = (b, e, c, z) => new object[] { b, e, "K1ABC", "K1OWN", "", "", "", c, "", "", "", "", "", "", "", z, "", "", "FT-1000", "", "" };
			// The locations switch at 18:00 on the QSO day. The 12:00 contact falls in the first
			// (city Old, zone 5) and the 23:58 contact in the second (city New, zone 4).
			Fixture.WriteWorkbook(Globals.ConfigFileDirectory + myStation, "Location", myColumns,
				myRow(new DateTime(2000, 1, 1), new DateTime(2020, 3, 1, 18, 0, 0), "Old", "5"),
				myRow(new DateTime(2020, 3, 1, 18, 0, 0), new DateTime(2100, 1, 1), "New", "4"));
			// The setting's key ends in the station callsign, which is how the merge finds this
			// workbook for the records' STATION_CALLSIGN.
			Globals.ConfigFile.SetParameter("Files", "StationDatabase_K1ABC", myStation, true);
			string myDirectory = Fixture.TempDirectory();
			// The first record brings its own MY_CITY in place of NAME, so each update option's
			// effect on a filled field can be seen.
			string mySource = Write(myDirectory, "Source.adi", c_ADIF.Replace("<NAME:5>Hiram", "<MY_CITY:4>Mine"));
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			QSO_Options myOptions = Options(TargetLogMergeOptions.Create);
			myOptions.m_STN_UpdateOption = theOption;
			myOptions.m_StationRigOverride = "IC-7300";
			try
			{
				using (LogConverter_Form myForm = Fixture.Show())
					Assert.Contains("Station Rig Override = IC-7300", Merge(myForm, myTarget, myOptions, mySource));
				DataTable myTable = Read(myTarget);
				DataRow myDL = myTable.Rows[0], myW1AW = myTable.Rows[1];
				// FILL keeps the source city, UPDATE and NEW take the location's city, and OLD
				// keeps the source. The rig override replaces the rig in every case but OLD, where
				// the rig stays empty.
				Assert.Equal(theCity, myW1AW["COL_MY_CITY"]);
				Assert.Equal(theRig, myW1AW["COL_MY_RIG"]);
				bool isFilled = theOption != UpdateAction.OLD;
				// The second record has no station fields: every option but OLD fills them from
				// the location in force at its time.
				Assert.Equal(isFilled ? "New|K1OWN|4" : "||", string.Join("|", myDL["COL_MY_CITY"], myDL["COL_OWNER_CALLSIGN"], myDL["COL_MY_CQ_ZONE"]));
				Assert.Equal(isFilled ? "K1OWN|5" : "|", string.Join("|", myW1AW["COL_OWNER_CALLSIGN"], myW1AW["COL_MY_CQ_ZONE"]));
			}
			finally
			{
				// Removes the workbook so it does not stay in the shared settings folder for other
				// tests.
				File.Delete(Globals.ConfigFileDirectory + myStation);
			}
		}

		[Theory]
		[InlineData(QSL_ReceivedDateOptions.QSO_Date)]
		[InlineData(QSL_ReceivedDateOptions.CurrentDate)]
		public void QsoOptions_CorrectAndMarkQsls(QSL_ReceivedDateOptions theDate)
		{
			Fixture.ResetSettings();
			string myDirectory = Fixture.TempDirectory();
			string mySource = Path.Combine(myDirectory, "HRD5.mdb");
			LogManager.Create_EmptyLog_HRD5(mySource);
			// The state is given in lower case and the county without a state, so both corrections
			// have something to change.
			Fixture.Sql(mySource, "INSERT INTO TABLE_HRD_CONTACTS_V01 (COL_CALL, COL_BAND, COL_MODE, COL_FREQ, COL_TIME_ON, COL_STATION_CALLSIGN, COL_STATE, COL_CNTY) VALUES ('W5XX', '40m', 'SSB', 7150000, #2021-05-01 10:00:00#, 'K1ABC', 'tx', 'Harris')");
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			QSO_Options myOptions = Options(TargetLogMergeOptions.Create);
			myOptions.m_CorrectMode = myOptions.m_CorrectCounties = myOptions.m_CorrectTimeOFF = true;
			myOptions.m_QSL_Card = myOptions.m_LOTW_QSL = myOptions.m_MarkAsReceived = myOptions.m_MarkAsSent = true;
			myOptions.m_QSL_ReceivedDate_Option = theDate;
			using (LogConverter_Form myForm = Fixture.Show())
			{
				string myResult = Merge(myForm, myTarget, myOptions, mySource);
				foreach (string myLine in new[] { "Correct Counties to ST,CNTY Format", "Correct Emission Mode", "Force Time OFF == Time ON", "Apply LOTW QSL Option", "Apply QSL CARD Option" })
					Assert.Contains(myLine, myResult);
			}
			DataRow myQSO = Read(myTarget).Rows[0];
			// SSB at 7.15 MHz gets the submode LSB. The county becomes upper-case STATE,COUNTY.
			// Both QSL cards and LoTW are marked received, and the card is also marked sent.
			Assert.Equal("SSB|LSB|PHONE|TX,HARRIS|Y|Y|Y", string.Join("|", new[] { "COL_MODE", "COL_USER_DEFINED_1", "COL_USER_DEFINED_0", "COL_CNTY", "COL_QSL_RCVD", "COL_QSL_SENT", "COL_LOTW_QSL_RCVD" }.Select(c => myQSO[c])));
			Assert.Equal(new DateTime(2021, 5, 1, 10, 0, 0), myQSO["COL_TIME_OFF"]);
			// The option sets all three QSL dates either to the QSO's date or to today's UTC date.
			DateTime myDate = theDate == QSL_ReceivedDateOptions.QSO_Date ? new DateTime(2021, 5, 1) : DateTime.UtcNow.Date;
			foreach (string myColumn in new[] { "COL_QSLRDATE", "COL_QSLSDATE", "COL_LOTW_QSLRDATE" })
				Assert.Equal(myDate, myQSO[myColumn]);
		}

		/// <summary>
		/// Creates a new target from one ADIF source of that text, under those QRZ.com options with
		/// the QRZ.com stand-in running and no session yet; gives the journal text.
		/// </summary>
		static string MergeWithQrz(string theSourceText, UpdateAction theUpdate, QRZ_DateIntervalOptions theDates, out string theTarget)
		{
			Fixture.ResetSettings();
			// Clears any QRZ.com session left from an earlier test so the merge logs on again.
			LogSynthesis.m_QRZ_LogonResponse = null;
			string myDirectory = Fixture.TempDirectory();
			string mySource = Write(myDirectory, "Source.adi", theSourceText);
			theTarget = Path.Combine(myDirectory, "Target.mdb");
			QSO_Options myOptions = Options(TargetLogMergeOptions.Create);
			myOptions.m_QRZ_UpdateOption = theUpdate;
			myOptions.m_QRZ_DateInterval_Option = theDates;
			using (new QrzStandIn())
			using (LogConverter_Form myForm = Fixture.Show())
				return Merge(myForm, theTarget, myOptions, mySource);
		}

		[Theory]
		[InlineData(UpdateAction.FILL, QRZ_DateIntervalOptions.Note, "Peggy", "Alistair Penrose", "Noted")]
		[InlineData(UpdateAction.UPDATE, QRZ_DateIntervalOptions.Ignore, "Margaret Holloway", "Alistair Penrose", "Ignored")]
		[InlineData(UpdateAction.NEW, QRZ_DateIntervalOptions.Enforce, "Margaret Holloway", "", "Enforced")]
		public void Qrz_FillsFromTheServiceByTheUpdateAndDateOptions(UpdateAction theUpdate, QRZ_DateIntervalOptions theDates, string theName, string theOutsideName, string theWord)
		{
			string myTarget;
			// G4PDX's QRZ.com record takes effect in 2010: the 2009 QSO is outside it.
			string myResult = MergeWithQrz("<EOH><CALL:5>K4PDX <QSO_DATE:8>20240601 <TIME_ON:4>1200 <BAND:3>20m <MODE:2>CW <STATION_CALLSIGN:5>K1ABC <NAME:5>Peggy <MY_GRIDSQUARE:4>FN31 <EOR>"
				+ "<CALL:5>G4PDX <QSO_DATE:8>20090601 <TIME_ON:4>1200 <BAND:3>20m <MODE:2>CW <STATION_CALLSIGN:5>K1ABC <EOR>", theUpdate, theDates, out myTarget);
			Assert.Contains("QRZ.com Update Option = " + theUpdate, myResult);
			Assert.Contains("Date Violations will be " + theWord, myResult);
			DataTable myTable = Read(myTarget);
			DataRow myG4 = myTable.Rows[0], myK4 = myTable.Rows[1];
			// FILL keeps the source name and UPDATE and NEW replace it. The other fields were
			// empty and are filled the same way under every option.
			Assert.Equal(theName + "|Oak Ridge, TN|291|TN,Anderson|EM76", string.Join("|", new[] { "COL_NAME", "COL_QTH", "COL_DXCC", "COL_CNTY", "COL_GRIDSQUARE" }.Select(c => myK4[c])));
			// The distance is worked out from the record's own gridsquare FN31 to the gridsquare
			// filled from QRZ.com, EM76.
			Assert.Equal(1150.74, Convert.ToDouble(myK4["COL_DISTANCE"]), 0);
			Assert.Equal(theOutsideName, myG4["COL_NAME"]);
			// With Note the out-of-interval record is filled and given this note. With Ignore it
			// is filled without a note, and with Enforce it is left unfilled.
			Assert.Equal(theDates == QRZ_DateIntervalOptions.Note ? "QSO Date Outside QRZ.com Effective Time Interval!" : "", myG4["COL_NOTES"]);
		}

		[Fact]
		public void Qrz_PlacesCallsFromEveryContinentByTheShippedDXCC_Workbook()
		{
			string myTarget;
			string[] myCalls = { "9A2PDX", "KH6PDX", "PY2PDX", "UA9PDX", "VK2PDX", "VU2PDX", "ZS6PDX" };
			MergeWithQrz("<EOH>" + string.Concat(myCalls.Select(c => "<CALL:" + c.Length + ">" + c + " <QSO_DATE:8>20240601 <TIME_ON:4>1200 <BAND:3>20m <MODE:2>CW <STATION_CALLSIGN:5>K1ABC <EOR>")),
				UpdateAction.FILL, QRZ_DateIntervalOptions.Note, out myTarget);

			// One call per continent. The DXCC number, country and continent come from the
			// workbook and appear in the order the calls sort.
			Assert.Equal(new[] { "497 Croatia EU", "110 Hawaii OC", "108 Brazil SA", "15 Asiatic Russia AS", "150 Australia OC", "324 India AS", "462 South Africa AF" },
				Read(myTarget).Rows.Cast<DataRow>().Select(r => r["COL_DXCC"] + " " + r["COL_COUNTRY"] + " " + r["COL_CONT"]));
		}

		[Fact]
		public void CombineButton_RefusesThenAsksForTargetAndSources()
		{
			Fixture.ResetSettings();
			string myDirectory = Fixture.TempDirectory();
			string mySource = Write(myDirectory, "Source.adi", c_ADIF);
			string myTarget = Path.Combine(myDirectory, "Target.mdb");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				TextBox myDisplay = Fixture.Control<TextBox>(myForm, "T_Display");
				// With no station callsign the button stops before any file dialog opens.
				Fixture.Click(myForm, "B_CombineLogs_Click");
				Assert.Contains("NO Station Callsign Given", Fixture.StatusText(myForm));

				Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text = "K1ABC";
				// An empty schema setting is reported as an argument error.
				Globals.ConfigFile.SetParameter("Schema", "SchemaConfigFilename", "", true);
				Fixture.Click(myForm, "B_CombineLogs_Click");
				Assert.Contains("No Schema Config File Selected", myDisplay.Text);
				Assert.Contains("ArgumentError", Fixture.StatusText(myForm));

				Globals.ConfigFile.SetParameter("Schema", "SchemaConfigFilename", "Schema_HRD5.xlsx", true);
				// Queues answers for the next two file dialogs, where null stands for a cancelled
				// dialog. Cancelling the first one reports that no filename was chosen.
				Fixture.AnswerDialogs(Fixture.FileName(null), Fixture.FileName(null));
				Fixture.Click(myForm, "B_CombineLogs_Click");
				Assert.Contains("ERROR: No ADIF Filename Selected", myDisplay.Text);
				Assert.Contains("DataSourceError", Fixture.StatusText(myForm));

				// A target chosen but no source gives a data source error and never creates the
				// target file.
				Fixture.AnswerDialogs(Fixture.FileName(myTarget), Fixture.FileName(null));
				Fixture.Click(myForm, "B_CombineLogs_Click");
				Assert.Contains("DataSourceError", myDisplay.Text);
				Assert.False(File.Exists(myTarget));

				Fixture.AnswerDialogs(Fixture.FileName(myTarget), Fixture.FileName(mySource));
				Fixture.Click(myForm, "B_CombineLogs_Click");
				Assert.Contains("Source Records=2, Target Records=2, Updated=0, Added=2", myDisplay.Text);
				Assert.Equal("Target: Target.mdb", Text(myForm, "L_Target"));
				Assert.Equal("Journal: " + Path.GetFileName(Globals.Journal.Filename), Text(myForm, "L_Journal"));
				// Started from the button, the journal is named after the target with " - Journal
				// - " and a suffix, unlike the fixed name the Merge helper sets.
				Assert.StartsWith(Path.Combine(myDirectory, "Target - Journal - "), Globals.Journal.Filename);
				Assert.Equal(2, Read(myTarget).Rows.Count);
			}
		}
	}
}
