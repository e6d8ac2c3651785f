/*
 * Tests the storage layer under the merge. It covers creating an empty HRD5 log, telling log types
 * apart by their tables, inserting a record and finding duplicates within the time tolerance, and
 * the station-location query. It also loads workbooks as symbol tables, schemas and translation
 * tables. Load fills LogSynthesis's static target dataset and adapter, so each call replaces what
 * the previous load held.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DRADAVAN;
using PelnoDex;
using Xunit;

namespace PelnoDex.Tests
{
	public class DataLayerTests
	{
		const string c_Table = LogSynthesis.c_HRD5_QSO_TABLE;

		/// <summary>
		/// Builds an empty typed table from the HRD5 sheet of Schema_HRD5.xlsx and fails the test
		/// unless this returns OK.
		/// </summary>
		static DataTable HRD5_Schema()
		{
			string myResult = "";
			DataTable myTable = null;
			Assert.Equal(DatabaseError.OK, Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myTable, Globals.ConfigFileDirectory + "Schema_HRD5.xlsx", "[HRD5_Schema$]", "FieldName", "DataTypeSystem", "Units", "TypeCode"));
			return myTable;
		}

		static DataTable Load(string theFilename, string theQuery)
		{
			string myResult = "";
			LogSynthesis.m_TargetDataset = new DataSet();
			Assert.Equal(DatabaseError.OK, Adapter.Load_DataSet(ref myResult, ref LogSynthesis.m_TargetDataset, ref LogSynthesis.m_TargetAdapter, theFilename, theQuery));
			// The first table gets the HRD5 QSO table name, whatever name the query gave it.
			LogSynthesis.m_TargetDataset.Tables[0].TableName = c_Table;
			return LogSynthesis.m_TargetDataset.Tables[0];
		}

		[Fact]
		public void EmptyHRD5Log_HasSchemaColumnsInOrder()
		{
			Fixture.ResetSettings();
			string myLog = Path.Combine(Fixture.TempDirectory(), "Target.mdb");
			Assert.Equal(DatabaseError.OK, LogManager.Create_EmptyLog_HRD5(myLog));
			// The newly created file is recognised as an HRD5 log from its tables.
			Assert.Equal(LogType.HRD5, LogManager.Get_LogType(myLog));

			DataTable myTable = Load(myLog, "Select * From " + c_Table);
			// The created log's columns match the schema's names in the same order.
			Assert.Equal(HRD5_Schema().Columns.Cast<DataColumn>().Select(c => c.ColumnName), myTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
			Assert.Equal(0, myTable.Rows.Count);
		}

		[Theory]
		[InlineData("CREATE TABLE DXLOG (Call TEXT(20))", LogType.N1MM)]
		[InlineData("CREATE TABLE QSOs (CALL TEXT(20))", LogType.DXLAB)]
		[InlineData("CREATE TABLE QSO_LOG (COL_PRIMARY_KEY COUNTER PRIMARY KEY)", LogType.PRIRENIA)]
		[InlineData("CREATE TABLE Contacts (Call TEXT(20))", LogType.UNKNOWN)]
		[InlineData(null, LogType.ERROR)]
		public void LogType_ComesFromTheLogsTables(string theDDL, LogType theType)
		{
			string myLog = Path.Combine(Fixture.TempDirectory(), "Source.mdb");
			// A null DDL writes no file, so that case asks for the type of a log that does not
			// exist.
			if (theDDL != null) Fixture.Sql(myLog, theDDL);
			Assert.Equal(theType, LogManager.Get_LogType(myLog));
			// Get_LogType on a missing file returns ERROR and does not create it.
			Assert.Equal(theDDL != null, File.Exists(myLog));
		}

		[Fact]
		public void Merge_InsertsFindsWithinToleranceAndReplacesMatch()
		{
			Fixture.ResetSettings();
			string myLog = Path.Combine(Fixture.TempDirectory(), "Target.mdb");
			LogManager.Create_EmptyLog_HRD5(myLog);
			LogSynthesis.m_TargetLogFilename = myLog;
			// A two-minute tolerance sets the window within which a stored QSO matches.
			LogSynthesis.m_QSO_Options = new QSO_Options { m_TimeTolerance = TimeSpan.FromMinutes(2) };
			string myResult = "";
			Assert.Equal(DatabaseError.OK, LogSynthesis.MergeLogs_CreateTargetLogSchema_HRD5(ref myResult, null));

			DataTable mySource = HRD5_Schema();
			mySource.TableName = c_Table;
			DataRow myRecord = mySource.NewRow();
			// The source record carries key 77, which the insert must not keep.
			myRecord["COL_PRIMARY_KEY"] = 77;
			myRecord["COL_CALL"] = "W1AW";
			myRecord["COL_STATION_CALLSIGN"] = "K1ABC";
			myRecord["COL_BAND"] = "20m";
			myRecord["COL_MODE"] = "SSB";
			myRecord["COL_FREQ"] = 14250000.0;
			myRecord["COL_COMMENT"] = "old";
			myRecord["COL_TIME_ON"] = new DateTime(2020, 3, 1, 12, 0, 0);

			// Inserted as TargetRecordGenerate does for no match: the source key is not kept.
			Assert.Equal(0, Load(myLog, LogSynthesis.EmptyQueryCreate(c_Table)).Rows.Count);
			// Inserted into the empty log, the row takes the next counter value, 1, in place of
			// 77.
			LogSynthesis.TargetRecordInsert(myRecord, c_Table);

			// A probe 1:59 after the stored time falls inside the two-minute window and finds the
			// row unchanged.
			DataRow myFound = Found(myLog, myRecord, new DateTime(2020, 3, 1, 12, 1, 59), 1);
			Assert.Equal(1L, myFound["COL_PRIMARY_KEY"]);
			Assert.Equal(new DateTime(2020, 3, 1, 12, 0, 0), myFound["COL_TIME_ON"]);
			Assert.Equal(14250000.0, myFound["COL_FREQ"]);
			Assert.Equal("old", myFound["COL_COMMENT"]);
			// 2:01 before is outside the window, so nothing is found.
			Found(myLog, myRecord, new DateTime(2020, 3, 1, 11, 57, 59), 0);

			// A match is merged (FILL keeps old values, fills empty ones), deleted and added again.
			myRecord["COL_COMMENT"] = "new";
			myRecord["COL_NAME"] = "Hiram";
			// Exactly 2:00 before is still found, so the window includes its edge.
			Found(myLog, myRecord, new DateTime(2020, 3, 1, 11, 58, 0), 1);
			// The match is deleted and the record inserted again, so the key moves on to 2. The
			// kept "old" comment and the filled name show FILL was applied.
			LogSynthesis.TargetRecordDeleteInsert(myRecord, c_Table);

			DataTable myAll = Load(myLog, "Select * From " + c_Table);
			Assert.Equal(1, myAll.Rows.Count);
			Assert.Equal(2L, myAll.Rows[0]["COL_PRIMARY_KEY"]);
			Assert.Equal("old", myAll.Rows[0]["COL_COMMENT"]);
			Assert.Equal("Hiram", myAll.Rows[0]["COL_NAME"]);
		}

		/// <summary>
		/// Loads the duplicate search for the record as if its TIME_ON were theTimeOn.
		/// </summary>
		static DataRow Found(string theLog, DataRow theRecord, DateTime theTimeOn, int theCount)
		{
			// Copies the record into a new row of the same table so changing the time leaves the
			// original untouched.
			DataRow myProbe = theRecord.Table.NewRow();
			myProbe.ItemArray = theRecord.ItemArray;
			myProbe["COL_TIME_ON"] = theTimeOn;
			DataTable myTable = Load(theLog, LogSynthesis.TargetQueryCreate(ref myProbe, c_Table));
			Assert.Equal(theCount, myTable.Rows.Count);
			return theCount > 0 ? myTable.Rows[0] : null;
		}

		[Fact]
		public void StationQuery_TakesTheLocationWhoseDatesHoldTheTime()
		{
			string myDatabase = Path.Combine(Fixture.TempDirectory(), "StationDatabase_W1AW.xlsx");
			Fixture.WriteWorkbook(myDatabase, "Location", new[] { "MY_CITY", "BEGIN_DATE", "END_DATE" },
				new object[] { "Old", new DateTime(2000, 1, 1), new DateTime(2020, 3, 1, 12, 0, 0) },
				new object[] { "New", new DateTime(2020, 3, 1, 12, 0, 0), new DateTime(2100, 1, 1) });

			// One second before the switch picks the old location and the switch time itself picks
			// the new one, because the query takes BEGIN_DATE <= t < END_DATE.
			foreach (var myCase in new[] { Tuple.Create(new DateTime(2020, 3, 1, 11, 59, 59), "Old"), Tuple.Create(new DateTime(2020, 3, 1, 12, 0, 0), "New") })
			{
				// Written as Apply_QSO_Options_StationInfo writes it: the culture's DateTime text.
				string myTimeOn = myCase.Item1.ToString();
				string myResult = "";
				DataRow myRow = null;
				// The time is put between # delimiters, the Jet SQL form for a date literal in a
				// query on a workbook sheet.
				Adapter.Load_DataRow_From_Database_Using_Query(ref myResult, ref myRow, myDatabase, "SELECT * FROM [Location$] WHERE BEGIN_DATE <= #" + myTimeOn + "# AND #" + myTimeOn + "# < END_DATE");
				Assert.Equal(myCase.Item2, myRow["MY_CITY"]);
			}

			string myMissing = Path.Combine(Fixture.TempDirectory(), "None.mdb");
			string myError = "";
			DataRow myNone = null;
			// A missing database returns an error, leaves the row null and does not create the
			// file.
			Assert.NotEqual(DatabaseError.OK, Adapter.Load_DataRow_From_Database_Using_Query(ref myError, ref myNone, myMissing, "SELECT * FROM [Location$]"));
			Assert.Null(myNone);
			Assert.False(File.Exists(myMissing));
		}

		[Fact]
		public void Workbooks_LoadAsSymbolTablesAndSchemas()
		{
			Fixture.ResetSettings();
			string myTranslation = Globals.ConfigFileDirectory + "Translation.xlsx";
			// The same Modes sheet keyed by two different columns, giving lookups in both
			// directions.
			SymbolTable myByADIF2 = new SymbolTable(myTranslation, "[Modes$]", "ADIF2_Mode");
			SymbolTable myByADIF3 = new SymbolTable(myTranslation, "[Modes$]", "ADIF3_Mode_SubMode");
			Assert.Equal("SSB|USB|PHONE", string.Join("|", myByADIF2["USB"]["ADIF3_Mode"], myByADIF2["USB"]["ADIF3_SubMode"], myByADIF2["USB"]["LOTW_ModeGroup"]));
			// SSB has an empty ADIF3 submode, which reads back as empty text rather than failing.
			Assert.Equal("", myByADIF2["SSB"]["ADIF3_SubMode"].ToString());
			Assert.Equal("SSB", myByADIF3["SSB,USB"]["ADIF2_Mode"]);
			Assert.Equal("FT4", myByADIF3["MFSK,FT4"]["ADIF2_Mode"]);
			Assert.False(myByADIF3.Contains(""));
			// Empty file and table names give a symbol table that finds nothing.
			Assert.False(new SymbolTable("", "", "FieldName").Contains("CALL"));

			DataTable mySchema = HRD5_Schema();
			Assert.Equal("COL_PRIMARY_KEY", mySchema.Columns[0].ColumnName);
			// Column types come from the schema's DataTypeSystem column.
			Assert.Equal(typeof(int), mySchema.Columns["COL_DXCC"].DataType);
			Assert.Equal(typeof(DateTime), mySchema.Columns["COL_TIME_ON"].DataType);
			Assert.Equal(typeof(double), mySchema.Columns["COL_FREQ"].DataType);
			Assert.Equal(typeof(string), mySchema.Columns["COL_CALL"].DataType);

			string myError = "";
			DataTable myNone = null;
			// A missing sheet returns an error but still leaves an empty table rather than null.
			Assert.NotEqual(DatabaseError.OK, Schema.Create_TableSchema_from_ConfigFile(ref myError, ref myNone, myTranslation, "[NoSuchSheet$]", "FieldName", "DataTypeSystem", "Units", "TypeCode"));
			Assert.Empty(myNone.Columns);
		}

		[Theory]
		[InlineData("ADIF2_to_HRD5_QSO", "Schema_HRD5.xlsx", "HRD5_Schema")]
		[InlineData("HRD5_to_ADIF3_QSO", "Schema_ADIF.xlsx", "ADIF3")]
		[InlineData("HRD5_to_ADIF2_QSO", "Schema_ADIF.xlsx", "ADIF2")]
		[InlineData("HRD5_to_ADIF_LoTW_QSO", "Schema_ADIF.xlsx", "ADIF_LOTW")]
		[InlineData("HRD5_to_ADIF_Native_QSO", "Schema_ADIF.xlsx", "ADIF_HRD5_Native")]
		[InlineData("N1MM_to_HRD5_QSO", "Schema_HRD5.xlsx", "HRD5_Schema")]
		[InlineData("DXLAB_to_HRD5_QSO", "Schema_HRD5.xlsx", "HRD5_Schema")]
		public void TranslationTables_NameKnownActionsAndTargetFields(string theTranslation, string theTargetFile, string theTargetTable)
		{
			Fixture.ResetSettings();
			string myResult = "";
			DataTable myTranslation = null;
			Adapter.Load_DataTable(ref myResult, ref myTranslation, Globals.ConfigFileDirectory + "Translation.xlsx", "", "SELECT * FROM [" + theTranslation + "$]");
			DataTable myTarget = null;
			Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myTarget, Globals.ConfigFileDirectory + theTargetFile, "[" + theTargetTable + "$]", "FieldName", "DataTypeSystem", "Units", "TypeCode");
			// Each translation sheet needs more than five rows. The load result is shown if the
			// check fails.
			Assert.True(myTranslation.Rows.Count > 5, myResult);
			if (theTargetFile == "Schema_ADIF.xlsx")
				Assert.Equal("PROGRAMID,PROGRAMVERSION,ADIF_VER,CREATED_TIMESTAMP", string.Join(",", myTarget.Columns.Cast<DataColumn>().Take(4).Select(c => c.ColumnName)));

			// Translations from HRD5 must name source fields that exist in the HRD5 schema. The
			// others have no source schema to check.
			DataTable mySource = theTranslation.StartsWith("HRD5_to") ? HRD5_Schema() : null;
			foreach (DataRow myRow in myTranslation.Rows)
			{
				Assert.True(mySource == null || mySource.Columns.Contains(myRow["FieldName"].ToString()), theTranslation + ": " + myRow["FieldName"]);
				// Every Translation text must map to a known action.
				Assert.NotEqual(TranslationAction.Unknown, TranslationActionClass.SelectTranslationAction(myRow["Translation"].ToString()));
				// TargetNames may list several comma-separated fields, and each one must be a
				// column of the target schema.
				foreach (string myName in myRow["TargetNames"].ToString().Split(','))
					Assert.True(myTarget.Columns.Contains(myName), theTranslation + ": " + myName);
			}
		}
	}
}
