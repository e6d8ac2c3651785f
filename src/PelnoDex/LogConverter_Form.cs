/*
 * Turns the controls on this form into a QSO_Options object and passes it, along with a progress
 * callback, to LogSynthesis to export ADIF or combine logs, then shows the returned text in
 * T_Display. The station callsign is read from the config file when the form loads and written
 * back whenever the callsign box loses focus or Return is pressed. The quick-option buttons first
 * reset the controls through SetDefaultOptions and then check a preset. The Configure menu writes
 * credentials and database file names into the config file, or opens the named spreadsheet in
 * EXCEL.EXE.
 */
#region USINGS
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using DRADAVAN;
#endregion

namespace PelnoDex
{
	public partial class LogConverter_Form : DRADAVAN.BasicApp
	{
		#region CONSTANTS

		/// <summary>
		/// Passed to the Globals constructor, and only when m_Globals has not already been created.
		/// </summary>
		private const int C_DirectoryLevel = 0;

		/// <summary>
		/// Control.CheckForIllegalCrossThreadCalls is static, so setting it true makes Windows
		/// Forms throw for the whole process whenever any control is touched from a thread that did
		/// not create it; ProgressAndRate writes labels, so it must run on the UI thread.
		/// </summary>
		private const bool C_CheckForIllegalCrossThreadCalls = true;
		#endregion

		#region STUFF
		/// <summary>
		/// Holds the ToolTip components created in InitializeComponent; the designer's Dispose
		/// disposes it when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region INITIALIZATION

		/// <summary>
		/// InitializeComponent must run first so every control exists before Initialize sets up
		/// context help over them.
		/// </summary>
		public LogConverter_Form()
		{
			InitializeComponent();
			Initialize();
		}

		private void Initialize()
		{
			CheckForIllegalCrossThreadCalls = C_CheckForIllegalCrossThreadCalls;

			// An existing Globals instance is kept; one is built only when none exists, before
			// base.Initialize runs.
			if (m_Globals == null) m_Globals = new DRADAVAN.Globals(C_DirectoryLevel);

			base.Initialize();

			ActivateContextHelp();
		}

		private void ActivateContextHelp()
		{
			// These label names are passed to SetupContextHelp as the controls that get generated
			// help topic IDs.
			string[] theControlNamesForGeneratedHelpTopicID = { "L_Progress",  "L_Rate", "L_Target", "L_Source", "L_Journal" };

			HTML_HelpFile.SetupContextHelp
			(
				this,
				new HelpEventHandler(this.ControlHelpRequested),
				new HelpEventHandler(this.ControlHelpNotRequested),
				HTML_HelpFile.c_CommonControlTypeNamesForContextHelp,
				theControlNamesForGeneratedHelpTopicID,
				null,
				"",
				""
			);
		}
		#endregion

		private void LogConverter_Form_Load(object sender, EventArgs e)
		{
			// Sets the service label before loading the callsign; neither step depends on the
			// other.
			SelectRadioService();
			GetStationCallsign();
		}

		private void GetStationCallsign()
		{
			string myStatus = "";
			string myError = "";

			string StationCallsign = Globals.ConfigFile.GetParameter("BehaviorModes", "StationCallsign", true);
			// On an empty value the error is shown and the text box keeps its designer default
			// (empty).
			if (StationCallsign.Length <= 0)
			{
				myError = "Callsign is NOT Specified";
				DisplayStatusError(myStatus, myError);
				return;
			}

			T_StationCallsign.Text = StationCallsign;
		}

		private void SetStationCallsign()
		{
			// Saves whatever the box holds, including an empty string, so leaving the box blank
			// clears the stored callsign.
			DisplayFunction("Set Station Callsign", null);

			string StationCallsign = T_StationCallsign.Text;
			Globals.ConfigFile.SetParameter("BehaviorModes", "StationCallsign", StationCallsign, true);

			DisplayStatusError(null, null);
		}

		private void SelectRadioService()
		{
			string RadioService = Globals.ConfigFile.GetParameter("BehaviorModes", "RadioService", true);

			// Any value that is not listed, including an empty one, shows the HAM label.
			switch (RadioService)
			{
				case "HAM":	L_RadioService.Text = "HAM radio service"; break;
				case "MARS": L_RadioService.Text = "MARS radio service"; break;
				case "NORVIVIA": L_RadioService.Text = "NORVIVIA custom build"; break;
				case "PRIRENIA": L_RadioService.Text = "PRIRENIA custom build"; break;
				default: L_RadioService.Text = "HAM radio service"; break;
			}
		}

