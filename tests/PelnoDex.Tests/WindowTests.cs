/*
 * Drives LogConverter_Form through its event handlers the way clicks and key presses would, with
 * Fixture helpers that show the form, find controls by name, call handlers, queue answers for
 * dialogs and read the status text. Each test resets the shared settings first, because the form
 * reads and writes Globals.ConfigFile. Some tests check what a second form instance loads back
 * from those settings. Launches of Notepad and Excel are checked through WaitForStub text, where
 * each launch appears as the program name, a colon and its argument.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	/// <summary>
	/// The window's own jobs, run through its handlers as a click runs them.
	/// </summary>
	public class WindowTests
	{
		[Fact]
		public void Start_ShowsRadioServiceAndMissingCallsign()
		{
			Fixture.ResetSettings();
			// Set before Show so the label reflects the value when the form loads.
			Globals.ConfigFile.SetParameter("BehaviorModes", "RadioService", "MARS", true);
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Assert.Equal("MARS radio service", Fixture.Control<Label>(myForm, "L_RadioService").Text);
				// Fresh settings hold no station callsign, so the start-up status warns about it.
				Assert.Contains("Callsign is NOT Specified", Fixture.StatusText(myForm));
			}
		}

		[Fact]
		public void Callsign_EnterStoresItForTheNextStart()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text = "W1AW";
				// Return in the callsign box stores the callsign. The first form is disposed
				// before the second one is shown, and the second reads the callsign back from
				// settings.
				Fixture.Invoke(myForm, "T_StationCallsign_KeyUp", myForm, new KeyEventArgs(Keys.Return));
			}
			using (LogConverter_Form myForm = Fixture.Show())
				Assert.Equal("W1AW", Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text);
		}

		[Fact]
		public void QuickOptions_SetTheirOptions()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// The LoTW upload button sets the widest default date range, turns on LoTW QSLs
				// and mark-as-sent, and selects LoTW ADIF output.
				Fixture.Click(myForm, "B_LOTW_Upload_Click");
				Assert.Equal(new DateTime(1900, 1, 1), Fixture.Control<DateTimePicker>(myForm, "DT_StartDate").Value);
				Assert.Equal(new DateTime(2100, 1, 1), Fixture.Control<DateTimePicker>(myForm, "DT_EndDate").Value);
				Assert.True(Fixture.Control<CheckBox>(myForm, "CK_LOTW_QSLS").Checked && Fixture.Control<CheckBox>(myForm, "CK_MarkAsSent").Checked);
				Assert.True(Fixture.Control<RadioButton>(myForm, "RB_ADIF_LOTW").Checked);

				// QSL cards turns LoTW QSLs off again and selects the QRZ update and medium time
				// tolerance, so each button sets its whole group rather than adding to the
				// previous one.
				Fixture.Click(myForm, "B_QSL_Cards_Click");
				Assert.True(Fixture.Control<CheckBox>(myForm, "CK_QSL_Cards").Checked && Fixture.Control<CheckBox>(myForm, "CK_MarkAsReceived").Checked);
				Assert.False(Fixture.Control<CheckBox>(myForm, "CK_LOTW_QSLS").Checked);
				Assert.True(Fixture.Control<RadioButton>(myForm, "RB_QRZ_Update").Checked && Fixture.Control<RadioButton>(myForm, "RB_MediumTimeTolerance").Checked);

				Fixture.Click(myForm, "B_LOTW_Download_Click");
				Assert.True(Fixture.Control<CheckBox>(myForm, "CK_LOTW_QSLS").Checked && !Fixture.Control<CheckBox>(myForm, "CK_QSL_Cards").Checked);

				// The contest button selects station update and clears mark-as-received.
				Fixture.Click(myForm, "B_N1MM_Contest_Click");
				Assert.True(Fixture.Control<RadioButton>(myForm, "RB_STN_Update").Checked && !Fixture.Control<CheckBox>(myForm, "CK_MarkAsReceived").Checked);

				Fixture.Click(myForm, "B_ClearOptions_Click");
				Assert.True(Fixture.Control<RadioButton>(myForm, "RB_QRZ_NoUpdate").Checked && Fixture.Control<RadioButton>(myForm, "RB_STN_NoUpdate").Checked);

				// The start date is moved first so that resetting to the default dates shows a
				// visible change.
				Fixture.Control<DateTimePicker>(myForm, "DT_StartDate").Value = new DateTime(2020, 5, 5);
				Fixture.Click(myForm, "B_DefaultDates_Click");
				Assert.Equal(new DateTime(1900, 1, 1), Fixture.Control<DateTimePicker>(myForm, "DT_StartDate").Value);
			}
		}

		[Fact]
		public void SelectConfigFiles_StoreTheChosenFile()
		{
			Fixture.ResetSettings();
			string myChosen = Globals.ConfigFileDirectory + "Emissions.xlsx";
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// Each queued answer is used up by one file dialog, which is why answers are
				// queued again before the clicks at 311 and 315. Only the file name, not the full
				// path, is stored in settings.
				Fixture.AnswerDialogs(Fixture.FileName(myChosen));
				Fixture.Click(myForm, "B_SelectSchemaConfig_Click");
				Assert.Equal("Emissions.xlsx", Globals.ConfigFile.GetParameter("Schema", "SchemaConfigFilename", true));

				// No answer is queued here, and without a station callsign the handler reports the
				// missing callsign in the display box.
				Fixture.Click(myForm, "B_SelectStationConfig_Click");
				Assert.Contains("NO Station Callsign Given!", Fixture.Control<TextBox>(myForm, "T_Display").Text);

				Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text = "W1AW";
				Fixture.AnswerDialogs(Fixture.FileName(myChosen));
				Fixture.Click(myForm, "B_SelectStationConfig_Click");
				// The settings key is built from StationDatabase_ and the current callsign.
				Assert.Equal("Emissions.xlsx", Globals.ConfigFile.GetParameter("Files", "StationDatabase_W1AW", true));

				// A null file name acts as a cancelled dialog, and the handler reports that no
				// file was selected.
				Fixture.AnswerDialogs(Fixture.FileName(null));
				Fixture.Click(myForm, "B_SelectStationConfig_Click");
				Assert.Contains("NO File Selected!", Fixture.Control<TextBox>(myForm, "T_Display").Text);
			}
		}

		[Fact]
		public void ViewJournal_OpensTheJournalOrSaysItIsMissing()
		{
			Fixture.ResetSettings();
			// Two spaces: a path split at its spaces comes back from the stand-in with one.
			string myDirectory = Directory.CreateDirectory(Path.Combine(Fixture.TempDirectory(), "Club_Logs  2026")).FullName;
			string mySource = Path.Combine(myDirectory, "Source.adi");
			// A one-record ADIF source whose station callsign matches the one entered at 333.
			File.WriteAllText(mySource, "<EOH><CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:4>1200 <BAND:3>20m <MODE:2>CW <STATION_CALLSIGN:5>K1ABC <EOR>");
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// No combine has run yet, so no journal exists.
				Fixture.Click(myForm, "B_ViewJournal_Click");
				Assert.Contains("Journal File Does NOT Exist", Fixture.StatusText(myForm));

				Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text = "K1ABC";
				// Answers are used in order: first the output database file, then the source log.
				// Single asserts that the combine wrote exactly one journal named after the output
				// file.
				Fixture.AnswerDialogs(Fixture.FileName(Path.Combine(myDirectory, "t_unsup.mdb")), Fixture.FileName(mySource));
				Fixture.Click(myForm, "B_CombineLogs_Click");
				string myJournal = Directory.GetFiles(myDirectory, "t_unsup - Journal - *.log").Single();
				Fixture.Click(myForm, "B_ViewJournal_Click");
				// The trailing newline makes the match cover the whole journal path, double space
				// included.
				Assert.Contains("Notepad.exe: " + myJournal + "\n", Fixture.WaitForStub(myJournal));
			}
		}

		[Fact]
		public void ConfigureMenu_EditsResetsAndOpensItsFiles()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				Fixture.Click(myForm, "MSI_Configure_EditConfigFile_Click");
				// WaitForStub finds the launch by a piece of its argument, here the config file
				// name.
				Assert.Contains("Notepad.exe: " + Globals.ConfigFile.Filename, Fixture.WaitForStub("PelnoDex.cfg"));

				Globals.ConfigFile.SetParameter("BehaviorModes", "RadioService", "MARS", true);
				// Reset restores the default radio service that the change just before it
				// replaced.
				Fixture.Click(myForm, "MSI_Configure_ResetConfigFile_Click");
				Assert.Equal("HAM", Globals.ConfigFile.GetParameter("BehaviorModes", "RadioService", true));

				// Both menus are clicked before either launch is awaited, so the waits do not
				// depend on which launch finishes first.
				Fixture.Click(myForm, "MSI_Configure_Emissions_Click");
				Fixture.Click(myForm, "MSI_Configure_Frequencies_Click");
				Assert.Contains("EXCEL.EXE: " + Globals.ConfigFileDirectory + "Frequencies.xlsx", Fixture.WaitForStub("Frequencies.xlsx"));
				Assert.Contains("EXCEL.EXE: " + Globals.ConfigFileDirectory + "Emissions.xlsx", Fixture.WaitForStub("Emissions.xlsx"));

				Fixture.Click(myForm, "MSI_Configure_Station_Click");
				Assert.Contains("NO Callsign is Given", Fixture.StatusText(myForm));

				string myStationFile = Globals.ConfigFileDirectory + "StationDatabase_K9TEST.xlsx";
				// Deleting first means the handler itself must create the station file, store its
				// name under the callsign's key and open it in Excel. It is deleted again
				// afterwards.
				File.Delete(myStationFile);
				Fixture.Control<TextBox>(myForm, "T_StationCallsign").Text = "K9TEST";
				Fixture.Click(myForm, "MSI_Configure_Station_Click");
				Assert.True(File.Exists(myStationFile));
				Assert.Equal("StationDatabase_K9TEST.xlsx", Globals.ConfigFile.GetParameter("Files", "StationDatabase_K9TEST", true));
				Assert.Contains("EXCEL.EXE: " + myStationFile, Fixture.WaitForStub("K9TEST"));
				File.Delete(myStationFile);
			}
		}

		/// <summary>
		/// Complete credentials are stored. An empty password or user ID is refused with a status
		/// message, and the stored user ID keeps the value the reset settings hold.
		/// </summary>
		[Theory]
		[InlineData("MSI_Configure_QRZ_Login_Click", "QRZ", "N0CALL", "secret", "QRZ.com UserID and Password Configured")]
		[InlineData("MSI_Configure_ARRL_LoTW_Login_Click", "LOTW", "myUserID", "", "No Password Given. Default UserID Not Changed.")]
		[InlineData("MSI_Configure_QRZ_Login_Click", "QRZ", "", "myPassword", "No UserID Given. Default Password Not Changed.")]
		public void LoginMenus_StoreCredentialsOrRefusePlaceholders(string theHandler, string thePrefix, string theUserID, string thePassword, string theStatus)
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// The callback fills the login dialog and presses its accept button, as a user
				// would.
				Fixture.AnswerDialogs(myDialog =>
				{
					LoginCredentialsDialog myLogin = (LoginCredentialsDialog)myDialog;
					myLogin.UserID = theUserID;
					myLogin.Password = thePassword;
					myLogin.AcceptButton.PerformClick();
				});
				Fixture.Click(myForm, theHandler);

				string myStatus = Fixture.StatusText(myForm);
				// Each sentence of the expected status is checked on its own, so other text
				// between the sentences does not matter.
				foreach (string myPart in theStatus.Split('.')) Assert.Contains(myPart.Trim(), myStatus);
				bool isStored = !theStatus.StartsWith("No");
				Assert.Equal(isStored ? theUserID : "myUserID", Globals.ConfigFile.GetParameter("Credentials", thePrefix + ".USERID", true));
			}
		}

		[Fact]
		public void TestMenu_ShowsVariantAndUpdateRules()
		{
			Fixture.ResetSettings();
			using (LogConverter_Form myForm = Fixture.Show())
			{
				// The variant test prints the value together with its runtime type.
				Fixture.Click(myForm, "MSI_Test_TestVariant_Click");
				Assert.Contains("My Object = 332, System.Int32", Fixture.Control<TextBox>(myForm, "T_Display").Text);

				Fixture.Click(myForm, "MSI_Test_TestVariantUpdate_Click");
				string myText = Fixture.Control<TextBox>(myForm, "T_Display").Text;
				// Each row shows one rule applied to empty plus new, old plus empty, and old plus
				// new. AFTER joins old then new with a comma, and BEFORE puts new first, which
				// matches the fills checked in QrzTests.
				Assert.Contains("FILL    [''+'NEW' = 'NEW'] ['OLD'+'' = 'OLD'] ['OLD'+'NEW' = 'OLD']", myText);
				Assert.Contains("UPDATE  [''+'NEW' = 'NEW'] ['OLD'+'' = 'OLD'] ['OLD'+'NEW' = 'NEW']", myText);
				Assert.Contains("NEW     [''+'NEW' = 'NEW'] ['OLD'+'' = ''] ['OLD'+'NEW' = 'NEW']", myText);
				Assert.Contains("OLD     [''+'NEW' = ''] ['OLD'+'' = 'OLD'] ['OLD'+'NEW' = 'OLD']", myText);
				Assert.Contains("AFTER   [''+'NEW' = 'NEW'] ['OLD'+'' = 'OLD'] ['OLD'+'NEW' = 'OLD,NEW']", myText);
				Assert.Contains("BEFORE  [''+'NEW' = 'NEW'] ['OLD'+'' = 'OLD'] ['OLD'+'NEW' = 'NEW,OLD']", myText);
			}
		}
	}
}
