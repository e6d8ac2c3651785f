namespace PelnoDex
{
	partial class LogConverter_Form
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogConverter_Form));
			this.DT_StartDate = new System.Windows.Forms.DateTimePicker();
			this.DT_EndDate = new System.Windows.Forms.DateTimePicker();
			this.T_StationCallsign = new System.Windows.Forms.TextBox();
			this.L_StartDate = new System.Windows.Forms.Label();
			this.L_EndDate = new System.Windows.Forms.Label();
			this.L_StationCallsign = new System.Windows.Forms.Label();
			this.B_ExportADIF = new System.Windows.Forms.Button();
			this.B_CombineLogs = new System.Windows.Forms.Button();
			this.L_Display = new System.Windows.Forms.Label();
			this.T_Display = new System.Windows.Forms.TextBox();
			this.B_DefaultDates = new System.Windows.Forms.Button();
			this.G_ADIF_FormatOptions = new System.Windows.Forms.GroupBox();
			this.RB_ADX = new System.Windows.Forms.RadioButton();
			this.RB_ADIF_3 = new System.Windows.Forms.RadioButton();
			this.RB_ADIF_2 = new System.Windows.Forms.RadioButton();
			this.RB_ADIF_LOTW = new System.Windows.Forms.RadioButton();
			this.RB_ADIF_Native = new System.Windows.Forms.RadioButton();
			this.G_TargetFormatOptions = new System.Windows.Forms.GroupBox();
			this.RB_LOG_DXLAB = new System.Windows.Forms.RadioButton();
			this.RB_LOG_HRD5 = new System.Windows.Forms.RadioButton();
			this.RB_LOG_PRIRENIA = new System.Windows.Forms.RadioButton();
			this.G_TimeTolerance = new System.Windows.Forms.GroupBox();
			this.RB_NarrowTimeTolerance = new System.Windows.Forms.RadioButton();
			this.RB_MediumTimeTolerance = new System.Windows.Forms.RadioButton();
			this.RB_WideTimeTolerance = new System.Windows.Forms.RadioButton();
			this.B_SelectStationConfig = new System.Windows.Forms.Button();
			this.B_SelectSchemaConfig = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.L_Progress = new System.Windows.Forms.Label();
			this.L_Rate = new System.Windows.Forms.Label();
			this.T_StationRigOverride = new System.Windows.Forms.TextBox();
			this.L_Target = new System.Windows.Forms.Label();
			this.L_Source = new System.Windows.Forms.Label();
			this.L_Journal = new System.Windows.Forms.Label();
			this.B_ViewJournal = new System.Windows.Forms.Button();
			this.G_QRZ_Update = new System.Windows.Forms.GroupBox();
			this.RB_QRZ_Override = new System.Windows.Forms.RadioButton();
			this.RB_QRZ_Update = new System.Windows.Forms.RadioButton();
			this.RB_QRZ_Fill = new System.Windows.Forms.RadioButton();
			this.RB_QRZ_NoUpdate = new System.Windows.Forms.RadioButton();
			this.G_StationInfo = new System.Windows.Forms.GroupBox();
			this.RB_STN_Override = new System.Windows.Forms.RadioButton();
			this.RB_STN_Update = new System.Windows.Forms.RadioButton();
			this.RB_STN_Fill = new System.Windows.Forms.RadioButton();
			this.RB_STN_NoUpdate = new System.Windows.Forms.RadioButton();
			this.G_Options = new System.Windows.Forms.GroupBox();
			this.CK_MarkAsSent = new System.Windows.Forms.CheckBox();
			this.CK_MarkAsReceived = new System.Windows.Forms.CheckBox();
			this.CK_LOTW_QSLS = new System.Windows.Forms.CheckBox();
			this.CK_QSL_Cards = new System.Windows.Forms.CheckBox();
			this.CK_CorrectTimeOff = new System.Windows.Forms.CheckBox();
			this.CK_CorrectMode = new System.Windows.Forms.CheckBox();
			this.CK_CorrectCounties = new System.Windows.Forms.CheckBox();
			this.RB_TargetMerge = new System.Windows.Forms.RadioButton();
			this.RB_TargetAppend = new System.Windows.Forms.RadioButton();
			this.RB_TargetClear = new System.Windows.Forms.RadioButton();
			this.RB_TargetCreate = new System.Windows.Forms.RadioButton();
			this.B_ClearOptions = new System.Windows.Forms.Button();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.G_TargetMergeOptions = new System.Windows.Forms.GroupBox();
			this.L_Rig = new System.Windows.Forms.Label();
			this.MS_Main = new System.Windows.Forms.MenuStrip();
			this.MSI_Configure = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_EditConfigFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_ResetConfigFile = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_ARRL_LoTW_Login = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_QRZ_Login = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_Station = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_Emissions = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Configure_Frequencies = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Test = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Test_TestVariant = new System.Windows.Forms.ToolStripMenuItem();
			this.MSI_Test_TestVariantUpdate = new System.Windows.Forms.ToolStripMenuItem();
			this.B_N1MM_Contest = new System.Windows.Forms.Button();
			this.B_QSL_Cards = new System.Windows.Forms.Button();
			this.B_LOTW_Download = new System.Windows.Forms.Button();
			this.B_LOTW_Upload = new System.Windows.Forms.Button();
			this.G_QRZ_DateInterval = new System.Windows.Forms.GroupBox();
			this.RB_QRZ_DateInterval_Enforce = new System.Windows.Forms.RadioButton();
			this.RB_QRZ_DateInterval_Note = new System.Windows.Forms.RadioButton();
			this.RB_QRZ_DateInterval_Ignore = new System.Windows.Forms.RadioButton();
			this.G_QSL_ReceivedDate = new System.Windows.Forms.GroupBox();
			this.RB_CurrentDate = new System.Windows.Forms.RadioButton();
			this.RB_QSO_Date = new System.Windows.Forms.RadioButton();
			this.G_LOTW_Select = new System.Windows.Forms.GroupBox();
			this.CK_LOTW_NotSent = new System.Windows.Forms.CheckBox();
			this.CK_LOTW_Queued = new System.Windows.Forms.CheckBox();
			this.B_Test = new System.Windows.Forms.Button();
			this.L_RadioService = new System.Windows.Forms.Label();
			this.G_QuickOptions = new System.Windows.Forms.GroupBox();
			this.G_ADIF_FormatOptions.SuspendLayout();
			this.G_TargetFormatOptions.SuspendLayout();
			this.G_TimeTolerance.SuspendLayout();
			this.G_QRZ_Update.SuspendLayout();
			this.G_StationInfo.SuspendLayout();
			this.G_Options.SuspendLayout();
			this.G_TargetMergeOptions.SuspendLayout();
			this.MS_Main.SuspendLayout();
			this.G_QRZ_DateInterval.SuspendLayout();
			this.G_QSL_ReceivedDate.SuspendLayout();
			this.G_LOTW_Select.SuspendLayout();
			this.G_QuickOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// DT_StartDate
			// 
			this.DT_StartDate.Location = new System.Drawing.Point(71, 32);
			this.DT_StartDate.Name = "DT_StartDate";
			this.DT_StartDate.Size = new System.Drawing.Size(196, 20);
			this.DT_StartDate.TabIndex = 0;
			this.toolTip2.SetToolTip(this.DT_StartDate, "(Log Database Record Selection)");
			this.toolTip1.SetToolTip(this.DT_StartDate, "Start Date");
			// 
			// DT_EndDate
			// 
			this.DT_EndDate.Location = new System.Drawing.Point(71, 58);
			this.DT_EndDate.Name = "DT_EndDate";
			this.DT_EndDate.Size = new System.Drawing.Size(196, 20);
			this.DT_EndDate.TabIndex = 1;
			this.toolTip2.SetToolTip(this.DT_EndDate, "(Log Database Record Selection)");
			this.toolTip1.SetToolTip(this.DT_EndDate, "End Date");
			// 
			// T_StationCallsign
			// 
			this.T_StationCallsign.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.T_StationCallsign.Location = new System.Drawing.Point(98, 88);
			this.T_StationCallsign.Name = "T_StationCallsign";
			this.T_StationCallsign.Size = new System.Drawing.Size(100, 20);
			this.T_StationCallsign.TabIndex = 2;
			this.toolTip2.SetToolTip(this.T_StationCallsign, "(Log Database Record Selection)");
			this.toolTip1.SetToolTip(this.T_StationCallsign, "Logging Station Callsign");
			this.T_StationCallsign.KeyUp += new System.Windows.Forms.KeyEventHandler(this.T_StationCallsign_KeyUp);
			this.T_StationCallsign.Leave += new System.EventHandler(this.T_StationCallsign_Leave);
			// 
			// L_StartDate
			// 
			this.L_StartDate.AutoSize = true;
			this.L_StartDate.Location = new System.Drawing.Point(10, 36);
			this.L_StartDate.Name = "L_StartDate";
			this.L_StartDate.Size = new System.Drawing.Size(58, 13);
			this.L_StartDate.TabIndex = 4;
			this.L_StartDate.Text = "Start Date:";
			// 
			// L_EndDate
			// 
			this.L_EndDate.AutoSize = true;
			this.L_EndDate.Location = new System.Drawing.Point(10, 62);
			this.L_EndDate.Name = "L_EndDate";
			this.L_EndDate.Size = new System.Drawing.Size(55, 13);
			this.L_EndDate.TabIndex = 5;
			this.L_EndDate.Text = "End Date:";
			// 
			// L_StationCallsign
			// 
			this.L_StationCallsign.AutoSize = true;
			this.L_StationCallsign.Location = new System.Drawing.Point(10, 91);
			this.L_StationCallsign.Name = "L_StationCallsign";
			this.L_StationCallsign.Size = new System.Drawing.Size(82, 13);
			this.L_StationCallsign.TabIndex = 6;
			this.L_StationCallsign.Text = "Station Callsign:";
			// 
			// B_ExportADIF
			// 
			this.B_ExportADIF.Location = new System.Drawing.Point(81, 116);
			this.B_ExportADIF.Name = "B_ExportADIF";
			this.B_ExportADIF.Size = new System.Drawing.Size(63, 54);
			this.B_ExportADIF.TabIndex = 10;
			this.B_ExportADIF.Text = "Export ADIF";
			this.toolTip1.SetToolTip(this.B_ExportADIF, "Export ADIF");
			this.toolTip2.SetToolTip(this.B_ExportADIF, "See ADIF Export Options");
			this.B_ExportADIF.UseVisualStyleBackColor = true;
			this.B_ExportADIF.Click += new System.EventHandler(this.B_ExportADIF_Click);
			// 
			// B_CombineLogs
			// 
			this.B_CombineLogs.Location = new System.Drawing.Point(12, 116);
			this.B_CombineLogs.Name = "B_CombineLogs";
			this.B_CombineLogs.Size = new System.Drawing.Size(63, 54);
			this.B_CombineLogs.TabIndex = 9;
			this.B_CombineLogs.Text = "Combine Logs";
			this.toolTip1.SetToolTip(this.B_CombineLogs, "Combine Logs");
			this.toolTip2.SetToolTip(this.B_CombineLogs, "List of Source Logs Selected Using File Open Dialog");
			this.B_CombineLogs.UseVisualStyleBackColor = true;
			this.B_CombineLogs.Click += new System.EventHandler(this.B_CombineLogs_Click);
			// 
			// L_Display
			// 
			this.L_Display.AutoSize = true;
			this.L_Display.Location = new System.Drawing.Point(10, 447);
			this.L_Display.Name = "L_Display";
			this.L_Display.Size = new System.Drawing.Size(44, 13);
			this.L_Display.TabIndex = 19;
			this.L_Display.Text = "Display:";
			// 
			// T_Display
			// 
			this.T_Display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.T_Display.Location = new System.Drawing.Point(12, 462);
			this.T_Display.Multiline = true;
			this.T_Display.Name = "T_Display";
			this.T_Display.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.T_Display.Size = new System.Drawing.Size(646, 125);
			this.T_Display.TabIndex = 7;
			this.toolTip1.SetToolTip(this.T_Display, "Display Window");
			// 
			// B_DefaultDates
			// 
			this.B_DefaultDates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_DefaultDates.Location = new System.Drawing.Point(8, 35);
			this.B_DefaultDates.Name = "B_DefaultDates";
			this.B_DefaultDates.Size = new System.Drawing.Size(76, 39);
			this.B_DefaultDates.TabIndex = 7;
			this.B_DefaultDates.Text = "ALL Dates";
			this.toolTip1.SetToolTip(this.B_DefaultDates, "Select All Dates");
			this.toolTip2.SetToolTip(this.B_DefaultDates, "Year 1900 - Year 2100");
			this.B_DefaultDates.UseVisualStyleBackColor = true;
			this.B_DefaultDates.Click += new System.EventHandler(this.B_DefaultDates_Click);
			// 
			// G_ADIF_FormatOptions
			// 
			this.G_ADIF_FormatOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_ADIF_FormatOptions.Controls.Add(this.RB_ADX);
			this.G_ADIF_FormatOptions.Controls.Add(this.RB_ADIF_3);
			this.G_ADIF_FormatOptions.Controls.Add(this.RB_ADIF_2);
			this.G_ADIF_FormatOptions.Controls.Add(this.RB_ADIF_LOTW);
			this.G_ADIF_FormatOptions.Controls.Add(this.RB_ADIF_Native);
			this.G_ADIF_FormatOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_ADIF_FormatOptions.Location = new System.Drawing.Point(529, 8);
			this.G_ADIF_FormatOptions.Name = "G_ADIF_FormatOptions";
			this.G_ADIF_FormatOptions.Size = new System.Drawing.Size(137, 96);
			this.G_ADIF_FormatOptions.TabIndex = 23;
			this.G_ADIF_FormatOptions.TabStop = false;
			this.G_ADIF_FormatOptions.Text = "ADIF Format Options";
			this.toolTip1.SetToolTip(this.G_ADIF_FormatOptions, "ADIF format options");
			// 
			// RB_ADX
			// 
			this.RB_ADX.AutoSize = true;
			this.RB_ADX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_ADX.Location = new System.Drawing.Point(7, 72);
			this.RB_ADX.Name = "RB_ADX";
			this.RB_ADX.Size = new System.Drawing.Size(77, 17);
			this.RB_ADX.TabIndex = 4;
			this.RB_ADX.TabStop = true;
			this.RB_ADX.Text = "ADX: 3.0.4";
			this.toolTip1.SetToolTip(this.RB_ADX, "ADX 3.0.4");
			this.toolTip2.SetToolTip(this.RB_ADX, "Not Yet Implemented !");
			this.RB_ADX.UseVisualStyleBackColor = true;
			// 
			// RB_ADIF_3
			// 
			this.RB_ADIF_3.AutoSize = true;
			this.RB_ADIF_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_ADIF_3.Location = new System.Drawing.Point(7, 57);
			this.RB_ADIF_3.Name = "RB_ADIF_3";
			this.RB_ADIF_3.Size = new System.Drawing.Size(79, 17);
			this.RB_ADIF_3.TabIndex = 3;
			this.RB_ADIF_3.TabStop = true;
			this.RB_ADIF_3.Text = "ADIF: 3.0.4";
			this.toolTip1.SetToolTip(this.RB_ADIF_3, "ADIF 3.0.4");
			this.RB_ADIF_3.UseVisualStyleBackColor = true;
			// 
			// RB_ADIF_2
			// 
			this.RB_ADIF_2.AutoSize = true;
			this.RB_ADIF_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_ADIF_2.Location = new System.Drawing.Point(7, 42);
			this.RB_ADIF_2.Name = "RB_ADIF_2";
			this.RB_ADIF_2.Size = new System.Drawing.Size(79, 17);
			this.RB_ADIF_2.TabIndex = 2;
			this.RB_ADIF_2.TabStop = true;
			this.RB_ADIF_2.Text = "ADIF: 2.2.7";
			this.toolTip1.SetToolTip(this.RB_ADIF_2, "ADIF 2.2.7");
			this.RB_ADIF_2.UseVisualStyleBackColor = true;
			// 
			// RB_ADIF_LOTW
			// 
			this.RB_ADIF_LOTW.AutoSize = true;
			this.RB_ADIF_LOTW.Checked = true;
			this.RB_ADIF_LOTW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_ADIF_LOTW.Location = new System.Drawing.Point(7, 27);
			this.RB_ADIF_LOTW.Name = "RB_ADIF_LOTW";
			this.RB_ADIF_LOTW.Size = new System.Drawing.Size(85, 17);
			this.RB_ADIF_LOTW.TabIndex = 1;
			this.RB_ADIF_LOTW.TabStop = true;
			this.RB_ADIF_LOTW.Text = "ADIF: LoTW";
			this.toolTip1.SetToolTip(this.RB_ADIF_LOTW, "LoTW Upload ADIF");
			this.RB_ADIF_LOTW.UseVisualStyleBackColor = true;
			// 
			// RB_ADIF_Native
			// 
			this.RB_ADIF_Native.AutoSize = true;
			this.RB_ADIF_Native.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_ADIF_Native.Location = new System.Drawing.Point(7, 12);
			this.RB_ADIF_Native.Name = "RB_ADIF_Native";
			this.RB_ADIF_Native.Size = new System.Drawing.Size(86, 17);
			this.RB_ADIF_Native.TabIndex = 0;
			this.RB_ADIF_Native.TabStop = true;
			this.RB_ADIF_Native.Text = "ADIF: Native";
			this.toolTip1.SetToolTip(this.RB_ADIF_Native, "ADIF native");
			this.RB_ADIF_Native.UseVisualStyleBackColor = true;
			// 
			// G_TargetFormatOptions
			// 
			this.G_TargetFormatOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_TargetFormatOptions.Controls.Add(this.RB_LOG_DXLAB);
			this.G_TargetFormatOptions.Controls.Add(this.RB_LOG_HRD5);
			this.G_TargetFormatOptions.Controls.Add(this.RB_LOG_PRIRENIA);
			this.G_TargetFormatOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_TargetFormatOptions.Location = new System.Drawing.Point(529, 224);
			this.G_TargetFormatOptions.Name = "G_TargetFormatOptions";
			this.G_TargetFormatOptions.Size = new System.Drawing.Size(137, 63);
			this.G_TargetFormatOptions.TabIndex = 24;
			this.G_TargetFormatOptions.TabStop = false;
			this.G_TargetFormatOptions.Text = "Target Format Options";
			this.toolTip1.SetToolTip(this.G_TargetFormatOptions, "Target Log Database Format");
			// 
			// RB_LOG_DXLAB
			// 
			this.RB_LOG_DXLAB.AutoSize = true;
			this.RB_LOG_DXLAB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_LOG_DXLAB.Location = new System.Drawing.Point(7, 42);
			this.RB_LOG_DXLAB.Name = "RB_LOG_DXLAB";
			this.RB_LOG_DXLAB.Size = new System.Drawing.Size(60, 17);
			this.RB_LOG_DXLAB.TabIndex = 2;
			this.RB_LOG_DXLAB.TabStop = true;
			this.RB_LOG_DXLAB.Text = "DXLAB";
			this.toolTip1.SetToolTip(this.RB_LOG_DXLAB, "DXLAB Format");
			this.toolTip2.SetToolTip(this.RB_LOG_DXLAB, "Future Feature");
			this.RB_LOG_DXLAB.UseVisualStyleBackColor = true;
			// 
			// RB_LOG_HRD5
			// 
			this.RB_LOG_HRD5.AutoSize = true;
			this.RB_LOG_HRD5.Checked = true;
			this.RB_LOG_HRD5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_LOG_HRD5.Location = new System.Drawing.Point(7, 28);
			this.RB_LOG_HRD5.Name = "RB_LOG_HRD5";
			this.RB_LOG_HRD5.Size = new System.Drawing.Size(55, 17);
			this.RB_LOG_HRD5.TabIndex = 1;
			this.RB_LOG_HRD5.TabStop = true;
			this.RB_LOG_HRD5.Text = "HRD5";
			this.toolTip1.SetToolTip(this.RB_LOG_HRD5, "HRD5 Format");
			this.toolTip2.SetToolTip(this.RB_LOG_HRD5, "Currently the ONLY Option");
			this.RB_LOG_HRD5.UseVisualStyleBackColor = true;
			// 
			// RB_LOG_PRIRENIA
			// 
			this.RB_LOG_PRIRENIA.AutoSize = true;
			this.RB_LOG_PRIRENIA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_LOG_PRIRENIA.Location = new System.Drawing.Point(7, 13);
			this.RB_LOG_PRIRENIA.Name = "RB_LOG_PRIRENIA";
			this.RB_LOG_PRIRENIA.Size = new System.Drawing.Size(57, 17);
			this.RB_LOG_PRIRENIA.TabIndex = 0;
			this.RB_LOG_PRIRENIA.TabStop = true;
			this.RB_LOG_PRIRENIA.Text = "PRIRENIA";
			this.toolTip1.SetToolTip(this.RB_LOG_PRIRENIA, "PRIRENIA Format");
			this.toolTip2.SetToolTip(this.RB_LOG_PRIRENIA, "Future Feature");
			this.RB_LOG_PRIRENIA.UseVisualStyleBackColor = true;
			// 
			// G_TimeTolerance
			// 
			this.G_TimeTolerance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_TimeTolerance.Controls.Add(this.RB_NarrowTimeTolerance);
			this.G_TimeTolerance.Controls.Add(this.RB_MediumTimeTolerance);
			this.G_TimeTolerance.Controls.Add(this.RB_WideTimeTolerance);
			this.G_TimeTolerance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_TimeTolerance.Location = new System.Drawing.Point(529, 307);
			this.G_TimeTolerance.Name = "G_TimeTolerance";
			this.G_TimeTolerance.Size = new System.Drawing.Size(137, 59);
			this.G_TimeTolerance.TabIndex = 25;
			this.G_TimeTolerance.TabStop = false;
			this.G_TimeTolerance.Text = "Time Tolerance";
			this.toolTip1.SetToolTip(this.G_TimeTolerance, "Time Tolerance Options");
			// 
			// RB_NarrowTimeTolerance
			// 
			this.RB_NarrowTimeTolerance.AutoSize = true;
			this.RB_NarrowTimeTolerance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_NarrowTimeTolerance.Location = new System.Drawing.Point(7, 42);
			this.RB_NarrowTimeTolerance.Name = "RB_NarrowTimeTolerance";
			this.RB_NarrowTimeTolerance.Size = new System.Drawing.Size(94, 17);
			this.RB_NarrowTimeTolerance.TabIndex = 2;
			this.RB_NarrowTimeTolerance.TabStop = true;
			this.RB_NarrowTimeTolerance.Text = "Narrow (5 Min)";
			this.toolTip1.SetToolTip(this.RB_NarrowTimeTolerance, "Narrow (5 Min)");
			this.toolTip2.SetToolTip(this.RB_NarrowTimeTolerance, "Contest Criteria");
			this.RB_NarrowTimeTolerance.UseVisualStyleBackColor = true;
			// 
			// RB_MediumTimeTolerance
			// 
			this.RB_MediumTimeTolerance.AutoSize = true;
			this.RB_MediumTimeTolerance.Checked = true;
			this.RB_MediumTimeTolerance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_MediumTimeTolerance.Location = new System.Drawing.Point(7, 27);
			this.RB_MediumTimeTolerance.Name = "RB_MediumTimeTolerance";
			this.RB_MediumTimeTolerance.Size = new System.Drawing.Size(91, 17);
			this.RB_MediumTimeTolerance.TabIndex = 1;
			this.RB_MediumTimeTolerance.TabStop = true;
			this.RB_MediumTimeTolerance.Text = "Medium (1 Hr)";
			this.toolTip1.SetToolTip(this.RB_MediumTimeTolerance, "Medium (1 Hr)");
			this.toolTip2.SetToolTip(this.RB_MediumTimeTolerance, "LoTW Criteria");
			this.RB_MediumTimeTolerance.UseVisualStyleBackColor = true;
			// 
			// RB_WideTimeTolerance
			// 
			this.RB_WideTimeTolerance.AutoSize = true;
			this.RB_WideTimeTolerance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_WideTimeTolerance.Location = new System.Drawing.Point(7, 12);
			this.RB_WideTimeTolerance.Name = "RB_WideTimeTolerance";
			this.RB_WideTimeTolerance.Size = new System.Drawing.Size(85, 17);
			this.RB_WideTimeTolerance.TabIndex = 0;
			this.RB_WideTimeTolerance.TabStop = true;
			this.RB_WideTimeTolerance.Text = "Wide (12 Hr)";
			this.toolTip1.SetToolTip(this.RB_WideTimeTolerance, "Wide (12 hr)");
			this.RB_WideTimeTolerance.UseVisualStyleBackColor = true;
			// 
			// B_SelectStationConfig
			// 
			this.B_SelectStationConfig.Location = new System.Drawing.Point(12, 176);
			this.B_SelectStationConfig.Name = "B_SelectStationConfig";
			this.B_SelectStationConfig.Size = new System.Drawing.Size(63, 54);
			this.B_SelectStationConfig.TabIndex = 6;
			this.B_SelectStationConfig.Text = "Select Station Config";
			this.toolTip1.SetToolTip(this.B_SelectStationConfig, "Select Station Config File");
			this.B_SelectStationConfig.UseVisualStyleBackColor = true;
			this.B_SelectStationConfig.Visible = false;
			this.B_SelectStationConfig.Click += new System.EventHandler(this.B_SelectStationConfig_Click);
			// 
			// B_SelectSchemaConfig
			// 
			this.B_SelectSchemaConfig.Location = new System.Drawing.Point(81, 176);
			this.B_SelectSchemaConfig.Name = "B_SelectSchemaConfig";
			this.B_SelectSchemaConfig.Size = new System.Drawing.Size(63, 54);
			this.B_SelectSchemaConfig.TabIndex = 5;
			this.B_SelectSchemaConfig.Text = "Select Schema Config";
			this.toolTip1.SetToolTip(this.B_SelectSchemaConfig, "Select Schema Config File");
			this.B_SelectSchemaConfig.UseVisualStyleBackColor = true;
			this.B_SelectSchemaConfig.Visible = false;
			this.B_SelectSchemaConfig.Click += new System.EventHandler(this.B_SelectSchemaConfig_Click);
			// 
			// L_Progress
			// 
			this.L_Progress.AutoSize = true;
			this.L_Progress.Location = new System.Drawing.Point(10, 235);
			this.L_Progress.Name = "L_Progress";
			this.L_Progress.Size = new System.Drawing.Size(51, 13);
			this.L_Progress.TabIndex = 32;
			this.L_Progress.Text = "Progress:";
			this.toolTip1.SetToolTip(this.L_Progress, "Processing Progress");
			// 
			// L_Rate
			// 
			this.L_Rate.AutoSize = true;
			this.L_Rate.Location = new System.Drawing.Point(10, 252);
			this.L_Rate.Name = "L_Rate";
			this.L_Rate.Size = new System.Drawing.Size(33, 13);
			this.L_Rate.TabIndex = 33;
			this.L_Rate.Text = "Rate:";
			this.toolTip1.SetToolTip(this.L_Rate, "Processing Rate");
			// 
			// T_StationRigOverride
			// 
			this.T_StationRigOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.T_StationRigOverride.Location = new System.Drawing.Point(13, 424);
			this.T_StationRigOverride.Multiline = true;
			this.T_StationRigOverride.Name = "T_StationRigOverride";
			this.T_StationRigOverride.Size = new System.Drawing.Size(645, 20);
			this.T_StationRigOverride.TabIndex = 38;
			this.toolTip2.SetToolTip(this.T_StationRigOverride, "Override Info from Station Information Database");
			this.toolTip1.SetToolTip(this.T_StationRigOverride, "Rig Override");
			// 
			// L_Target
			// 
			this.L_Target.AutoSize = true;
			this.L_Target.Location = new System.Drawing.Point(10, 275);
			this.L_Target.Name = "L_Target";
			this.L_Target.Size = new System.Drawing.Size(41, 13);
			this.L_Target.TabIndex = 26;
			this.L_Target.Text = "Target:";
			this.toolTip1.SetToolTip(this.L_Target, "Target Log Filename");
			// 
			// L_Source
			// 
			this.L_Source.AutoSize = true;
			this.L_Source.Location = new System.Drawing.Point(10, 292);
			this.L_Source.Name = "L_Source";
			this.L_Source.Size = new System.Drawing.Size(44, 13);
			this.L_Source.TabIndex = 27;
			this.L_Source.Text = "Source:";
			this.toolTip1.SetToolTip(this.L_Source, "Source Log Filename");
			// 
			// L_Journal
			// 
			this.L_Journal.AutoSize = true;
			this.L_Journal.Location = new System.Drawing.Point(10, 309);
			this.L_Journal.Name = "L_Journal";
			this.L_Journal.Size = new System.Drawing.Size(44, 13);
			this.L_Journal.TabIndex = 31;
			this.L_Journal.Text = "Journal:";
			this.toolTip1.SetToolTip(this.L_Journal, "Journal Filename");
			// 
			// B_ViewJournal
			// 
			this.B_ViewJournal.Location = new System.Drawing.Point(150, 116);
			this.B_ViewJournal.Name = "B_ViewJournal";
			this.B_ViewJournal.Size = new System.Drawing.Size(63, 54);
			this.B_ViewJournal.TabIndex = 34;
			this.B_ViewJournal.Text = "View Journal";
			this.toolTip1.SetToolTip(this.B_ViewJournal, "View Journal");
			this.toolTip2.SetToolTip(this.B_ViewJournal, "View with NotePad");
			this.B_ViewJournal.UseVisualStyleBackColor = true;
			this.B_ViewJournal.Click += new System.EventHandler(this.B_ViewJournal_Click);
			// 
			// G_QRZ_Update
			// 
			this.G_QRZ_Update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_QRZ_Update.Controls.Add(this.RB_QRZ_Override);
			this.G_QRZ_Update.Controls.Add(this.RB_QRZ_Update);
			this.G_QRZ_Update.Controls.Add(this.RB_QRZ_Fill);
			this.G_QRZ_Update.Controls.Add(this.RB_QRZ_NoUpdate);
			this.G_QRZ_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_QRZ_Update.Location = new System.Drawing.Point(387, 141);
			this.G_QRZ_Update.Name = "G_QRZ_Update";
			this.G_QRZ_Update.Size = new System.Drawing.Size(137, 81);
			this.G_QRZ_Update.TabIndex = 35;
			this.G_QRZ_Update.TabStop = false;
			this.G_QRZ_Update.Text = "QRZ.com";
			this.toolTip1.SetToolTip(this.G_QRZ_Update, "QRZ.com Options");
			// 
			// RB_QRZ_Override
			// 
			this.RB_QRZ_Override.AutoSize = true;
			this.RB_QRZ_Override.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_Override.Location = new System.Drawing.Point(6, 57);
			this.RB_QRZ_Override.Name = "RB_QRZ_Override";
			this.RB_QRZ_Override.Size = new System.Drawing.Size(65, 17);
			this.RB_QRZ_Override.TabIndex = 6;
			this.RB_QRZ_Override.Text = "Override";
			this.toolTip1.SetToolTip(this.RB_QRZ_Override, "Override target from source, blank or not");
			this.RB_QRZ_Override.UseVisualStyleBackColor = true;
			// 
			// RB_QRZ_Update
			// 
			this.RB_QRZ_Update.AutoSize = true;
			this.RB_QRZ_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_Update.Location = new System.Drawing.Point(6, 42);
			this.RB_QRZ_Update.Name = "RB_QRZ_Update";
			this.RB_QRZ_Update.Size = new System.Drawing.Size(60, 17);
			this.RB_QRZ_Update.TabIndex = 4;
			this.RB_QRZ_Update.Text = "Update";
			this.toolTip1.SetToolTip(this.RB_QRZ_Update, "Update info if available from source");
			this.RB_QRZ_Update.UseVisualStyleBackColor = true;
			// 
			// RB_QRZ_Fill
			// 
			this.RB_QRZ_Fill.AutoSize = true;
			this.RB_QRZ_Fill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_Fill.Location = new System.Drawing.Point(6, 27);
			this.RB_QRZ_Fill.Name = "RB_QRZ_Fill";
			this.RB_QRZ_Fill.Size = new System.Drawing.Size(37, 17);
			this.RB_QRZ_Fill.TabIndex = 3;
			this.RB_QRZ_Fill.Text = "Fill";
			this.toolTip1.SetToolTip(this.RB_QRZ_Fill, "Fill missing info in target if available in source");
			this.RB_QRZ_Fill.UseVisualStyleBackColor = true;
			// 
			// RB_QRZ_NoUpdate
			// 
			this.RB_QRZ_NoUpdate.AutoSize = true;
			this.RB_QRZ_NoUpdate.Checked = true;
			this.RB_QRZ_NoUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_NoUpdate.Location = new System.Drawing.Point(6, 12);
			this.RB_QRZ_NoUpdate.Name = "RB_QRZ_NoUpdate";
			this.RB_QRZ_NoUpdate.Size = new System.Drawing.Size(77, 17);
			this.RB_QRZ_NoUpdate.TabIndex = 2;
			this.RB_QRZ_NoUpdate.TabStop = true;
			this.RB_QRZ_NoUpdate.Text = "No Update";
			this.toolTip1.SetToolTip(this.RB_QRZ_NoUpdate, "No Update to target");
			this.RB_QRZ_NoUpdate.UseVisualStyleBackColor = true;
			// 
			// G_StationInfo
			// 
			this.G_StationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_StationInfo.Controls.Add(this.RB_STN_Override);
			this.G_StationInfo.Controls.Add(this.RB_STN_Update);
			this.G_StationInfo.Controls.Add(this.RB_STN_Fill);
			this.G_StationInfo.Controls.Add(this.RB_STN_NoUpdate);
			this.G_StationInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_StationInfo.Location = new System.Drawing.Point(387, 224);
			this.G_StationInfo.Name = "G_StationInfo";
			this.G_StationInfo.Size = new System.Drawing.Size(137, 77);
			this.G_StationInfo.TabIndex = 36;
			this.G_StationInfo.TabStop = false;
			this.G_StationInfo.Text = "Station Information";
			this.toolTip1.SetToolTip(this.G_StationInfo, "Station Information Options");
			// 
			// RB_STN_Override
			// 
			this.RB_STN_Override.AutoSize = true;
			this.RB_STN_Override.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_STN_Override.Location = new System.Drawing.Point(6, 57);
			this.RB_STN_Override.Name = "RB_STN_Override";
			this.RB_STN_Override.Size = new System.Drawing.Size(65, 17);
			this.RB_STN_Override.TabIndex = 5;
			this.RB_STN_Override.Text = "Override";
			this.toolTip1.SetToolTip(this.RB_STN_Override, "Override target from source, blank or not");
			this.RB_STN_Override.UseVisualStyleBackColor = true;
			// 
			// RB_STN_Update
			// 
			this.RB_STN_Update.AutoSize = true;
			this.RB_STN_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_STN_Update.Location = new System.Drawing.Point(6, 42);
			this.RB_STN_Update.Name = "RB_STN_Update";
			this.RB_STN_Update.Size = new System.Drawing.Size(60, 17);
			this.RB_STN_Update.TabIndex = 4;
			this.RB_STN_Update.Text = "Update";
			this.toolTip1.SetToolTip(this.RB_STN_Update, "Update info if available from source");
			this.RB_STN_Update.UseVisualStyleBackColor = true;
			// 
			// RB_STN_Fill
			// 
			this.RB_STN_Fill.AutoSize = true;
			this.RB_STN_Fill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_STN_Fill.Location = new System.Drawing.Point(6, 27);
			this.RB_STN_Fill.Name = "RB_STN_Fill";
			this.RB_STN_Fill.Size = new System.Drawing.Size(37, 17);
			this.RB_STN_Fill.TabIndex = 3;
			this.RB_STN_Fill.Text = "Fill";
			this.toolTip1.SetToolTip(this.RB_STN_Fill, "Fill missing info in target if available in source");
			this.RB_STN_Fill.UseVisualStyleBackColor = true;
			// 
			// RB_STN_NoUpdate
			// 
			this.RB_STN_NoUpdate.AutoSize = true;
			this.RB_STN_NoUpdate.Checked = true;
			this.RB_STN_NoUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_STN_NoUpdate.Location = new System.Drawing.Point(6, 12);
			this.RB_STN_NoUpdate.Name = "RB_STN_NoUpdate";
			this.RB_STN_NoUpdate.Size = new System.Drawing.Size(77, 17);
			this.RB_STN_NoUpdate.TabIndex = 2;
			this.RB_STN_NoUpdate.TabStop = true;
			this.RB_STN_NoUpdate.Text = "No Update";
			this.toolTip1.SetToolTip(this.RB_STN_NoUpdate, "No Update to target");
			this.RB_STN_NoUpdate.UseVisualStyleBackColor = true;
			// 
			// G_Options
			// 
			this.G_Options.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_Options.Controls.Add(this.CK_MarkAsSent);
			this.G_Options.Controls.Add(this.CK_MarkAsReceived);
			this.G_Options.Controls.Add(this.CK_LOTW_QSLS);
			this.G_Options.Controls.Add(this.CK_QSL_Cards);
			this.G_Options.Controls.Add(this.CK_CorrectTimeOff);
			this.G_Options.Controls.Add(this.CK_CorrectMode);
			this.G_Options.Controls.Add(this.CK_CorrectCounties);
			this.G_Options.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_Options.Location = new System.Drawing.Point(387, 8);
			this.G_Options.Name = "G_Options";
			this.G_Options.Size = new System.Drawing.Size(137, 127);
			this.G_Options.TabIndex = 37;
			this.G_Options.TabStop = false;
			this.G_Options.Text = "Options";
			this.toolTip1.SetToolTip(this.G_Options, "Processing Options");
			// 
			// CK_MarkAsSent
			// 
			this.CK_MarkAsSent.AutoSize = true;
			this.CK_MarkAsSent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_MarkAsSent.Location = new System.Drawing.Point(7, 104);
			this.CK_MarkAsSent.Name = "CK_MarkAsSent";
			this.CK_MarkAsSent.Size = new System.Drawing.Size(90, 17);
			this.CK_MarkAsSent.TabIndex = 6;
			this.CK_MarkAsSent.Text = "Mark As Sent";
			this.CK_MarkAsSent.UseVisualStyleBackColor = true;
			// 
			// CK_MarkAsReceived
			// 
			this.CK_MarkAsReceived.AutoSize = true;
			this.CK_MarkAsReceived.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_MarkAsReceived.Location = new System.Drawing.Point(7, 89);
			this.CK_MarkAsReceived.Name = "CK_MarkAsReceived";
			this.CK_MarkAsReceived.Size = new System.Drawing.Size(114, 17);
			this.CK_MarkAsReceived.TabIndex = 5;
			this.CK_MarkAsReceived.Text = "Mark As Received";
			this.CK_MarkAsReceived.UseVisualStyleBackColor = true;
			// 
			// CK_LOTW_QSLS
			// 
			this.CK_LOTW_QSLS.AutoSize = true;
			this.CK_LOTW_QSLS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_LOTW_QSLS.Location = new System.Drawing.Point(7, 74);
			this.CK_LOTW_QSLS.Name = "CK_LOTW_QSLS";
			this.CK_LOTW_QSLS.Size = new System.Drawing.Size(85, 17);
			this.CK_LOTW_QSLS.TabIndex = 4;
			this.CK_LOTW_QSLS.Text = "LoTW QSLs";
			this.toolTip1.SetToolTip(this.CK_LOTW_QSLS, "Update LoTW QSL Status");
			this.CK_LOTW_QSLS.UseVisualStyleBackColor = true;
			// 
			// CK_QSL_Cards
			// 
			this.CK_QSL_Cards.AutoSize = true;
			this.CK_QSL_Cards.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_QSL_Cards.Location = new System.Drawing.Point(7, 59);
			this.CK_QSL_Cards.Name = "CK_QSL_Cards";
			this.CK_QSL_Cards.Size = new System.Drawing.Size(77, 17);
			this.CK_QSL_Cards.TabIndex = 3;
			this.CK_QSL_Cards.Text = "QSL Cards";
			this.toolTip1.SetToolTip(this.CK_QSL_Cards, "Update QSL Card Status");
			this.CK_QSL_Cards.UseVisualStyleBackColor = true;
			// 
			// CK_CorrectTimeOff
			// 
			this.CK_CorrectTimeOff.AutoSize = true;
			this.CK_CorrectTimeOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_CorrectTimeOff.Location = new System.Drawing.Point(7, 44);
			this.CK_CorrectTimeOff.Name = "CK_CorrectTimeOff";
			this.CK_CorrectTimeOff.Size = new System.Drawing.Size(109, 17);
			this.CK_CorrectTimeOff.TabIndex = 2;
			this.CK_CorrectTimeOff.Text = "Correct Time OFF";
			this.toolTip1.SetToolTip(this.CK_CorrectTimeOff, "Correct Time Off if missing");
			this.CK_CorrectTimeOff.UseVisualStyleBackColor = true;
			// 
			// CK_CorrectMode
			// 
			this.CK_CorrectMode.AutoSize = true;
			this.CK_CorrectMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_CorrectMode.Location = new System.Drawing.Point(7, 13);
			this.CK_CorrectMode.Name = "CK_CorrectMode";
			this.CK_CorrectMode.Size = new System.Drawing.Size(90, 17);
			this.CK_CorrectMode.TabIndex = 1;
			this.CK_CorrectMode.Text = "Correct Mode";
			this.toolTip1.SetToolTip(this.CK_CorrectMode, "Correct the Mode");
			this.CK_CorrectMode.UseVisualStyleBackColor = true;
			// 
			// CK_CorrectCounties
			// 
			this.CK_CorrectCounties.AutoSize = true;
			this.CK_CorrectCounties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CK_CorrectCounties.Location = new System.Drawing.Point(7, 29);
			this.CK_CorrectCounties.Name = "CK_CorrectCounties";
			this.CK_CorrectCounties.Size = new System.Drawing.Size(104, 17);
			this.CK_CorrectCounties.TabIndex = 0;
			this.CK_CorrectCounties.Text = "Correct Counties";
			this.toolTip1.SetToolTip(this.CK_CorrectCounties, "Correct the County Format");
			this.toolTip2.SetToolTip(this.CK_CorrectCounties, "Use ST,County format");
			this.CK_CorrectCounties.UseVisualStyleBackColor = true;
			// 
			// RB_TargetMerge
			// 
			this.RB_TargetMerge.AutoSize = true;
			this.RB_TargetMerge.Checked = true;
			this.RB_TargetMerge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_TargetMerge.Location = new System.Drawing.Point(7, 61);
			this.RB_TargetMerge.Name = "RB_TargetMerge";
			this.RB_TargetMerge.Size = new System.Drawing.Size(55, 17);
			this.RB_TargetMerge.TabIndex = 3;
			this.RB_TargetMerge.TabStop = true;
			this.RB_TargetMerge.Text = "Merge";
			this.toolTip1.SetToolTip(this.RB_TargetMerge, "Merge Source Logs");
			this.toolTip2.SetToolTip(this.RB_TargetMerge, "Check for QSO Matches");
			this.RB_TargetMerge.UseVisualStyleBackColor = true;
			// 
			// RB_TargetAppend
			// 
			this.RB_TargetAppend.AutoSize = true;
			this.RB_TargetAppend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_TargetAppend.Location = new System.Drawing.Point(7, 46);
			this.RB_TargetAppend.Name = "RB_TargetAppend";
			this.RB_TargetAppend.Size = new System.Drawing.Size(62, 17);
			this.RB_TargetAppend.TabIndex = 2;
			this.RB_TargetAppend.Text = "Append";
			this.toolTip1.SetToolTip(this.RB_TargetAppend, "Append Source Logs");
			this.toolTip2.SetToolTip(this.RB_TargetAppend, "Do NOT Check for QSO Matches");
			this.RB_TargetAppend.UseVisualStyleBackColor = true;
			// 
			// RB_TargetClear
			// 
			this.RB_TargetClear.AutoSize = true;
			this.RB_TargetClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_TargetClear.Location = new System.Drawing.Point(7, 30);
			this.RB_TargetClear.Name = "RB_TargetClear";
			this.RB_TargetClear.Size = new System.Drawing.Size(49, 17);
			this.RB_TargetClear.TabIndex = 1;
			this.RB_TargetClear.Text = "Clear";
			this.toolTip1.SetToolTip(this.RB_TargetClear, "Clear Target Log Database");
			this.toolTip2.SetToolTip(this.RB_TargetClear, "Delete and Create New");
			this.RB_TargetClear.UseVisualStyleBackColor = true;
			// 
			// RB_TargetCreate
			// 
			this.RB_TargetCreate.AutoSize = true;
			this.RB_TargetCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_TargetCreate.Location = new System.Drawing.Point(7, 14);
			this.RB_TargetCreate.Name = "RB_TargetCreate";
			this.RB_TargetCreate.Size = new System.Drawing.Size(56, 17);
			this.RB_TargetCreate.TabIndex = 0;
			this.RB_TargetCreate.Text = "Create";
			this.toolTip1.SetToolTip(this.RB_TargetCreate, "Create New Log Database");
			this.RB_TargetCreate.UseVisualStyleBackColor = true;
			// 
			// B_ClearOptions
			// 
			this.B_ClearOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_ClearOptions.Location = new System.Drawing.Point(8, 77);
			this.B_ClearOptions.Name = "B_ClearOptions";
			this.B_ClearOptions.Size = new System.Drawing.Size(76, 39);
			this.B_ClearOptions.TabIndex = 46;
			this.B_ClearOptions.Text = "Clear Options";
			this.toolTip1.SetToolTip(this.B_ClearOptions, "Select All Dates");
			this.toolTip2.SetToolTip(this.B_ClearOptions, "Year 1900 - Year 2100");
			this.B_ClearOptions.UseVisualStyleBackColor = true;
			this.B_ClearOptions.Click += new System.EventHandler(this.B_ClearOptions_Click);
			// 
			// toolTip2
			// 
			this.toolTip2.AutomaticDelay = 5000;
			this.toolTip2.IsBalloon = true;
			this.toolTip2.ToolTipTitle = "Details:";
			// 
			// G_TargetMergeOptions
			// 
			this.G_TargetMergeOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_TargetMergeOptions.Controls.Add(this.RB_TargetMerge);
			this.G_TargetMergeOptions.Controls.Add(this.RB_TargetAppend);
			this.G_TargetMergeOptions.Controls.Add(this.RB_TargetClear);
			this.G_TargetMergeOptions.Controls.Add(this.RB_TargetCreate);
			this.G_TargetMergeOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_TargetMergeOptions.Location = new System.Drawing.Point(529, 141);
			this.G_TargetMergeOptions.Name = "G_TargetMergeOptions";
			this.G_TargetMergeOptions.Size = new System.Drawing.Size(137, 81);
			this.G_TargetMergeOptions.TabIndex = 41;
			this.G_TargetMergeOptions.TabStop = false;
			this.G_TargetMergeOptions.Text = "Target Merge Options";
			this.toolTip2.SetToolTip(this.G_TargetMergeOptions, "Target Merge Options");
			// 
			// L_Rig
			// 
			this.L_Rig.AutoSize = true;
			this.L_Rig.Location = new System.Drawing.Point(10, 407);
			this.L_Rig.Name = "L_Rig";
			this.L_Rig.Size = new System.Drawing.Size(26, 13);
			this.L_Rig.TabIndex = 39;
			this.L_Rig.Text = "Rig:";
			// 
			// MS_Main
			// 
			this.MS_Main.Dock = System.Windows.Forms.DockStyle.None;
			this.MS_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MSI_Configure,
			this.MSI_Test});
			this.MS_Main.Location = new System.Drawing.Point(175, 0);
			this.MS_Main.Name = "MS_Main";
			this.MS_Main.Size = new System.Drawing.Size(121, 24);
			this.MS_Main.TabIndex = 40;
			this.MS_Main.Text = "Main Menu";
			// 
			// MSI_Configure
			// 
			this.MSI_Configure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MSI_Configure_EditConfigFile,
			this.MSI_Configure_ResetConfigFile,
			this.MSI_Configure_ARRL_LoTW_Login,
			this.MSI_Configure_QRZ_Login,
			this.MSI_Configure_Station,
			this.MSI_Configure_Emissions,
			this.MSI_Configure_Frequencies});
			this.MSI_Configure.Name = "MSI_Configure";
			this.MSI_Configure.Size = new System.Drawing.Size(72, 20);
			this.MSI_Configure.Text = "Configure";
			this.MSI_Configure.ToolTipText = "Configuration Menu";
			// 
			// MSI_Configure_EditConfigFile
			// 
			this.MSI_Configure_EditConfigFile.Name = "MSI_Configure_EditConfigFile";
			this.MSI_Configure_EditConfigFile.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_EditConfigFile.Text = "Edit Config File";
			this.MSI_Configure_EditConfigFile.ToolTipText = "Edit Configuration File";
			this.MSI_Configure_EditConfigFile.Click += new System.EventHandler(this.MSI_Configure_EditConfigFile_Click);
			// 
			// MSI_Configure_ResetConfigFile
			// 
			this.MSI_Configure_ResetConfigFile.Name = "MSI_Configure_ResetConfigFile";
			this.MSI_Configure_ResetConfigFile.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_ResetConfigFile.Text = "Reset Config File";
			this.MSI_Configure_ResetConfigFile.ToolTipText = "Reset Configuration File to Defaults";
			this.MSI_Configure_ResetConfigFile.Click += new System.EventHandler(this.MSI_Configure_ResetConfigFile_Click);
			// 
			// MSI_Configure_ARRL_LoTW_Login
			// 
			this.MSI_Configure_ARRL_LoTW_Login.Name = "MSI_Configure_ARRL_LoTW_Login";
			this.MSI_Configure_ARRL_LoTW_Login.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_ARRL_LoTW_Login.Text = "ARRL LoTW Login";
			this.MSI_Configure_ARRL_LoTW_Login.ToolTipText = "Configure ARRL LoTW UserID and Password";
			this.MSI_Configure_ARRL_LoTW_Login.Click += new System.EventHandler(this.MSI_Configure_ARRL_LoTW_Login_Click);
			// 
			// MSI_Configure_QRZ_Login
			// 
			this.MSI_Configure_QRZ_Login.Name = "MSI_Configure_QRZ_Login";
			this.MSI_Configure_QRZ_Login.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_QRZ_Login.Text = "QRZ Login";
			this.MSI_Configure_QRZ_Login.ToolTipText = "Configure QRZ.com UserID and Password";
			this.MSI_Configure_QRZ_Login.Click += new System.EventHandler(this.MSI_Configure_QRZ_Login_Click);
			// 
			// MSI_Configure_Station
			// 
			this.MSI_Configure_Station.Name = "MSI_Configure_Station";
			this.MSI_Configure_Station.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_Station.Text = "Station";
			this.MSI_Configure_Station.ToolTipText = "Edit Station Information Database";
			this.MSI_Configure_Station.Click += new System.EventHandler(this.MSI_Configure_Station_Click);
			// 
			// MSI_Configure_Emissions
			// 
			this.MSI_Configure_Emissions.Name = "MSI_Configure_Emissions";
			this.MSI_Configure_Emissions.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_Emissions.Text = "Emissions";
			this.MSI_Configure_Emissions.ToolTipText = "Edit Emission Mode Database";
			this.MSI_Configure_Emissions.Click += new System.EventHandler(this.MSI_Configure_Emissions_Click);
			// 
			// MSI_Configure_Frequencies
			// 
			this.MSI_Configure_Frequencies.Name = "MSI_Configure_Frequencies";
			this.MSI_Configure_Frequencies.Size = new System.Drawing.Size(169, 22);
			this.MSI_Configure_Frequencies.Text = "Frequencies";
			this.MSI_Configure_Frequencies.ToolTipText = "Edit Frequency Designator Database";
			this.MSI_Configure_Frequencies.Click += new System.EventHandler(this.MSI_Configure_Frequencies_Click);
			// 
			// MSI_Test
			// 
			this.MSI_Test.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MSI_Test_TestVariant,
			this.MSI_Test_TestVariantUpdate});
			this.MSI_Test.Name = "MSI_Test";
			this.MSI_Test.Size = new System.Drawing.Size(41, 20);
			this.MSI_Test.Text = "Test";
			// 
			// MSI_Test_TestVariant
			// 
			this.MSI_Test_TestVariant.Name = "MSI_Test_TestVariant";
			this.MSI_Test_TestVariant.Size = new System.Drawing.Size(177, 22);
			this.MSI_Test_TestVariant.Text = "Test Variant";
			this.MSI_Test_TestVariant.Click += new System.EventHandler(this.MSI_Test_TestVariant_Click);
			// 
			// MSI_Test_TestVariantUpdate
			// 
			this.MSI_Test_TestVariantUpdate.Name = "MSI_Test_TestVariantUpdate";
			this.MSI_Test_TestVariantUpdate.Size = new System.Drawing.Size(177, 22);
			this.MSI_Test_TestVariantUpdate.Text = "Test Variant Update";
			this.MSI_Test_TestVariantUpdate.Click += new System.EventHandler(this.MSI_Test_TestVariantUpdate_Click);
			// 
			// B_N1MM_Contest
			// 
			this.B_N1MM_Contest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_N1MM_Contest.Location = new System.Drawing.Point(8, 119);
			this.B_N1MM_Contest.Name = "B_N1MM_Contest";
			this.B_N1MM_Contest.Size = new System.Drawing.Size(76, 39);
			this.B_N1MM_Contest.TabIndex = 42;
			this.B_N1MM_Contest.Text = "N1MM Contest";
			this.B_N1MM_Contest.UseVisualStyleBackColor = true;
			this.B_N1MM_Contest.Click += new System.EventHandler(this.B_N1MM_Contest_Click);
			// 
			// B_QSL_Cards
			// 
			this.B_QSL_Cards.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_QSL_Cards.Location = new System.Drawing.Point(8, 160);
			this.B_QSL_Cards.Name = "B_QSL_Cards";
			this.B_QSL_Cards.Size = new System.Drawing.Size(76, 39);
			this.B_QSL_Cards.TabIndex = 43;
			this.B_QSL_Cards.Text = "QSL Cards";
			this.B_QSL_Cards.UseVisualStyleBackColor = true;
			this.B_QSL_Cards.Click += new System.EventHandler(this.B_QSL_Cards_Click);
			// 
			// B_LOTW_Download
			// 
			this.B_LOTW_Download.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_LOTW_Download.Location = new System.Drawing.Point(8, 201);
			this.B_LOTW_Download.Name = "B_LOTW_Download";
			this.B_LOTW_Download.Size = new System.Drawing.Size(76, 39);
			this.B_LOTW_Download.TabIndex = 44;
			this.B_LOTW_Download.Text = "LoTW Download";
			this.B_LOTW_Download.UseVisualStyleBackColor = true;
			this.B_LOTW_Download.Click += new System.EventHandler(this.B_LOTW_Download_Click);
			// 
			// B_LOTW_Upload
			// 
			this.B_LOTW_Upload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_LOTW_Upload.Location = new System.Drawing.Point(8, 242);
			this.B_LOTW_Upload.Name = "B_LOTW_Upload";
			this.B_LOTW_Upload.Size = new System.Drawing.Size(76, 39);
			this.B_LOTW_Upload.TabIndex = 45;
			this.B_LOTW_Upload.Text = "LoTW Upload";
			this.B_LOTW_Upload.UseVisualStyleBackColor = true;
			this.B_LOTW_Upload.Click += new System.EventHandler(this.B_LOTW_Upload_Click);
			// 
			// G_QRZ_DateInterval
			// 
			this.G_QRZ_DateInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_QRZ_DateInterval.Controls.Add(this.RB_QRZ_DateInterval_Enforce);
			this.G_QRZ_DateInterval.Controls.Add(this.RB_QRZ_DateInterval_Note);
			this.G_QRZ_DateInterval.Controls.Add(this.RB_QRZ_DateInterval_Ignore);
			this.G_QRZ_DateInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_QRZ_DateInterval.Location = new System.Drawing.Point(386, 307);
			this.G_QRZ_DateInterval.Name = "G_QRZ_DateInterval";
			this.G_QRZ_DateInterval.Size = new System.Drawing.Size(137, 59);
			this.G_QRZ_DateInterval.TabIndex = 47;
			this.G_QRZ_DateInterval.TabStop = false;
			this.G_QRZ_DateInterval.Text = "QRZ Date Interval";
			// 
			// RB_QRZ_DateInterval_Enforce
			// 
			this.RB_QRZ_DateInterval_Enforce.AutoSize = true;
			this.RB_QRZ_DateInterval_Enforce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_DateInterval_Enforce.Location = new System.Drawing.Point(10, 41);
			this.RB_QRZ_DateInterval_Enforce.Name = "RB_QRZ_DateInterval_Enforce";
			this.RB_QRZ_DateInterval_Enforce.Size = new System.Drawing.Size(62, 17);
			this.RB_QRZ_DateInterval_Enforce.TabIndex = 2;
			this.RB_QRZ_DateInterval_Enforce.Text = "Enforce";
			this.RB_QRZ_DateInterval_Enforce.UseVisualStyleBackColor = true;
			// 
			// RB_QRZ_DateInterval_Note
			// 
			this.RB_QRZ_DateInterval_Note.AutoSize = true;
			this.RB_QRZ_DateInterval_Note.Checked = true;
			this.RB_QRZ_DateInterval_Note.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_DateInterval_Note.Location = new System.Drawing.Point(10, 26);
			this.RB_QRZ_DateInterval_Note.Name = "RB_QRZ_DateInterval_Note";
			this.RB_QRZ_DateInterval_Note.Size = new System.Drawing.Size(48, 17);
			this.RB_QRZ_DateInterval_Note.TabIndex = 1;
			this.RB_QRZ_DateInterval_Note.TabStop = true;
			this.RB_QRZ_DateInterval_Note.Text = "Note";
			this.RB_QRZ_DateInterval_Note.UseVisualStyleBackColor = true;
			// 
			// RB_QRZ_DateInterval_Ignore
			// 
			this.RB_QRZ_DateInterval_Ignore.AutoSize = true;
			this.RB_QRZ_DateInterval_Ignore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QRZ_DateInterval_Ignore.Location = new System.Drawing.Point(10, 11);
			this.RB_QRZ_DateInterval_Ignore.Name = "RB_QRZ_DateInterval_Ignore";
			this.RB_QRZ_DateInterval_Ignore.Size = new System.Drawing.Size(55, 17);
			this.RB_QRZ_DateInterval_Ignore.TabIndex = 0;
			this.RB_QRZ_DateInterval_Ignore.Text = "Ignore";
			this.RB_QRZ_DateInterval_Ignore.UseVisualStyleBackColor = true;
			// 
			// G_QSL_ReceivedDate
			// 
			this.G_QSL_ReceivedDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_QSL_ReceivedDate.Controls.Add(this.RB_CurrentDate);
			this.G_QSL_ReceivedDate.Controls.Add(this.RB_QSO_Date);
			this.G_QSL_ReceivedDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_QSL_ReceivedDate.Location = new System.Drawing.Point(386, 372);
			this.G_QSL_ReceivedDate.Name = "G_QSL_ReceivedDate";
			this.G_QSL_ReceivedDate.Size = new System.Drawing.Size(137, 46);
			this.G_QSL_ReceivedDate.TabIndex = 48;
			this.G_QSL_ReceivedDate.TabStop = false;
			this.G_QSL_ReceivedDate.Text = "QSL Received Date";
			// 
			// RB_CurrentDate
			// 
			this.RB_CurrentDate.AutoSize = true;
			this.RB_CurrentDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_CurrentDate.Location = new System.Drawing.Point(10, 27);
			this.RB_CurrentDate.Name = "RB_CurrentDate";
			this.RB_CurrentDate.Size = new System.Drawing.Size(85, 17);
			this.RB_CurrentDate.TabIndex = 1;
			this.RB_CurrentDate.Text = "Current Date";
			this.RB_CurrentDate.UseVisualStyleBackColor = true;
			// 
			// RB_QSO_Date
			// 
			this.RB_QSO_Date.AutoSize = true;
			this.RB_QSO_Date.Checked = true;
			this.RB_QSO_Date.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RB_QSO_Date.Location = new System.Drawing.Point(10, 12);
			this.RB_QSO_Date.Name = "RB_QSO_Date";
			this.RB_QSO_Date.Size = new System.Drawing.Size(74, 17);
			this.RB_QSO_Date.TabIndex = 0;
			this.RB_QSO_Date.TabStop = true;
			this.RB_QSO_Date.Text = "QSO Date";
			this.RB_QSO_Date.UseVisualStyleBackColor = true;
			// 
			// G_LOTW_Select
			// 
			this.G_LOTW_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_LOTW_Select.Controls.Add(this.CK_LOTW_NotSent);
			this.G_LOTW_Select.Controls.Add(this.CK_LOTW_Queued);
			this.G_LOTW_Select.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_LOTW_Select.Location = new System.Drawing.Point(529, 372);
			this.G_LOTW_Select.Name = "G_LOTW_Select";
			this.G_LOTW_Select.Size = new System.Drawing.Size(137, 46);
			this.G_LOTW_Select.TabIndex = 49;
			this.G_LOTW_Select.TabStop = false;
			this.G_LOTW_Select.Text = "LoTW Select";
			// 
			// CK_LOTW_NotSent
			// 
			this.CK_LOTW_NotSent.AutoSize = true;
			this.CK_LOTW_NotSent.Location = new System.Drawing.Point(7, 29);
			this.CK_LOTW_NotSent.Name = "CK_LOTW_NotSent";
			this.CK_LOTW_NotSent.Size = new System.Drawing.Size(76, 17);
			this.CK_LOTW_NotSent.TabIndex = 3;
			this.CK_LOTW_NotSent.Text = "Not Sent";
			this.CK_LOTW_NotSent.UseVisualStyleBackColor = true;
			// 
			// CK_LOTW_Queued
			// 
			this.CK_LOTW_Queued.AutoSize = true;
			this.CK_LOTW_Queued.Location = new System.Drawing.Point(7, 13);
			this.CK_LOTW_Queued.Name = "CK_LOTW_Queued";
			this.CK_LOTW_Queued.Size = new System.Drawing.Size(70, 17);
			this.CK_LOTW_Queued.TabIndex = 2;
			this.CK_LOTW_Queued.Text = "Queued";
			this.CK_LOTW_Queued.UseVisualStyleBackColor = true;
			// 
			// B_Test
			// 
			this.B_Test.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.B_Test.Location = new System.Drawing.Point(8, 283);
			this.B_Test.Name = "B_Test";
			this.B_Test.Size = new System.Drawing.Size(76, 39);
			this.B_Test.TabIndex = 50;
			this.B_Test.Text = "Test Dialog";
			this.B_Test.UseVisualStyleBackColor = true;
			this.B_Test.Visible = false;
			// 
			// L_RadioService
			// 
			this.L_RadioService.AutoSize = true;
			this.L_RadioService.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.L_RadioService.Location = new System.Drawing.Point(390, 442);
			this.L_RadioService.Name = "L_RadioService";
			this.L_RadioService.Size = new System.Drawing.Size(45, 20);
			this.L_RadioService.TabIndex = 1002;
			this.L_RadioService.Text = "SVC";
			// 
			// G_QuickOptions
			// 
			this.G_QuickOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.G_QuickOptions.Controls.Add(this.B_Test);
			this.G_QuickOptions.Controls.Add(this.B_DefaultDates);
			this.G_QuickOptions.Controls.Add(this.B_N1MM_Contest);
			this.G_QuickOptions.Controls.Add(this.B_QSL_Cards);
			this.G_QuickOptions.Controls.Add(this.B_ClearOptions);
			this.G_QuickOptions.Controls.Add(this.B_LOTW_Download);
			this.G_QuickOptions.Controls.Add(this.B_LOTW_Upload);
			this.G_QuickOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.G_QuickOptions.Location = new System.Drawing.Point(291, 8);
			this.G_QuickOptions.Name = "G_QuickOptions";
			this.G_QuickOptions.Size = new System.Drawing.Size(90, 328);
			this.G_QuickOptions.TabIndex = 1003;
			this.G_QuickOptions.TabStop = false;
			this.G_QuickOptions.Text = "Quick Options";
			// 
			// LogConverter_Form
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(671, 612);
			this.Controls.Add(this.G_QuickOptions);
			this.Controls.Add(this.L_RadioService);
			this.Controls.Add(this.G_LOTW_Select);
			this.Controls.Add(this.G_QSL_ReceivedDate);
			this.Controls.Add(this.G_QRZ_DateInterval);
			this.Controls.Add(this.G_TargetMergeOptions);
			this.Controls.Add(this.MS_Main);
			this.Controls.Add(this.B_ViewJournal);
			this.Controls.Add(this.T_StationRigOverride);
			this.Controls.Add(this.G_Options);
			this.Controls.Add(this.L_Rate);
			this.Controls.Add(this.G_StationInfo);
			this.Controls.Add(this.L_Rig);
			this.Controls.Add(this.L_Progress);
			this.Controls.Add(this.G_QRZ_Update);
			this.Controls.Add(this.G_ADIF_FormatOptions);
			this.Controls.Add(this.B_SelectSchemaConfig);
			this.Controls.Add(this.B_SelectStationConfig);
			this.Controls.Add(this.G_TimeTolerance);
			this.Controls.Add(this.T_Display);
			this.Controls.Add(this.G_TargetFormatOptions);
			this.Controls.Add(this.B_CombineLogs);
			this.Controls.Add(this.L_Journal);
			this.Controls.Add(this.B_ExportADIF);
			this.Controls.Add(this.L_Source);
			this.Controls.Add(this.L_Target);
			this.Controls.Add(this.T_StationCallsign);
			this.Controls.Add(this.L_StationCallsign);
			this.Controls.Add(this.L_EndDate);
			this.Controls.Add(this.L_StartDate);
			this.Controls.Add(this.L_Display);
			this.Controls.Add(this.DT_EndDate);
			this.Controls.Add(this.DT_StartDate);
			this.HelpButton = false;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LogConverter_Form";
			this.Text = "Log Converter Form";
			this.Load += new System.EventHandler(this.LogConverter_Form_Load);
			this.Controls.SetChildIndex(this.DT_StartDate, 0);
			this.Controls.SetChildIndex(this.DT_EndDate, 0);
			this.Controls.SetChildIndex(this.L_Display, 0);
			this.Controls.SetChildIndex(this.L_StartDate, 0);
			this.Controls.SetChildIndex(this.L_EndDate, 0);
			this.Controls.SetChildIndex(this.L_StationCallsign, 0);
			this.Controls.SetChildIndex(this.T_StationCallsign, 0);
			this.Controls.SetChildIndex(this.L_Target, 0);
			this.Controls.SetChildIndex(this.L_Source, 0);
			this.Controls.SetChildIndex(this.B_ExportADIF, 0);
			this.Controls.SetChildIndex(this.L_Journal, 0);
			this.Controls.SetChildIndex(this.B_CombineLogs, 0);
			this.Controls.SetChildIndex(this.G_TargetFormatOptions, 0);
			this.Controls.SetChildIndex(this.T_Display, 0);
			this.Controls.SetChildIndex(this.G_TimeTolerance, 0);
			this.Controls.SetChildIndex(this.B_SelectStationConfig, 0);
			this.Controls.SetChildIndex(this.B_SelectSchemaConfig, 0);
			this.Controls.SetChildIndex(this.G_ADIF_FormatOptions, 0);
			this.Controls.SetChildIndex(this.G_QRZ_Update, 0);
			this.Controls.SetChildIndex(this.L_Progress, 0);
			this.Controls.SetChildIndex(this.L_Rig, 0);
			this.Controls.SetChildIndex(this.G_StationInfo, 0);
			this.Controls.SetChildIndex(this.L_Rate, 0);
			this.Controls.SetChildIndex(this.G_Options, 0);
			this.Controls.SetChildIndex(this.T_StationRigOverride, 0);
			this.Controls.SetChildIndex(this.B_ViewJournal, 0);
			this.Controls.SetChildIndex(this.MS_Main, 0);
			this.Controls.SetChildIndex(this.G_TargetMergeOptions, 0);
			this.Controls.SetChildIndex(this.G_QRZ_DateInterval, 0);
			this.Controls.SetChildIndex(this.G_QSL_ReceivedDate, 0);
			this.Controls.SetChildIndex(this.G_LOTW_Select, 0);
			this.Controls.SetChildIndex(this.L_RadioService, 0);
			this.Controls.SetChildIndex(this.G_QuickOptions, 0);
			this.G_ADIF_FormatOptions.ResumeLayout(false);
			this.G_ADIF_FormatOptions.PerformLayout();
			this.G_TargetFormatOptions.ResumeLayout(false);
			this.G_TargetFormatOptions.PerformLayout();
			this.G_TimeTolerance.ResumeLayout(false);
			this.G_TimeTolerance.PerformLayout();
			this.G_QRZ_Update.ResumeLayout(false);
			this.G_QRZ_Update.PerformLayout();
			this.G_StationInfo.ResumeLayout(false);
			this.G_StationInfo.PerformLayout();
			this.G_Options.ResumeLayout(false);
			this.G_Options.PerformLayout();
			this.G_TargetMergeOptions.ResumeLayout(false);
			this.G_TargetMergeOptions.PerformLayout();
			this.MS_Main.ResumeLayout(false);
			this.MS_Main.PerformLayout();
			this.G_QRZ_DateInterval.ResumeLayout(false);
			this.G_QRZ_DateInterval.PerformLayout();
			this.G_QSL_ReceivedDate.ResumeLayout(false);
			this.G_QSL_ReceivedDate.PerformLayout();
			this.G_LOTW_Select.ResumeLayout(false);
			this.G_LOTW_Select.PerformLayout();
			this.G_QuickOptions.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.DateTimePicker DT_StartDate;
		private System.Windows.Forms.DateTimePicker DT_EndDate;
		private System.Windows.Forms.Label L_StationCallsign;
		private System.Windows.Forms.TextBox T_StationCallsign;
		private System.Windows.Forms.Label L_StartDate;
		private System.Windows.Forms.Label L_EndDate;
		private System.Windows.Forms.Button B_ExportADIF;
		private System.Windows.Forms.Button B_CombineLogs;
		private System.Windows.Forms.Label L_Display;
		private System.Windows.Forms.TextBox T_Display;
		private System.Windows.Forms.Button B_DefaultDates;
		private System.Windows.Forms.GroupBox G_ADIF_FormatOptions;
		private System.Windows.Forms.RadioButton RB_ADX;
		private System.Windows.Forms.RadioButton RB_ADIF_3;
		private System.Windows.Forms.RadioButton RB_ADIF_2;
		private System.Windows.Forms.RadioButton RB_ADIF_LOTW;
		private System.Windows.Forms.RadioButton RB_ADIF_Native;
		private System.Windows.Forms.GroupBox G_TargetFormatOptions;
		private System.Windows.Forms.RadioButton RB_LOG_DXLAB;
		private System.Windows.Forms.RadioButton RB_LOG_HRD5;
		private System.Windows.Forms.RadioButton RB_LOG_PRIRENIA;
		private System.Windows.Forms.GroupBox G_TimeTolerance;
		private System.Windows.Forms.RadioButton RB_NarrowTimeTolerance;
		private System.Windows.Forms.RadioButton RB_MediumTimeTolerance;
		private System.Windows.Forms.RadioButton RB_WideTimeTolerance;
		private System.Windows.Forms.Button B_SelectStationConfig;
		private System.Windows.Forms.Button B_SelectSchemaConfig;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.Label L_Progress;
		private System.Windows.Forms.Label L_Rate;
		private System.Windows.Forms.Button B_ViewJournal;
		private System.Windows.Forms.GroupBox G_QRZ_Update;
		private System.Windows.Forms.RadioButton RB_QRZ_Update;
		private System.Windows.Forms.RadioButton RB_QRZ_Fill;
		private System.Windows.Forms.RadioButton RB_QRZ_NoUpdate;
		private System.Windows.Forms.GroupBox G_StationInfo;
		private System.Windows.Forms.RadioButton RB_STN_Update;
		private System.Windows.Forms.RadioButton RB_STN_Fill;
		private System.Windows.Forms.RadioButton RB_STN_NoUpdate;
		private System.Windows.Forms.GroupBox G_Options;
		private System.Windows.Forms.CheckBox CK_CorrectCounties;
		private System.Windows.Forms.CheckBox CK_CorrectMode;
		private System.Windows.Forms.Label L_Rig;
		private System.Windows.Forms.TextBox T_StationRigOverride;
		private System.Windows.Forms.MenuStrip MS_Main;
		private System.Windows.Forms.ToolStripMenuItem MSI_Test;
		private System.Windows.Forms.ToolStripMenuItem MSI_Test_TestVariant;
		private System.Windows.Forms.ToolStripMenuItem MSI_Test_TestVariantUpdate;
		private System.Windows.Forms.RadioButton RB_QRZ_Override;
		private System.Windows.Forms.RadioButton RB_STN_Override;
		private System.Windows.Forms.Label L_Target;
		private System.Windows.Forms.Label L_Source;
		private System.Windows.Forms.Label L_Journal;
		private System.Windows.Forms.CheckBox CK_CorrectTimeOff;
		private System.Windows.Forms.CheckBox CK_LOTW_QSLS;
		private System.Windows.Forms.CheckBox CK_QSL_Cards;
		private System.Windows.Forms.GroupBox G_TargetMergeOptions;
		private System.Windows.Forms.RadioButton RB_TargetMerge;
		private System.Windows.Forms.RadioButton RB_TargetAppend;
		private System.Windows.Forms.RadioButton RB_TargetClear;
		private System.Windows.Forms.RadioButton RB_TargetCreate;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_EditConfigFile;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_ResetConfigFile;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_ARRL_LoTW_Login;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_QRZ_Login;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_Station;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_Emissions;
		private System.Windows.Forms.ToolStripMenuItem MSI_Configure_Frequencies;
		private System.Windows.Forms.Button B_N1MM_Contest;
		private System.Windows.Forms.Button B_QSL_Cards;
		private System.Windows.Forms.Button B_LOTW_Download;
		private System.Windows.Forms.Button B_LOTW_Upload;
		private System.Windows.Forms.Button B_ClearOptions;
		private System.Windows.Forms.GroupBox G_QRZ_DateInterval;
		private System.Windows.Forms.RadioButton RB_QRZ_DateInterval_Enforce;
		private System.Windows.Forms.RadioButton RB_QRZ_DateInterval_Note;
		private System.Windows.Forms.RadioButton RB_QRZ_DateInterval_Ignore;
		private System.Windows.Forms.GroupBox G_QSL_ReceivedDate;
		private System.Windows.Forms.RadioButton RB_CurrentDate;
		private System.Windows.Forms.RadioButton RB_QSO_Date;
		private System.Windows.Forms.GroupBox G_LOTW_Select;
		private System.Windows.Forms.CheckBox CK_LOTW_NotSent;
		private System.Windows.Forms.CheckBox CK_LOTW_Queued;
		private System.Windows.Forms.Button B_Test;
		private System.Windows.Forms.CheckBox CK_MarkAsReceived;
		private System.Windows.Forms.CheckBox CK_MarkAsSent;
		private System.Windows.Forms.Label L_RadioService;
		private System.Windows.Forms.GroupBox G_QuickOptions;
	}
}