		/// <summary>
		/// Passed to LogSynthesis as a ProgressAndRateHandler. Update() repaints each label
		/// immediately instead of waiting for the message loop. The rate uses two decimals, so
		/// 123.456 is shown as "123.46".
		/// </summary>
		public void ProgressAndRate(int theProgress, double theRate)
		{
			L_Progress.Text = string.Format("Progress: Source Records={0}", theProgress);
			L_Progress.Update();
			L_Rate.Text = string.Format("Rate: {0:F2} Records/Minute", theRate);
			L_Rate.Update();

		}

		private void B_ExportADIF_Click(object sender, EventArgs e)
		{
			string myDisplayText;
			string myError;
			string myAppName;
			DatabaseError theDatabaseError;
			DateTime theStartDate;
			DateTime theEndDate;
			string myStationCallsign = "";

			DisplayFunction("Export ADIF", null);

			theStartDate = DT_StartDate.Value;
			// Rebuilding from year, month and day drops the time of day, so a picker reading 14:37
			// becomes midnight of that date before the range is passed to the export.
			theStartDate = new DateTime(theStartDate.Year, theStartDate.Month, theStartDate.Day);
			theEndDate = DT_EndDate.Value;
			theEndDate = new DateTime(theEndDate.Year, theEndDate.Month, theEndDate.Day);

			QSO_Options theQSO_Options = new QSO_Options();
			CaptureOptions(ref theQSO_Options);
			
			// The program name written into the ADIF file is fixed here and does not follow the
			// target format radio buttons.
			myAppName = "PRIRENIA";
			myDisplayText = "";

			myStationCallsign = T_StationCallsign.Text;
			// With no callsign the export is skipped, T_Display is cleared because myDisplayText
			// is still empty, and the error is shown.
			if (myStationCallsign.Length <= 0)
			{
				myError = "Logging Station Callsign Not Provided";
			}
			else
			{
				theDatabaseError = LogSynthesis.Export_ADIF(ref myDisplayText, this, theQSO_Options, new ProgressAndRateHandler(ProgressAndRate), myAppName, myStationCallsign, theStartDate, theEndDate);
				// The error text comes from Database.DatabaseError_Message, whereas CombineLogs
				// shows the enum name.
				myError = (theDatabaseError == DatabaseError.OK) ? "" : Database.DatabaseError_Message(theDatabaseError);
			}
			
			T_Display.Text = myDisplayText;

			if (myError.Length > 0)
				DisplayStatusError(null, myError);
			else
				DisplayStatusError(null, null);
		}

		private void B_CombineLogs_Click(object sender, EventArgs e)
		{
			string myDisplayText = "";

			string myStatus = "";
			string myError = "";

			DisplayFunction("Combine Logs", null);

			DatabaseError theDatabaseError;
			QSO_Options theQSO_Options;
			string myStationCallsign = T_StationCallsign.Text;
			// The callsign is only checked for presence here; CombineLogs is not given it.
			if (myStationCallsign.Length <= 0)
			{
				myError = "NO Station Callsign Given";
				DisplayStatusError(myStatus, myError);
				return;
			}
			
			theQSO_Options = new QSO_Options();
			CaptureOptions(ref theQSO_Options);

			theDatabaseError = LogSynthesis.CombineLogs(ref myDisplayText, this, theQSO_Options, new ProgressAndRateHandler(ProgressAndRate));

			T_Display.Text = myDisplayText;

			myError = (theDatabaseError == DatabaseError.OK) ? "" : theDatabaseError.ToString();
			if (myError.Length > 0)
				DisplayStatusError(null, myError);
			else
				DisplayStatusError(null, null);

			DisplayStatusError(myStatus, myError);
		}

