/*
 * Combines QSO logs from .mdb/.accdb databases and ADIF text files into one target database, and
 * exports a database log back to ADIF text. All shared state for both jobs lives in static fields.
 * A combine run goes from CombineLogs through validation and the file dialogs to MergeLogs.
 * MergeLogs loads the mode translation tables, prepares or recreates the target file, then walks
 * each source: ADIF files are parsed section by section, database logs are queried, and every
 * record is translated column by column into an HRD5-schema row. Each translated row then passes
 * through Apply_QSO_Options (station profile, QRZ.com lookup, optional corrections) and
 * TargetRecordGenerate, which inserts the row or replaces a stored QSO with the same call,
 * station, band, mode and time within tolerance. An export run, Export_ADIF, builds a filtered
 * query and writes a banner, an ADIF header, one section per QSO and an end field, and can mark
 * each exported row as sent to LoTW.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using DRADAVAN;
using System.IO;
using System.Data.OleDb;

namespace PelnoDex
{
    /// <summary>
    /// Every member is static. The options, file names, adapters, tables and counters below are
    /// shared by all calls and keep their values from one run into the next.
    /// </summary>
    class LogSynthesis
    {
        /// <summary>
        /// SQL name of the QSO table in an HRD5-type log. The schema builders rename their
        /// DataTables to this value, and TargetRecordGenerate uses the row's table name as the
        /// table it queries and updates.
        /// </summary>
        public const string c_HRD5_QSO_TABLE = "TABLE_HRD_CONTACTS_V01";
        /// <summary>
        /// QSO table read by MergeLogs_CreateTargetLogSchema_PRIRENIA when the detected target type
        /// is LogType.PRIRENIA.
        /// </summary>
        public const string c_PRIRENIA_QSO_TABLE = "QSO_LOG";
        /// <summary>
        /// The bracketed names ending in $ have the form the OLE DB spreadsheet providers use for
        /// worksheets, the same form the station query uses with [Location$].
        /// </summary>
        public const string c_ADIF2_to_HRD5_QSO = "[ADIF2_to_HRD5_QSO$]";
        public const string c_DXLAB_to_HRD5_QSO = "[DXLAB_to_HRD5_QSO$]";
        public const string c_N1MM_to_HRD5_QSO = "[N1MM_to_HRD5_QSO$]";
        public const string c_N1MM_to_PRIRENIA_Station = "[N1MM_to_PRIRENIA_Station$]";
        public const string c_HRD5_to_ADIF2_QSO = "[HRD5_to_ADIF2_QSO$]";
        public const string c_HRD5_to_ADIF3_QSO = "[HRD5_to_ADIF3_QSO$]";
        public const string c_HRD5_to_ADIF_LoTW_QSO = "[HRD5_to_ADIF_LoTW_QSO$]";
        public const string c_HRD5_Specific_QSO = "[HRD5_Specific_QSO$]";
        public const string c_HRD5_Schema = "[HRD5_Schema$]";
        public const string c_ADIF_LOTW_Schema = "[ADIF_LOTW$]";
        public const string c_ADIF1_Schema = "[ADIF1$]";
        public const string c_ADIF2_Schema = "[ADIF2$]";
        public const string c_ADIF3_Schema = "[ADIF3$]";
        public const string c_PRIRENIA_StationInfo = "[PRIRENIA_StationInfo$]";

        /// <summary>
        /// The form whose controls named L_Journal, L_Target and L_Source show the current journal,
        /// target and source. CombineLogs and Export_ADIF set this field before any label is
        /// written.
        /// </summary>
        public static LogConverter_Form m_ParentForm;
        
        //          General
        public static UpdateActionItem[] m_UpdateOptions = null;
        /// <summary>
        /// Options for the current run, set by CombineLogs. MergeLogs may change
        /// m_TargetLogMergeOption to Merge, and MergeLogs_CreateTargetLogSchema overwrites
        /// m_TargetLogType with the type detected from the target file, so later steps see those
        /// corrected values.
        /// </summary>
        public static QSO_Options m_QSO_Options = null;

        /// <summary>
        /// Mode lookup keyed by the ADIF2_Mode column. Each row also carries ADIF3_Mode,
        /// ADIF3_SubMode and LOTW_ModeGroup, which the mode translations and the mode correction
        /// copy into COL_MODE, COL_USER_DEFINED_1 and COL_USER_DEFINED_0. It is loaded by
        /// MergeLogs_LoadTranslationTables and loaded again by Export_ADIF_GenerateOutput.
        /// </summary>
        public static SymbolTable m_ADIF2_to_ADIF3_ModeTranslationTable = null;
        /// <summary>
        /// The same translation table keyed by ADIF3_Mode_SubMode. The ADIF2_MODE translation
        /// builds its key from the mode alone, or from mode and submode joined by a comma, for
        /// example "SSB,USB".
        /// </summary>
        public static SymbolTable m_ADIF3_to_ADIF2_ModeTranslationTable = null;

        /// <summary>
        /// Every file picked in the source dialog. MergeLogs_ProcessSourceLogs handles them in this
        /// order, one after another, all into the same target.
        /// </summary>
        public static string[] m_SourceLogFilenames = null;
        /// <summary>
        /// Target database path from the save dialog. It names the journal and is the file that
        /// MergeLogs_CreateTargetLogSchema creates, deletes or reopens, and that every record is
        /// stored into.
        /// </summary>
        public static string m_TargetLogFilename = null;

        /// <summary>
        /// Holds only the target rows that match the record being stored. TargetRecordGenerate
        /// replaces it for every record, and TargetRecordInsert and TargetRecordDeleteInsert work
        /// on its first table.
        /// </summary>
        public static DataSet m_TargetDataset = null;
    
        /// <summary>
        /// Adapter for the target log, passed by ref to Adapter.Load_DataSet. Its Update call
        /// writes inserts and deletes back, and TargetRecordDeleteInsert gives it a DeleteCommand
        /// on its SelectCommand's connection.
        /// </summary>
        public static OleDbDataAdapter m_TargetAdapter = null;
        /// <summary>
        /// Adapter passed by ref when a database source log is loaded in Merge_LOG_LoadSourceLog.
        /// </summary>
        public static OleDbDataAdapter m_SourceAdapter = null;

        /// <summary>
        /// Counters for the summary lines. The ADIF record loop and Merge_LOG_ProcessSourceLog
        /// reset them, so each summary covers one source file; the export resets only the first
        /// two.
        /// </summary>
        public static int m_SourceRecordsProcessed = 0;
        public static int m_TargetRecordsProcessed = 0;
        public static int m_TargetRecordsInserted = 0;
        public static int m_TargetRecordsUpdated = 0;
        public static int m_TargetRecordsDeleted = 0;

        /// <summary>
        /// The QRZ.com XML replies are kept in static fields and passed by ref to
        /// XML.QRZ_CallsignQuery for every record. The documents from one lookup therefore remain
        /// available to the next call.
        /// </summary>
        public static XmlDocument m_QRZ_LogonResponse = null;                   // needed by QRZ_info
        public static XmlDocument m_QRZ_CallsignQueryResponse = null;           // needed by QRZ_info
        public static XmlDocument m_QRZ_DXCC_QueryResponse = null;              // needed by QRZ_info
        public static XmlDocument m_QRZ_BioQueryResponse = null;
    
        /// <summary>
        /// Set as a side effect of CombineLogs_ValidateArguments, which assigns the config value
        /// while comparing it.
        /// </summary>
        private static string m_SchemaCreationConfigFilename;
        public static string SchemaCreationConfigFilename
        {
            get { return m_SchemaCreationConfigFilename; }
            set { m_SchemaCreationConfigFilename = value; }
        }

        /// <summary>
        /// Set by Export_ADIF_ValidateArguments from the config directory and the callsign-specific
        /// key.
        /// </summary>
        private static string m_StationProfileConfigFilename;
        public static string StationProfileConfigFilename
        {
            get { return m_StationProfileConfigFilename; }
            set { m_StationProfileConfigFilename = value; }
        }

        /// <summary>
        /// Runs a combine in three steps: check the options, ask for the target and source files,
        /// then merge. The first failing step returns ArgumentError or DataSourceError. Otherwise
        /// the result is whatever MergeLogs returns.
        /// </summary>
        public static DatabaseError CombineLogs(ref string theResult, LogConverter_Form theParentForm, QSO_Options theQSO_Options, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myQSL_Journal = "";

            // Stored in static fields so every later step, including per-record code deep in the
            // merge, can reach the form and the options without parameters.
            m_ParentForm = theParentForm;
            m_QSO_Options = theQSO_Options;

            //----------------------------------------------------------------------------
            //      Validate QSL_Options
            //
            myErr = DatabaseError.OK;
            myQSL_Journal = "";
            if (!CombineLogs_ValidateArguments(ref myQSL_Journal))
            {
                myErr = DatabaseError.ArgumentError;
                // On a validation failure theResult is replaced by the messages, whereas the later
                // steps append to it.
                theResult = myQSL_Journal;
                return myErr;
            }

  //-------------------------------------------------------------------------------
            //      Select Filenames
            //
            myQSL_Journal = "";
            if (!CombineLogs_SelectFilenames(ref myQSL_Journal))
            {
                theResult += myQSL_Journal;
                myErr = DatabaseError.DataSourceError;
                // The error name is added on its own line, so theResult ends with
                // "\r\nDataSourceError\r\n" after the dialog messages.
                myQSL_Journal = string.Format("\r\n{0}\r\n", myErr.ToString());
                theResult += myQSL_Journal;
                return myErr;
            }
            else
            {
                // CombineLogs_SelectFilenames has just set Globals.Journal.Filename from the
                // target name, so this label shows the journal that MergeLogs writes to. Update
                // forces an immediate repaint, because the merge that follows keeps running inside
                // this call.
                m_ParentForm.Controls["L_Journal"].Text = string.Format("Journal: {0}", Path.GetFileName(Globals.Journal.Filename));
                m_ParentForm.Controls["L_Journal"].Update();
                m_ParentForm.Controls["L_Target"].Text = string.Format("Target: {0}", Path.GetFileName(m_TargetLogFilename));
                m_ParentForm.Controls["L_Target"].Update();
            }

            //-------------------------------------------------------------------------------
            //      Merge Logs
            //

            {
                myQSL_Journal = "";
                // MergeLogs appends its journal text to myQSL_Journal, which is added to theResult
                // whatever error comes back.
                myErr = MergeLogs(ref myQSL_Journal, theProgressAndRateHandler);
                theResult += myQSL_Journal;
                return myErr;
            }
        }

        /// <summary>
        /// Returns false when no target log type was chosen or no schema config file is set. Both
        /// checks always run, so both messages can be appended in one call.
        /// </summary>
        public static bool CombineLogs_ValidateArguments(ref string theResult)
        {
            bool Status = true;

            
            // LogType.ERROR marks that no target log type was picked in the options.
            if (m_QSO_Options.m_TargetLogType == LogType.ERROR)
            {
                theResult += "No Log Export Option Selected\r\n";
                Status = false;
            }

            string myQSL_Schema = string.Empty;
            // The assignment inside the comparison first stores the config value in
            // SchemaCreationConfigFilename and then compares it with the empty string. The
            // property is therefore set whether or not the check passes.
            if (myQSL_Schema == (SchemaCreationConfigFilename = Globals.ConfigFile.GetParameter("Schema", "SchemaConfigFilename", true)))
            {
                theResult += "No Schema Config File Selected\r\n";
                Status = false;
            }

            return Status;
        }


        /// <summary>
        /// Shows a save dialog for the target database and an open dialog for one or more sources.
        /// Both dialogs are always shown, even when the first is cancelled. The first message gets
        /// "ERROR: " in front and later ones get ", ", so cancelling both gives "ERROR: No ADIF
        /// Filename Selected, No Source Log Filename Selected".
        /// </summary>
        public static bool CombineLogs_SelectFilenames(ref string theResult)
        {
            bool myStatus = true;
            SaveFileDialog mySFD = new SaveFileDialog();

            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so relative paths used elsewhere are not moved by the user's browsing.
            mySFD.RestoreDirectory = true;
            mySFD.InitialDirectory = Globals.ConfigFile.GetParameter("Files", "DefaultLogDirectory", true);
            mySFD.Title = "Save File: Target Log Database";
            mySFD.Filter = "Target Log DB|*.mdb;*.accdb";
            if (mySFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On cancel this field keeps whatever value an earlier run left, null in a fresh
                // process, which is why the journal naming below checks for null.
                m_TargetLogFilename = mySFD.FileName;
            }
            else
            {
                if (theResult.Length <= 0) theResult = "ERROR: ";
                else theResult += ", ";
                theResult += "No ADIF Filename Selected";
                myStatus = false;
            }

            OpenFileDialog myOFD = new OpenFileDialog();
            myOFD.CheckFileExists = true;
            myOFD.CheckPathExists = true;
            myOFD.RestoreDirectory = true;
            myOFD.InitialDirectory = Globals.ConfigFile.GetParameter("Files", "DefaultLogDirectory", true);
            myOFD.Title = "Select Files: Source Log Database";
            myOFD.Multiselect = true;
            myOFD.Filter = "";
            // Sources may also be ADIF text files. MergeLogs_ProcessSourceLogs tells them apart by
            // extension.
            myOFD.Filter += "Source Log DBs|*.mdb;*.accdb;*.adi";
            if (myOFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // FileNames holds every selected file because Multiselect is on.
                m_SourceLogFilenames = myOFD.FileNames;
            }
            else
            {
                if (theResult.Length <= 0) theResult = "ERROR: ";
                else theResult += ", ";
                theResult += "No Source Log Filename Selected";
                myStatus = false;
            }

            // The journal is named after the target and placed next to it with the platform's
            // separator, for example "C:\Logs\Main - Journal - 2020-01-02 1304.log" for "C:\Logs\Main.mdb"
            // on Windows and "/logs/Main - Journal - 2020-01-02 1304.log" for "/logs/Main.mdb" elsewhere.
            if (m_TargetLogFilename != null)
              if (m_TargetLogFilename.Length > 0)
                Globals.Journal.Filename = Path.Combine(Path.GetDirectoryName(m_TargetLogFilename), string.Format("{0} - Journal - {1:yyyy-MM-dd HHmm}.log", Path.GetFileNameWithoutExtension(m_TargetLogFilename), DateTime.Now));
              else
                Globals.Journal.Filename = "";
            // False if either dialog was cancelled. The fields of a dialog that succeeded are
            // still set.
            return myStatus;
        }


        /// <summary>
        /// Writes a banner of the chosen options to the journal and theResult, then loads the mode
        /// tables, prepares the target file and processes every source. Each stage runs whatever
        /// the previous one returned, and the value returned is the one from
        /// MergeLogs_ProcessSourceLogs.
        /// </summary>
        public static DatabaseError MergeLogs(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {

            DatabaseError myErr = DatabaseError.OK;

           
            string myString;

            myErr = DatabaseError.OK;

            // The banner is written twice, to the journal file and to the text handed back to the
            // caller, and each later option line follows the same pattern.
            myString = string.Format("===== Combining Logs @ {0:yyyy-MM-dd HH:mm:ss} =====", DateTime.Now);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            myString = string.Format("Journal: {0}", Globals.Journal.Filename);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            myString = string.Format(" Options Selected:");
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            // The default label is placed first but still matches only values not listed in the
            // cases below.
            switch (m_QSO_Options.m_QRZ_DateInterval_Option)
            {
                default:
                    myString = string.Format("  No QRZ.com Effective / Expiration Date Option Specified");
                    break;
                case QRZ_DateIntervalOptions.Ignore:
                    myString = string.Format("  QRZ.com Effective / Expiration Date Violations will be Ignored");
                    break;
                case QRZ_DateIntervalOptions.Note:
                    myString = string.Format("  QRZ.com Effective / Expiration Date Violations will be Noted");
                    break;
                case QRZ_DateIntervalOptions.Enforce:
                    myString = string.Format("  QRZ.com Effective / Expiration Date Violations will be Enforced");
                    break;
            }
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            switch (m_QSO_Options.m_QSL_ReceivedDate_Option)
            {
                default:
                    myString = string.Format("  No QSL Received Date Option Specified");
                    break;
                case QSL_ReceivedDateOptions.CurrentDate:
                    myString = string.Format("  QSL Received Date will be set to Current Date");
                    break;
                case QSL_ReceivedDateOptions.QSO_Date:
                    myString = string.Format("  QSL Received Date will be set to QSO Date");
                    break;
            }
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            if (m_QSO_Options.m_CorrectCounties == true)
            {
                myString = string.Format("  Correct Counties to ST,CNTY Format");
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            if (m_QSO_Options.m_CorrectMode == true)
            {
                myString = string.Format("  Correct Emission Mode to ADIF3 Mode, Submode, LoTW Mode Group");
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            if (m_QSO_Options.m_CorrectTimeOFF == true)
            {
                myString = string.Format("  Force Time OFF == Time ON if Omitted");
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            // Besides reporting, this switch normalizes the merge option. Any value other than the
            // four known ones becomes Merge, and Merge is the only value that makes
            // TargetRecordGenerate search for duplicates.
            switch (m_QSO_Options.m_TargetLogMergeOption)
            {
                default:
                    m_QSO_Options.m_TargetLogMergeOption = TargetLogMergeOptions.Merge;
                    myString = string.Format("  Merge Source Log Into Target Log");
                    break;
                // Append is reported with the Merge text, but it behaves differently later:
                // TargetRecordGenerate uses the empty query for it, so every source record is
                // inserted and no stored QSO is replaced.
                case TargetLogMergeOptions.Append:
                    myString = string.Format("  Merge Source Log Into Target Log");
                    break;
                case TargetLogMergeOptions.Clear:
                    myString = string.Format("  Clear QSOs From Existing Target Log and Append Source Log");
                    break;
                case TargetLogMergeOptions.Create:
                    myString = string.Format("  Create New Target Log and Append Source Log");
                    break;
                case TargetLogMergeOptions.Merge:
                    myString = string.Format("  Merge Source Log Into Target Log");
                    break;
            }
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            if (m_QSO_Options.m_LOTW_QSL == true)
            {
                myString = string.Format("  Apply LOTW QSL Option");
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            if (m_QSO_Options.m_QSL_Card == true)
            {
                myString = string.Format("  Apply QSL CARD Option");
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }


            // UpdateAction.UNKNOWN counts as not set and is left out of the banner.
            // UpdateAction.OLD is printed, and the QRZ and station steps skip all work for it.
            if (m_QSO_Options.m_QRZ_UpdateOption != UpdateAction.UNKNOWN)
            {
                myString = string.Format("  QRZ.com Update Option = {0}", m_QSO_Options.m_QRZ_UpdateOption.ToString());
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            if (m_QSO_Options.m_STN_UpdateOption != UpdateAction.UNKNOWN)
            {
                myString = string.Format("  Station Update Option = {0}", m_QSO_Options.m_STN_UpdateOption.ToString());
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            // m_StationRigOverride must not be null. An empty string means no override, and the
            // station database's MY_RIG is used instead.
            if (m_QSO_Options.m_StationRigOverride.Length > 0)
            {
                myString = string.Format("  Station Rig Override = {0}", m_QSO_Options.m_StationRigOverride);
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            if (m_QSO_Options.m_TargetLogType != LogType.UNKNOWN)
            {
                myString = string.Format("  Target Log Type = {0}", m_QSO_Options.m_TargetLogType );
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            // Only a positive tolerance is reported. A zero tolerance makes TargetQueryCreate's
            // time window a single instant, so a duplicate needs an identical COL_TIME_ON.
            if (m_QSO_Options.m_TimeTolerance > new TimeSpan(0))
            {
                myString = string.Format("  Time Tolerance = {0}", m_QSO_Options.m_TimeTolerance);
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
            }

            //-------------------------------------------------------------------------------
            //      Load Translation Tables
            //
            {
                // The mode tables must be loaded before any record is translated, because the mode
                // translations and Apply_QSO_Options_Correct_Mode_SubMode_ModeGroup look them up
                // for every record.
                myErr = MergeLogs_LoadTranslationTables(ref theResult, theProgressAndRateHandler);
            }



            //-------------------------------------------------------------------------------
            //      Create Target Log Schema
            //
            {
                // Prepares the target file and m_UpdateOptions, which TargetRecordDeleteInsert
                // needs whenever a duplicate is found.
                myErr = MergeLogs_CreateTargetLogSchema(ref theResult, theProgressAndRateHandler);
            }



            //--------------------------------------------------------------------------------
            //      Process Source Logs
            //
            {
                // Walks every selected source file. Its result becomes the result of the whole
                // merge.
                myErr = MergeLogs_ProcessSourceLogs(ref theResult, theProgressAndRateHandler);
            }


            myString = string.Format("===== Finished Combining Logs @ {0:yyyy-MM-dd HH:mm:ss} =====", DateTime.Now);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            return myErr;
        }

        /// <summary>
        /// Loads the same mode table twice from the translation file into the two static tables,
        /// once keyed by ADIF2_Mode and once by ADIF3_Mode_SubMode. The returned error is always
        /// OK.
        /// </summary>
        public static DatabaseError MergeLogs_LoadTranslationTables(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";
            string myTranslationTable_Filename;
            string myModesTranslationTable_TableName;
            string myModesTranslationTable_IndexField;

            // The text already ends in a line break and another is appended, so theResult gets a
            // blank line after it.
            myString = string.Format("--- Loading Translation Tables\r\n");
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            // Globals.ConfigFileDirectory is joined by plain concatenation, so it must end with a
            // path separator for the file name to resolve.
            myTranslationTable_Filename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
            myModesTranslationTable_TableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_Modes", true);
            myModesTranslationTable_IndexField = "ADIF2_Mode";
            // The key field decides which column SymbolTable indexes rows by. The second table
            // below reads the same file and table with a different key.
            m_ADIF2_to_ADIF3_ModeTranslationTable = new SymbolTable(myTranslationTable_Filename, myModesTranslationTable_TableName, myModesTranslationTable_IndexField);
            myString = string.Format("--- Translation Table Loaded:\r\n\tFile={0}, \r\n\tTable={1}, \r\n\tKeyField={2}", myTranslationTable_Filename, myModesTranslationTable_TableName, myModesTranslationTable_IndexField);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            myModesTranslationTable_IndexField = "ADIF3_Mode_SubMode";
            m_ADIF3_to_ADIF2_ModeTranslationTable = new SymbolTable(myTranslationTable_Filename, myModesTranslationTable_TableName, myModesTranslationTable_IndexField);
            myString = string.Format("--- Translation Table Loaded:\r\n\tFile={0},\r\n\tTable={1},\r\n\tKeyField={2}", myTranslationTable_Filename, myModesTranslationTable_TableName, myModesTranslationTable_IndexField);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            return myErr;
        }

        /// <summary>
        /// Prepares the target file according to the merge option, detects its type, and reads its
        /// schema to build m_UpdateOptions. Append and Merge keep an existing file, Clear and
        /// Create delete and recreate it, and all four create an empty log when the file is
        /// missing.
        /// </summary>
        public static DatabaseError MergeLogs_CreateTargetLogSchema(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";

      
            // Only the four known options have cases. MergeLogs has already turned any other value
            // into Merge, so when called from there one of these branches always runs.
            switch (m_QSO_Options.m_TargetLogMergeOption)
            {
                case TargetLogMergeOptions.Append:
                    if (File.Exists(m_TargetLogFilename))
                    {
                        myString = string.Format("Appending Source Log to Existing Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    else
                    {
                        // LogManager.Create_EmptyLog_HRD5 writes a new empty log file under the
                        // chosen name, which the schema step below then reads.
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Creating New Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    break;
                // Clear and Create behave the same here: the file is deleted and a fresh empty log
                // is written under the same name, so every QSO it held is gone.
                case TargetLogMergeOptions.Clear:
                    if (File.Exists(m_TargetLogFilename))
                    {
                        File.Delete(m_TargetLogFilename);
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Overwriting Existing Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    else
                    {
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Creating New Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    break;
                case TargetLogMergeOptions.Create:
                    if (File.Exists(m_TargetLogFilename))
                    {
                        File.Delete(m_TargetLogFilename);
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Overwriting Existing Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    else
                    {
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Creating New Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    break;
                // Merge keeps the existing file and its QSOs. Duplicates are later found in it by
                // TargetQueryCreate.
                case TargetLogMergeOptions.Merge:
                    if (File.Exists(m_TargetLogFilename))
                    {
                        myString = string.Format("Merging Source Log into Existing Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }
                    else
                    {
                        LogManager.Create_EmptyLog_HRD5(m_TargetLogFilename);
                        myString = string.Format("Creating New Target Log: {0} ", m_TargetLogFilename);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";
                    }

                    break;

            }

            // The type is read back from the file itself and overwrites the option, so the schema
            // step below and the journal follow the actual file.
            m_QSO_Options.m_TargetLogType = LogManager.Get_LogType(m_TargetLogFilename);
            myString = string.Format("Type: {0} ", m_QSO_Options.m_TargetLogType.ToString());
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            // Any type other than HRD5 or PRIRENIA leaves m_UpdateOptions unset. UpdateRow indexes
            // that array when a duplicate QSO is found.
            switch (m_QSO_Options.m_TargetLogType)
            {
                // HRD5 and PRIRENIA targets read different QSO tables but build m_UpdateOptions
                // the same way.
                case LogType.HRD5:
                    //------------------------------------------------
                    //      PRIRENIA Native HRD5 Schema Target Log
                    //
                    myErr = MergeLogs_CreateTargetLogSchema_HRD5(ref theResult, theProgressAndRateHandler);
                    break;
                case LogType.PRIRENIA:
                    //------------------------------------------------
                    //      PRIRENIA Second-Generation Schema Target Log
                    //
                    myErr = MergeLogs_CreateTargetLogSchema_PRIRENIA(ref theResult, theProgressAndRateHandler);
                    break;
            }


            return myErr;
        }

        /// <summary>
        /// Reads the target's HRD5 QSO table only to learn its column count, then fills
        /// m_UpdateOptions with one FILL action per column. Returns DataSetError when no table
        /// loads.
        /// </summary>
        public static DatabaseError MergeLogs_CreateTargetLogSchema_HRD5(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";
            string myField;
            string myCondition;
            string myTable;
            string myQuery;
            DataSet myDataset = null;
            DataTable myTable1 = null;
            int myNumberOfTables = 0;
            int myNumberRecords = 0;
            int myNumberOfColumns = 0;

            myField = "*";
            myCondition = "WHERE COL_PRIMARY_KEY = 0";
            myTable = LogSynthesis.c_HRD5_QSO_TABLE;
            // Only {0} and {1} appear in the format string, so myCondition is not part of the
            // query. The result is "Select * From TABLE_HRD_CONTACTS_V01", which selects the whole
            // table.
            myQuery = string.Format("Select {0} From {1}", myField, myTable, myCondition);

            myDataset = new DataSet("MyDataset");
            myString = "";
            // m_TargetAdapter is passed by ref, so whatever adapter this load leaves there is
            // shared with later steps until TargetRecordGenerate loads again.
            Adapter.Load_DataSet(ref myString, ref myDataset, ref m_TargetAdapter, m_TargetLogFilename, myQuery);

            myNumberOfTables = myDataset.Tables.Count;
            // No table from the load ends the schema step with DataSetError, and m_UpdateOptions
            // is not rebuilt.
            if (myNumberOfTables <= 0)
            {
                myString = string.Format("--- NO Data Loaded from Target Log={0}", m_TargetLogFilename);
                Globals.Journal.Write(myString);

                theResult += myString + "\r\n";
                return DatabaseError.DataSetError;
            }

            myTable1 = myDataset.Tables[0];
            // Naming the table after the SQL table lets later code use the DataTable name as the
            // table to query and update.
            myTable1.TableName = myTable;    
            myNumberRecords = myTable1.Rows.Count;
            myNumberOfColumns = myTable1.Columns.Count;
            myString = string.Format("--- Target Log Table Loaded={0}, Row Count={1}, Column Count={2}", myTable, myNumberRecords, myNumberOfColumns);
            Globals.Journal.Write(myString);

            theResult += myString + "\r\n";


            //------------------------------------------
            //      Create Update Options
            //
            m_UpdateOptions = new UpdateActionItem[myNumberOfColumns];
            // With FILL on every column, replacing a duplicate keeps each non-empty stored value
            // and takes the incoming value only where the stored one is empty. For example, a
            // stored COL_QTH of "abc" survives an incoming "xyz", while an empty stored one
            // becomes "xyz".
            for (int myIndex = 0; myIndex < myNumberOfColumns; myIndex++)
            {
                m_UpdateOptions[myIndex] = new UpdateActionItem(UpdateAction.FILL, "");
            }


            return myErr;
        }

        /// <summary>
        /// Same steps as the HRD5 version, but against the PRIRENIA QSO table.
        /// </summary>
        public static DatabaseError MergeLogs_CreateTargetLogSchema_PRIRENIA(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";
            string myField;
            string myCondition;
            string myTable;
            string myQuery;
            DataSet myDataset = null;
            DataTable myTable1 = null;

            myField = "*";
            myCondition = "WHERE COL_PRIMARY_KEY = 0";
            myTable = LogSynthesis.c_PRIRENIA_QSO_TABLE;
            // As in the HRD5 version, the condition is not placed in the query, so the whole of
            // QSO_LOG is read.
            myQuery = string.Format("Select {0} From {1}", myField, myTable, myCondition);

            myDataset = new DataSet("MyDataset");
            myString = "";
            // The load reuses m_TargetAdapter by ref, like the HRD5 version.
            Adapter.Load_DataSet(ref myString, ref myDataset, ref m_TargetAdapter, m_TargetLogFilename, myQuery);


            int myNumberOfTables = myDataset.Tables.Count;
            if (myNumberOfTables <= 0)
            {
                myString = string.Format("--- NO Data Loaded from Target Log={0}", m_TargetLogFilename);
                Globals.Journal.Write(myString);

                theResult += myString + "\r\n";
                return DatabaseError.DataSetError;
            }

            myTable1 = myDataset.Tables[0];
            myTable1.TableName = myTable;

            int myNumberRecords = myTable1.Rows.Count;
            int myNumberOfColumns = myTable1.Columns.Count;
            myString = string.Format("--- Table Loaded={0}, Row Count={1}, Column Count={2}", myTable, myNumberRecords, myNumberOfColumns);
            Globals.Journal.Write(myString);

            theResult += myString + "\r\n";



            //------------------------------------------
            //      Create Update Options
            //
            m_UpdateOptions = new UpdateActionItem[myNumberOfColumns];
            // One FILL action per column of QSO_LOG, the same rule as in the HRD5 version.
            for (int myIndex = 0; myIndex < myNumberOfColumns; myIndex++)
            {
                m_UpdateOptions[myIndex] = new UpdateActionItem(UpdateAction.FILL, "");
            }



            return myErr;
        }

        

  
        /// <summary>
        /// Processes each selected source in order. Missing files are reported and skipped, names
        /// whose extension matches "adi" go through Merge_ADIF, and other files are routed by the
        /// type LogManager.Get_LogType detects. Only LogType.HRD5, LogType.N1MM and LogType.DXLAB
        /// database logs are merged. The return value is the error from the last file that was
        /// processed.
        /// </summary>
        public static DatabaseError MergeLogs_ProcessSourceLogs(ref string theResult, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";
            LogType mySourceLogType = LogType.UNKNOWN;

            foreach (string mySourceLogFilename in m_SourceLogFilenames)
            {
                if (File.Exists(mySourceLogFilename))
                {
                    // The pattern is a case-insensitive substring test on the extension, so
                    // ".adi", ".ADI" and ".adif" all count as ADIF.
                    if (System.Text.RegularExpressions.Regex.IsMatch(Path.GetExtension(mySourceLogFilename), "adi", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    {
                        //----------------------------------------------------------------------
                        //      ADIF
                        //
                        mySourceLogType = LogType.ADIF;
                        // The source label is updated and repainted before each file, so the form
                        // shows which file the progress handler is counting.
                        m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));
                        m_ParentForm.Controls["L_Source"].Update();

                        myString = string.Format("Processing Source Log: {0}, Type: {1}", mySourceLogFilename, mySourceLogType.ToString());
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";

                        myString = "";
                        // Merge_ADIF writes its own journal lines, so only its text is added to
                        // theResult here.
                        myErr = Merge_ADIF(ref myString, mySourceLogFilename, mySourceLogType, theProgressAndRateHandler);
                        theResult += myString;
                    }
                    else
                    {
                        // Database sources are typed from the file's contents rather than its
                        // extension.
                        mySourceLogType = LogManager.Get_LogType(mySourceLogFilename);
                        switch (mySourceLogType)
                        {
                            case LogType.HRD5:
                                {
                                    //--------------------------------------------------------------
                                    //      PRIRENIA HRD5 Native Format
                                    //
                                    myString = string.Format("Processing Source Log: {0}, Type {1}", mySourceLogFilename, mySourceLogType.ToString());
                                    m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));
                                    m_ParentForm.Controls["L_Source"].Update();

                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";

                                    //--------------------------------
                                    //      Create Source Query
                                    //
                                    String mySelect = "*";
                                    String myWhere = "";
                                    String myFrom = LogSynthesis.c_HRD5_QSO_TABLE;
                                    // myWhere is empty and only {0} and {1} are used, so the whole
                                    // HRD5 QSO table is read with no WHERE clause.
                                    String myQuery = string.Format("Select {0} From {1}", mySelect, myFrom, myWhere);
                                    // An empty translate name leaves the translate table null in
                                    // Merge_LOG_LoadSourceLog. TranslateDataRow then copies each
                                    // row by position and applies only the HRD5_MODE step.
                                    String mySchemaTranslateTable = "";

                                    myString = "";
                                    // Merge_LOG's text is both journalled and added to theResult
                                    // here.
                                    myErr = Merge_LOG(ref myString, mySourceLogFilename, mySourceLogType, theProgressAndRateHandler, myQuery, mySchemaTranslateTable);
                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";
                                    break;
                                }
                            case LogType.N1MM:
                                {
                                    //--------------------------------------------------------------
                                    //      N1MM Logger Format
                                    //
                                    myString = string.Format("Processing Source Log: {0}, Type {1}", mySourceLogFilename, mySourceLogType.ToString());
                                    m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));
                                    m_ParentForm.Controls["L_Source"].Update();

                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";

                                    //------------------------------
                                    //      Create Source Query
                                    //
                                    String mySelect = "*";
                                    // A join over four tables written as WHERE conditions. The
                                    // #...# form is the date literal syntax of the .mdb/.accdb SQL
                                    // dialect.
                                    String myWhere = "StartDate > #01-JAN-1900# AND Contest.Name = ContestInstance.ContestName AND ContestInstance.ContestNR = DXLOG.ContestNR AND DXLOG.Operator = Station.Call";
                                    String myFrom = "Contest, ContestInstance, DXLOG, Station";
                                    String myQuery = string.Format("Select {0} From {1} where {2}", mySelect, myFrom, myWhere);
                                    // This is a config key in the "Schema" section, not a table
                                    // name. Merge_LOG_LoadSourceLog reads the real table name from
                                    // it.
                                    String mySchemaTranslateTable = "SchemaTranslationTable_N1MM_HRD5";

                                    myString = "";
                                    myErr = Merge_LOG(ref myString, mySourceLogFilename, mySourceLogType, theProgressAndRateHandler, myQuery, mySchemaTranslateTable);
                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";
                                    break;
                                }
                            case LogType.DXLAB:
                                {
                                    //--------------------------------------------------------------
                                    //      DXLab Logger Format
                                    //
                                    myString = string.Format("Processing Source Log: {0}, Type {1}", mySourceLogFilename, mySourceLogType.ToString());
                                    m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));
                                    m_ParentForm.Controls["L_Source"].Update();

                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";

                                    //------------------------------
                                    //      Create Source Query
                                    //
                                    String mySelect = "*";
                                    // QSOs are joined to their QTHs rows by MYQTHID, so a QSO
                                    // whose MYQTHID has no QTHs row is not read.
                                    String myWhere = "QTHs.MYQTHID = QSOs.MYQTHID";
                                    String myFrom = "QTHs, QSOs";
                                    String myQuery = string.Format("Select {0} From {1} where {2}", mySelect, myFrom, myWhere);
                                    String mySchemaTranslateTable = "SchemaTranslationTable_DXLAB_HRD5";

                                    myString = "";
                                    myErr = Merge_LOG(ref myString, mySourceLogFilename, mySourceLogType, theProgressAndRateHandler, myQuery, mySchemaTranslateTable);
                                    Globals.Journal.Write(myString);
                                    theResult += myString + "\r\n";
                                    break;
                                }
                            // Types other than the three handled above are named in the journal
                            // and skipped, and myErr keeps the value from the previous file.
                            default:
                                myString = string.Format("Source Log: {0}, Type {1} NOT Supported, NOT Processed", mySourceLogFilename, mySourceLogType.ToString());
                                m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));
                                m_ParentForm.Controls["L_Source"].Update();

                                Globals.Journal.Write(myString);
                                theResult += myString + "\r\n";
                                break;
                        }
                    }
                }
                else
                {
                    // A file removed after it was picked is reported and skipped, and the loop
                    // goes on with the next one.
                    myString = string.Format("Source Log Non-Existent: {0}", mySourceLogFilename);
                    Globals.Journal.Write(myString);
                    theResult += myString + "\r\n";
                }
            }

            return myErr;
        }


        /// <summary>
        /// Applies the QSO options to one translated record, looks for an existing copy in the
        /// target, then either inserts the record or replaces the first match. The record's own
        /// table name is used as the SQL table, so it must be the target's QSO table name.
        /// </summary>
        public static DatabaseError TargetRecordGenerate(ref string theResult, ref DataRow theTranslatedSourceLogRecord)
        {
            DatabaseError myErr;
            string myString = "";
            string myTargetQuery = "";
            string myTargetLogTableName = "";

            //-----------------------------------------------------
            //      Apply QSO Options to Source Log Record
            //
            {
                myString = "";
                // The record is changed in place before the duplicate search, so station, QRZ and
                // correction changes take part in matching and are what gets stored. The option
                // step's result and text are not passed on.
                Apply_QSO_Options(ref myString, ref theTranslatedSourceLogRecord);
            }

            //---------------------------------------------------------------------------------
            //      Create Target Query
            //
            {
                myTargetLogTableName = theTranslatedSourceLogRecord.Table.TableName;
                // Only Merge searches for duplicates. Append, Clear and Create use a query that
                // returns no rows, so every record goes straight to TargetRecordInsert.
                if (m_QSO_Options.m_TargetLogMergeOption == TargetLogMergeOptions.Merge)
                {
                    myTargetQuery = TargetQueryCreate(ref theTranslatedSourceLogRecord, myTargetLogTableName);
                }
                else
                {
                    myTargetQuery = EmptyQueryCreate(myTargetLogTableName);
                }

            }

            //---------------------------------------------------------------------------------
            //      Load Target Log QSOs
            //
            {
                // A new DataSet per record holds only the matching rows. The adapter passed by ref
                // is the one TargetRecordInsert and TargetRecordDeleteInsert then call Update on.
                m_TargetDataset = new DataSet("MyDataset");
                myString = "";
                myErr = Adapter.Load_DataSet(ref myString, ref m_TargetDataset, ref m_TargetAdapter, m_TargetLogFilename, myTargetQuery);

                // Without a table there is no schema to add a row to, so the record is not stored
                // and DataSetError is returned.
                if (m_TargetDataset.Tables.Count <= 0)
                {
                    myString = string.Format("No DataSet Was Loaded for Target Log={0}", m_TargetLogFilename);
                                        Globals.Journal.Write(myString);
                    theResult += myString + "\r\n";

                    return DatabaseError.DataSetError;
                }

                DataTable myTargetLogTable0 = m_TargetDataset.Tables[0];
                // The loaded table is renamed because the later Update calls look the table up by
                // this name.
                myTargetLogTable0.TableName = myTargetLogTableName;


                // No match means insert. One or more matches replace only the first row returned.
                if (myTargetLogTable0.Rows.Count <= 0)
                {
                    TargetRecordInsert(theTranslatedSourceLogRecord, myTargetLogTableName);
                }
                else
                {
                    TargetRecordDeleteInsert(theTranslatedSourceLogRecord, myTargetLogTableName);
                }
                myErr = DatabaseError.OK;
                return myErr;
            }
        }


        /// <summary>
        /// Builds a query on the target table that returns its schema with no rows, because it asks
        /// for QSOs older than a fixed early cutoff. TargetRecordGenerate then always inserts.
        /// </summary>
        public static string EmptyQueryCreate(string theTargetLogTableName)
        {
            string Query = "";
            string mySelect = "*";
            string myWhere;
            string myPastDate = "1901-01-01 00:00:00";

            myWhere = string.Format("COL_TIME_ON < #{0}#", myPastDate);

            Query = string.Format("Select {0} from {1} where {2} ", mySelect, theTargetLogTableName, myWhere);
            return Query;
        }


        /// <summary>
        /// Builds the duplicate search: same call, station callsign, band and mode, with
        /// COL_TIME_ON within plus or minus m_TimeTolerance and both ends included. For a QSO at
        /// 14:30:00 with a two-minute tolerance, stored rows from 14:28:00 to 14:32:00 match.
        /// </summary>
        public static string TargetQueryCreate(ref DataRow theTranslatedSourceRecord, string theTargetLogTableName)
        {
            string Query;
            string mySelect = "*";
            string myWhere;
            // The values are read by HRD5 column name, so the translated row must carry COL_CALL,
            // COL_BAND, COL_MODE, COL_STATION_CALLSIGN and COL_TIME_ON.
            string myCall = theTranslatedSourceRecord["COL_CALL"].ToString();
            string myBand = theTranslatedSourceRecord["COL_BAND"].ToString();
            string myMode = theTranslatedSourceRecord["COL_MODE"].ToString();
            string myStationCallsign = theTranslatedSourceRecord["COL_STATION_CALLSIGN"].ToString();
            // An empty station callsign is compared as "PRIRENIA", so records with no station
            // callsign only match rows stored under that value.
            if (myStationCallsign.Length <= 0 ) myStationCallsign = "PRIRENIA";

            // An empty time falls back to the same fixed early cutoff that EmptyQueryCreate uses.
            // Convert.ToDateTime throws on text it cannot parse.
            String myDateTimeOffset = theTranslatedSourceRecord["COL_TIME_ON"].ToString();
            if (myDateTimeOffset.Length <= 0) myDateTimeOffset = "1901-01-01 00:00:00";

            String myDateTimeHigh;
            String myDateTimeLow;
            DateTime myDateTime = Convert.ToDateTime(myDateTimeOffset);

            DateTime myDateTimeUp = myDateTime + m_QSO_Options.m_TimeTolerance;
            DateTime myDateTimeDown = myDateTime - m_QSO_Options.m_TimeTolerance;

            // MMM writes the abbreviated month name of the current culture, and the database has
            // to read the #...# literal back with that name.
            myDateTimeHigh = string.Format("{0:yyyy-MMM-dd HH:mm:ss}", myDateTimeUp);
            myDateTimeLow = string.Format("{0:yyyy-MMM-dd HH:mm:ss}", myDateTimeDown);

            // Single quotes in the text values are doubled, the SQL escape for string literals, so
            // a value such as O'X stays inside its quotes.
            myWhere = string.Format("COL_CALL = '{0}' AND COL_STATION_CALLSIGN = '{1}' AND COL_BAND = '{2}' AND COL_MODE = '{3}' AND COL_TIME_ON >= #{4}# AND COL_TIME_ON <= #{5}#", myCall.Replace("'", "''"), myStationCallsign.Replace("'", "''"), myBand.Replace("'", "''"), myMode.Replace("'", "''"), myDateTimeLow, myDateTimeHigh);

            Query = string.Format("Select {0} from {1} where {2} ", mySelect, theTargetLogTableName, myWhere);

            return Query;
        }

        /// <summary>
        /// Copies the translated record into a new row of the loaded target table by column
        /// position, writes it through m_TargetAdapter and counts it. The positions must line up,
        /// and the source may not have more columns than the target table.
        /// </summary>
        public static int TargetRecordInsert(DataRow theSourceLogRecord, string theTargetLogTableName)
        {
            int myErr;
            int NumberOfColumns;
            string myString;

            DataRow myTargetLogRecord = m_TargetDataset.Tables[0].NewRow();
            NumberOfColumns = theSourceLogRecord.Table.Columns.Count;

            DataTable myTargetTable = m_TargetDataset.Tables[0];
            string myTargetTable0Name = myTargetTable.TableName;


            // Copying by index relies on the translated row and the target table sharing the HRD5
            // column order, since both come from the same schema.
            for (int i = 0; i < NumberOfColumns; i++)
            {
                myTargetLogRecord[i] = theSourceLogRecord[i];
            }

            // The row is added to the loaded table so the adapter sees it as a new row to insert.
            m_TargetDataset.Tables[0].Rows.Add(myTargetLogRecord);

            myString = string.Format("Record Inserted: TimeOn={0}|  Call={1,-10}|  MyCall={2,-10}|  Band={3,-5}|  Mode={4,-6}| Comment={5}", myTargetLogRecord["COL_TIME_ON"], myTargetLogRecord["COL_CALL"], myTargetLogRecord["COL_STATION_CALLSIGN"], myTargetLogRecord["COL_BAND"], myTargetLogRecord["COL_MODE"], myTargetLogRecord["COL_COMMENT"]);
                
                Globals.Journal.Write(myString);

            // The adapter's InsertCommand sends the one added row to the database.
            m_TargetAdapter.Update(m_TargetDataset, myTargetTable0Name);


                m_TargetRecordsInserted += 1;
                m_TargetRecordsProcessed += 1;

            myErr = 0;
            return myErr;
        }


        /// <summary>
        /// Replaces the first matching stored QSO. A new row is built from the record and merged
        /// with the stored row through m_UpdateOptions; then the stored row is deleted by primary
        /// key and the new row is added. One Update call writes both changes.
        /// </summary>
        public static int TargetRecordDeleteInsert(DataRow theSourceLogRecord, string theTargetLogTableName)
        {
            int myErr;
            int NumberOfColumns;
            string myString;

            DataTable myTargetTable;
            string myTargetTable0Name;
            DataTable mySourceTable;
            DataRow myOldTargetLogRecord;

            // Only the first matching row is replaced. Any further matches in the tolerance window
            // stay in the table.
            myOldTargetLogRecord = m_TargetDataset.Tables[0].Rows[0];
            DataRow myNewTargetLogRecord = m_TargetDataset.Tables[0].NewRow();
            
            myTargetTable = m_TargetDataset.Tables[0];
            myTargetTable0Name = myTargetTable.TableName;

            mySourceTable = theSourceLogRecord.Table;
            NumberOfColumns = mySourceTable.Columns.Count;

            // The source values are copied by position before UpdateRow merges the stored values
            // into the new row.
            for (int i = 0; i < NumberOfColumns; i++)
            {
                myNewTargetLogRecord[i] = theSourceLogRecord[i];
            }

            //--------------------------------------------
            //      Update Old QSO Record
            //
            UpdateRow(myOldTargetLogRecord, myNewTargetLogRecord, m_UpdateOptions);

            // With FILL on every column, UpdateRow has already copied the stored row's non-empty
            // values into the new row, COL_PRIMARY_KEY included, so the logged replacement shows
            // the merged values.
            myString = string.Format("Record Deleted:  TimeOn={0}|  Call={1,-10}|  MyCall={2,-10}|  Band={3,-5}|  Mode={4,-6}| Comment={5}", myOldTargetLogRecord["COL_TIME_ON"], myOldTargetLogRecord["COL_CALL"], myOldTargetLogRecord["COL_STATION_CALLSIGN"], myOldTargetLogRecord["COL_BAND"], myOldTargetLogRecord["COL_MODE"], myOldTargetLogRecord["COL_COMMENT"]);
                Globals.Journal.Write(myString);

            myString = string.Format("Record Replaced: TimeOn={0}|  Call={1,-10}|  MyCall={2,-10}|  Band={3,-5}|  Mode={4,-6}| Comment={5}", myNewTargetLogRecord["COL_TIME_ON"], myNewTargetLogRecord["COL_CALL"], myNewTargetLogRecord["COL_STATION_CALLSIGN"], myNewTargetLogRecord["COL_BAND"], myNewTargetLogRecord["COL_MODE"], myNewTargetLogRecord["COL_COMMENT"]);
                Globals.Journal.Write(myString);

            //-----------------------------------------------
            //      Delete Old QSO Record
            //

            int myRecordKey = Convert.ToInt32(myOldTargetLogRecord["COL_PRIMARY_KEY"].ToString());
            // The key goes through Convert.ToInt32, so COL_PRIMARY_KEY must hold an integer. The
            // statement deletes exactly that key.
            string myDeleteCommandString = string.Format("DELETE FROM {0} WHERE COL_PRIMARY_KEY = {1}", theTargetLogTableName, myRecordKey);
            // The delete command targets the old row's primary key directly, on the target's own
            // connection, so the adapter removes exactly that record.
            m_TargetAdapter.DeleteCommand = new OleDbCommand(myDeleteCommandString, m_TargetAdapter.SelectCommand.Connection);

            // Delete only marks the row. The adapter runs the DeleteCommand for it during Update.
            myOldTargetLogRecord.Delete();

            //-----------------------------------------------
            //      Insert New QSO Record at End of QSO Log
            //

            m_TargetDataset.Tables[0].Rows.Add(myNewTargetLogRecord);

            //---------------------------------------------
            //      Update Database
            //
            m_TargetAdapter.Update(m_TargetDataset, myTargetTable0Name);

            // A replacement is counted once, as an update and as a processed target record.
            m_TargetRecordsUpdated += 1;
            m_TargetRecordsProcessed += 1;

            myErr = 0;
            return myErr;
        }


        /// <summary>
        /// Merges the stored row into the new row column by column, using the action and separator
        /// at the same index in myUpdateOptionTable. The array must have at least as many entries
        /// as the stored row's table has columns.
        /// </summary>
        public static int UpdateRow(DataRow theOldLogRecord, DataRow theNewLogRecord, UpdateActionItem[] myUpdateOptionTable)
        {
            int myErr;

            DataTable myTable = theOldLogRecord.Table;
            int myNumberOfColumns = myTable.Columns.Count;

            UpdateActionItem myUpdateItem;
            UpdateAction myAction;
            string mySeparator;


            for (int i = 0; i < myNumberOfColumns; i++)
            {
                // Each entry carries its own separator, and the AFTER and BEFORE actions use it
                // when they join values.
                myUpdateItem = myUpdateOptionTable[i];
                myAction = myUpdateItem.Action;
                mySeparator = myUpdateItem.Separator;

                ApplyUpdateAction_DataRow(theOldLogRecord, theNewLogRecord, i, myAction, mySeparator);
            }

            myErr = 0;
            return myErr;
        }

        /// <summary>
        /// Merges one string value into another for the station and QRZ updates. NEW always takes
        /// the source, UPDATE takes it only when it is not empty, FILL takes it only when the
        /// target is empty, and AFTER and BEFORE join non-empty values with the separator. Other
        /// actions, OLD included, leave the target alone.
        /// </summary>
        public static int UpdateField(ref string theTargetObject, ref string theSourceObject, UpdateAction theUpdateOption, string theSeparationString = ",")
        {
            switch (theUpdateOption)
            {
                // NEW copies the source even when it is empty, so an empty lookup result clears
                // the stored value.
                case UpdateAction.NEW:
                {
                    //--------------------
                    //      Replace Old Object
                    //
                    theTargetObject = theSourceObject;
                    break;
                } 
                
                case UpdateAction.UNKNOWN:
                default:
                {
                    //--------------------
                    //      Do Nothing
                    //
                    break;
                }

                // UPDATE replaces a non-empty target too, as long as the source has text.
                case UpdateAction.UPDATE:
                {
                    //---------------------------
                    //      Non-Empty New Field
                    //
                    if (theSourceObject == null) break;
                    // Both parameters are strings, so the type test always holds and only the
                    // length matters.
                    if (theSourceObject.GetType() == Type.GetType("System.String") && (theSourceObject.ToString().Length <= 0)) break;
                    theTargetObject = theSourceObject;
                    break;
                }
                
                // FILL keeps a non-empty target. With target "" and source "abc" the result is
                // "abc"; with target "def" it stays "def".
                case UpdateAction.FILL:                                     
                {
                    //-------------------------------
                    //      Copy if old is Empty or NULL
                    //
                    if (theTargetObject == null && theSourceObject != null)
                    {
                        theTargetObject = theSourceObject;
                    }
                    else
                    {
                        if (theTargetObject.GetType() == Type.GetType("System.String") && theTargetObject.ToString().Length <= 0)
                            if (theSourceObject.GetType() == Type.GetType("System.String") && theSourceObject.ToString().Length > 0)
                            {
                                
                                theTargetObject = theSourceObject;
                             
                            }
                    }
                    break;
                }

                // AFTER and BEFORE share the checks below and differ only in which side the source
                // goes on.
                case UpdateAction.AFTER:
                case UpdateAction.BEFORE:
                {
                    //----------------------
                    //      Ignore Non-String Types
                    //
                    if (theTargetObject == null) break;
                    if (theTargetObject.GetType() != Type.GetType("System.String")) break;
                    if (theSourceObject == null) break;
                    if (theSourceObject.GetType() != Type.GetType("System.String")) break;

                    //------------------------------
                    //      Nothing to Do If No New Character Field
                    //
                    if (theSourceObject.ToString().Length <= 0) break;

                    
                

                    //---------------------------------
                    //      No Old Field? Return New Field
                    //
                    if (theTargetObject.ToString().Length <= 0)
                    {
                        // An empty target simply takes the source, with no separator.
                        theTargetObject = theSourceObject.ToString();
                        break;
                    }

                    //-------------------------------------
                    //      Exit If Old Field Already Includes A Substring New Field
                    //      This Is Primarily for Backup Operators and Portable or Foreign Callsign Suffixes
                    //      Also Intended to suppress Repeated Notes
                    //
                    if (theTargetObject.ToString().Contains(theSourceObject.ToString())) break;

                    //----------------------------
                    //      Merge Old Field Updating
                    //
                    switch (theUpdateOption)
                    {
                        // With separator ",", target "abc" and source "x" give "abc,x" for AFTER
                        // and "x,abc" for BEFORE. A source that already appears in the target,
                        // such as "bc", leaves "abc" unchanged.
                        case UpdateAction.AFTER:
                            //--------------------
                            //      Append
                            //
                            theTargetObject = theTargetObject.ToString() + theSeparationString + theSourceObject.ToString();
                            break;
                        case UpdateAction.BEFORE:
                            //--------------------
                            //      Prepend
                            //
                            theTargetObject = theSourceObject.ToString() + theSeparationString + theTargetObject.ToString();
                            break;
                    }
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Assigns the source reference to the caller's target variable. Nothing is converted or
        /// copied.
        /// </summary>
        public static void UpdateObject(ref object theTargetObject, ref object theSourceObject)
        {
            try
            {
                theTargetObject = theSourceObject;
            
  
            }
            catch
            {

            }
        }

        /// <summary>
        /// Applies one column's update action while a duplicate is replaced. Unlike UpdateField,
        /// the result is written into the new row and the stored row is only read. NEW keeps the
        /// new value, UNKNOWN and unlisted actions restore the stored one, UPDATE restores it when
        /// the new value is empty, and FILL restores it when it is not empty.
        /// </summary>
        public static int ApplyUpdateAction_DataRow(DataRow theOldLogRecord, DataRow theNewLogRecord, int theFieldIndex, UpdateAction theUpdateOption, string theSeparationString)
        {
            string myOldField;
            string myNewField;

            switch (theUpdateOption)
            {
                // NEW writes nothing, so the incoming value stands.
                case UpdateAction.NEW:
                //--------------------
                //      Replace Old Object With New
                //
                break;

                // Any action without its own case keeps the stored value, so the stored row wins
                // by default.
                case UpdateAction.UNKNOWN:
                default:
                //--------------------
                //      Keep Old Object
                //
                theNewLogRecord[theFieldIndex] = theOldLogRecord[theFieldIndex];
                break;

                // Emptiness is judged on ToString, so DBNull counts as empty.
                case UpdateAction.UPDATE:
                //---------------------------
                //      Non-Empty New Field
                //
                if (theNewLogRecord[theFieldIndex].ToString().Length <= 0) theNewLogRecord[theFieldIndex] = theOldLogRecord[theFieldIndex];
                break;
                           
                // Here FILL gives the stored row priority: stored "def" with new "abc" puts "def"
                // into the new row.
                case UpdateAction.FILL:                                     
                //-------------------------------
                //      Copy Old To New If Old Isn't Empty
                //
                if (theOldLogRecord[theFieldIndex].ToString().Length > 0) theNewLogRecord[theFieldIndex] = theOldLogRecord[theFieldIndex];
                break;

           
                // AFTER writes only when both values are non-empty and the stored one does not
                // contain the new one: stored "abc" and new "x" become "abc,x" with separator ",".
                // When the stored value contains the new one, or the new one is empty, only the
                // local changes and the row keeps its new value.
                case UpdateAction.AFTER:
                //------------------------------
                //      Append Old Field to New Field
                //
                    myOldField = theOldLogRecord[theFieldIndex].ToString();
                    myNewField = theNewLogRecord[theFieldIndex].ToString();

                    //---------------------------------------
                    //      Exit with New as is if Old Empty
                    //
                    if (myOldField.Length > 0)
                    {

                        //--------------------------------------
                        //      Do Nothing with Emply New
                        //
                        if (myNewField.Length > 0)
                        {
                            //----------------------------
                            //      Can't Use Generic StartsWith() Since
                            //      It Applies or ADDITIONAL CALL at Beginning
                            //
                            if (myOldField.Contains(myNewField))
                            {
                                //----------------------------------------
                                //      New = Old
                                //
                                myNewField = myOldField;
                            }
                            else
                            {
                                myNewField = myOldField + theSeparationString + myNewField;
                                theNewLogRecord[theFieldIndex] = myNewField;
                            }
                        }
                        //----------------------------
                        //      New Field Empty
                        //
                        else
                        {
                                myNewField = myOldField;
                        }
                    }
                break;

                // BEFORE tests the other way round, whether the new value contains the stored one.
                // Stored "abc" and new "x" become "x,abc", and a new "xabc" is left as it is.
                case UpdateAction.BEFORE:
                //------------------------------
                //      Prepend Old Field to New Field
                //
                 myOldField = theOldLogRecord[theFieldIndex].ToString();
                    myNewField = theNewLogRecord[theFieldIndex].ToString();

                    //---------------------------------------
                    //      Exit with New as is if Old Empty
                    //
                    if (myOldField.Length > 0)
                    {

                        //--------------------------------------
                        //      Do Nothing with Emply New
                        //
                        if (myNewField.Length > 0)
                        {
                            //----------------------------
                            //      Can't Use Generic StartsWith() Since
                            //      It Applies or ADDITIONAL CALL at Beginning
                            //
                            if (myNewField.Contains(myOldField))
                            {
                                //----------------------------------------
                                //      New = Old
                                //
                                myNewField = myOldField;
                            }
                            else
                            {
                                myNewField = myNewField + theSeparationString + myOldField;
                                theNewLogRecord[theFieldIndex] = myNewField;
                            }
                        }
                        //----------------------------
                        //      New Field Empty
                        //
                        else
                        {
                                myNewField = myOldField;
                        }
                    }
                break;

            }

            return 0;

        }


        /// <summary>
        /// Merges one ADIF text file: builds the header, QSO and HRD5 target tables from the schema
        /// config, reads the whole file, parses the header, then translates and stores each QSO
        /// record. The steps share myParseIndex, which the header step moves past the header. Each
        /// step's error overwrites the previous one, so the value returned is that of the record
        /// step.
        /// </summary>
        public static DatabaseError Merge_ADIF(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            int myParseIndex = 0;
            string myADIF_String = "";

            DataTable myADIF_HDR_Table = null;
            DataTable myADIF_SourceLogTable = null;
            DataTable myTargetLogTable = null;
            LogType myTargetLogType = LogType.UNKNOWN;


            //-----------------------------------------------------------
            //      Generate ADIF Header Schema
            //
            myADIF_HDR_Table = null;
            // The header and QSO tables give the parser named columns to fill for each ADIF field
            // it finds.
            myErr = Merge_ADIF_Create_ADIF_HDR_Table(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref myADIF_HDR_Table);

            //-----------------------------------------------------------
            //      Generate ADIF QSO Schema
            //
            myADIF_SourceLogTable = null;
            // The QSO table is separate from the header table because header fields and QSO fields
            // come from different config tables.
            myErr = Merge_ADIF_Create_ADIF_QSO_Table(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref myADIF_SourceLogTable);

            //-----------------------------------------------------------
            //      Generate Target Log Schema - Always HRD5 Native
            //
            myTargetLogTable = null;
            // The target table is always built from the HRD5 schema, whatever type the target file
            // was detected as.
            myErr = Merge_ADIF_CreateTargetLogTable(ref theResult, ref myTargetLogTable, ref myTargetLogType, theProgressAndRateHandler);

            //-----------------------------------------------------------
            //      Open ADIF File ANd Buffer It
            //
            myErr = Merge_ADIF_Read_ADIF_SourceFile(ref theResult, ref myADIF_String, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler);

            //-----------------------------------------------------------
            //      Process ADIF Header
            //
            myErr = Merge_ADIF_Process_ADIF_Header(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref myParseIndex, ref myADIF_String, ref myADIF_HDR_Table);


            //-----------------------------------------------------------
            //      Process QSO Records
            //
            myErr = Merge_ADIF_Process_ADIF_QSO_Records(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref myParseIndex, ref myADIF_String, ref myADIF_SourceLogTable, ref myTargetLogTable);

            return myErr;
        }

        /// <summary>
        /// Builds an empty table from the ADIF import schema file and its header table, both named
        /// in the "Schema" section of the config.
        /// </summary>
        public static DatabaseError Merge_ADIF_Create_ADIF_HDR_Table(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref DataTable theADIF_HDR_Table)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString;

            string myADIF_Import_SchemaFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_Import", true);
            string myADIF_HDR_TableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_ImportHDR", true);

            theADIF_HDR_Table = null;
            myString = "";

            // The four literal names are passed to Schema.Create_TableSchema_from_ConfigFile as
            // they stand, and the same set is used for every schema built in this class.
            myErr = Schema.Create_TableSchema_from_ConfigFile(ref myString, ref theADIF_HDR_Table, myADIF_Import_SchemaFilename, myADIF_HDR_TableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
            theResult += myString;
            return myErr;
        }

        public static DatabaseError Merge_ADIF_Create_ADIF_QSO_Table(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref DataTable theADIF_SourceLogTable)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString;

            string myADIF_Import_SchemaFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_Import", true);
            string myADIF_QSO_TableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_ImportQSO", true);

            theADIF_SourceLogTable = null;
            myString = "";

            myErr = Schema.Create_TableSchema_from_ConfigFile(ref myString, ref theADIF_SourceLogTable, myADIF_Import_SchemaFilename, myADIF_QSO_TableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
            theResult += myString;
            return myErr;
        }

        /// <summary>
        /// Builds the HRD5 QSO schema table that translated ADIF records are written into, and
        /// reports HRD5 as its type.
        /// </summary>
        public static DatabaseError Merge_ADIF_CreateTargetLogTable(ref string theResult, ref DataTable theTargetLogTable, ref LogType theTargetLogType, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;

            theTargetLogType = LogType.HRD5;
            string myString;
            string myADIF_TargetSchemaFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_HRD5", true);
            string myADIF_TargetTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_HRD5_QSO", true);

            myString = "";
            myErr = Schema.Create_TableSchema_from_ConfigFile(ref myString, ref theTargetLogTable, myADIF_TargetSchemaFilename, myADIF_TargetTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
            // The name is set to the SQL table name because TargetRecordGenerate uses the row's
            // table name in its queries. This line also needs a non-null table from the schema
            // builder.
            theTargetLogTable.TableName = c_HRD5_QSO_TABLE;
            theResult += myString;
            return myErr;
        }

        /// <summary>
        /// Reads the file into one string. File.ReadAllText detects a byte-order mark and otherwise
        /// reads UTF-8.
        /// </summary>
        public static DatabaseError Merge_ADIF_Read_ADIF_SourceFile(ref string theResult, ref string theADIF_String, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            
            //----------------------------------------
            //      Read Entire ADIF File As String
            //
            theADIF_String = File.ReadAllText(theSourceLogFilename);

            return myErr;
        }

        /// <summary>
        /// Parses the ADIF header up to EOH, starting at index zero, and stores PROGRAMID,
        /// PROGRAMVERSION, ADIF_VER and CREATED_TIMESTAMP in the static header fields, writing "?"
        /// for any that are empty. Returns UnknownError when no header section is found, which
        /// leaves the static fields as an earlier file set them.
        /// </summary>
        public static DatabaseError Merge_ADIF_Process_ADIF_Header(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref int theParseIndex, ref string theADIF_String, ref DataTable theADIF_HDR_Table)
        {
            DatabaseError myErr = DatabaseError.OK;
            String myString;

            theParseIndex = 0;
            DataRow myADIF_HDR_Record = theADIF_HDR_Table.NewRow();

            string myADIF_IndexString = "";
            // GetSection fills the row from the text up to the given end tag and returns the index
            // to continue from. Callers treat zero or less as no section found.
            theParseIndex = DRADAVAN.ADIF.GetSection(ref myADIF_HDR_Record, ref myADIF_IndexString, ref theADIF_String, "EOH", theParseIndex);
    
            // Comments are pulled from the header text into the same row before the fields are
            // read.
            ADIF.GetComments(ref myADIF_HDR_Record, myADIF_IndexString);

            if (theParseIndex > 0)
            {
                string myProgramID = myADIF_HDR_Record["PROGRAMID"].ToString();
                if (myProgramID.Length <= 0) myProgramID = "?";
                // TranslateSpecial's LoTW QSL translations test this value, so it is set before
                // any QSO record of this file is translated.
                LogSynthesis.m_PROGRAMID = myProgramID;

                string myProgramVersion = myADIF_HDR_Record["PROGRAMVERSION"].ToString();
                if (myProgramVersion.Length <= 0) myProgramVersion = "?";
                LogSynthesis.m_PROGRAMVERSION = myProgramVersion;

                string myADIF_Version = myADIF_HDR_Record["ADIF_VER"].ToString();
                if (myADIF_Version.Length <= 0) myADIF_Version = "?";
                LogSynthesis.m_ADIF_VER = myADIF_Version;

                string myADIF_File_CreationTime = myADIF_HDR_Record["CREATED_TIMESTAMP"].ToString();
                // With no timestamp in the header, the file's creation time is used, formatted by
                // Convert.ToString in the current culture.
                if (myADIF_File_CreationTime.Length <= 0) myADIF_File_CreationTime = Convert.ToString(File.GetCreationTime(theSourceLogFilename));
                LogSynthesis.m_CREATED_TIMESTAMP = myADIF_File_CreationTime;

                myString = string.Format("ADIF File Date/Time @ {0}, ADIF Version = {1}, Program ID = {2}, Program Version = {3}", myADIF_File_CreationTime, myADIF_Version, myProgramID, myProgramVersion);
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
                return myErr;
            }
            else
                return DatabaseError.UnknownError;
        }

        /// <summary>
        /// Translates each ADIF QSO section into an HRD5 row and stores it through
        /// TargetRecordGenerate, reporting progress after each one. The loop ends when GetSection
        /// finds no further EOR section; the counts and rate are then logged and OK is returned. If
        /// the header was not found, nothing is read and UnknownError is returned.
        /// </summary>
        public static DatabaseError Merge_ADIF_Process_ADIF_QSO_Records(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref int theParseIndex, ref string theADIF_String, ref DataTable theADIF_SourceLogTable, ref DataTable theTargetLogTable)

        {
            DatabaseError myErr = DatabaseError.OK;
            string myString;
            string myADIF_RecordString;

            if (theParseIndex > 0)
            {
                //---------------------------
                //      Read QSOs
                //

                //--------------------------------
                //      Load Schema Translation Table
                //
                string myADIF2_to_HRD5_SchemaTranslationFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
                string myADIF2_to_HRD5_SchemaTranslationTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_ADIF2_HRD5", true);
                // The ADIF-to-HRD5 translation table is keyed by source field name, matching the
                // column names of the ADIF QSO table.
                SymbolTable myADIF2_to_HRD5_TranslationTable = new SymbolTable(myADIF2_to_HRD5_SchemaTranslationFilename, myADIF2_to_HRD5_SchemaTranslationTableName, "FieldName");

                int myNumberOfSourceLogColumns = theADIF_SourceLogTable.Columns.Count;
                int[] myPermutationVector = new int[myNumberOfSourceLogColumns];
                TranslationAction[] myTranslationVector = new TranslationAction[myNumberOfSourceLogColumns];
                // Each source column gets its target index and action once here, so the per-record
                // translation needs no name lookup for plain copies.
                CreateTranslationPermutationVectors(ref myADIF2_to_HRD5_TranslationTable, ref theADIF_SourceLogTable, ref theTargetLogTable, ref myTranslationVector, ref myPermutationVector);

                // Counters and start time are reset per file, so the summary and rate describe
                // this file only.
                m_SourceRecordsProcessed = 0;
                m_TargetRecordsProcessed = 0;
                m_TargetRecordsInserted = 0;
                m_TargetRecordsUpdated = 0;
                m_TargetRecordsDeleted = 0;
                Globals.m_StartTime = DateTime.Now;

                TimeSpan myElapsedTime;
                double myElapsedMinutes;
                double myProcessingRate;

                // Each pass reads one QSO section, and the parse index carries the position from
                // one section to the next.
                for (; ; )
                {
                    // A fresh row per record, so no field value carries over from the previous
                    // QSO.
                    DataRow mySourceLogRecord = theADIF_SourceLogTable.NewRow();
                    myADIF_RecordString = "";
                    theParseIndex = DRADAVAN.ADIF.GetSection(ref mySourceLogRecord, ref myADIF_RecordString, ref theADIF_String, "EOR", theParseIndex);

                    // Running out of EOR sections is the normal end of the file and the only way
                    // the loop ends.
                    if (theParseIndex <= 0)
                    {
                        myString = string.Format("Source Records={0}, Target Records={1}, Updated={2}, Added={3}, Deleted={4}", m_SourceRecordsProcessed, m_TargetRecordsProcessed, m_TargetRecordsUpdated, m_TargetRecordsInserted, m_TargetRecordsDeleted);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";

                        Globals.m_StopTime = DateTime.Now;

                        myElapsedTime = Globals.m_StopTime - Globals.m_StartTime;
                        myElapsedMinutes = myElapsedTime.TotalMinutes;
                        // Records per minute: 300 records in 2.5 minutes give 120. A very short
                        // run divides by a very small number of minutes and reports a very large
                        // rate.
                        myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;
                        myString = string.Format("Source Processed = {0} Records\r\nElapsed Time = {1:F2} Minutes\r\nProcessing Rate = {2:F2} Records / Minute", m_SourceRecordsProcessed, myElapsedMinutes, myProcessingRate);
                        Globals.Journal.Write(myString);
                        theResult += myString + "\r\n";

                        return DatabaseError.OK;
                    }

                    //---------------------------------------
                    //      Process QSO Records
                    //
                    DataRow myTargetLogRecord = theTargetLogTable.NewRow();
                    // The target row is a detached row of theTargetLogTable, and its table name is
                    // what TargetRecordGenerate queries.
                    TranslateDataRow(ref mySourceLogRecord, ref myTargetLogRecord, ref myADIF2_to_HRD5_TranslationTable, ref myTranslationVector, ref myPermutationVector);
                    m_SourceRecordsProcessed++;

                    Globals.m_StopTime = DateTime.Now;
                    myElapsedTime = Globals.m_StopTime - Globals.m_StartTime;
                    myElapsedMinutes = myElapsedTime.TotalMinutes;
                    myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;

                    // A storing error is not checked here, and the loop continues with the next
                    // record.
                    myErr = TargetRecordGenerate(ref theResult, ref myTargetLogRecord);

                    // The handler is called on this thread after every record, with the running
                    // count and rate.
                    theProgressAndRateHandler(m_SourceRecordsProcessed, myProcessingRate);

                }
            }
            // Reached only when the header step found no header; then no record is read.
            return DatabaseError.UnknownError;
        }


        /// <summary>
        /// Merges one database source: builds the HRD5 target schema, runs the given query on the
        /// source, builds translation vectors when a translate key is given, then stores each row.
        /// Returns the load error when no table loads, otherwise the processing result.
        /// </summary>
        public static DatabaseError Merge_LOG(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, string theQuery, string theTranslateTableName)
        {
            DatabaseError myErr;
            DataSet mySourceLogDataSet;
            DataTable mySourceLogTable;
            int mySourceLogRowCount;

            DataTable myTargetLogTable = null;
            // The schema step's error is overwritten by the load below.
            myErr = Merge_LOG_CreateTargetLogSchema(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref myTargetLogTable);

            mySourceLogDataSet = new DataSet();
            mySourceLogRowCount = 0;

            SymbolTable mySourceLogTranslateTable = null;
            TranslationAction[] myTranslationVector = null;
            int[] myPermutationVector = null;
            // The load fills the dataset, the row count, the translate table and both vectors
            // through ref parameters.
            myErr = Merge_LOG_LoadSourceLog(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, theQuery, theTranslateTableName, ref mySourceLogDataSet, ref mySourceLogRowCount, ref myTargetLogTable, ref mySourceLogTranslateTable, ref myTranslationVector, ref myPermutationVector);

            // A failed load leaves no table; its error is returned. An empty source still goes on
            // to the summary below.
            if (mySourceLogDataSet.Tables.Count <= 0) return myErr;
            mySourceLogTable = mySourceLogDataSet.Tables[0];

            myErr = Merge_LOG_ProcessSourceLog(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, mySourceLogRowCount, ref myTargetLogTable, ref mySourceLogTable, ref mySourceLogTranslateTable, ref myTranslationVector, ref myPermutationVector);

            return myErr;
        }

        /// <summary>
        /// Builds the same HRD5 target table as the ADIF path. The schema builder's messages stay
        /// in myString and are not added to theResult.
        /// </summary>
        public static DatabaseError Merge_LOG_CreateTargetLogSchema(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref DataTable theTargetLogTable)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";
            string myTargetSchemaFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_HRD5", true);
            string myTargetTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_HRD5_QSO", true);

            myString = "";
            Schema.Create_TableSchema_from_ConfigFile(ref myString, ref theTargetLogTable, myTargetSchemaFilename, myTargetTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
            theTargetLogTable.TableName = c_HRD5_QSO_TABLE;
            return myErr;
        }

        /// <summary>
        /// Runs theQuery on the source file, returns the row count through the ref parameter and,
        /// when theSchemaTranslateTableName is non-empty, loads the translate table and builds the
        /// vectors. With an empty name the translate table and vectors stay null.
        /// </summary>
        public static DatabaseError Merge_LOG_LoadSourceLog(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, string theQuery, string theSchemaTranslateTableName, ref DataSet theSourceLogDataSet, ref int theSourceRowCount, ref DataTable theTargetLogTable, ref SymbolTable theSourceLogTranslateTable, ref TranslationAction[] theTranslationVector, ref int[] thePermutationVector)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myString = "";

            // The load's own messages in myString are not passed on.
            Adapter.Load_DataSet(ref myString, ref theSourceLogDataSet, ref m_SourceAdapter, theSourceLogFilename, theQuery);

            string mySourceLogTranslationTableName;
            DataTable mySourceLogTable;
            string mySchemaTranslateFilename;
            int myNumberOfSourceColumns;

            int myNumberOfTables = theSourceLogDataSet.Tables.Count;
            // A missing table is reported in theResult only, not in the journal.
            if (myNumberOfTables <= 0)
            {
                theResult += string.Format("NO Data Loaded from Source Log={0}\r\n", theSourceLogFilename);
                return DatabaseError.DataSetError;
            }

            mySourceLogTable = theSourceLogDataSet.Tables[0];
            theSourceRowCount = mySourceLogTable.Rows.Count;
            myNumberOfSourceColumns = mySourceLogTable.Columns.Count;

            // An empty result returns DataError, but the loaded table still exists, so Merge_LOG
            // goes on to process zero rows.
            if (theSourceRowCount <= 0)
            {
                myString = string.Format("NO Records in Source Log={0}\r\n", theSourceLogFilename);
                Globals.Journal.Write(myString);
                theResult += myString + "\r\n";
                return DatabaseError.DataError;
            }
            else
            {
                //-------------------------------------
                //      Create Schema Translation Tables
                //
                mySchemaTranslateFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
                // Vectors are sized to the source's column count, the length TranslateDataRow
                // indexes them by.
                if (theSchemaTranslateTableName.Length > 0)
                {
                    // The parameter is a key in the "Schema" section whose value is the table
                    // name, such as the key "SchemaTranslationTable_N1MM_HRD5" passed for a
                    // LogType.N1MM source.
                    mySourceLogTranslationTableName = Globals.ConfigFile.GetParameter("Schema", theSchemaTranslateTableName, true);
                    theSourceLogTranslateTable = new SymbolTable(mySchemaTranslateFilename, mySourceLogTranslationTableName, "FieldName");
    
                    theTranslationVector = new TranslationAction[myNumberOfSourceColumns];
                    thePermutationVector = new int[myNumberOfSourceColumns];
                    CreateTranslationPermutationVectors(ref theSourceLogTranslateTable, ref mySourceLogTable, ref theTargetLogTable, ref theTranslationVector, ref thePermutationVector);

                }

            }
            return myErr;


        }

        /// <summary>
        /// Translates and stores theSourceRowCount rows in order, then logs the counts, elapsed
        /// minutes and rate. The returned error is the last record's.
        /// </summary>
        public static DatabaseError Merge_LOG_ProcessSourceLog(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, int theSourceRowCount, ref DataTable theTargetLogTable, ref DataTable theSourceLogTable, ref SymbolTable theSourceLogTranslateTable, ref TranslationAction[] theTranslationVector, ref int[] thePermutationVector)
        {
            DatabaseError myErr = DatabaseError.OK;

            // Counters are reset per source file so each summary covers one file.
            m_SourceRecordsProcessed = 0;
            m_TargetRecordsProcessed = 0;
            m_TargetRecordsInserted = 0;
            m_TargetRecordsUpdated = 0;
            m_TargetRecordsDeleted = 0;

            string myString = "";


            Globals.m_StartTime = DateTime.Now;
            //-------------------------------------------------------
            //      Populate New Table
            //
            for (int i = 0; i < theSourceRowCount; i++)
            {
                // Rows are read by position, so theSourceRowCount must not exceed the loaded
                // table's row count.
                DataRow mySourceLogRecord = theSourceLogTable.Rows[i];
                // Each translated row is a new detached row of the HRD5 target table.
                DataRow myTargetLogRecord = theTargetLogTable.NewRow();
                
                myErr = Merge_LOG_ProcessSourceRecord(ref theResult, theSourceLogFilename, theSourceLogType, theProgressAndRateHandler, ref mySourceLogRecord, ref myTargetLogRecord, ref theSourceLogTranslateTable, ref theTranslationVector, ref thePermutationVector);
            }

            myString = string.Format("Source Records={0}, Target Records={1}, Updated={2}, Added={3}, Deleted={4}", m_SourceRecordsProcessed, m_TargetRecordsProcessed, m_TargetRecordsUpdated, m_TargetRecordsInserted, m_TargetRecordsDeleted);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            Globals.m_StopTime = DateTime.Now;
            DateTime Now = DateTime.Now;
            TimeSpan myElapsedTime = Now - Globals.m_StartTime;
            double myElapsedMinutes = myElapsedTime.TotalMinutes;
            // Records per minute, computed as in the ADIF loop.
            double myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;
            myString = string.Format("Source Processed = {0} Records\r\nElapsed Time = {1:F2} Minutes\r\nProcessing Rate = {2:F2} Records / Minute", m_SourceRecordsProcessed, myElapsedMinutes, myProcessingRate);
            Globals.Journal.Write(myString);
            theResult += myString + "\r\n";

            return myErr;
        }

        /// <summary>
        /// Handles one source row: counts it, translates it into theTranslatedSourceLogRecord,
        /// stores it, then reports progress.
        /// </summary>
        public static DatabaseError Merge_LOG_ProcessSourceRecord(ref string theResult, string theSourceLogFilename, LogType theSourceLogType, ProgressAndRateHandler theProgressAndRateHandler, ref DataRow theSourceLogRecord, ref DataRow theTranslatedSourceLogRecord, ref SymbolTable theSourceLogTranslateTable, ref TranslationAction[] theTranslationVector, ref int[] myPermutationVector)
        {
            DatabaseError myErr = DatabaseError.OK;

            string myString;

            // The count rises before translation, so the rate passed to the handler includes this
            // record.
            m_SourceRecordsProcessed++;

            //---------------------------------------
            //      Process QSO Records
            //
            TranslateDataRow(ref theSourceLogRecord, ref theTranslatedSourceLogRecord, ref theSourceLogTranslateTable, ref theTranslationVector, ref myPermutationVector);


            myString = "";
            // Storing works on the translated row, which TargetRecordGenerate changes in place
            // before it is written.
            myErr = TargetRecordGenerate(ref myString, ref theTranslatedSourceLogRecord);
            theResult += myString;



            // The same text is written to the journal; it is already in theResult.
            Globals.Journal.Write(myString);


            DateTime Now = DateTime.Now;
            TimeSpan myElapsedTime = Now - Globals.m_StartTime;
            double myElapsedMinutes = myElapsedTime.TotalMinutes;
            double myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;

            // The handler gets the running count and the rate after every row.
            theProgressAndRateHandler(m_SourceRecordsProcessed, myProcessingRate);
            return myErr;
        }

        /// <summary>
        /// Fills a target row from a source row. With no translate table, the row is copied by
        /// position and the HRD5_MODE step runs. Otherwise each source column follows its action
        /// from theTranslationActionVector, whose entries must follow this source table's column
        /// order. Returns the copy result or 0.
        /// </summary>
        public static int TranslateDataRow(ref DataRow theSourceLogRecord, ref DataRow theTargetLogRecord, ref SymbolTable theTranslateTable, ref TranslationAction[] theTranslationActionVector, ref int[] thePermutationVector)
        {

            int myErr;
            DataRow myNoTranslationEntry = null;

            if (theTranslateTable == null)
            {
                myErr = CopyRecord(ref theSourceLogRecord, ref theTargetLogRecord);
                // CopyRecord's result is replaced by the HRD5_MODE step's. HRD5_MODE gets no table
                // entry and indexes of -1, and reads its fields by name.
                myErr = TranslateSpecial(ref theSourceLogRecord, ref theTargetLogRecord, ref myNoTranslationEntry, TranslationAction.HRD5_MODE, -1, -1);
            }
            else
            {
                DataTable mySourceLogTable = theSourceLogRecord.Table;
                int myNumberOfColumns = mySourceLogTable.Columns.Count;

                // The loop runs over the source columns, so both vectors must be at least that
                // long.
                for (int i = 0; i < myNumberOfColumns; i++)
                {
                    TranslationAction myAction = theTranslationActionVector[i];

                    switch (myAction)
                    {
                        // Ignore and Unknown fall through to the same break. Unknown is what
                        // columns without a table entry get.
                        case TranslationAction.Ignore:
                        //--------------------------------------------------------------
                        //      Ignore Field
                        //
                        case TranslationAction.Unknown:
                            //--------------------------------------------------------------
                            //      No Known Translation
                            //
                            break;
                        case TranslationAction.None:
                            //--------------------------------------------------------------
                            //      Field to Field With No Special Processing
                            //
                            {
                                // A -1 index means the entry's TargetNames did not name a target
                                // column, and the value is dropped. Otherwise the value goes in as
                                // a string, and if the column's type rejects it, the catch leaves
                                // the column unchanged.
                                int myTargetLogColumnIndex = thePermutationVector[i];

                                if (myTargetLogColumnIndex >= 0)
                                {
                                    String myTargetColumnValue = theSourceLogRecord[i].ToString();
                                    try
                                    {
                                        theTargetLogRecord[myTargetLogColumnIndex] = myTargetColumnValue;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }

                            break;

                        default:
                            {
                                //--------------------------------------------
                                //      Field to Field With Special Processing
                                //
                                int myTargetLogColumnIndex = thePermutationVector[i];
                                string mySourceLogColumnName = mySourceLogTable.Columns[i].ColumnName;
                                // The entry is fetched again by source column name so
                                // TranslateSpecial can read SourceNames, TargetNames and
                                // Translation. The target index passed may be -1.
                                DataRow myTranslationEntry = theTranslateTable[mySourceLogColumnName];
                                TranslateSpecial(ref theSourceLogRecord, ref theTargetLogRecord, ref myTranslationEntry, myAction, i, myTargetLogColumnIndex);
                            }

                            break;

                    }
                }
                myErr = 0;
            }
            return myErr;
        }

        /// <summary>
        /// Stores a string in a column chosen by index, converting it to the column's DataType;
        /// unlisted types get the string itself. Any conversion or store failure is swallowed and
        /// the column keeps its value. For example, "14" into an Int32 column stores 14, while ""
        /// stores nothing.
        /// </summary>
        public static void ConvertDataType(ref DataRow theTargetLogRecord, int theTargetLogColumnIndex, string theTargetColumnValue)
        {
            // The column lookup runs before the try, so the index must be a valid column.
            string targetType = theTargetLogRecord.Table.Columns[theTargetLogColumnIndex].DataType.ToString();

            try

            {
                switch (targetType)
                {
                    default:
                        theTargetLogRecord[theTargetLogColumnIndex] = theTargetColumnValue;
                        break;
                    case "System.String":
                        theTargetLogRecord[theTargetLogColumnIndex] = theTargetColumnValue;
                        break;
                    // Convert.ToBoolean accepts only "True" or "False", in any letter case, so a
                    // value such as "Y" leaves a Boolean column unchanged.
                    case "System.Boolean":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToBoolean(theTargetColumnValue);
                        break;
                    case "System.Int16":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToInt16(theTargetColumnValue);
                        break;
                    case "System.Int32":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToInt32(theTargetColumnValue);
                        break;
                    case "System.Int64":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToInt64(theTargetColumnValue);
                        break;
                    case "System.UInt16":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToUInt16(theTargetColumnValue);
                        break;
                    case "System.UInt32":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToUInt32(theTargetColumnValue);
                        break;
                    case "System.UInt64":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToUInt64(theTargetColumnValue);
                        break;
                    case "System.Decimal":
                        // The numeric and date conversions follow the current culture, so decimal
                        // separators and date order depend on the machine's settings.
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToDecimal(theTargetColumnValue);
                        break;
                    case "System.Single":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToSingle(theTargetColumnValue);
                        break;
                    case "System.Double":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToDouble(theTargetColumnValue);
                        break;
                    case "System.DateTime":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToDateTime(theTargetColumnValue);
                        break;
                    case "System.Byte":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToByte(theTargetColumnValue);
                        break;
                    case "System.Char":
                        theTargetLogRecord[theTargetLogColumnIndex] = Convert.ToChar(theTargetColumnValue);
                        break;

                }

            }
            catch
            {
            }


        }


        /// <summary>
        /// The same conversion by column name, but a failure shows a message box with the column,
        /// type and value, which blocks until it is closed. The name must exist in the row's table
        /// because the type lookup runs before the try.
        /// </summary>
        public static void ConvertDataType(ref DataRow theTargetLogRecord, string thetargetColumnName, string theTargetValue)
        {
            string targetType = theTargetLogRecord.Table.Columns[thetargetColumnName].DataType.ToString();

            try

            {
                switch (targetType)
                {
                    default:
                        theTargetLogRecord[thetargetColumnName] = theTargetValue;
                        break;
                    case "System.String":
                        theTargetLogRecord[thetargetColumnName] = theTargetValue;
                        break;
                    case "System.Boolean":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToBoolean(theTargetValue);
                        break;
                    case "System.Int16":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToInt16(theTargetValue);
                        break;
                    case "System.Int32":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToInt32(theTargetValue);
                        break;
                    case "System.Int64":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToInt64(theTargetValue);
                        break;
                    case "System.UInt16":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToUInt16(theTargetValue);
                        break;
                    case "System.UInt32":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToUInt32(theTargetValue);
                        break;
                    case "System.UInt64":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToUInt64(theTargetValue);
                        break;
                    case "System.Decimal":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToDecimal(theTargetValue);
                        break;
                    case "System.Single":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToSingle(theTargetValue);
                        break;
                    case "System.Double":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToDouble(theTargetValue);
                        break;
                    case "System.DateTime":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToDateTime(theTargetValue);
                        break;
                    case "System.Byte":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToByte(theTargetValue);
                        break;
                    case "System.Char":
                        theTargetLogRecord[thetargetColumnName] = Convert.ToChar(theTargetValue);
                        break;

                }

            }
            catch
            {
                // The message box blocks this thread, so a run with many bad values stops at each
                // one until it is dismissed.
                MessageBox.Show(string.Format("Target Column={0}\r\n Type={1}\r\n Value={2}", thetargetColumnName, targetType, theTargetValue));
            }

        
        }
        /// <summary>
        /// Copies every value by position when both rows' tables have the same column count;
        /// otherwise returns 1 and copies nothing. Column names are not compared.
        /// </summary>
        public static int CopyRecord(ref DataRow theSourceLogRecord, ref DataRow theTargetLogRecord)
        {
            int myErr = 0;
            DataTable mySourceTable = theSourceLogRecord.Table;
            int mySourceNumberOfColumns = mySourceTable.Columns.Count;

            DataTable myTargetTable = theTargetLogRecord.Table;
            int myTargetNumberOfColumns = myTargetTable.Columns.Count;

            // The check compares counts only; tables with equal counts but different column orders
            // are copied position by position.
            if (mySourceNumberOfColumns != myTargetNumberOfColumns)
            {
                myErr = 1;
                return myErr;
            }

            //--------------------------------------------
            //      Copy Record
            //
            for (int i = 0; i < mySourceNumberOfColumns; i++)
                theTargetLogRecord[i] = theSourceLogRecord[i];

            myErr = 0;
            return myErr;
        }

        /// <summary>
        /// Carries out one named translation. theTranslationEntry is the translate table entry,
        /// and its SourceNames and TargetNames may be comma-separated lists.
        /// </summary>
        public static int TranslateSpecial(ref DataRow theSourceLogRecord, ref DataRow theTargetLogRecord, ref DataRow theTranslationEntry, TranslationAction theTranslationAction, int theSourceColumnIndex, int theTargetColumnIndex)
        {

            // Cases such as Date_to_DateTime, the frequency and location conversions and the
            // update actions dereference theTranslationEntry, so they need a non-null entry.
            // TranslateDataRow passes null only together with HRD5_MODE.
            int myErr;


            string mySourceNames;
            string myTargetNames;

            string[] mySourceNamesArray;
            string[] myTargetNamesArray;

            string myTranslation;

            string mySourceColumnValue;
            string myTargetObject;
            string mySourceObject;

            string myDate;
            string myDate0;
            string myDate1;
            string myTime0;
            string myTime1;
            string myName;
            string myTargetName;
            string myModeGroup;
            string mySubMode;

            DateTime myDateTimeON;
            DateTime myTimeON;

            DateTime myDateTimeOFF;
            DateTime myTimeOFF;


            const char FieldSeparator = ',';


            // With no entry, the name lists are built from "". "".Split gives one empty element,
            // so GetUpperBound(0) is 0 and the two-name cases below do nothing.
            if (theTranslationEntry != null)
            {
                mySourceNames = theTranslationEntry["SourceNames"].ToString();
                mySourceNamesArray = mySourceNames.Split(FieldSeparator);
            
                myTargetNames = theTranslationEntry["TargetNames"].ToString();
                myTargetNamesArray = myTargetNames.Split(FieldSeparator);

                myTranslation = theTranslationEntry["Translation"].ToString();
            }
            else
            {        
                mySourceNames = "";
                mySourceNamesArray = mySourceNames.Split(FieldSeparator);

                myTargetNames = "";
                myTargetNamesArray = myTargetNames.Split(FieldSeparator);

                myTranslation = "";
            }

            // A negative index, as passed with HRD5_MODE, gives an empty source value.
            if (theSourceColumnIndex >= 0)
                mySourceColumnValue = theSourceLogRecord[theSourceColumnIndex].ToString();
            else
                 mySourceColumnValue = "";



            //------------------------------------------------------------------------
            //      Execute Special Tranlsations
            //
            switch (theTranslationAction)
            {
                case TranslationAction.Ignore:
                    break;

                // TranslateDataRow handles None itself, so None arrives here only from direct
                // calls. The journal line names the Translation text, which is empty without an
                // entry.
                case TranslationAction.None:
                default:
                    Globals.Journal.Write(string.Format("Translation Action {0} is NOT Currently Implemented", myTranslation));
                    break;

                case TranslationAction.DateTime_to_Date_Time:
                {
                    //--------------------------------------
                    //      Split DateTime Into ADIF Date and ADIF Time Fields
                    //
                    if (myTargetNamesArray.GetUpperBound(0) > 0)
                    {
                        // Both branches need at least two target names, the first for the date and
                        // the second for the time. TargetNames "QSO_DATE,TIME_ON" gives an upper
                        // bound of 1 and fills both, while a single name fills neither.
                        myDate0 = ADIF.Convert_DateTime_To_ADIF_Date(mySourceColumnValue);
                        myTargetName = myTargetNamesArray[0];
                        theTargetLogRecord[myTargetName] = myDate0;
                    }
                    if (myTargetNamesArray.GetUpperBound(0) >= 1)
                    {
                        myTime0 = ADIF.Convert_DateTime_To_ADIF_Time(mySourceColumnValue);
                        myTargetName = myTargetNamesArray[1];
                        theTargetLogRecord[myTargetName] = myTime0;
                    }
                    break;
                }

                case TranslationAction.HZ_to_MHZ:
                {
                    myTargetObject = ADIF.Convert_Frequency_Hz_to_MHz(mySourceColumnValue);
                    // Assigned directly rather than through ConvertDataType, so the column must
                    // accept the returned string or the assignment throws out of this method.
                    theTargetLogRecord[theTargetColumnIndex] = myTargetObject;
                    break;
                }

                // Like HZ_to_MHZ, the date is stored by index without conversion.
                case TranslationAction.DateTime_to_Date:
                {
                    myTargetObject = ADIF.Convert_DateTime_To_ADIF_Date(mySourceColumnValue);
                    theTargetLogRecord[theTargetColumnIndex] = myTargetObject;
                    break;
                }

                case TranslationAction.LAT_to_ADIF_LAT:
                {
                    // The letter passed, "N" here and "E" for longitude, is handed to the helper
                    // as it stands.
                    myTargetObject = ADIF.Convert_Location_Degrees_to_ADIF_Location(mySourceColumnValue, "N");
                    theTargetLogRecord[theTargetColumnIndex] = myTargetObject;
                    break;
                }

                case TranslationAction.LON_to_ADIF_LON:
                {
                    myTargetObject = ADIF.Convert_Location_Degrees_to_ADIF_Location(mySourceColumnValue, "E");
                    theTargetLogRecord[theTargetColumnIndex] = myTargetObject;
                    break;
                }

                case TranslationAction.ADIF2_MODE:
                {
                    //--------------------------------------
                    //      ADIF3 Mode and SubMode to ADIF2 Mode
                    //
                    string myADIF_Mode = theSourceLogRecord["COL_MODE"].ToString();
                    string myADIF_SubMode = theSourceLogRecord["COL_USER_DEFINED_1"].ToString();
                    // The ADIF3-to-ADIF2 key is the mode alone when the submode in
                    // COL_USER_DEFINED_1 is empty, otherwise mode and submode joined by a comma:
                    // "SSB" and "USB" give "SSB,USB". A key missing from the table keeps the ADIF3
                    // mode.
                    string myModeKey = myADIF_SubMode.Length > 0 ? myADIF_Mode + "," + myADIF_SubMode : myADIF_Mode;
                    if (m_ADIF3_to_ADIF2_ModeTranslationTable.Contains(myModeKey)) myADIF_Mode = m_ADIF3_to_ADIF2_ModeTranslationTable[myModeKey]["ADIF2_Mode"].ToString();
                    // The result goes to a column named MODE, so the target table must have that
                    // column.
                    theTargetLogRecord["MODE"] = myADIF_Mode;
                    break;
                }

                // Builds COL_TIME_ON and COL_TIME_OFF from the QSO_DATE, TIME_ON, QSO_DATE_OFF and
                // TIME_OFF fields of the source row. It runs only while COL_TIME_ON is still
                // empty, so when several columns carry this action, only the first builds the
                // times.
                case TranslationAction.Date_Time_to_DateTime:
                
                    //--------------------------------------
                    //      COL_TIME_ON
                    //      COL_TIME_OFF
                    //
                    if (theTargetLogRecord["COL_TIME_ON"].ToString().Length <= 0)
                    { 
                    //--------------------
                    //      Source Dates and Times
                    //
                        myDate0 = theSourceLogRecord["QSO_DATE"].ToString();
                        // An empty TIME_OFF sets both the off date and the off time to the on
                        // values. An empty QSO_DATE_OFF alone takes the on date.
                        myTime0 = theSourceLogRecord["TIME_ON"].ToString();
                        myDate1 = theSourceLogRecord["QSO_DATE_OFF"].ToString();
                        myTime1 = theSourceLogRecord["TIME_OFF"].ToString();

                        //---------------------------------
                        //      Special Rules for Empty Times
                        //
                        if (myTime1.Length <= 0)
                            {
                                //--------------------------
                                //    TimeOFF = TimeON When TimeOFF is Empty or Null
                                //
                                myDate1 = myDate0;
                                myTime1 = myTime0;
                            }

                        if (myDate1.Length <= 0)
                        {
                            //--------------------------
                            //    DateOFF = DateON When DateOFF is Empty or Null
                            //
                            myDate1 = myDate0;
                        }

                        // Date and time are parsed separately, the date with an empty time and the
                        // time with an empty date. The time's hour, minute and second are then
                        // added to the date below.
                        myDateTimeON = Convert.ToDateTime(ADIF.Convert_DateAndTime_to_DateTime(myDate0, ""));
                        myTimeON = Convert.ToDateTime(ADIF.Convert_DateAndTime_to_DateTime("", myTime0));

                        myDateTimeOFF = Convert.ToDateTime(ADIF.Convert_DateAndTime_to_DateTime(myDate1, ""));
                        myTimeOFF = Convert.ToDateTime(ADIF.Convert_DateAndTime_to_DateTime("", myTime1));
                    
                        //-------------------
                        //      Crossing UTC Midnight?  
                        //
                        if (myTimeOFF < myTimeON)
                        {
                            // An off time earlier than the on time means the QSO ran past
                            // midnight. On 23:50:00 and off 00:10:00 put the off time on the next
                            // day, 20 minutes after the start.
                            TimeSpan myOneDay = new TimeSpan(1, 0, 0, 0);
                            myDateTimeOFF += myOneDay;
                        }


                        //---------------------------
                        //      Replace Date Part of
                        //      Day-of-Year
                        //
                        myDateTimeON = myDateTimeON.AddHours(myTimeON.Hour);
                        myDateTimeON = myDateTimeON.AddMinutes(myTimeON.Minute);
                        myDateTimeON = myDateTimeON.AddSeconds(myTimeON.Second);

                        myDateTimeOFF = myDateTimeOFF.AddHours(myTimeOFF.Hour);
                        myDateTimeOFF = myDateTimeOFF.AddMinutes(myTimeOFF.Minute);
                        myDateTimeOFF = myDateTimeOFF.AddSeconds(myTimeOFF.Second);

                        // If a time column rejects the value, the catch leaves the columns as they
                        // were.
                        try
                        {
                            theTargetLogRecord["COL_TIME_ON"] = myDateTimeON;
                            theTargetLogRecord["COL_TIME_OFF"] = myDateTimeOFF;
                        }
                        catch
                        {
                        }
                    }
                    break;
                // Reads one source column named by SourceNames, appends midnight "000000" and
                // converts the result. An empty source gives "", which fails conversion for a
                // DateTime column and leaves it unchanged.
                case TranslationAction.Date_to_DateTime:
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    if (mySourceObject.Length > 0)
                        myDate = ADIF.Convert_DateAndTime_to_DateTime(mySourceObject, "000000");
                    else
                        myDate = "";

                    // ConvertDataType by index swallows conversion failures silently, unlike the
                    // name overload used by the update actions.
                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myDate);

                    break;
                case TranslationAction.MHZ_to_HZ:

                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    // TargetNames is read, but the value is written at theTargetColumnIndex, which
                    // CreateTranslationPermutationVectors derived from the same TargetNames.
                    myTargetObject = ADIF.Convert_Frequency_MHz_to_Hz(mySourceObject);
                    myName = theTranslationEntry["TargetNames"].ToString();

                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
  
                    break;

                // Converts an ADIF location text to degrees and stores it by index, following the
                // same pattern.
                case TranslationAction.ADIF_LOCATION_to_DEGREES:

                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = ADIF.Convert_Location_ADIF_to_Degrees(mySourceObject);
                    myName = theTranslationEntry["TargetNames"].ToString();

                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
  
                    break;

                case TranslationAction.ADIF_LOTW_MODE:

                    myName = theTranslationEntry["SourceNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();

                    // Maps exactly "PHONE" to "SSB" and passes every other value through. The
                    // comparison is case-sensitive.
                    myTargetObject = mySourceObject == "PHONE" ? "SSB" : mySourceObject;

                    myName = theTranslationEntry["TargetNames"].ToString();

                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
  
                    break;

                // Stores the received flag in the mapped column and, when the header's PROGRAMID
                // contains "LoTW" or "LOTW", also in COL_LOTW_QSL_RCVD. The test is
                // case-sensitive, and m_PROGRAMID is whatever the last parsed ADIF header set,
                // empty before any.
                case TranslationAction.ADIF_LOTW_QSL_RCVD:
                    //------------------------------
                    //      LOTW File Has Different Semantics Than HRD5 Schema
                    //
                    myName = theTranslationEntry["SourceNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();

                    myName = theTranslationEntry["TargetNames"].ToString();
                    myTargetObject = mySourceObject;

                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);

                    if (m_PROGRAMID.Contains("LoTW")) ConvertDataType(ref theTargetLogRecord, "COL_LOTW_QSL_RCVD", myTargetObject);
                    else if (m_PROGRAMID.Contains("LOTW")) ConvertDataType(ref theTargetLogRecord, "COL_LOTW_QSL_RCVD", myTargetObject);

                    break;
           
                // The same rule for the received date, which is also copied into COL_LOTW_QSLRDATE
                // when PROGRAMID contains either spelling.
                case TranslationAction.ADIF_LOTW_QSL_QSLRDATE:
                    //---------------------------------------------------------
                    //      LOTW File Has Different Semantics Than HRD5 Schema
                    //
                    myName = theTranslationEntry["SourceNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();

                    myName = theTranslationEntry["TargetNames"].ToString();
                    myTargetObject = mySourceObject;

                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
  
                    if (m_PROGRAMID.Contains("LoTW")) ConvertDataType(ref theTargetLogRecord, "COL_LOTW_QSLRDATE", myTargetObject);
                    else if (m_PROGRAMID.Contains("LOTW")) ConvertDataType(ref theTargetLogRecord, "COL_LOTW_QSLRDATE", myTargetObject);

                    break;

                // Maps COL_MODE through the ADIF2-to-ADIF3 table into mode, LoTW mode group and
                // submode, writing "?" to all three when the mode is not a key. It then turns LF
                // line ends into CRLF in COL_COMMENT, COL_NOTES and COL_ADDRESS. Every field is
                // read from the source row by its HRD5 name.
                case TranslationAction.HRD5_MODE:
                    mySourceObject = theSourceLogRecord["COL_MODE"].ToString();
                    DataRow myHRD5_ModeTriplet;
                    // The lookup is an exact key match on the stored mode text.
                    if (m_ADIF2_to_ADIF3_ModeTranslationTable.Contains(mySourceObject))
                    {
                        myHRD5_ModeTriplet = m_ADIF2_to_ADIF3_ModeTranslationTable[mySourceObject];
                        myTargetObject = myHRD5_ModeTriplet["ADIF3_Mode"].ToString();
                        myModeGroup = myHRD5_ModeTriplet["LOTW_ModeGroup"].ToString();
                        mySubMode = myHRD5_ModeTriplet["ADIF3_SubMode"].ToString();
                    }
                    else
                    {
                        myTargetObject = "?";
                        myModeGroup = "?";
                        mySubMode = "?";
                    }

                    // COL_USER_DEFINED_0 holds the mode group and COL_USER_DEFINED_1 the submode,
                    // the same layout the ADIF2_MODE case and the mode correction use.
                    theTargetLogRecord["COL_MODE"] = myTargetObject;
                    theTargetLogRecord["COL_USER_DEFINED_0"] = myModeGroup;
                    theTargetLogRecord["COL_USER_DEFINED_1"] = mySubMode;

                    string myTarget = "COL_COMMENT";
                    mySourceObject = theSourceLogRecord[myTarget].ToString();
                    // Empty text fields are skipped, so whatever the copy step put there stays.
                    if (mySourceObject.Length > 0)
                    {
                        myTargetObject = Conv.LF_to_CRLF(mySourceObject);
                        theTargetLogRecord[myTarget] = myTargetObject;
                    }

                    myTarget = "COL_NOTES";
                    mySourceObject = theSourceLogRecord[myTarget].ToString();
                    if (mySourceObject.Length > 0)
                    {
                        myTargetObject = Conv.LF_to_CRLF(mySourceObject);
                        theTargetLogRecord[myTarget] = myTargetObject;
                    }

                    myTarget = "COL_ADDRESS";
                    mySourceObject = theSourceLogRecord[myTarget].ToString();
                    if (mySourceObject.Length > 0)
                    {
                        myTargetObject = Conv.LF_to_CRLF(mySourceObject);
                        theTargetLogRecord[myTarget] = myTargetObject;
                    }

               
                    break;

                // POWER and the cases after it follow one pattern: read the column named by
                // SourceNames, convert it with an ADIF helper, and store it by target index
                // through ConvertDataType.
                case TranslationAction.POWER:
                    {
                        myName = theTranslationEntry["SourceNames"].ToString();
                        mySourceObject = theSourceLogRecord[myName].ToString();
                        myTargetObject = ADIF.ConvertPower(mySourceObject);
                        myName = theTranslationEntry["TargetNames"].ToString();
                        ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
                        break;

                    }

                case TranslationAction.KHZ_to_HZ:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = ADIF.Convert_Frequency_KHz_to_Hz(mySourceObject);
                    myName = theTranslationEntry["TargetNames"].ToString();
                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
                    break;
                }
  
                // KHZ_to_MHZ writes nothing.
                case TranslationAction.KHZ_to_MHZ:
                {
                    break;
                }

                // The band label is derived from the frequency in the source column and stored by
                // index.
                case TranslationAction.MHZ_to_Wavelength:
                {                          
                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = ADIF.Convert_Band_MHz_to_Wavelength(mySourceObject);
                    myName = theTranslationEntry["TargetNames"].ToString();
                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
                    break;
                }
  
                // The state derived from the source column is stored by index.
                case TranslationAction.Section_to_State:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = ADIF.Convert_Section_to_State(mySourceObject);
                    myName = theTranslationEntry["TargetNames"].ToString();
                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
                    break;
                }

                // Longitude from the LogType.N1MM source is converted by its own helper, then
                // stored by index.
                case TranslationAction.N1MM_LON_to_LON:
                {
                    //---------------------------------------------------------
                    //      N1MM File Has Different Semantics Than HRD5 Schema
                    //
                    myName = theTranslationEntry["SourceNames"].ToString();
                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = ADIF.Convert_Longitude_N1MM_to_Degrees(mySourceObject);                   
                    myName = theTranslationEntry["TargetNames"].ToString();
                    ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);
                    break;
                }

                // The same triple lookup as HRD5_MODE, but it reads the column named by
                // SourceNames and does no line-end conversion.
                case TranslationAction.N1MM_MODE:
                    {
                        myName = theTranslationEntry["SourceNames"].ToString();
                        mySourceObject = theSourceLogRecord[myName].ToString();
                        DataRow myN1MM_ModeTriplet;
                        if (m_ADIF2_to_ADIF3_ModeTranslationTable.Contains(mySourceObject))
                        {
                            myN1MM_ModeTriplet = m_ADIF2_to_ADIF3_ModeTranslationTable[mySourceObject];
                            myTargetObject = myN1MM_ModeTriplet["ADIF3_Mode"].ToString();
                            myModeGroup = myN1MM_ModeTriplet["LOTW_ModeGroup"].ToString();
                            mySubMode = myN1MM_ModeTriplet["ADIF3_SubMode"].ToString();

                            
                        }
                        else
                        {
                            myTargetObject = "?";
                            myModeGroup = "?";
                            mySubMode = "?";
                        }

                        theTargetLogRecord["COL_MODE"] = myTargetObject;
                        theTargetLogRecord["COL_USER_DEFINED_0"] = myModeGroup;
                        theTargetLogRecord["COL_USER_DEFINED_1"] = mySubMode;
                        break;
                    }

                case TranslationAction.DXLAB_LAT_to_LAT:
                    //---------------------------------------------------------
                    //      DXLab File Has Different Semantics Than HRD5 Schema
                    //
                    {
                        myName = theTranslationEntry["SourceNames"].ToString();

                        mySourceObject = theSourceLogRecord[myName].ToString();
                        // DXLAB_LAT_to_LAT and DXLAB_LON_to_LON call the same helper; only the
                        // target column differs.
                        myTargetObject = ADIF.Convert_Location_DXLAB_to_Degrees(mySourceObject);
                        myName = theTranslationEntry["TargetNames"].ToString();

                        ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);

                        break;
                    }

                case TranslationAction.DXLAB_LON_to_LON:
                    //---------------------------------------------------------
                    //      DXLab File Has Different Semantics Than HRD5 Schema
                    //
                    {
                        myName = theTranslationEntry["SourceNames"].ToString();

                        mySourceObject = theSourceLogRecord[myName].ToString();
                        myTargetObject = ADIF.Convert_Location_DXLAB_to_Degrees(mySourceObject);
                        myName = theTranslationEntry["TargetNames"].ToString();

                        ConvertDataType(ref theTargetLogRecord, theTargetColumnIndex, myTargetObject);

                        break;
                    }

                // The same triple lookup as N1MM_MODE, for LogType.DXLAB sources.
                case TranslationAction.DXLAB_MODE:
                    {
                        myName = theTranslationEntry["SourceNames"].ToString();
                        mySourceObject = theSourceLogRecord[myName].ToString();
                        DataRow myDXLAB_ModeTriplet;
                        if (m_ADIF2_to_ADIF3_ModeTranslationTable.Contains(mySourceObject))
                        {
                            myDXLAB_ModeTriplet = m_ADIF2_to_ADIF3_ModeTranslationTable[mySourceObject];
                            myTargetObject = myDXLAB_ModeTriplet["ADIF3_Mode"].ToString();
                            myModeGroup = myDXLAB_ModeTriplet["LOTW_ModeGroup"].ToString();
                            mySubMode = myDXLAB_ModeTriplet["ADIF3_SubMode"].ToString();
                        }
                        else
                        {
                            myTargetObject = "?";
                            myModeGroup = "?";
                            mySubMode = "?";
                        }

                        theTargetLogRecord["COL_MODE"] = myTargetObject;
                        theTargetLogRecord["COL_USER_DEFINED_0"] = myModeGroup;
                        theTargetLogRecord["COL_USER_DEFINED_1"] = mySubMode;
                        break;

                    }

                //---------------------------------------------------
                //      Update Actions
                //
                case TranslationAction.After:
                {
                    // The update actions name their target by TargetNames and write through the
                    // name overload of ConvertDataType, so TargetNames must be a single existing
                    // column. After trims the source and appends it with ", ": target "abc" and
                    // source " x " give "abc, x".
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = theTargetLogRecord[myTargetName].ToString();

                    // Only the source is trimmed; the existing target text is kept as it is.
                    mySourceObject = mySourceObject.Trim();

                    if (mySourceObject.Length > 0)
                    {
                        if (myTargetObject.Length <= 0)
                        {
                            myTargetObject = mySourceObject;
                        }
                        else
                        {
                            myTargetObject = myTargetObject + ", " + mySourceObject;
                        }

                        ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                    }
                        break;
                }
               
                // AfterName appends "name=value" using the source column's name: SourceNames "SRC"
                // with value "x" gives "SRC=x", or "abc, SRC=x" after an existing "abc". An empty
                // or blank source adds nothing.
                case TranslationAction.AfterName:
                 {

                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    mySourceObject = mySourceObject.Trim();

                    if (mySourceObject.Length > 0)
                    {
                        myTargetObject = theTargetLogRecord[myTargetName].ToString();
                        if (myTargetObject.Length <= 0)
                            myTargetObject = myName + "=" + mySourceObject;
                        else
                            myTargetObject = myTargetObject + ", " + myName + "=" + mySourceObject;

                        ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                    }

                    break;

                }

                // Before prepends without trimming: target "abc" and source "x" give "x, abc".
                case TranslationAction.Before:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = theTargetLogRecord[myTargetName].ToString();

                    if (mySourceObject.Length > 0)
                    {
                        if (myTargetObject.Length <= 0)
                            myTargetObject = mySourceObject;
                        else
                            myTargetObject = mySourceObject + ", " + myTargetObject;

                        ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                    }
                    break;
                }

                // Merge writes the source only into an empty target, so the first non-empty value
                // among several source columns wins.
                case TranslationAction.Merge:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = theTargetLogRecord[myTargetName].ToString();

                    if (mySourceObject.Length > 0)
                    {
                        if (myTargetObject.Length <= 0) 
                        {
                            myTargetObject = mySourceObject; 
                            ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                        }
                    }
                    break;
                }

                // Update overwrites the target with any non-empty source, so the last non-empty
                // source column wins.
                case TranslationAction.Update:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = theTargetLogRecord[myTargetName].ToString();
                    if (mySourceObject.Length > 0)
                    {
                        myTargetObject = mySourceObject;
                        ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                    }

                    break;
                }
                // Copy always overwrites, an empty source included. An empty string into a
                // non-string column fails conversion and brings up the message box.
                case TranslationAction.Copy:
                {
                    myName = theTranslationEntry["SourceNames"].ToString();
                    myTargetName = theTranslationEntry["TargetNames"].ToString();

                    mySourceObject = theSourceLogRecord[myName].ToString();
                    myTargetObject = theTargetLogRecord[myTargetName].ToString();
                    myTargetObject = mySourceObject;
                    ConvertDataType(ref theTargetLogRecord, myTargetName, myTargetObject);
                    break;
                }
                // Needs at least two target names and two source names. It writes the source value
                // to a column named by the action name, an underscore and the first target name,
                // for example "APP_HAMRADIODELUXE_X" for TargetNames "X,Y", and only journals the
                // name when that column is absent.
                case TranslationAction.APP_HAMRADIODELUXE:
                {
                    if (myTargetNamesArray.GetUpperBound(0) > 0)
                    {
                        if (mySourceNamesArray.GetUpperBound(0) > 0)
                        {
                            myName = myTargetNamesArray[0];
                            // string.Concat turns the enum value into its name, so the prefix is
                            // exactly "APP_HAMRADIODELUXE".
                            myTargetName = string.Concat(theTranslationAction, "_", myName);

                            if (theTargetLogRecord.Table.Columns.Contains(myTargetName))
                                theTargetLogRecord[myTargetName] = mySourceColumnValue;
                            else
                                Globals.Journal.Write(string.Format("ADIF Schema Does Not Contain Field Name={0}", myTargetName));
                        }
                    }
                    break;
                }
               
                // Writes the same source string to every listed target by direct assignment:
                // TargetNames "A,B" fills both A and B.
                case TranslationAction.MultipleTargets:
                {
                    //-------------------------------------
                    //      Copy Source Value Into Every Target Field
                    //
                    for (int myIndex = 0; myIndex <= myTargetNamesArray.GetUpperBound(0); myIndex++)
                    {
                        myTargetName = myTargetNamesArray[myIndex];
                        theTargetLogRecord[myTargetName] = mySourceColumnValue;
                    }
                    
                    break;
                }
            

            }


            // Every case reports 0, so callers cannot tell from the result whether a translation
            // stored anything.
            myErr = 0;
            return myErr;
        }

        /// <summary>
        /// Applies the per-record options in a fixed order: station profile, QRZ.com, then the
        /// enabled corrections and QSL flags. Later steps see earlier changes, so the county and
        /// mode corrections work on values the QRZ step may already have replaced.
        /// </summary>
        public static int Apply_QSO_Options(ref string theResult, ref DataRow theLogRecord)
        {
            int myErr = 0;

            myErr = Apply_QSO_Options_StationInfo(ref theResult, ref theLogRecord);
            // The station step's result is overwritten, so the value returned is the QRZ result
            // plus the results of the optional steps.
            myErr = Apply_QSO_Options_QRZ(ref theResult, ref theLogRecord);

            // Each optional step runs only when its option flag is set, and its result is added to
            // the total.
            if (m_QSO_Options.m_CorrectMode == true) myErr += Apply_QSO_Options_Correct_Mode_SubMode_ModeGroup(ref theResult, ref theLogRecord);
            if (m_QSO_Options.m_CorrectCounties == true) myErr += Apply_QSO_Options_Correct_Counties(ref theResult, ref theLogRecord);
            if (m_QSO_Options.m_CorrectTimeOFF == true) myErr += Apply_QSO_Options_Correct_TimeOFF(ref theResult, ref theLogRecord);
            if (m_QSO_Options.m_QSL_Card == true) myErr += Apply_QSO_Options_QSL_Card(ref theResult, ref theLogRecord, m_QSO_Options);
            if (m_QSO_Options.m_LOTW_QSL == true) myErr += Apply_QSO_Options_LOTW_QSL(ref theResult, ref theLogRecord, m_QSO_Options);


            return myErr;
        }

        /// <summary>
        /// Sets paper QSL dates and flags. The date is the QSO's date from COL_TIME_ON or the
        /// current UTC time, written with ToShortDateString in the current culture's short date
        /// format.
        /// </summary>
        public static int Apply_QSO_Options_QSL_Card(ref string theResult, ref DataRow theLogRecord, QSO_Options theQSO_Options)
        {
            int myErr = 0;

            DateTime myQSO_Time;

            DateTime myQSO_Date0;
            DateTime myQSO_Now = DateTime.UtcNow;
            
              // The QSO_Date choice parses COL_TIME_ON and throws if it is empty or not a date.
              switch (theQSO_Options.m_QSL_ReceivedDate_Option)
            {
                case QSL_ReceivedDateOptions.QSO_Date:
                    myQSO_Time = Convert.ToDateTime(theLogRecord["COL_TIME_ON"].ToString());
                    myQSO_Date0 = myQSO_Time.Date;
                    break;
                case QSL_ReceivedDateOptions.CurrentDate:
                default:
                    // The current-date choice and any unset option both use the UTC clock.
                    myQSO_Date0 = myQSO_Now;
                    break;
            }

            // These flags are read from the static options while the date choice comes from the
            // parameter. Apply_QSO_Options passes the static object, so both are the same.
            if (m_QSO_Options.m_MarkAsReceived)
            {
                theLogRecord["COL_QSLRDATE"] = myQSO_Date0.ToShortDateString();
                theLogRecord["COL_QSL_RCVD"] = "Y";
            }

            if (m_QSO_Options.m_MarkAsSent)
            {
                theLogRecord["COL_QSLSDATE"] = myQSO_Date0.ToShortDateString();
                theLogRecord["COL_QSL_SENT"] = "Y";
            }
            return myErr;
        }

        /// <summary>
        /// Sets only the LoTW received date and flag, with the same date rule as the paper QSL
        /// step. Nothing is marked as sent here.
        /// </summary>
        public static int Apply_QSO_Options_LOTW_QSL(ref string theResult, ref DataRow theLogRecord, QSO_Options theQSO_Options)
        {
            int myErr = 0;

            DateTime myQSO_Time;

            DateTime myQSO_Date0;
            DateTime myQSO_Now = DateTime.UtcNow;

            switch (theQSO_Options.m_QSL_ReceivedDate_Option)
            {
                case QSL_ReceivedDateOptions.QSO_Date:
                    myQSO_Time = Convert.ToDateTime(theLogRecord["COL_TIME_ON"].ToString());
                    myQSO_Date0 = myQSO_Time.Date;
                    break;
                case QSL_ReceivedDateOptions.CurrentDate:
                default:
                    myQSO_Date0 = myQSO_Now;
                    break;
            }

            if (theQSO_Options.m_MarkAsReceived)
            {
                theLogRecord["COL_LOTW_QSLRDATE"] = myQSO_Date0.ToShortDateString();
                theLogRecord["COL_LOTW_QSL_RCVD"] = "Y";
            }
            return myErr;
        }

        /// <summary>
        /// Rewrites COL_CNTY as state, comma, county in upper case when both are present and the
        /// county has no comma yet: state "ab" and county "Foo" give "AB,FOO".
        /// </summary>
        public static int Apply_QSO_Options_Correct_Counties(ref string theResult, ref DataRow theLogRecord)
        {
            int myErr = 0;

            {
                string myState = theLogRecord["COL_STATE"].ToString();
                if (myState.Length > 0)
                {
                    string myCounty = theLogRecord["COL_CNTY"].ToString();
                    // A county that already contains a comma is taken to be in ST,CNTY form and is
                    // left as it is.
                    if (myCounty.Length > 0)
                        if (!myCounty.Contains(','))
                            theLogRecord["COL_CNTY"] = (myState + "," + myCounty).ToUpper();
                }
            }
            return myErr;
        }

        /// <summary>
        /// Copies COL_TIME_ON into an empty COL_TIME_OFF. Emptiness is tested on ToString, so
        /// DBNull counts as empty.
        /// </summary>
        public static int Apply_QSO_Options_Correct_TimeOFF(ref string theResult, ref DataRow theLogRecord)
        {
            int myErr = 0;

            if (theLogRecord["COL_TIME_ON"].ToString().Length > 0)
            if (theLogRecord["COL_TIME_OFF"].ToString().Length <= 0)
                theLogRecord["COL_TIME_OFF"] = theLogRecord["COL_TIME_ON"];

            return myErr;
        }

        /// <summary>
        /// Normalizes mode, submode and mode group. PHONE or SSB anywhere in the mode becomes SSB
        /// with group PHONE and a sideband chosen from frequency or band. A mode in the
        /// ADIF2-to-ADIF3 table takes the table's triple, and any other mode is also set to SSB
        /// with a sideband.
        /// </summary>
        public static int Apply_QSO_Options_Correct_Mode_SubMode_ModeGroup(ref string theResult, ref DataRow theLogRecord)
        {
            int myErr = 0;

            string myMode = theLogRecord["COL_MODE"].ToString();
            string mySubMode = theLogRecord["COL_USER_DEFINED_1"].ToString();
            string myModeGroup = theLogRecord["COL_USER_DEFINED_0"].ToString();

            string myFrequency = theLogRecord["COL_FREQ"].ToString();
            string myBand = theLogRecord["COL_BAND"].ToString();
            long myFreq_Hz;
            bool isUSB;

            try
            {
                // COL_FREQ must be whole hertz. A value with a decimal point, or an empty one,
                // fails and falls back to the band test.
                myFreq_Hz = Convert.ToInt64(myFrequency);
            }
            catch
            {
                myFreq_Hz = -1;
            }

            // Sideband choice: 14200000 Hz gives USB; 5357000 Hz falls in the open range from
            // 5000000 to 5500000 and gives USB; 7100000 Hz gives LSB.
            if (myFreq_Hz >= 10000000)
            {
                isUSB = true;
            }
            else if (myFreq_Hz > 5000000 && myFreq_Hz < 5500000)
            {
                isUSB = true;
            }
            else if (myFreq_Hz > 0)
            {
                isUSB = false;
            }
            else
            {
                // Without a usable frequency, a band text containing 160m, 80m or 40m gives LSB,
                // and anything else, an empty band included, gives USB.
                if (System.Text.RegularExpressions.Regex.IsMatch(myBand, @"(160m|80m|40m)", RegexOptions.IgnoreCase)) isUSB = false;
                else isUSB = true;
            }

            // The mode tests are case-insensitive substring matches, so "phone" or "SSB" inside a
            // longer name also count.
            if (System.Text.RegularExpressions.Regex.IsMatch(myMode, @"PHONE", RegexOptions.IgnoreCase))
            {
                myModeGroup = "PHONE";
                myMode = "SSB";
                if (isUSB) mySubMode = "USB"; else mySubMode = "LSB";
            }
            else
            if (System.Text.RegularExpressions.Regex.IsMatch(myMode, @"SSB", RegexOptions.IgnoreCase))
            {
                myModeGroup = "PHONE";
                myMode = "SSB";
                if (isUSB) mySubMode = "USB"; else mySubMode = "LSB";
            }

            else if (m_ADIF2_to_ADIF3_ModeTranslationTable.Contains(myMode))
            {
                // The table's triple replaces all three fields, even where the record already had
                // a submode.
                DataRow myModeTriplet = m_ADIF2_to_ADIF3_ModeTranslationTable[myMode];

                myMode = myModeTriplet["ADIF3_Mode"].ToString();
                mySubMode = myModeTriplet["ADIF3_SubMode"].ToString();
                myModeGroup = myModeTriplet["LOTW_ModeGroup"].ToString();
            }
            else
            {
                // A mode missing from the table is forced to SSB, so the table must list every
                // non-phone mode that should be kept.
                myMode = "SSB";
                myModeGroup = "PHONE";
                if (isUSB) mySubMode = "USB"; else mySubMode = "LSB";
            }


            // All three fields are written back on every call, whichever branch ran.
            theLogRecord["COL_MODE"] = myMode;
            theLogRecord["COL_USER_DEFINED_0"] = myModeGroup;
            theLogRecord["COL_USER_DEFINED_1"] = mySubMode;

            return myErr;
        }

        /// <summary>
        /// Looks up the worked station on QRZ.com and in the local DXCC data, records date-interval
        /// problems in COL_NOTES according to the options, then merges country, zones, location,
        /// heading, distance, contact and address fields into the record through UpdateField and
        /// m_QRZ_UpdateOption. Returns 1 when the QSO falls outside the QRZ.com interval or its
        /// dates cannot be read, else 0.
        /// </summary>
        public static int Apply_QSO_Options_QRZ(ref string theResult, ref DataRow theLogRecord)
        {
            int myErr = 0;

            // OLD skips the whole step, including the network query.
            if (m_QSO_Options.m_QRZ_UpdateOption == UpdateAction.OLD) return myErr;

            string myCall = theLogRecord["COL_CALL"].ToString();

            theResult = theResult + " Using QRZ.com XML Interface\r\n";


            //---------------------------------------
            //      Localization Directory
            //
            string myDXCC_Filename = Globals.ConfigFile.GetParameter("Files", "DXCC_Database", true);
            // The DXCC file name is joined to the config directory by concatenation, like the
            // other config paths.
            string myLocalizationDirectory = Globals.ConfigFileDirectory + myDXCC_Filename;

            //-------------------------
            //      Convert Callsign Into Prefixes
            //
            ArrayList myList = LocationManager.GetCallsignPrefixList(myLocalizationDirectory, myCall);

            // The last prefix in the list is sent to QRZ.com and reused in the address line, and
            // the first goes to the local DXCC lookup. An empty list leaves both empty.
            string PrimaryPrefix = "";
            if (myList.Count > 0) PrimaryPrefix = (string)myList[myList.Count - 1];

            string StationPrefix = "";
            if (myList.Count > 0) StationPrefix = (string)myList[0];

            AppErrorCode myLocalErr;
            AppErrorCode myQRZ_Err;
            string MyError = "";

            DXCC_DatabaseInfo myLocalDXCC_DatabaseInfo = new DXCC_DatabaseInfo();

            // The local lookup fills myLocalDXCC_DatabaseInfo, whose country code, prefix, name
            // and continent feed the merges below.
            myLocalErr = LocationManager.CalculateCountryInfoFromCallsign(ref myLocalDXCC_DatabaseInfo, myLocalizationDirectory, StationPrefix);

            // The four XML documents are passed by ref and read right after by QRZ_Info. The two
            // empty strings are passed as they stand.
            myQRZ_Err = XML.QRZ_CallsignQuery(ref m_QRZ_LogonResponse, ref m_QRZ_CallsignQueryResponse, ref m_QRZ_DXCC_QueryResponse, ref m_QRZ_BioQueryResponse, PrimaryPrefix, "", "");
            QRZ_Info myQRZ_Info = new QRZ_Info();

            myQRZ_Info.GetSessionInfo(m_QRZ_LogonResponse);
            myQRZ_Info.GetCallsignInfo(m_QRZ_CallsignQueryResponse);
            myQRZ_Info.Get_DXCC_Info(m_QRZ_DXCC_QueryResponse);
            MyError = myQRZ_Info.m_Error;

            // A "Not found:" reply is remembered in myQRZ_Err. The field updates below still run
            // with whatever QRZ_Info holds.
            if (MyError.Contains("Not found:"))
                myQRZ_Err = AppErrorCode.APP_Error_CallsignNotFound_QRZ;
            else
                MyError = "";

            string myQRZ_GetKey = String.Format("Session Key: {0}", myQRZ_Info.m_Key);
            string myQRZ_GetExpire = String.Format("QRZ Expires: {0}", myQRZ_Info.m_SubExp);

            string myQRZ_efdate = myQRZ_Info.m_Efdate;

            string myQRZ_expdate = myQRZ_Info.m_Expdate;

            string myQSO_TimeOn = theLogRecord["COL_TIME_ON"].ToString();

            string myNotes = theLogRecord["COL_NOTES"].ToString();
            if (myNotes == null) myNotes = "";


            //--------------------------------
            //      Enforce Effective and Expiration Dates
            //
            string Message;
            // Unless the option is Ignore, the QSO time is compared with QRZ.com's effective and
            // expiration dates. A QSO at or after expiration, or at or before the effective date,
            // counts as outside, as does any date that fails to parse.
            if (m_QSO_Options.m_QRZ_DateInterval_Option != QRZ_DateIntervalOptions.Ignore)
            {
                Message = "QSO Date Outside QRZ.com Effective Time Interval!";
                try
                {
                    myErr = 0;
                    DateTime myQRZ_efdateTime = Convert.ToDateTime(myQRZ_efdate);
                    DateTime myQRZ_expdateTime = Convert.ToDateTime(myQRZ_expdate);
                    DateTime myQSO_DateTime = Convert.ToDateTime(myQSO_TimeOn);
                    
                    if (myQSO_DateTime >= myQRZ_expdateTime)
                    {
                        if (myNotes.Length <= 0) myNotes = Message;
                        else myNotes = myNotes + "\r\n" + Message;
                        myErr = 1;
                    }
                    else if (myQSO_DateTime <= myQRZ_efdateTime)
                    {
                        if (myNotes.Length <= 0) myNotes = "QSO Date Outside QRZ.com Effective Time Interval!";
                        else myNotes = myNotes + "\r\n" + Message;;
                        myErr = 1;
                    }
                    else
                    {
                        myErr = 0;
                    }
                }
                catch
                {
                    if (myNotes.Length <= 0) myNotes = "QSO Date Outside QRZ.com Effective Time Interval!";
                    else myNotes = myNotes + "\r\n" + Message;
                    myErr = 1;
                }

                // Enforce returns 1 at once, before any field is updated. Note stores the message
                // in COL_NOTES and goes on, and any other option, the unset one included, goes on
                // without a note. In both non-Enforce cases the 1 becomes the return value.
                if (myErr != 0)
                {
                    switch (m_QSO_Options.m_QRZ_DateInterval_Option)
                    {
                        case QRZ_DateIntervalOptions.Enforce:
                            //---------------------------------------------------------------------
                            //      Enforcement -  QSO Dates Outside Effective and Expiration Dates Cause Debugging Stop
                            //
                            return myErr;
                        case QRZ_DateIntervalOptions.Note:
                            //--------------------------------------------------
                            //      Noting -  QSO Dates Outside Effective and Expiration Dates Yield Notes
                       
                            theLogRecord["COL_NOTES"] = myNotes;
                            
                            break;
                        default:
                            //---------------------
                            //      No Effective or Expiration Checks
                            //
                            break;
                    }
                }
            }


            string myCandidateValue = "";      //      Value from source--QRZ.com, Log, or WLW
            string myActualValue = "";  //      Value to insert into log


            //---------------------------------------
            //      QRZ.com Values
            //
            string myString;

            //----------------------------------
            //      Name: XML.QRZ_Info, QSL_Database
            //
            {

                    myCandidateValue = myLocalDXCC_DatabaseInfo.m_CountryCode;
                    // COL_DXCC is first set outright to the local country code, so the merges
                    // below compare against that value rather than the one stored in the log.
                    theLogRecord["COL_DXCC"] = myCandidateValue;

                    //---------------------------------------
                    //      ADIF Country Code, XML.QRZ_Info, QRZ.com XML
                    //
                    myCandidateValue = myLocalDXCC_DatabaseInfo.m_CountryPrefix;
                    // COL_USER_DEFINED_6 receives the local country prefix.
                    myActualValue = theLogRecord["COL_USER_DEFINED_6"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_USER_DEFINED_6"] = myActualValue;
                    }
                    catch
                    {
                    }

                    myCandidateValue = myLocalDXCC_DatabaseInfo.m_CountryCode;
                    myActualValue = theLogRecord["COL_DXCC"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_DXCC"] = myActualValue;
                    }
                    catch
                    {
                    }
                    ;

                    // The local value is merged first and the QRZ.com value second. With FILL a
                    // non-empty stored value stays, otherwise the local value fills first; with
                    // UPDATE or NEW the QRZ.com value replaces it, and NEW does so even when
                    // QRZ.com returns nothing.
                    myCandidateValue = myQRZ_Info.m_DXCC;
                    myActualValue = theLogRecord["COL_DXCC"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_DXCC"] = myActualValue;
                    }
                    catch
                    {
                    }

                    myCandidateValue = myLocalDXCC_DatabaseInfo.m_DXCCname;
                    myActualValue = theLogRecord["COL_COUNTRY"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_COUNTRY"] = myActualValue;
                    }
                    catch
                    {
                    }

                    // Each write is wrapped in try and catch, so a value the column's type rejects
                    // leaves that column as it was and the merges go on.
                    string myCountry = myCandidateValue;
                    myCandidateValue = myQRZ_Info.m_Country;
                    myActualValue = theLogRecord["COL_COUNTRY"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_COUNTRY"] = myActualValue;
                    }
                    catch
                    {
                    }

                    // myCountry ends up holding QRZ.com's country, which the COL_QTH line further
                    // down uses for records whose DXCC value is not "291".
                    myCountry = myCandidateValue;
                    myCandidateValue = myQRZ_Info.m_Lat;   ;
                    myActualValue = theLogRecord["COL_LAT"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_LAT"] = myActualValue;
                    }
                    catch
                    {
                    }

                    string mylat = myCandidateValue;
                    myCandidateValue = myQRZ_Info.m_Lon;  
                    myActualValue = theLogRecord["COL_LON"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try 
                    {
                    theLogRecord["COL_LON"] = myActualValue;
                    }
                    catch
                    {
                    }
                    
                    string mylon = myCandidateValue;
                    myCandidateValue = myQRZ_Info.m_Grid; 
                    myActualValue = theLogRecord["COL_GRIDSQUARE"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    { 
                    theLogRecord["COL_GRIDSQUARE"] = myActualValue;
                    }
                    catch
                    {
                    }

                    myCandidateValue = myQRZ_Info.m_CQ_Zone;
                    myActualValue = theLogRecord["COL_CQZ"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_CQZ"] = myActualValue;
                    }
                    catch
                    {
                    }

                    myCandidateValue = myQRZ_Info.m_ITU_Zone;
                    myActualValue = theLogRecord["COL_ITUZ"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_ITUZ"] = myActualValue;
                    }
                    catch
                    {
                    }
                
                    myCandidateValue = myQRZ_Info.m_IOTA;
                    myActualValue = theLogRecord["COL_IOTA"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_IOTA"] = myActualValue;
                    }
                    catch
                    {
                    }
                
                    //------------------------------
                    //      Continent
                    //
                    myCandidateValue = myLocalDXCC_DatabaseInfo.m_Continent;
                    myActualValue = theLogRecord["COL_CONT"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_CONT"] = myActualValue;
                    }
                    catch
                    {
                    }

                    // Continent is merged in the same local-then-QRZ.com order as country.
                    myCandidateValue = myQRZ_Info.m_Continent;
                    myActualValue = theLogRecord["COL_CONT"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_CONT"] = myActualValue;
                    }
                    catch
                    {
                    }
                
                    //-----------------------------
                    //      US State - QRZ Only
                    //
                    myCandidateValue = myQRZ_Info.m_State;  ;
                    myActualValue = theLogRecord["COL_STATE"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_STATE"] = myActualValue;
                    }
                    catch
                    {
                    }

                    // myState is QRZ.com's state and is used to prefix the county: state "AB" and
                    // county "Foo" give "AB,Foo", without the upper-casing of the county
                    // correction.
                    string myState = myCandidateValue;
                    myCandidateValue = myQRZ_Info.m_County;   
                    myActualValue = theLogRecord["COL_CNTY"].ToString();
                    string myCounty = myCandidateValue.ToString();
                    // A county of "0" is treated as no county.
                    if ("0" == myCounty) myCounty = "";
                    if ( myState.Length > 0 && myCounty.Length > 0 && !myCounty.Contains(','))
                        myCounty = myState + "," + myCounty;
                    myCandidateValue = myCounty;
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_CNTY"] = myActualValue;
                    }
                    catch
                    {
                    }
                

                    //------------------------
                    //      Get Lat and Lon from Log 
                    //
                    mylat = theLogRecord["COL_LAT"].ToString();
                    double myLat;
                    if (mylat.Length > 0) myLat = Convert.ToDouble(mylat);
                    else myLat = 999;

                    mylon = theLogRecord["COL_LON"].ToString();
                    double myLon;
                    if (mylon.Length > 0) myLon = Convert.ToDouble(mylon);
                    else myLon = 999;
                    
                    string myGridSquare = theLogRecord["COL_GRIDSQUARE"].ToString();
                    // If either coordinate is missing and a grid square is present, both come from
                    // the grid square, so a lone latitude is never paired with a grid longitude.
                    if (myLat > 900 || myLon > 900) if (myGridSquare.Length > 0)
                        {
                            myLat = Geo.CalculateLatitudeFromGridsquare(myGridSquare);
                            myLon = Geo.CalculateLongitudeFromGridsquare(myGridSquare);
                        }

                    string myMyLat = theLogRecord["COL_MY_LAT"].ToString();
                    double my_lat;
                    if (myMyLat.Length > 0) my_lat = Convert.ToDouble(myMyLat);
                    else my_lat = 999;

                    string myMyLon = theLogRecord["COL_MY_LON"].ToString();
                    double my_lon;
                    if (myMyLon.Length > 0) my_lon = Convert.ToDouble(myMyLon);
                    else my_lon = 999;

                    string myMyGridSquare = theLogRecord["COL_MY_GRIDSQUARE"].ToString();
                    // The same rule applies to the station's own coordinates and grid square.
                    if (my_lat > 900 || my_lon > 900) if (myMyGridSquare.Length > 0)
                        {
                            my_lat = Geo.CalculateLatitudeFromGridsquare(myMyGridSquare);
                            my_lon = Geo.CalculateLongitudeFromGridsquare(myMyGridSquare);
                        }

                        // Heading and distance are computed only when the longitudes are at most
                        // 180 and the latitudes at most 90. The 999 placeholder fails this, so a
                        // missing position skips both fields.
                        if ((myLon <= 180) && (myLat <= 90) && (my_lon <= 180) && (my_lat <= 90))
                        {
                            //-----------------------------
                            //      Beam Heading and Distance
                            //
                            double myHeading = Geo.CalculateHeadingFromCoordinates(my_lat, my_lon, myLat, myLon);
                            double myDistance = Geo.CalculateDistanceFromCoordinates(my_lat, my_lon, myLat, myLon);

                            // F2 rounds to two decimals, so 123.456 becomes "123.46".
                            myCandidateValue = myHeading.ToString("F2");
                            myActualValue = theLogRecord["COL_HEADING"].ToString();
                            UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                            try
                            {
                                theLogRecord["COL_HEADING"] = myActualValue;
                            }
                            catch
                            {
                            }

                            myCandidateValue = myDistance.ToString("F2");
                            myActualValue = theLogRecord["COL_DISTANCE"].ToString();
                            UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                            try
                            {
                                theLogRecord["COL_DISTANCE"] = myActualValue;
                            }
                            catch
                            {
                            }

                        }

                    //---------------------------------
                    //      Email
                    //
                    myCandidateValue = myQRZ_Info.m_EMAIL;  ;
                    // Email and web come from QRZ.com only and follow the same merge action.
                    myActualValue = theLogRecord["COL_EMAIL"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_EMAIL"] = myActualValue;
                    }
                    catch
                    {
                    }

                    //---------------------------------
                    //      Web
                    //
                    myCandidateValue = myQRZ_Info.m_URL; 
                    myActualValue = theLogRecord["COL_WEB"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_WEB"] = myActualValue;
                    }
                    catch
                    {
                    }


                    //---------------------------------        
                    //      QTH - Complex Formatting      
                    //
                    string myQTH_String = "";
                
                    // Names are camel-cased and joined. The QTH header line is "name / prefix" and
                    // is used only if either part is non-empty.
                    string myfname = Conv.CamelCase(myQRZ_Info.m_Fname);
                    string mylname = Conv.CamelCase(myQRZ_Info.m_Name);
                    myString = (myfname + @" " + mylname).Trim();
                    // The single | evaluates both sides but gives the same result as || for these
                    // booleans.
                    if (myfname.Length > 0 | mylname.Length > 0) myQTH_String = myString + " / " + PrimaryPrefix +"\r\n"; else myQTH_String = "";


                    string myAddr1 = Conv.CamelCase(myQRZ_Info.m_Addr1);
                    string myAddr2 = Conv.CamelCase(myQRZ_Info.m_Addr2);

                    // The address has up to four lines: the name line, the first address line, the
                    // second address line with state and ZIP, and the country. Its ends are
                    // trimmed before it is merged into COL_ADDRESS.
                    string myAddress = myQTH_String + myAddr1 + "\r\n" + myAddr2 + ", " + myQRZ_Info.m_State + " " + myQRZ_Info.m_ZIP + "\r\n" + myQRZ_Info.m_Country;
                    myCandidateValue = myString;
                    myActualValue = theLogRecord["COL_NAME"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_NAME"] = myActualValue;
                    }
                    catch
                    {
                    }

                    // For DXCC "291", COL_QTH uses the state after the second address line,
                    // otherwise the country. Trimming spaces and commas turns ", AB" into "AB"
                    // when the address line is empty.
                    if (myQRZ_Info.m_DXCC == "291") myString = myAddr2 + ", " + myState; else myString = myAddr2 + ", " + myCountry;
                    myCandidateValue = myString.Trim(' ', ',');
                    myActualValue = theLogRecord["COL_QTH"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_QTH"] = myActualValue;
                    }
                    catch
                    {
                    }

                    myString = myAddress;
                    // Trimming removes leading and trailing spaces, commas and line breaks, so
                    // empty parts at either end leave no blank lines.
                    myCandidateValue = myString.Trim(' ', ',', '\r', '\n');
                    myActualValue = theLogRecord["COL_ADDRESS"].ToString();
                    UpdateField(ref myActualValue, ref myCandidateValue, m_QSO_Options.m_QRZ_UpdateOption);
                    try
                    {
                        theLogRecord["COL_ADDRESS"] = myActualValue;
                    }
                    catch
                    {
                    }
            }


            return myErr;
        }

        /// <summary>
        /// Fills the operator's station fields from the station database chosen for the record's
        /// station callsign, using the Location row whose date range holds the QSO time. Returns 1
        /// without changes when no row is found, and the OLD option skips the step.
        /// </summary>
        public static int Apply_QSO_Options_StationInfo(ref string theResult, ref DataRow theLogRecord)
        {

            int myErr = 0;

            string myResult = "";
            DataRow myRecord = null;


            //------------------------------------------
            //      Select Single Candidate Station Geogrphic Location
            //
            if (m_QSO_Options.m_STN_UpdateOption == UpdateAction.OLD) return myErr;

            {
                // The station row is chosen by the QSO's own time, so QSOs at different times can
                // get different station locations.
                string myTimeOn = theLogRecord["COL_TIME_ON"].ToString();


                string myTimeExpression;
                // The range is half-open: a QSO at exactly BEGIN_DATE matches and one at END_DATE
                // does not. COL_TIME_ON is inserted as text, so the database must read the
                // culture's date format inside #...#.
                myTimeExpression = string.Concat("BEGIN_DATE <= #", myTimeOn, "# AND #", myTimeOn, "# < END_DATE");

                string myQuery;
                myQuery = "SELECT * FROM [Location$] WHERE ";
                if (myTimeOn.Length > 0) myQuery += myTimeExpression;

                string StationId = theLogRecord["COL_STATION_CALLSIGN"].ToString();
                string mySectionHeading = "Files";
                // The station database is chosen per callsign through the config key
                // "StationDatabase_<callsign>".
                string myParameterName = string.Format("StationDatabase_{0}", StationId);
                string myConfigFile = Globals.ConfigFile.GetParameter(mySectionHeading, myParameterName, true);
                string myConfigFilePath = Globals.ConfigFileDirectory + myConfigFile;

                // Only one row is used; the helper's message text in myResult is not passed on.
                Adapter.Load_DataRow_From_Database_Using_Query(ref myResult, ref myRecord, myConfigFilePath, myQuery);


                // Without a matching row no field is touched, and the 1 is lost because
                // Apply_QSO_Options overwrites it.
                if (myRecord == null)
                {
                    myErr = 1;
                    return myErr;
                }

                // Each database field named without COL_ fills the log column of the same name
                // with COL_ in front, merged by m_STN_UpdateOption.
                string myStationCallsign = myRecord["STATION_CALLSIGN"].ToString();
                string myCallsign = theLogRecord["COL_STATION_CALLSIGN"].ToString();
                UpdateField(ref myCallsign, ref myStationCallsign, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_STATION_CALLSIGN"] = myCallsign;
                }
                catch
                {
                }

                myStationCallsign = myRecord["OWNER_CALLSIGN"].ToString();
                myCallsign = theLogRecord["COL_OWNER_CALLSIGN"].ToString();
                UpdateField(ref myCallsign, ref myStationCallsign, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_OWNER_CALLSIGN"] = myCallsign;
                }
                catch
                {
                }

                myStationCallsign = myRecord["EQ_CALL"].ToString();
                myCallsign = theLogRecord["COL_EQ_CALL"].ToString();
                UpdateField(ref myCallsign, ref myStationCallsign, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_EQ_CALL"] = myCallsign;
                }
                catch
                {
                }


                string myStationName = myRecord["MY_CITY"].ToString();
                string myName = theLogRecord["COL_MY_CITY"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_CITY"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_CNTY"].ToString();
                myName = theLogRecord["COL_MY_CNTY"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_CNTY"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_COUNTRY"].ToString();
                myName = theLogRecord["COL_MY_COUNTRY"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_COUNTRY"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_CQ_ZONE"].ToString();
                myName = theLogRecord["COL_MY_CQ_ZONE"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_CQ_ZONE"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_GRIDSQUARE"].ToString();
                myName = theLogRecord["COL_MY_GRIDSQUARE"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_GRIDSQUARE"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_IOTA"].ToString();
                myName = theLogRecord["COL_MY_IOTA"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_IOTA"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_ITU_ZONE"].ToString();
                myName = theLogRecord["COL_MY_ITU_ZONE"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_ITU_ZONE"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_LAT"].ToString();
                myName = theLogRecord["COL_MY_LAT"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_LAT"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_LON"].ToString();
                myName = theLogRecord["COL_MY_LON"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_LON"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_NAME"].ToString();
                myName = theLogRecord["COL_MY_NAME"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_NAME"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_POSTAL_CODE"].ToString();
                myName = theLogRecord["COL_MY_POSTAL_CODE"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_POSTAL_CODE"] = myName;
                }
                catch
                {
                }


                // A non-empty rig override from the options takes the place of the database's
                // MY_RIG as the candidate value, and the merge action stays the same.
                if (m_QSO_Options.m_StationRigOverride.Length > 0)
                {
                    myStationName = m_QSO_Options.m_StationRigOverride;
                    myName = theLogRecord["COL_MY_RIG"].ToString();
                    UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                    try
                    {
                        theLogRecord["COL_MY_RIG"] = myName;
                    }
                    catch
                    {
                    }
                }
                else
                {
                   myStationName = myRecord["MY_RIG"].ToString();
                    myName = theLogRecord["COL_MY_RIG"].ToString();
                    UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                    try
                    {
                        theLogRecord["COL_MY_RIG"] = myName;
                    }
                    catch
                    {
                    }
                }


                myStationName = myRecord["MY_SIG"].ToString();
                myName = theLogRecord["COL_MY_SIG"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_SIG"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_SIG_INFO"].ToString();
                myName = theLogRecord["COL_MY_SIG_INFO"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_SIG_INFO"] = myName;
                }
                catch
                {
                }


                myStationName = myRecord["MY_STATE"].ToString();
                myName = theLogRecord["COL_MY_STATE"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_STATE"] = myName;
                }
                catch
                {
                }

                myStationName = myRecord["MY_STREET"].ToString();
                myName = theLogRecord["COL_MY_STREET"].ToString();
                UpdateField(ref myName, ref myStationName, m_QSO_Options.m_STN_UpdateOption);
                try
                {
                    theLogRecord["COL_MY_STREET"] = myName;
                }
                catch
                {
                }


            }

            return myErr;
        }
        /// <summary>
        /// Entry point for an ADIF export. It validates, builds the query, asks for files, then
        /// writes the file and a journal. For a LoTW export the target name is replaced with a
        /// generated upload name in the folder of the file chosen in the first dialog.
        /// </summary>
        public static DatabaseError Export_ADIF(ref string theResult, LogConverter_Form theParentForm, QSO_Options theQSO_Options, ProgressAndRateHandler theProgressAndRateHandler, string theAppName, string theStationCallsign, DateTime theStartDate, DateTime theEndDate)
        {
            // The form is stored for the label updates below, and the options stay local to this
            // export.
            DatabaseError myErr = DatabaseError.OK;
            m_ParentForm = theParentForm;

            // Each helper gets a cleared myOldResult, and its text is appended to theResult
            // afterwards.
            string myOldResult = "";

            //-----------------------------------------------------------------------
            //      Validate Arguments
            //      Validate QSL_Options
            //      Preformulate Database Query
            //      Permute and Translate from HRD5 schema to ADIF Source Table Stream - Exit if any formulation error
            //

            myOldResult = "";
            // Validation runs first, and a failure returns before any dialog is shown.
            if (!Export_ADIF_ValidateArguments(ref myOldResult, theQSO_Options, theStationCallsign))
            {
                myErr = DatabaseError.ArgumentError;
                theResult += myOldResult;
                return myErr;
            }

            //-----------------------------------------------------------------------
            //      Select Filenames
            //
            myOldResult = "";
            string myQuery = "";
            // The query is built before any file is chosen, so it depends only on the options, the
            // callsign and the dates.
            if (!Export_ADIF_FormulateQuery(ref myOldResult, ref myQuery, theQSO_Options, theStationCallsign, theStartDate, theEndDate))
            {
                myErr = DatabaseError.QueryError;
                theResult += myOldResult;
                return myErr;
            }

            myOldResult = "";
            string myLogFilename = "";
            string mySourceLogFilename = "";
            string my_ADIF_Filename = "";
            string myTargetFilename = "";
            // On success the three names are filled: journal, source database and ADIF target.
            bool myStatus = Export_ADIF_SelectFilenames(ref myOldResult, ref myLogFilename, ref mySourceLogFilename, ref myTargetFilename, theQSO_Options);

            if (!myStatus)
            {
                myErr = DatabaseError.DataSourceError;
                theResult += myOldResult;
                return myErr;
            }

            // UTC time is used for the LoTW upload name so that it matches the "z" suffix.
            DateTime myNow = DateTime.UtcNow;

            //if its an LOTW export make sure the filename is appropriate for upload
            //by parsing the dir name of the file chosen as the ADIF target and renaming the file
            string myExportFilePath = Path.GetDirectoryName(myTargetFilename);
            // Example: callsign K1ABC at 2020-03-01 13:04:05 UTC gives "ADIF LoTW K1ABC 2020-03-01
            // 130405z.ADI".
            // A portable callsign such as K1ABC/P is written K1ABC_P, so the slash makes no folder.
            string myExportFile = string.Format("ADIF LoTW {0} {1} {2}z", theStationCallsign.Replace('/', '_'), myNow.ToString("yyyy-MM-dd"), myNow.ToString("HHmmss"));
                // The name is joined with a backslash rather than Path.Combine, and it is built
                // even when it is not used.
                my_ADIF_Filename = myExportFilePath + "\\" + myExportFile + ".ADI";
           
                
            // Only a LoTW export takes the generated name; other exports keep the file picked in
            // the save dialog.
            if (theQSO_Options.m_LOTW_QSL)
                myTargetFilename = my_ADIF_Filename;

            // The journal is named after the source database by Export_ADIF_SelectFilenames.
            // Export_ADIF_ConnectDatabase writes it at the end.
            Globals.Journal.Filename = myLogFilename;
            // The labels get new text, but unlike CombineLogs they are not repainted with Update
            // before the export runs.
            m_ParentForm.Controls["L_Journal"].Text = string.Format("Journal: {0}", Path.GetFileName(myLogFilename));
            m_ParentForm.Controls["L_Target"].Text = string.Format("Target: {0}", Path.GetFileName(myTargetFilename));
            m_ParentForm.Controls["L_Source"].Text = string.Format("Source: {0}", Path.GetFileName(mySourceLogFilename));

            //-------------------------------------------------------------------------------
            //      Connect and Export ADIF
            //
            string myTable = LogSynthesis.c_HRD5_QSO_TABLE;
            myOldResult = "";
            // The table name is passed on for the source load and the report text.
            myErr = Export_ADIF_ConnectDatabase(ref myOldResult, myLogFilename, mySourceLogFilename, myTable, myTargetFilename, myQuery, theAppName, theQSO_Options, theProgressAndRateHandler);

            theResult += myOldResult;

            // Any failure from the export is reported as DataSourceError. The specific value is
            // lost, though its text is already in theResult.
            if (myErr != DatabaseError.OK)
            {
                myErr = DatabaseError.DataSourceError;
                return myErr;
            }

            return myErr;
        }

        /// <summary>
        /// Checks the callsign and the ADIF option, and finds the station profile file through the
        /// "StationDatabase_&lt;callsign&gt;" key.
        /// </summary>
        private static bool Export_ADIF_ValidateArguments(ref string theResult, QSO_Options theQSO_Options, string theStationCallsign)
        {
            // myStatus starts true and each failed check clears it, so all messages are collected
            // in one pass.
            bool myStatus = true;

            // The "ERROR: " prefix rule applies only to this first message; the option message is
            // appended without a separator.
            if (theStationCallsign.Length <= 0)
            {
                if (theResult.Length <= 0) theResult = "ERROR: ";
                else theResult += ", ";
                theResult += "No Station Callsign Entered";
                myStatus = false;
            }


            // ADIF_Option.Unknown means no export format was chosen.
            if (theQSO_Options.m_ADIF_Option == ADIF_Option.Unknown)
            {
                theResult += "No ADIF Export Option Selected";
                myStatus = false;

            }

            // The station profile path is set on the static property even when validation fails.
            StationProfileConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Files", "StationDatabase_" + theStationCallsign, true);
            if (string.Empty == StationProfileConfigFilename)
            {
                theResult += "No Station Config File Selected\r\n";
                myStatus = false;
            }


            return myStatus;
        }

        /// <summary>
        /// Builds the SELECT for the export from the HRD5 QSO table, joining each active filter
        /// with AND: start date on COL_TIME_ON, end date on COL_TIME_OFF, station callsign, and the
        /// LoTW queued or not-sent flags. It always returns true.
        /// </summary>
        private static bool Export_ADIF_FormulateQuery(ref string theResult, ref string theQuery, QSO_Options theQSO_Options, string theStationCallsign, DateTime theStartDate, DateTime theEndDate)
        {
            //-----------------------------------------------------
            //      Query HRD5 Database
            //

            bool Status = true;

            // isWhere records whether a condition has been written, so each later one is prefixed
            // with " AND ".
            bool isWhere = false;
            string mySource = c_HRD5_QSO_TABLE;
            string mySelect = "*";
            string myWhere = "";
            // Quotes are doubled so the callsign stays inside its SQL string literal.
            string myStationCallsign = theStationCallsign.Replace("'", "''");

            // Years 1000 and 9999 act as limits: DateTime.MinValue and DateTime.MaxValue, or any
            // date that far out, turn that filter off.
            if (theStartDate.Year > 1000)
            {
                string myStartDateString = string.Format("{0:dd-MMM-yyyy}", theStartDate);
                if (isWhere) myWhere += " AND COL_TIME_ON >= #" + myStartDateString + "#";
                else myWhere += "COL_TIME_ON >= #" + myStartDateString + "#";
                isWhere = true;
            }

            if (theEndDate.Year < 9999)
            {
                // The dd-MMM-yyyy format drops the time, so the end filter compares against
                // midnight at the start of theEndDate, and QSOs ending on that day are left out.
                // The month name follows the current culture.
                string myEndDateString = string.Format("{0:dd-MMM-yyyy}", theEndDate);
                if (isWhere) myWhere += " AND COL_TIME_OFF < #" + myEndDateString + "#";
                else myWhere += "COL_TIME_OFF < #" + myEndDateString + "#";

                isWhere = true;
            }


            // Export_ADIF returns before this method when the callsign is empty, so the WHERE
            // clause always holds at least this condition.
            if (theStationCallsign.Length > 0)
            {
                if (isWhere) myWhere += " AND COL_STATION_CALLSIGN = '" + myStationCallsign + "'";
                else myWhere += "COL_STATION_CALLSIGN = '" + myStationCallsign + "'";
                isWhere = true;
            }


            // 'Q' and 'N' are the values matched in COL_LOTW_QSL_SENT, and each selected flag adds
            // its own AND condition.
            if (theQSO_Options.m_LOTW_Queued)
            {
                if (isWhere) myWhere += " AND COL_LOTW_QSL_SENT = 'Q'";
                else myWhere += "COL_LOTW_QSL_SENT = 'Q'";
                isWhere = true;
            }

            if (theQSO_Options.m_LOTW_NotSent)
            {
                if (isWhere) myWhere += " AND COL_LOTW_QSL_SENT = 'N'";
                else myWhere += "COL_LOTW_QSL_SENT = 'N'";
                isWhere = true;
            }


            // The query string is built by concatenation, with the WHERE text appended as built.
            theQuery = "Select " + mySelect + " From " + mySource + " Where " + myWhere;

            return Status;
        }



        /// <summary>
        /// Asks for the ADIF target and then the source database, and names the journal after the
        /// database when both succeed. For a LoTW export the first dialog is an open dialog used
        /// only to pick a folder, since Export_ADIF replaces the file name. Cancelling either
        /// dialog adds a message under the "ERROR: " or ", " prefix rule and returns false.
        /// </summary>
        private static bool Export_ADIF_SelectFilenames(ref string theResult, ref string theLogFilename, ref string theDatabaseFilename, ref string theADIF_Filename, QSO_Options theQSO_Options)
        {
            bool myStatus = true;

            SaveFileDialog mySFD = new SaveFileDialog();
            OpenFileDialog myOFD = new OpenFileDialog();
            DialogResult myDR = DialogResult.Retry;

        
            //-----------------------------------------------------
            //      Get Local ADIF File
            //
            if (theQSO_Options.m_LOTW_QSL)
            {
                myOFD.InitialDirectory = Globals.ConfigFile.GetParameter("Files", "DefaultLogDirectory", true);
                myOFD.RestoreDirectory = true;
                myOFD.AddExtension = false;
                myOFD.CheckPathExists = true;
                // The title asks for any file because only its folder is used.
                myOFD.Title = "Select ADIF Target File Directory, Any File Will Do!";

                myDR = myOFD.ShowDialog();
                if (myDR == System.Windows.Forms.DialogResult.OK)
                {
                    theADIF_Filename = myOFD.FileName;
                }
                else
                {
                    if (theResult.Length <= 0) theResult = "ERROR: ";
                    else theResult += ", ";
                    theResult += "No ADIF Target Directory Selected";
                    myStatus = false;
                }
            }
            else
                {
                    // A plain export takes the file named in the save dialog as the ADIF target.
                    mySFD.RestoreDirectory = true;
                    mySFD.InitialDirectory = Globals.ConfigFile.GetParameter("Files", "DefaultLogDirectory", true);
                    mySFD.Title = "Save File: ADIF Log File";
                    mySFD.Filter = "ADIF Target|*.ADI";

                    myDR = mySFD.ShowDialog();
                    if (myDR == System.Windows.Forms.DialogResult.OK)
                    {
                        theADIF_Filename = mySFD.FileName;
                    }
                    else
                    {
                        if (theResult.Length <= 0) theResult = "ERROR: ";
                        else theResult += ", ";
                        theResult += "No ADIF Target Filename Selected";
                        myStatus = false;
                    }
                }


            //-----------------------------------------------------
            //      Get Local Database File
            //
            myOFD = new OpenFileDialog();
            // A new dialog object is created so none of the folder dialog's settings carry over.
            myOFD.CheckFileExists = true;
            myOFD.CheckPathExists = true;
            myOFD.RestoreDirectory = true;
            myOFD.InitialDirectory = Globals.ConfigFile.GetParameter("Files", "DefaultLogDirectory", true);
            myOFD.Title = "Open File: Source Log Database";
            myOFD.Filter = "";
            myOFD.Filter += "Source Log DB|*.mdb;*.accdb";

            if (myOFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                theDatabaseFilename = myOFD.FileName;
            }
            else
            {
                if (theResult.Length <= 0) theResult = "ERROR: ";
                else theResult += ", ";
                theResult += "No Source Log Filename Selected";
                myStatus = false;
            }

            // The journal is named only when both files were chosen.
            if (myStatus == true)
            {
                // The journal sits next to the source database and uses the same naming pattern as
                // the combine journal, with the database's name in place of the target's.
                theLogFilename = Path.Combine(Path.GetDirectoryName(theDatabaseFilename), string.Format("{0} - Journal - {1:yyyy-MM-dd HHmm}.log", Path.GetFileNameWithoutExtension(theDatabaseFilename), DateTime.Now));
            }

            return myStatus;
        }





        /// <summary>
        /// Writes the ADIF file, then, on success only, replaces the journal file with the full
        /// result text. A failed export leaves any earlier journal in place.
        /// </summary>
        private static DatabaseError Export_ADIF_ConnectDatabase(ref string theResult, string theJournalFilename, string theSourceLogFilename, string theSourceLogTableName, string theADIF_TargetFilename, string theQuery, string theAppName, QSO_Options theQSO_Options, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr;

            string myResult = "";
            {
                // The export text is added to theResult before the error check, so a failure's
                // messages still reach the caller.
                myErr = Export_ADIF_GenerateOutput(ref myResult, theSourceLogFilename, theSourceLogTableName, theQuery, theADIF_TargetFilename, theAppName, theQSO_Options, theProgressAndRateHandler);
                theResult += myResult;
                if (myErr != DatabaseError.OK) return myErr;


                // Deleting first makes AppendAllText write a new file instead of adding to an old
                // one.
                if (File.Exists(theJournalFilename)) File.Delete(theJournalFilename);
                File.AppendAllText(theJournalFilename, theResult);


                myErr = DatabaseError.OK;
                return myErr;
            }
        }

        /// <summary>
        /// Writes the export file in order: banner line, ADIF header, one section per QSO, then the
        /// EOF field. It reloads the mode tables for the chosen format, builds the field order,
        /// translate and schema tables, loads the queried rows, and reports counts and rate in
        /// theResult.
        /// </summary>
        public static DatabaseError Export_ADIF_GenerateOutput(ref string theResult, string theSourceLogFilename, string theSourceLogTableName, string theQuery, string theADIF_ExportFilename, string theAppName, QSO_Options theQSO_Options, ProgressAndRateHandler theProgressAndRateHandler)
        {

            DatabaseError myErr = DatabaseError.OK;

            // The export log starts with a local timestamp line.
            string myResult = string.Format("ADIF Export Log - {0:yyyy-MMM-dd HH:mm:ss}\r\n", DateTime.Now);
            theResult += myResult;

            //-------------------------------------------------
            //      Determine ADIF Option
            //
            {
                myResult = "";

                string myADIF_ExportRecord = "";
                string myADIF_SchemaConfigFilename = "";
                string myADIF_SchemaConfigTableName = "";
                string myFieldOrderTableFilename = "";
                string myFieldOrderTableName = "";
                string myTranslateTableFilename = "";
                string myTranslateTableName = "";
                string myADIF_Version = "Unknown";
                string ADIF_ModeTranslationTablename = "";
                
                // Fills the banner text, the version, and the file and table names for the chosen
                // option from the config.
                Process_ADIF_ExportOption(ref myResult, ref myADIF_ExportRecord, ref myADIF_SchemaConfigFilename, ref myADIF_SchemaConfigTableName, ref myFieldOrderTableFilename, ref myFieldOrderTableName, ref myTranslateTableFilename, ref myTranslateTableName, ref myADIF_Version, ref ADIF_ModeTranslationTablename, theQSO_Options);

                theResult += myResult;
                myResult = string.Format("Config File Directory={0}\r\n", Globals.ConfigFileDirectory);
                theResult += myResult;

                // An existing export file is deleted, and the banner becomes the first line of the
                // new file.
                if (File.Exists(theADIF_ExportFilename)) File.Delete(theADIF_ExportFilename);
                File.AppendAllText(theADIF_ExportFilename, myADIF_ExportRecord);


                // The static mode tables are replaced with ones from this format's translation
                // file, so the mode translations during the export use this format's table.
                m_ADIF2_to_ADIF3_ModeTranslationTable = new SymbolTable(myTranslateTableFilename, ADIF_ModeTranslationTablename, "ADIF2_Mode");
                m_ADIF3_to_ADIF2_ModeTranslationTable = new SymbolTable(myTranslateTableFilename, ADIF_ModeTranslationTablename, "ADIF3_Mode_SubMode");

                //-----------------------------------------
                //      Load Field Order Table
                //
                SymbolTable myFieldOrderTable = new SymbolTable(myFieldOrderTableFilename, myFieldOrderTableName, "FieldName");
                // The field order table, keyed by FieldName, is passed to ADIF.CreateSection for
                // every header and record section.
                myResult = string.Format("Field Order Table Loaded: Filename={0}, Table={1}\r\n", Path.GetFileName(myFieldOrderTableFilename), myFieldOrderTableName);
                theResult += myResult;

                //---------------------------------
                //      Load Translit Table
                //
                SymbolTable myTranslateTable = new SymbolTable(myTranslateTableFilename, myTranslateTableName, "FieldName");
                myResult = string.Format("Translate Table Loaded: Filename={0}, Table={1}\r\n", Path.GetFileName(myTranslateTableFilename), myTranslateTableName);
                theResult += myResult;


                //-------------------------------------------------------
                //      Load ADIF Schema
                //
                myResult = "";
                DataTable myADIF_HeaderTable = null;
                // The header and QSO tables are both built from the same schema file and table, so
                // they have the same columns.
                Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myADIF_HeaderTable, myADIF_SchemaConfigFilename, myADIF_SchemaConfigTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
                theResult += myResult;
                myResult = string.Format("ADIF Header Table Schema Created Using: Filename={0}, Table={1}\r\n", Path.GetFileName(myADIF_SchemaConfigFilename), myADIF_SchemaConfigTableName);
                theResult += myResult;

                //-------------------------------------------------------
                //      Load ADIF Schema
                //
                myResult = "";
                DataTable myADIF_TargetTable = null;
                // Translated rows are created as new rows of this table and never added to it.
                Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myADIF_TargetTable, myADIF_SchemaConfigFilename, myADIF_SchemaConfigTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
                theResult += myResult;
                myResult = string.Format("ADIF QSO Table Schema Created Using: Filename={0}, Table={1}\r\n", Path.GetFileName(myADIF_SchemaConfigFilename), myADIF_SchemaConfigTableName);
                theResult += myResult;


                //-------------------------------------------------------
                //      Load Source Database
                //
                DataTable mySourceLogTable = null;
                // The source table is loaded with the query from Export_ADIF_FormulateQuery, so
                // only the filtered QSOs are exported.
                Adapter.Load_DataTable(ref myResult, ref mySourceLogTable, theSourceLogFilename, theSourceLogTableName, theQuery);
                // mySourceLogTable must be non-null here; its row count is the number of QSOs
                // exported.
                myResult = string.Format("Source Log Loaded: Filename={0}, Table={1}, Records={2}\r\n", Path.GetFileName(theSourceLogFilename), theSourceLogTableName, mySourceLogTable.Rows.Count);
                theResult += myResult;

                int myNumberOfColumns = mySourceLogTable.Columns.Count;

                //------------------------------------------
                //      Create Translation and Permutation Maps
                //		
                int[] myPermutationVector = new int[myNumberOfColumns];
                TranslationAction[] myTranslationVector = new TranslationAction[myNumberOfColumns];

                // The vectors map each queried HRD5 column to its ADIF column and action.
                CreateTranslationPermutationVectors(ref myTranslateTable, ref mySourceLogTable, ref myADIF_TargetTable, ref myTranslationVector, ref myPermutationVector);
                myResult = string.Format("Translation and Permutation Vectors Created\r\n");
                theResult += myResult;

                // Only these two counters are reset; the export does not touch the update and
                // insert counters.
                m_SourceRecordsProcessed = 0;
                m_TargetRecordsProcessed = 0;
                Globals.m_StartTime = DateTime.Now;


                //--------------------------------
                //      Create Header Section
                //
                myResult = "";
                // The header is appended to the file after the banner line.
                Create_ADIF_HeaderSection(ref myResult, ref myADIF_HeaderTable, ref myFieldOrderTable, theADIF_ExportFilename, theAppName, myADIF_Version);


                //----------------------------
                //      Create QSO Records
                //
                myResult = "";
                // Records are appended one by one after the header.
                Create_ADIF_QSO_Records(ref myResult, ref mySourceLogTable, ref myADIF_TargetTable, ref myTranslateTable, ref myFieldOrderTable, ref myTranslationVector, ref myPermutationVector, theSourceLogFilename, theADIF_ExportFilename, theQSO_Options, theProgressAndRateHandler);

                // The closing field's name comes from ADIF.AppPrefixName with theAppName and
                // "EOF", and it is appended after all records.
                myADIF_ExportRecord = ADIF.CreateField(ADIF.AppPrefixName(theAppName, @"EOF"), "", "");
                File.AppendAllText(theADIF_ExportFilename, myADIF_ExportRecord);
                myResult = string.Format("ADIF File Created:\r\n\tAppName={0}\r\n\tADIF Version={1}\r\n\tFilename={2}\r\n", theAppName, myADIF_Version, theADIF_ExportFilename);
                theResult += myResult;


                Globals.m_StopTime = DateTime.Now;
                TimeSpan myElapsedTime = Globals.m_StopTime - Globals.m_StartTime;
                double myElapsedMinutes = myElapsedTime.TotalMinutes;
                // The rate is computed as in the merge summaries, printed with four decimals here.
                double myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;

                myResult = string.Format("Source Processed = {0} Records\r\nElapsed Time = {1:F4} Minutes\r\nProcessing Rate = {2:F4} Records / Minute\r\n", m_SourceRecordsProcessed, myElapsedMinutes, myProcessingRate);
                theResult += myResult;
            }

            return myErr;
        }

        /// <summary>
        /// Maps the chosen export option to its banner text, ADIF version and the config keys for
        /// the field order, translation and schema tables. ADX3 names only the ADIF3 schema, which
        /// the header row needs; unknown options return empty names.
        /// </summary>
        public static void Process_ADIF_ExportOption(ref string theResult, ref string theADIF_ExportRecord, ref string theADIF_SchemaConfigFilename, ref string theADIF_SchemaConfigTableName, ref string theFieldOrderTableFilename, ref string theFieldOrderTableName, ref string theTranslateTableFilename, ref string theTranslateTableName, ref string theADIF_Version, ref string theADIF_ModeTranslationTablename, QSO_Options theQSO_Options)
        {
            // The mode table name is the same for every option; only the file it is read from
            // varies.
            theADIF_ModeTranslationTablename = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_Modes", true);

            // Native and HRD5 read identical names and differ only in banner and version. LOTW
            // reads its own field order and translate table but the ADIF3 schema. ADIF_2 and
            // ADIF_3 read their keys from the "ConfigFile" section instead of "Schema", so those
            // keys must exist there.
            switch (theQSO_Options.m_ADIF_Option)
            {
                case ADIF_Option.Native:
                    // The chained assignment puts the banner in theADIF_ExportRecord and appends
                    // the same text to theResult.
                    theResult += theADIF_ExportRecord = string.Format("PRIRENIA LOGGER NATIVE ADIF EXPORT\r\n");
                    theADIF_Version = "NATIVE";
                    theFieldOrderTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_HRD5_Native", true);
                    theFieldOrderTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_HRD5_Native_QSO", true);
                    theTranslateTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
                    theTranslateTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_HRD5_ADIF_NATIVE", true);
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_HRD5_Native", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_HRD5_Native_QSO", true);
                    break;
                // Identical to Native except for the banner and the version text.
                case ADIF_Option.HRD5:
                    theResult += theADIF_ExportRecord = string.Format("PRIRENIA LOGGER HRD5 ADIF 3.0.4 EXPORT\r\n");
                    theADIF_Version = "HRD5";
                    theFieldOrderTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_HRD5_Native", true);
                    theFieldOrderTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_HRD5_Native_QSO", true);
                    theTranslateTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
                    theTranslateTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_HRD5_ADIF_NATIVE", true);
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF_HRD5_Native", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_HRD5_Native_QSO", true);
                    break;
                // The version string "2.2.6" is written into the header's ADIF_VER field.
                case ADIF_Option.LOTW:
                    theResult += theADIF_ExportRecord = string.Format("PRIRENIA LOGGER LOTW ADIF EXPORT\r\n");
                    theADIF_Version = "2.2.6";
                    theFieldOrderTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_LOTW", true);
                    theFieldOrderTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF_LOTW", true);
                    theTranslateTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationFile", true);
                    theTranslateTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTranslationTable_HRD5_ADIF_LOTW", true);
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF3", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF3", true);
                    break;
                // ADIF_2 uses the ADIF2 field order together with the ADIF3 schema.
                case ADIF_Option.ADIF_2:
                    theResult += theADIF_ExportRecord = string.Format("PRIRENIA LOGGER ADIF 2.2.7 EXPORT\r\n");
                    theADIF_Version = "2.2.7";
                    theFieldOrderTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaFile_ADIF2", true);
                    theFieldOrderTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTable_ADIF2", true);
                    theTranslateTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTranslationFile", true);
                    theTranslateTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTranslationTable_HRD5_ADIF2", true);
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaFile_ADIF3", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTable_ADIF3", true);
                    break;
                case ADIF_Option.ADIF_3:
                    theResult += theADIF_ExportRecord = string.Format("PRIRENIA LOGGER ADIF 3.0.4  EXPORT\r\n");
                    theADIF_Version = "3.0.4";
                    theFieldOrderTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaFile_ADIF3", true);
                    theFieldOrderTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTable_ADIF3", true);
                    theTranslateTableFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTranslationFile", true);
                    theTranslateTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTranslationTable_HRD5_ADIF3", true);
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaFile_ADIF3", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTable_ADIF3", true);
                    break;
                // ADX_3 leaves the field order and translate names empty; Create_ADIF_QSO_Records
                // writes no record for it.
                case ADIF_Option.ADX_3:
                    theResult += theADIF_ExportRecord = string.Format("ADX3 XML Format Not Yet Supported\r\n");
                    theADIF_Version = "ADX3";
                    theFieldOrderTableFilename = "";
                    theFieldOrderTableName = "";
                    theTranslateTableFilename = "";
                    theTranslateTableName = "";
                    theADIF_SchemaConfigFilename = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("ConfigFile", "SchemaFile_ADIF3", true);
                    theADIF_SchemaConfigTableName = Globals.ConfigFile.GetParameter("ConfigFile", "SchemaTable_ADIF3", true);
                    break;
                // Unknown options leave every file and table name empty and report INVALID as the
                // version.
                default:
                    theResult += theADIF_ExportRecord = string.Format("Invalid ADIF Export Option\r\n");
                    theADIF_Version = "INVALID";
                    theFieldOrderTableFilename = "";
                    theFieldOrderTableName = "";
                    theTranslateTableFilename = "";
                    theTranslateTableName = "";
                    theADIF_SchemaConfigFilename = "";
                    theADIF_SchemaConfigTableName = "";
                    break;

            }
        }

        /// <summary>
        /// For each source column, a translate entry keyed by the column name supplies the target
        /// index, found by TargetNames in the target table, and the action parsed from Translation.
        /// Columns without an entry get Unknown and -1. Both arrays must be as long as the source
        /// table has columns.
        /// </summary>
        public static void CreateTranslationPermutationVectors(ref SymbolTable theTranslateTable, ref DataTable theSourceLogTable, ref DataTable theTargetLogTable, ref TranslationAction[] theTranslationVector, ref int[] thePermutationVector)
        {
            int myNumberOfColumns = theSourceLogTable.Columns.Count;
            for (int myIndex = 0; myIndex < myNumberOfColumns; myIndex++)
            {
                string mySourceLogColumnName = theSourceLogTable.Columns[myIndex].ColumnName;
                // The lookup uses the source column name exactly as the table holds it.
                if (theTranslateTable.Contains(mySourceLogColumnName))
                {
                    DataRow myTranslationEntry = theTranslateTable[mySourceLogColumnName];
                    string myTargetLogColumnName = myTranslationEntry["TargetNames"].ToString();
                    // IndexOf returns -1 when TargetNames is not a column, which includes
                    // comma-separated lists; such entries rely on TranslateSpecial reading the
                    // names itself. An entry whose TargetNames is the column at target position 12
                    // gives 12.
                    int myPermutationIndex = theTargetLogTable.Columns.IndexOf(myTargetLogColumnName);
                    thePermutationVector[myIndex] = myPermutationIndex;

                    // The Translation text is turned into a TranslationAction by
                    // TranslationActionClass.SelectTranslationAction.
                    TranslationAction myAction = TranslationActionClass.SelectTranslationAction(myTranslationEntry["Translation"].ToString());
                    theTranslationVector[myIndex] = myAction;
                }
                else
                {
                    // Unknown with -1 makes TranslateDataRow skip the column.
                    TranslationAction myAction = TranslationAction.Unknown;

                    theTranslationVector[myIndex] = myAction;
                    thePermutationVector[myIndex] = -1;
                }
            }
        }

        /// <summary>
        /// Builds one header row and appends it to the export file as a section ending in EOH,
        /// followed by a line break. CREATED_TIMESTAMP is local time in yyyyMMdd HHmmss form, so
        /// 14:05:09 gives the time part "140509".
        /// </summary>
        public static void Create_ADIF_HeaderSection(ref string theResult, ref DataTable theADIF_HeaderTable, ref SymbolTable theFieldOrderTable, string theADIF_ExportFilename, string theAppName, string theADIF_Version)
        {
            string myResult;

            //--------------------------
            //      Create ADIF Header
            //
            DataRow myADIF_Record = theADIF_HeaderTable.NewRow();

            // PROGRAMID is the application name passed in, and PROGRAMVERSION is always "1.0".
            myADIF_Record["PROGRAMID"] = theAppName;
            myADIF_Record["PROGRAMVERSION"] = @"1.0";
            myADIF_Record["ADIF_VER"] = theADIF_Version;

            string myDateString = string.Format("{0:yyyyMMdd HHmmss}", DateTime.Now);
            myADIF_Record["CREATED_TIMESTAMP"] = myDateString;

            //------------------------------------------------
            //      Writer ADIF Header Record to Output File
            //
            myResult = ADIF.CreateSection(ref myADIF_Record, "EOH", ref theFieldOrderTable);
            // The line break separates the header from the first record section.
            myResult += "\r\n";
            File.AppendAllText(theADIF_ExportFilename, myResult);
        }


        /// <summary>
        /// Writes one ADIF section per queried row: translate it, build the EOR section and append
        /// it, and, for a LoTW export, mark that row as sent in the source database. Progress goes
        /// to the handler after each row, and the returned error is the last row's.
        /// </summary>
        public static DatabaseError Create_ADIF_QSO_Records(ref string theResult, ref DataTable theSourceLogTable, ref DataTable theADIF_TargetLogTable, ref SymbolTable theTranslateTable, ref SymbolTable theFieldOrderTable, ref TranslationAction[] theTranslationVector, ref int[] thePermutationVector, string theSourceLogFilename, string theADIF_ExportFilename, QSO_Options theQSO_Options, ProgressAndRateHandler theProgressAndRateHandler)
        {
            DatabaseError myErr = DatabaseError.OK;
            string myResult;

            DataRow mySourceLogRecord;
            DataRow myTargetLogRecord;
            string myADIF_IndexString;
            int myNumberOfSourceRecords;

            //-----------------------------------
            //      Connect to Target Database
            //
            OleDbConnection myConnection = new OleDbConnection();
            // A separate connection to the source database is opened for the LoTW sent-flag
            // updates and closed after the loop.
            Database.Open_Connection_OLEDB(myConnection, theSourceLogFilename);

            myNumberOfSourceRecords = theSourceLogTable.Rows.Count;
            // Rows are appended to the file one at a time, so an export stopped midway leaves the
            // records already written.
            for (int myIndex = 0; myIndex < myNumberOfSourceRecords; myIndex++)
            {
                mySourceLogRecord = theSourceLogTable.Rows[myIndex];
                m_SourceRecordsProcessed++;
                myADIF_IndexString = "";

                // The four supported options share one path; they differ only in the tables
                // prepared by Process_ADIF_ExportOption.
                switch (theQSO_Options.m_ADIF_Option)
                {
                    case ADIF_Option.Native:
                    case ADIF_Option.LOTW:
                    case ADIF_Option.ADIF_2:
                    case ADIF_Option.ADIF_3:
                        //-------------------------------------
                        //      Translate Log Record
                        //
                        myTargetLogRecord = theADIF_TargetLogTable.NewRow();
                        // A new target row per source row, so no value leaks from one QSO to the
                        // next.
                        TranslateDataRow(ref mySourceLogRecord, ref myTargetLogRecord, ref theTranslateTable, ref theTranslationVector, ref thePermutationVector);

                        //--------------------------------------
                        //      Write ADIF Record to ADIF_ExportRecord
                        //
                        myADIF_IndexString += ADIF.CreateSection(ref myTargetLogRecord, "EOR", ref theFieldOrderTable);
                        myADIF_IndexString += "\r\n";

                        myErr = DatabaseError.OK;
                        // The flag is set only after the record's section text is built, one
                        // UPDATE per exported row.
                        if (theQSO_Options.m_LOTW_QSL)
                        {
                            // COL_PRIMARY_KEY must be present in the queried rows and convertible
                            // to an int.
                            int ID = Convert.ToInt32(mySourceLogRecord["COL_PRIMARY_KEY"]);
                            DateTime myNow = DateTime.UtcNow;
                            // The update is keyed by primary key, so only the row just written is
                            // marked. The date is today's in UTC, written yyyy-MM-dd so that no
                            // culture's day and month order can swap it.
                            string SqlQuery = string.Format("UPDATE TABLE_HRD_CONTACTS_V01 SET COL_LOTW_QSL_SENT='{0}', COL_LOTW_QSLSDATE=#{1}# WHERE COL_PRIMARY_KEY={2};", "Y", myNow.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), ID);
                            Schema.SQL_Command(myConnection, SqlQuery);
                        }

                        break;
                    // For ADX_3 and unknown options, each row adds an error line to theResult and
                    // an empty string to the file.
                    case ADIF_Option.ADX_3:
                        myResult = string.Format("Option {0} Not Supported Yet\r\n", theQSO_Options.m_ADIF_Option.ToString());
                        theResult += myResult;
                        myErr = DatabaseError.ArgumentError;
                        break;
                    default:
                        myResult = string.Format("Option {0} Not Supported\r\n", theQSO_Options.m_ADIF_Option.ToString());
                        theResult += myResult;
                        myErr = DatabaseError.ArgumentError;
                        break;


                }

                // File.AppendAllText opens and closes the file for every record.
                File.AppendAllText(theADIF_ExportFilename, myADIF_IndexString);
                
                m_TargetRecordsProcessed++;
                Globals.m_StopTime = DateTime.Now;

                TimeSpan myElapsedTime = Globals.m_StopTime - Globals.m_StartTime;
                double myElapsedMinutes = myElapsedTime.TotalMinutes;
                double myProcessingRate = m_SourceRecordsProcessed / myElapsedMinutes;

                // The handler receives the running count and rate after each row.
                theProgressAndRateHandler(m_SourceRecordsProcessed, myProcessingRate);

            }

            // The connection is closed once, after the last row.
            myConnection.Close();
            return myErr;
        }

        /// <summary>
        /// Header values from the last ADIF file parsed. m_PROGRAMID is the value the LoTW QSL
        /// translations test.
        /// </summary>
        public static string m_PROGRAMID = "";
        public static string m_PROGRAMVERSION = "";
        public static string m_ADIF_VER = "";
        public static string m_CREATED_TIMESTAMP = "";

    }
}
