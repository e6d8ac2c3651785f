/*
 * Builds a small contact log in a new temporary folder, opens the converter window and drives its
 * Export ADIF button as a user would, then reads back the written file, the display, the journal
 * and the log table. Log inserts the rows of c_QSOs. Export sets the format and callsign, queues
 * answers for the target-file dialog and then the log dialog, and only then invokes the click
 * handler, because the handler blocks inside those dialogs. Each test starts with
 * Fixture.ResetSettings, so settings, the journal name and the helper log from an earlier test do
 * not carry over.
 */
extern alias App;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;
// The program's OLE DB stand-in, not System.Data's type of the same name.
using OleDbConnection = App::System.Data.OleDb.OleDbConnection;

namespace PelnoDex.Tests
{
	/// <summary>
	/// Export ADIF, run through the window's button on an HRD5 log the test makes.
	/// </summary>
	public class ExportTests
	{
		/// <summary>
		/// Call, station, mode, submode, LoTW sent flag and time on of the log's QSOs; each ends
		/// 10 minutes after it starts.
		/// </summary>
		static readonly object[][] c_QSOs =
		{
			new object[] { "W1AW", "K1ABC", "SSB", "USB", "N", new DateTime(2020, 3, 1, 12, 0, 0) },
			new object[] { "W2AW", "K1ABC", "CW", "", "Q", new DateTime(2020, 3, 5, 12, 0, 0) },
			new object[] { "W3AW", "N0CALL", "FT8", "", "N", new DateTime(2020, 3, 1, 12, 0, 0) },
			new object[] { "W4AW", "K1ABC", "FT8", "", "N", new DateTime(2020, 3, 4, 23, 55, 0) },
			new object[] { "W5AW", "K1ABC", "CW", "", "Q", new DateTime(2020, 2, 29, 23, 59, 0) },
			new object[] { "W6AW", "K1ABC/P", "CW", "", "Q", new DateTime(2020, 3, 2, 12, 0, 0) },
		};

		/// <summary>
		/// Returns the path of a new log holding one row per entry of c_QSOs. Every row gets a time
		/// off ten minutes after its time on, 14250000 as the frequency and 20m as the band. The
		/// ADIF test expects that frequency back as &lt;FREQ:5&gt;14.25. The values are pasted into
		/// the SQL text, so entries must hold no single quote.
		/// </summary>
		static string Log()
		{
			string myLog = Path.Combine(Fixture.TempDirectory(), "Log.mdb");
			Assert.Equal(DatabaseError.OK, LogManager.Create_EmptyLog_HRD5(myLog));
			OleDbConnection myConnection = new OleDbConnection();
			Database.Open_Connection_OLEDB(myConnection, myLog);
			foreach (object[] myQSO in c_QSOs)
			{
				DateTime myOn = (DateTime)myQSO[5];
				// Each insert must report exactly one row. The # delimiters with the yyyy-MM-dd
				// HH:mm:ss pattern write both times as date literals, so W4AW is stored as 23:55
				// on and 00:05 the next day off.
				Assert.Equal(1, Schema.SQL_Command(myConnection, string.Format("INSERT INTO TABLE_HRD_CONTACTS_V01 (COL_CALL, COL_STATION_CALLSIGN, COL_MODE, COL_USER_DEFINED_1, COL_LOTW_QSL_SENT, COL_TIME_ON, COL_TIME_OFF, COL_FREQ, COL_BAND) VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', #{5:yyyy-MM-dd HH:mm:ss}#, #{6:yyyy-MM-dd HH:mm:ss}#, 14250000, '20m')", myQSO[0], myQSO[1], myQSO[2], myQSO[3], myQSO[4], myOn, myOn.AddMinutes(10))));
			}
			myConnection.Close();
			return myLog;
		}