		/// <summary>
		/// Each group first gets a default, then the checked radio button (if any) overwrites it.
		/// Only one button per group box can be checked, so at most one of each group's tests
		/// applies. If nothing is checked, the values stay QRZ UPDATE, station UNKNOWN, ADIF
		/// Unknown, HRD5, Merge and 12 hours.
		/// </summary>
		private void CaptureOptions(ref QSO_Options myQSO_Options)
		{

			myQSO_Options.m_CorrectMode = CK_CorrectMode.Checked;
			myQSO_Options.m_CorrectCounties = CK_CorrectCounties.Checked;
			myQSO_Options.m_CorrectTimeOFF = CK_CorrectTimeOff.Checked;

			myQSO_Options.m_QSL_Card = CK_QSL_Cards.Checked;
			myQSO_Options.m_LOTW_QSL = CK_LOTW_QSLS.Checked;

			myQSO_Options.m_MarkAsReceived = CK_MarkAsReceived.Checked;
			myQSO_Options.m_MarkAsSent = CK_MarkAsSent.Checked;

			myQSO_Options.m_LOTW_Queued = CK_LOTW_Queued.Checked;
			myQSO_Options.m_LOTW_NotSent = CK_LOTW_NotSent.Checked;

			// The fallback here is UPDATE, while the station group below falls back to UNKNOWN.
			myQSO_Options.m_QRZ_UpdateOption = UpdateAction.UPDATE;
			if (RB_QRZ_NoUpdate.Checked) myQSO_Options.m_QRZ_UpdateOption = UpdateAction.OLD;
			if (RB_QRZ_Fill.Checked) myQSO_Options.m_QRZ_UpdateOption = UpdateAction.FILL;
			if (RB_QRZ_Update.Checked) myQSO_Options.m_QRZ_UpdateOption = UpdateAction.UPDATE;
			if (RB_QRZ_Override.Checked) myQSO_Options.m_QRZ_UpdateOption = UpdateAction.NEW;

			myQSO_Options.m_QRZ_DateInterval_Option = QRZ_DateIntervalOptions.Note;
			if (RB_QRZ_DateInterval_Ignore.Checked) myQSO_Options.m_QRZ_DateInterval_Option = QRZ_DateIntervalOptions.Ignore;
			if (RB_QRZ_DateInterval_Note.Checked) myQSO_Options.m_QRZ_DateInterval_Option = QRZ_DateIntervalOptions.Note;
			if (RB_QRZ_DateInterval_Enforce.Checked) myQSO_Options.m_QRZ_DateInterval_Option = QRZ_DateIntervalOptions.Enforce;

			myQSO_Options.m_QSL_ReceivedDate_Option = QSL_ReceivedDateOptions.QSO_Date;
			if (RB_QSO_Date.Checked) myQSO_Options.m_QSL_ReceivedDate_Option = QSL_ReceivedDateOptions.QSO_Date;
			if (RB_CurrentDate.Checked) myQSO_Options.m_QSL_ReceivedDate_Option = QSL_ReceivedDateOptions.CurrentDate;

			myQSO_Options.m_STN_UpdateOption = UpdateAction.UNKNOWN;
			if (RB_STN_NoUpdate.Checked) myQSO_Options.m_STN_UpdateOption = UpdateAction.OLD;
			if (RB_STN_Fill.Checked) myQSO_Options.m_STN_UpdateOption = UpdateAction.FILL;
			if (RB_STN_Update.Checked) myQSO_Options.m_STN_UpdateOption = UpdateAction.UPDATE;
			if (RB_STN_Override.Checked) myQSO_Options.m_STN_UpdateOption = UpdateAction.NEW;

			myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.Unknown;
			if (RB_ADIF_2.Checked) myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.ADIF_2;
			if (RB_ADIF_3.Checked) myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.ADIF_3;
			if (RB_ADIF_LOTW.Checked) myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.LOTW;
			if (RB_ADIF_Native.Checked) myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.Native;
			if (RB_ADX.Checked) myQSO_Options.m_ADIF_Option = DRADAVAN.ADIF_Option.ADX_3;

			myQSO_Options.m_TargetLogType = DRADAVAN.LogType.HRD5;
			if (RB_LOG_PRIRENIA.Checked) myQSO_Options.m_TargetLogType = DRADAVAN.LogType.PRIRENIA;
			if (RB_LOG_HRD5.Checked) myQSO_Options.m_TargetLogType = DRADAVAN.LogType.HRD5;
			if (RB_LOG_DXLAB.Checked) myQSO_Options.m_TargetLogType = DRADAVAN.LogType.DXLAB;

			myQSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Merge;
			if (RB_TargetAppend.Checked) myQSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Append;
			if (RB_TargetClear.Checked) myQSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Clear;
			if (RB_TargetCreate.Checked) myQSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Create;
			if (RB_TargetMerge.Checked) myQSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Merge;

			// Wide gives 12 hours, Medium 1 hour and Narrow 5 minutes, for example TimeSpan(0, 5,
			// 0) when Narrow is checked. With no button checked the 12-hour default stays.
			TimeSpan theTimeTolerance = new TimeSpan(12, 0, 0);
			if (RB_WideTimeTolerance.Checked) theTimeTolerance = new TimeSpan(12, 0, 0);
			if (RB_MediumTimeTolerance.Checked) theTimeTolerance = new TimeSpan(1, 0, 0);
			if (RB_NarrowTimeTolerance.Checked) theTimeTolerance = new TimeSpan(0, 5, 0);
			myQSO_Options.m_TimeTolerance = theTimeTolerance;

			// Copied verbatim; an empty box yields an empty string.
			myQSO_Options.m_StationRigOverride = T_StationRigOverride.Text;
		}