		/// <summary>
		/// Checks the format's radio button and clicks Export ADIF, answering its two dialogs.
		/// </summary>
		static void Export(LogConverter_Form theForm, string theRadio, string theCall, string theADIF, string theLog)
		{
			// The radio button and callsign are set before the click, because the handler reads
			// them when it runs.
			Fixture.Control<RadioButton>(theForm, theRadio).Checked = true;
			Fixture.Control<TextBox>(theForm, "T_StationCallsign").Text = theCall;
			// Answers are queued before the click because the handler opens its dialogs modally
			// and does not return until they close. The first dialog gets theADIF and the second
			// gets theLog. A null name cancels that dialog.
			Fixture.AnswerDialogs(Fixture.FileName(theADIF), Fixture.FileName(theLog));
			Fixture.Click(theForm, "B_ExportADIF_Click");
		}

		static string Calls(string theADIF)
		{
			// Gives the CALL values in file order, separated by spaces, e.g. "W2AW W5AW". An
			// export with no records gives an empty string. \w+ stops at a slash, so a call
			// containing one would be cut short.
			return string.Join(" ", Regex.Matches(theADIF, @"<CALL:\d+>(\w+)").Cast<Match>().Select(m => m.Groups[1].Value));
		}

		/// <summary>
		/// Each case gives the radio button, the file's first line, the ADIF_VER value and the
		/// first record. The LoTW format keeps only call, band, mode, frequency, date, time on and
		/// station. 2.2.7 drops SUBMODE. Native and 3.0.4 also write the time off and the sent
		/// flag.
		/// </summary>
		[Theory]
		[InlineData("RB_ADIF_Native", "PRIRENIA LOGGER NATIVE ADIF EXPORT", "NATIVE", "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:6>120000 <QSO_DATE_OFF:8>20200301 <TIME_OFF:6>121000 <BAND:3>20m <FREQ:5>14.25 <MODE:3>SSB <SUBMODE:3>USB <STATION_CALLSIGN:5>K1ABC <LOTW_QSL_SENT:1>N <EOR>")]
		[InlineData("RB_ADIF_LOTW", "PRIRENIA LOGGER LOTW ADIF EXPORT", "2.2.6", "<CALL:4>W1AW <BAND:3>20m <MODE:3>SSB <FREQ:5>14.25 <QSO_DATE:8>20200301 <TIME_ON:6>120000 <STATION_CALLSIGN:5>K1ABC <EOR>")]
		[InlineData("RB_ADIF_2", "PRIRENIA LOGGER ADIF 2.2.7 EXPORT", "2.2.7", "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:6>120000 <QSO_DATE_OFF:8>20200301 <TIME_OFF:6>121000 <BAND:3>20m <FREQ:5>14.25 <MODE:3>SSB <STATION_CALLSIGN:5>K1ABC <LOTW_QSL_SENT:1>N <EOR>")]
		[InlineData("RB_ADIF_3", "PRIRENIA LOGGER ADIF 3.0.4  EXPORT", "3.0.4", "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:6>120000 <QSO_DATE_OFF:8>20200301 <TIME_OFF:6>121000 <BAND:3>20m <FREQ:5>14.25 <MODE:3>SSB <SUBMODE:3>USB <STATION_CALLSIGN:5>K1ABC <LOTW_QSL_SENT:1>N <EOR>")]
		public void Export_WritesTheFormatAndJournal(string theRadio, string theBanner, string theVersion, string theFirstRecord)
		{
			Fixture.ResetSettings();
			string myLog = Log();
			string myADIF = Path.Combine(Path.GetDirectoryName(myLog), "Out.ADI");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// With the default dates, all four QSOs logged by K1ABC pass. W3AW, from N0CALL,
				// and W6AW, from K1ABC/P, are left out by station, so W1AW comes first.
				Fixture.Click(myForm, "B_DefaultDates_Click");
				Export(myForm, theRadio, "K1ABC", myADIF, myLog);

				string[] myLines = File.ReadAllLines(myADIF);
				Assert.Equal(theBanner, myLines[0]);
				// ADIF_VER's length field follows the version text: 5 for 2.2.6 and 6 for NATIVE.
				// Regex.Escape keeps the dots literal. The timestamp is the time of the run, so
				// only its shape is checked.
				Assert.Matches("^<PROGRAMID:8>PRIRENIA <PROGRAMVERSION:3>1.0 <ADIF_VER:" + theVersion.Length + ">" + Regex.Escape(theVersion) + @" <CREATED_TIMESTAMP:15>\d{8} \d{6} <EOH>$", myLines[1]);
				Assert.Equal(theFirstRecord, myLines[2]);
				// Four <EOR> lines show that the two QSOs from other stations were dropped.
				Assert.Equal(4, myLines.Count(l => l.EndsWith("<EOR>")));
				Assert.Equal("<APP_PRIRENIA_EOF>", myLines.Last());

				string myDisplay = Fixture.Control<TextBox>(myForm, "T_Display").Text;
				Assert.Contains(theBanner, myDisplay);
				Assert.Contains("Records=4", myDisplay);
				// Single() fails unless exactly one journal was written. The folder is new, so a
				// match can only come from this export. The journal must equal the display word
				// for word.
				string myJournal = Directory.GetFiles(Path.GetDirectoryName(myLog), "Log - Journal - *.log").Single();
				Assert.Equal(myDisplay, File.ReadAllText(myJournal));
				Assert.Equal(myJournal, Globals.Journal.Filename);
			}
		}