		private void B_DefaultDates_Click(object sender, EventArgs e)
		{
			DisplayFunction("Select ALL Dates", null);

			SelectAllDates();

			DisplayStatusError(null, null);
		}

		/// <summary>
		/// The first two assignments are overwritten at once. The range that remains is 1900-01-01
		/// to 2100-01-01, both at midnight.
		/// </summary>
		private void SelectAllDates()
		{
			DateTime dt = DateTime.Now;
			DT_StartDate.Value = new DateTime(dt.Year - 99, 1, 1);
			DT_EndDate.Value = new DateTime(dt.Year - 99, 1, 1);
			DT_StartDate.Value = new DateTime(1900, 1, 1);
			DT_EndDate.Value = new DateTime(2100, 1, 1);
		}

		private void B_SelectSchemaConfig_Click(object sender, EventArgs e)
		{
			string myDisplayText;
			string myFilename;
			string myError;

			DisplayFunction("Select Schema Config File", null);

			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
			openFileDialog.RestoreDirectory = true;
			openFileDialog.Title = "Open File: Schema Config File === DANGEROUS ===";
			openFileDialog.Filter = "";
			// A single filter entry that accepts all four extensions together.
			openFileDialog.Filter += "Schema Config File|*.xlsx;*.csv;*.mdb;*.accdb";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				myFilename = openFileDialog.FileName;

				myDisplayText = string.Format("Status: File Selected: {0}", myFilename);

				// Only the bare file name is stored, without its directory, so a file picked
				// outside ConfigFileDirectory will not be found when the name is later resolved
				// against that directory.
				Globals.ConfigFile.SetParameter("Schema", "SchemaConfigFilename", Path.GetFileName(myFilename), true);

				myError = null;
			}
			else
			{
				myFilename = openFileDialog.FileName;

				myDisplayText = string.Format("Status: NO File Selected!");

				myError = "NO File Selected!";
			}

			T_Display.Text = myDisplayText;

			DisplayStatusError(myError, null);
		}