		/// <summary>
		/// Each case gives the start date, end date, Queued box, Not Sent box and the expected
		/// calls; a null date keeps the default. W6AW never appears, being from K1ABC/P. An end on
		/// W2AW's day leaves out W2AW at noon. It also leaves out W4AW, which starts at 23:55 the
		/// day before but ends at 00:05 on the end day. Moving the end one day later brings both
		/// back. W5AW falls the day before the start and stays out.
		/// </summary>
		[Theory]
		[InlineData(null, null, false, false, "W1AW W2AW W4AW W5AW")]
		[InlineData("2020-03-01", "2020-03-05", false, false, "W1AW")]
		[InlineData("2020-03-01", "2020-03-06", false, false, "W1AW W2AW W4AW")]
		[InlineData("2020-03-02", null, false, false, "W2AW W4AW")]
		[InlineData(null, null, true, false, "W2AW W5AW")]
		[InlineData(null, null, false, true, "W1AW W4AW")]
		[InlineData(null, null, true, true, "")]
		public void Export_SelectsStationDatesAndLoTWState(string theStart, string theEnd, bool isQueued, bool isNotSent, string theCalls)
		{
			Fixture.ResetSettings();
			string myLog = Log();
			string myADIF = Path.Combine(Path.GetDirectoryName(myLog), "Out.ADI");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Fixture.Click(myForm, "B_DefaultDates_Click");
				if (theStart != null) Fixture.Control<DateTimePicker>(myForm, "DT_StartDate").Value = DateTime.Parse(theStart);
				if (theEnd != null) Fixture.Control<DateTimePicker>(myForm, "DT_EndDate").Value = DateTime.Parse(theEnd);
				// Queued keeps the Q rows (W2AW, W5AW) and Not Sent keeps the N rows (W1AW, W4AW).
				// With both checked nothing is written, since no row is in both states.
				Fixture.Control<CheckBox>(myForm, "CK_LOTW_Queued").Checked = isQueued;
				Fixture.Control<CheckBox>(myForm, "CK_LOTW_NotSent").Checked = isNotSent;
				Export(myForm, "RB_ADIF_Native", "K1ABC", myADIF, myLog);
				Assert.Equal(theCalls, Calls(File.ReadAllText(myADIF)));
			}
		}

		[Fact]
		public void Export_LoTW_NamesTheFileAndMarksTheQSOsSent()
		{
			Fixture.ResetSettings();
			string myLog = Log();
			string myFolder = Path.GetDirectoryName(myLog);
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// The upload button's handler runs before the exports. The assertions below expect
				// file names of the form ADIF LoTW <call> <date> <time>z.ADI, in the folder of the
				// file picked in the first dialog.
				Fixture.Click(myForm, "B_LOTW_Upload_Click");
				Fixture.Control<CheckBox>(myForm, "CK_LOTW_Queued").Checked = true;
				// The first dialog asks for the folder through any file in it.
				Export(myForm, "RB_ADIF_LOTW", "K1ABC", myLog, myLog);
				// A portable callsign's slash becomes an underscore in the file name, in the folder chosen.
				Directory.CreateDirectory(Path.Combine(myFolder, "Upload"));
				// The Upload folder needs a file to pick in the dialog. Any.txt is empty and no
				// assertion reads it.
				File.WriteAllText(Path.Combine(myFolder, "Upload", "Any.txt"), "");
				Export(myForm, "RB_ADIF_LOTW", "K1ABC/P", Path.Combine(myFolder, "Upload", "Any.txt"), myLog);
			}

			// The space after K1ABC in the pattern excludes K1ABC_P, and GetFiles does not search
			// Upload, so Single() sees only the first export.
			string myADIF = Directory.GetFiles(myFolder, "ADIF LoTW K1ABC *z.ADI").Single();
			Assert.Matches(@"ADIF LoTW K1ABC \d{4}-\d\d-\d\d \d{6}z\.ADI$", myADIF);
			// Only the queued K1ABC rows go into the first file. W6AW is queued under K1ABC/P, so
			// it lands in the second file.
			Assert.Equal("W2AW W5AW", Calls(File.ReadAllText(myADIF)));
			Assert.Equal("W6AW", Calls(File.ReadAllText(Directory.GetFiles(Path.Combine(myFolder, "Upload"), "ADIF LoTW K1ABC_P *z.ADI").Single())));

			string myResult = "";
			DataTable myTable = null;
			// Reads the whole table back from the file, so the check sees what the exports stored.
			Adapter.Load_DataTable(ref myResult, ref myTable, myLog, "", "SELECT * FROM TABLE_HRD_CONTACTS_V01");
			foreach (DataRow myRow in myTable.Rows)
			{
				// This is a substring test on four-letter calls, and none of W1AW, W3AW and W4AW
				// occurs in the list. Exported rows must now read Y with today's UTC date as the
				// sent date. The rest keep their starting flag and have no date.
				bool isSent = "W2AW W5AW W6AW".Contains(myRow["COL_CALL"].ToString());
				Assert.Equal(isSent ? "Y" : c_QSOs.First(q => q[0].Equals(myRow["COL_CALL"]))[4], myRow["COL_LOTW_QSL_SENT"]);
				Assert.Equal(isSent ? (object)DateTime.UtcNow.Date : DBNull.Value, myRow["COL_LOTW_QSLSDATE"]);
			}
		}

		[Fact]
		public void Export_ADX_WritesOnlyItsNotice()
		{
			Fixture.ResetSettings();
			string myLog = Log();
			string myADIF = Path.Combine(Path.GetDirectoryName(myLog), "Out.adx");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Fixture.Click(myForm, "B_DefaultDates_Click");
				Export(myForm, "RB_ADX", "K1ABC", myADIF, myLog);
				// The notice is on the display's second line. The file holds the notice and a CRLF
				// but no records.
				Assert.StartsWith("ADX3 XML Format Not Yet Supported", Fixture.Control<TextBox>(myForm, "T_Display").Text.Split('\n')[1]);
			}
			string myText = File.ReadAllText(myADIF);
			Assert.StartsWith("ADX3 XML Format Not Yet Supported\r\n", myText);
			Assert.DoesNotContain("<EOR>", myText);
		}

		[Fact]
		public void Export_RefusesWithoutCallsignOrFiles()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// After ResetSettings the callsign box is empty. No answers are queued, so the
				// test would hang if a dialog opened; the click must refuse first, leave the
				// display blank and name the missing callsign in the status bar.
				Fixture.Click(myForm, "B_ExportADIF_Click");
				Assert.Contains("Logging Station Callsign Not Provided", Fixture.StatusText(myForm));
				Assert.Equal("", Fixture.Control<TextBox>(myForm, "T_Display").Text);

				// Null names cancel both dialogs. The display then lists both missing files on one
				// line, and the status shows the data-source error message.
				Export(myForm, "RB_ADIF_3", "K1ABC", null, null);
				Assert.Contains(Database.DatabaseError_Message(DatabaseError.DataSourceError), Fixture.StatusText(myForm));
				Assert.Equal("ERROR: No ADIF Target Filename Selected, No Source Log Filename Selected", Fixture.Control<TextBox>(myForm, "T_Display").Text);
			}
		}
	}
}