		private void B_SelectStationConfig_Click(object sender, EventArgs e)
		{
			string myDisplayText;
			string myFilename;
			string myError = "";
			string myWarning = "";

			string myStationCallsign;

			DisplayFunction("Select Station Config File", null);

			// A callsign is required because the config key is "StationDatabase_" followed by the
			// callsign, which the text box forces to upper case.
			myStationCallsign = T_StationCallsign.Text;
			if (myStationCallsign.Length > 0)
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.CheckPathExists = true;
				openFileDialog.InitialDirectory = Globals.ConfigFileDirectory;
				openFileDialog.RestoreDirectory = true;
				openFileDialog.Title = "Open File: Station Config File === DANGEROUS ===";
				openFileDialog.Filter = "";
				openFileDialog.Filter += "Station Config File|*.xlsx;*.csv;*.mdb;*.accdb";
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					myFilename = openFileDialog.FileName;

					myDisplayText = string.Format("Status: File Selected: {0}", myFilename);

					// This stores the same key that ConfigureStation reads and prefixes with
					// ConfigFileDirectory.
					Globals.ConfigFile.SetParameter("Files", "StationDatabase_" + myStationCallsign, Path.GetFileName(myFilename), true);

					myWarning = "";
				}
				else
				{
					myFilename = openFileDialog.FileName;

					myError = "NO File Selected!";

					myDisplayText = string.Format("Status: {0}", myError);
				}
			}
			else
			{
				myWarning = "NO Station Callsign Given!";

				myDisplayText = string.Format("Status: {0}", myWarning);
			}

			T_Display.Text = myDisplayText;

			DisplayStatusError(myError, myWarning);
		}

		private void B_ViewJournal_Click(object sender, EventArgs e)
		{
			string myError = "";

			DisplayFunction("View Journal", null);

			// The journal file name is assigned inside the condition, so the same path is checked
			// and then opened. The path is quoted because it may contain spaces.
			string theJournalFilename;
			// The journal file name is assigned inside the condition, so the same path is checked
			// and then opened. The path is quoted because it may contain spaces.
			if (File.Exists(theJournalFilename = Globals.Journal.Filename))
			{
				// c_Notepad names the program launched, and the quoted journal path is its
				// argument.
				Process.Start(c_Notepad, "\"" + theJournalFilename + "\"");
			}
			else
			{
				myError = "Journal File Does NOT Exist";
			}

			DisplayStatusError(null, myError);
		}

		private void MSI_Test_TestVariant_Click(object sender, EventArgs e)
		{
			string myDisplayText = "";

			DisplayFunction("Test Variant", null);

			Test.TestVariant(ref myDisplayText);

			T_Display.Text = myDisplayText;

			DisplayStatusError(null, null);
		}

		private void MSI_Test_TestVariantUpdate_Click(object sender, EventArgs e)
		{
			string myDisplayText = "";

			DisplayFunction("Test Variant Update", null);

			Test.TestVariantUpdate(ref myDisplayText);

			T_Display.Text = myDisplayText;

			DisplayStatusError(null, null);
		}

		private void MSI_Configure_EditConfigFile_Click(object sender, EventArgs e)
		{
			MainMenu_Tools_EditConfigFile();
		}
		
		private void MSI_Configure_ResetConfigFile_Click(object sender, EventArgs e)
		{
			MainMenu_Tools_ResetConfigFile();
		}

		private void MSI_Configure_ARRL_LoTW_Login_Click(object sender, EventArgs e)
		{
			ConfigureLogonCredentials("ARRL LoTW", "LOTW");
		}

		private void MSI_Configure_QRZ_Login_Click(object sender, EventArgs e)
		{
			ConfigureLogonCredentials("QRZ.com", "QRZ");
		}

		/// <summary>
		/// Reads and writes the Credentials keys prefix + ".USERID" and prefix + ".PASSWORD", so
		/// "LOTW" gives "LOTW.USERID". The stored values are shown first, and the new values are
		/// saved only when both are non-empty and differ from the placeholders "myUserID" and
		/// "myPassword".
		/// </summary>
		private void ConfigureLogonCredentials(string theTitle, string theParameterPrefix)
		{
			DisplayFunction(string.Format("Configure {0} UserID and Password", theTitle), null);

			string myStatus = null;
			string myError = null;

			string theUserID;
			string thePassword;

			LoginCredentialsDialog theLoginCredentialsDialog = new LoginCredentialsDialog();
			theLoginCredentialsDialog.Text = "QRZ.com XML Login Credentials";
			theUserID = Globals.ConfigFile.GetParameter("Credentials", theParameterPrefix + ".USERID", true);
			theLoginCredentialsDialog.UserID = theUserID;
			thePassword = Globals.ConfigFile.GetParameter("Credentials", theParameterPrefix + ".PASSWORD", true);
			theLoginCredentialsDialog.Password = thePassword;
			DialogResult theDialogResult = theLoginCredentialsDialog.ShowDialog();
			if (theDialogResult == DialogResult.OK)
			{
				theUserID = theLoginCredentialsDialog.UserID;
				thePassword = theLoginCredentialsDialog.Password;

				if ((theUserID.Length > 0) && (thePassword.Length > 0) && ((theUserID != "myUserID") & (thePassword != "myPassword")))
				{
					Globals.ConfigFile.SetParameter("Credentials", string.Format("{0}.USERID", theParameterPrefix), theUserID, true);
					Globals.ConfigFile.SetParameter("Credentials", string.Format("{0}.PASSWORD", theParameterPrefix), thePassword, true);
					myStatus = string.Format("{0} UserID and Password Configured", theTitle);
				}
				else
				{
					myStatus = string.Format("{0} UserID and Password NOT Configured", theTitle);
					myError = "";
					// Each failed check adds its own sentence. An empty UserID plus an unchanged
					// password gives "No UserID Given. Default Password Not Changed. ".
					if (theUserID.Length <= 0) myError += "No UserID Given. ";
					if (theUserID == "myUserID") myError += "Default UserID Not Changed. ";
					if (thePassword.Length <= 0) myError += "No Password Given. ";
					if (thePassword == "myPassword") myError += "Default Password Not Changed. ";
				}
			}
			else
			{
				// On cancel myError stays null, so only the status is shown.
				myStatus = string.Format("{0} UserID and Password NOT Configured", theTitle);
			}

			// A dialog shown with ShowDialog is not disposed when it closes.
			theLoginCredentialsDialog.Dispose();

			DisplayStatusError(myStatus, myError);
		}

		private void MSI_Configure_Station_Click(object sender, EventArgs e)
		{
			DisplayFunction("Configure Station Information", null);

			string myStatus = "";
			string myError = "";

			ConfigureStation(ref myStatus, ref myError);

			DisplayStatusError(myStatus, myError);
		}
		/// <summary>
		/// Resolves the per-callsign station database name and registers a default one if none is
		/// configured. It creates the file from the EmptyStationDatabase template when missing,
		/// then opens it in EXCEL.EXE. Status parts are joined with ", ", so a new callsign yields
		/// both the parameter and the file messages.
		/// </summary>
		private void ConfigureStation(ref string myStatus, ref string myError)
		{
			string theStationCallsign;

			theStationCallsign = T_StationCallsign.Text;
			if (theStationCallsign.Length <= 0)
			{
				myError = "NO Callsign is Given";
				return;
			}

			// Paths below are built by plain concatenation, so ConfigFileDirectory must end with a
			// directory separator.
			string excel = "EXCEL.EXE";
			string theStationConfigurationFilename;

			string theParameter;

			theParameter = string.Format("StationDatabase_{0}", theStationCallsign);
			string theStationDatabaseFilename = Globals.ConfigFile.GetParameter("Files", theParameter, true);
			if (theStationDatabaseFilename.Length <= 0)
			{
				// Default name pattern: "StationDatabase_" + callsign + ".xlsx".
				theStationDatabaseFilename = string.Format("StationDatabase_{0}.xlsx", theStationCallsign);
				Globals.ConfigFile.SetParameter("Files", theParameter, theStationDatabaseFilename, true);
				theStationConfigurationFilename = Globals.ConfigFileDirectory + theStationDatabaseFilename;
				if (myStatus.Length > 0) myStatus += ", ";
				myStatus += string.Format("New STN CFG Parm for Callsign={0}", theStationCallsign);
			}
			else
			{
				theStationConfigurationFilename = Globals.ConfigFileDirectory + theStationDatabaseFilename;
			}

			if (!File.Exists(theStationConfigurationFilename))
			{
				string emptyStationDatabaseFilename = Globals.ConfigFile.GetParameter("Files", "EmptyStationDatabase", true);
				string emptyStationDatabasePath = Globals.ConfigFileDirectory + emptyStationDatabaseFilename;
				// File.Copy throws if the template named in the config file does not exist; the
				// overwrite flag has no effect here because the target was just found missing.
				File.Copy(emptyStationDatabasePath, theStationConfigurationFilename, true);

				if (myStatus.Length > 0) myStatus += ", ";
				myStatus += string.Format("New STN CFG File={0}", theStationDatabaseFilename);
			}

			// The path is quoted so EXCEL.EXE receives it as one argument even with spaces.
			Process.Start(excel, "\"" + theStationConfigurationFilename + "\"");
		}

		private void MSI_Configure_Emissions_Click(object sender, EventArgs e)
		{
			DisplayFunction("Configure Emission Mode Codes", null);

			string excel = "EXCEL.EXE";
			string theConfigurationFilename;
			// If the parameter is empty, only the quoted directory path is passed to EXCEL.EXE.
			theConfigurationFilename = "\"" + Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Files", "EmissionDatabase", true) + "\"";
			Process.Start(excel, theConfigurationFilename);

			DisplayStatusError(null, null);
		}

		private void MSI_Configure_Frequencies_Click(object sender, EventArgs e)
		{
			DisplayFunction("Configure Frequency Bands and Designators", null);

			string excel = "EXCEL.EXE";
			string theConfigurationFilename;
			theConfigurationFilename = "\"" + Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Files", "FrequencyDatabase", true) + "\"";
			Process.Start(excel, theConfigurationFilename);

			DisplayStatusError(null, null);
		}

		private void B_N1MM_Contest_Click(object sender, EventArgs e)
		{
			DisplayFunction("Set Options for N1MM Contest Import", null);

			// Resetting first clears any earlier preset, so only the differences listed below
			// remain. The time tolerance radios are not reset there, so setting Medium here is
			// what fixes them.
			SetDefaultOptions();

			RB_QRZ_Update.Checked = true;
			RB_STN_Update.Checked = true;
			RB_LOG_HRD5.Checked = true;
			RB_TargetMerge.Checked = true;
			RB_MediumTimeTolerance.Checked = true;

			DisplayStatusError(null, null);
		}

        private void B_QSL_Cards_Click(object sender, EventArgs e)
        {
			DisplayFunction("Set Options for QSL Card Import", null);

			SetDefaultOptions();

			CK_QSL_Cards.Checked = true;
			RB_QRZ_Update.Checked = true;
			RB_STN_Update.Checked = true;
			RB_LOG_HRD5.Checked = true;
			RB_TargetMerge.Checked = true;
			RB_MediumTimeTolerance.Checked = true;
			CK_MarkAsReceived.Checked = true;

			DisplayStatusError(null, null);
		}

		private void B_LOTW_Download_Click(object sender, EventArgs e)
		{
			DisplayFunction("Set Options for LoTW QSL Download Import", null);

			SetDefaultOptions();

			CK_LOTW_QSLS.Checked = true;
			RB_QRZ_Update.Checked = true;
			RB_STN_Update.Checked = true;
			RB_LOG_HRD5.Checked = true;
			RB_TargetMerge.Checked = true;
			RB_MediumTimeTolerance.Checked = true;
			CK_MarkAsReceived.Checked = true;

			DisplayStatusError(null, null);
		}

        private void B_LOTW_Upload_Click(object sender, EventArgs e)
        {
			DisplayFunction("Set Options for LoTW ADIF Upload Export", null);

			SetDefaultOptions();
			// This preset also widens the dates to the full range and leaves QRZ and station
			// updates at No Update from the reset.
			SelectAllDates();

			CK_LOTW_QSLS.Checked = true;
			RB_ADIF_LOTW.Checked = true;
			CK_MarkAsSent.Checked = true;

			DisplayStatusError(null, null);
		}

		private void B_ClearOptions_Click(object sender, EventArgs e)
		{
			DisplayFunction("Clear Options", null);

			SetDefaultOptions();

			DisplayStatusError(null, null);
		}

		/// <summary>
		/// Setting Checked on a radio button unchecks the others in the same group box. This method
		/// leaves the time tolerance, ADX/ADIF 2/ADIF 3 choice aside from LoTW, dates, callsign and
		/// rig override untouched, so Clear Options keeps them.
		/// </summary>
		private void SetDefaultOptions()
		{
			CK_CorrectMode.Checked = false;
			CK_CorrectCounties.Checked = false;
			CK_CorrectTimeOff.Checked = false;

			CK_QSL_Cards.Checked = false;
			CK_LOTW_QSLS.Checked = false;

			CK_MarkAsReceived.Checked = false;
			CK_MarkAsSent.Checked = false;

			RB_QRZ_NoUpdate.Checked = true;
			RB_STN_NoUpdate.Checked = true;

			RB_QRZ_DateInterval_Note.Checked = true;
			RB_QSO_Date.Checked = true;

			RB_TargetMerge.Checked = true;

			RB_ADIF_LOTW.Checked = true;
			RB_LOG_HRD5.Checked = true;

			CK_LOTW_Queued.Checked = false;
			CK_LOTW_NotSent.Checked = false;
		}

		private void T_StationCallsign_Leave(object sender, EventArgs e)
		{
			SetStationCallsign();
		}

		/// <summary>
		/// Return saves while focus stays in the box, so leaving it afterwards saves the same value
		/// again.
		/// </summary>
		private void T_StationCallsign_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) SetStationCallsign();
		}
	}	/// class LogConverter_Form
}	/// namespace PelnoDex
