/*
 * Tests the ADIF helpers. GetSection reads tagged sections from a text one at a time, and
 * CreateField and CreateSection write them back. Converters turn dates, times, frequencies, bands,
 * power and locations to and from ADIF text. GetSection is chained through the index it returns:
 * each call resumes where the last one stopped, and a result of zero or less means no further
 * section was found. The Conv line-break and case helpers and the Geo gridsquare, heading and
 * distance calculations are checked as well.
 */
using System;
using System.Data;
using DRADAVAN;
using Xunit;

namespace PelnoDex.Tests
{
	public class AdifTests
	{
		/// <summary>
		/// Builds a detached row of a new table with one untyped column per name and every value
		/// DBNull. GetSection fills only the columns whose names match a tag, so any field that is
		/// not read stays DBNull.
		/// </summary>
		static DataRow Row(params string[] theColumns)
		{
			DataTable myTable = new DataTable();
			foreach (string myColumn in theColumns) myTable.Columns.Add(myColumn);
			return myTable.NewRow();
		}

		[Fact]
		public void GetSection_ReadsHeaderThenRecordsUntilNoneLeft()
		{
			// The text has a preamble before the header, a lower-case end-of-header tag, a typed
			// field (:8:D), a tag with no matching column and a value with an inner space. The
			// trailing application tag has no EOR after it.
			string myADIF = "Exported log\r\n<adif_ver:5>3.1.0 <PROGRAMID:4>Test<eoh>\r\n"
				+ "<CALL:4>W1AW <QSO_DATE:8:D>20200301 <UNKNOWN:3>xyz <NAME:6>Jo Ann <eor>\r\n"
				+ "<CALL:5>K1ABC<FREQ:6>14.074<EOR>\r\n<APP_PelnoDex_EOF>";
			DataRow myHeader = Row("ADIF_VER", "PROGRAMID");
			string mySection = "";
			// Starting at index 0, GetSection scans to the end tag named by the fourth argument.
			// The returned index points just past that tag: its position plus the five characters
			// of "<eoh>".
			int myIndex = ADIF.GetSection(ref myHeader, ref mySection, ref myADIF, "EOH", 0);
			Assert.Equal("3.1.0", myHeader["ADIF_VER"]);
			Assert.Equal("Test", myHeader["PROGRAMID"]);
			// mySection receives the raw section text through its closing tag in its original
			// lower case, which shows the end tag is matched without regard to case.
			Assert.EndsWith("<eoh>", mySection);
			Assert.Equal(myADIF.IndexOf("<eoh>") + 5, myIndex);

			DataRow myRecord = Row("CALL", "QSO_DATE", "NAME", "FREQ");
			myIndex = ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex);
			// Values come in column order. UNKNOWN has no column and is dropped, NAME keeps its
			// space because all six characters are taken, and FREQ is absent from this record so
			// it stays DBNull.
			Assert.Equal(new object[] { "W1AW", "20200301", "Jo Ann", DBNull.Value }, myRecord.ItemArray);

			// A fresh row for each record, because GetSection writes into the row passed by ref
			// and a reused row would keep the previous record's values.
			myRecord = Row("CALL", "QSO_DATE", "NAME", "FREQ");
			// This record has no space between a value and the next tag, so the length prefix
			// alone delimits each value.
			myIndex = ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex);
			Assert.Equal("K1ABC", myRecord["CALL"]);
			Assert.Equal("14.074", myRecord["FREQ"]);
			Assert.True(myIndex > 0);

			// After the last EOR only the application EOF tag remains, so no further EOR is found
			// and the result is zero or less.
			Assert.True(ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex) <= 0);
		}

		[Fact]
		public void CreateSection_WritesTheReadFieldsBackInFieldOrder()
		{
			// CreateSection needs the ADIF3 schema file and table, which are named in the
			// settings, so the settings are reset first.
			Fixture.ResetSettings();
			string myFile = Globals.ConfigFileDirectory + Globals.ConfigFile.GetParameter("Schema", "SchemaFile_ADIF3", true);
			string myTableName = Globals.ConfigFile.GetParameter("Schema", "SchemaTable_ADIF3", true);
			string myResult = "";
			DataTable myTable = null;
			// Builds an empty table with one typed column per schema field. Rows for all three
			// sections come from it, so every tag in the input has a column to land in.
			Schema.Create_TableSchema_from_ConfigFile(ref myResult, ref myTable, myFile, myTableName, "FieldName", "DataTypeSystem", "Units", "TypeCode");
			// Keyed by FieldName, this table gives the order in which CreateSection writes fields,
			// whatever order they were read in.
			SymbolTable myFieldOrder = new SymbolTable(myFile, myTableName, "FieldName");

			string myADIF = "<PROGRAMID:4>Test <ADIF_VER:5>3.0.4 <EOH>\r\n"
				+ "<TIME_ON:4>1304 <CALL:4>W1AW <QSO_DATE:8>20200301 <MODE:3>SSB <EOR>\r\n<NAME:6>Jo Ann <CALL:5>K1ABC <EOR>";
			string myWritten = "";
			string mySection = "";
			int myIndex = 0;
			// One header and two records, each read and then written straight back. The index
			// carries the read position across the three calls.
			foreach (string myEndTag in new[] { "EOH", "EOR", "EOR" })
			{
				DataRow myRow = myTable.NewRow();
				myIndex = ADIF.GetSection(ref myRow, ref mySection, ref myADIF, myEndTag, myIndex);
				myWritten += ADIF.CreateSection(ref myRow, myEndTag, ref myFieldOrder) + "\r\n";
			}
			// The records come out reordered: TIME_ON, CALL, QSO_DATE, MODE becomes CALL,
			// QSO_DATE, TIME_ON, MODE. The header keeps PROGRAMID before ADIF_VER. Each field is
			// followed by a space, and each section closes with the end tag that was passed in.
			Assert.Equal("<PROGRAMID:4>Test <ADIF_VER:5>3.0.4 <EOH>\r\n"
				+ "<CALL:4>W1AW <QSO_DATE:8>20200301 <TIME_ON:4>1304 <MODE:3>SSB <EOR>\r\n<CALL:5>K1ABC <NAME:6>Jo Ann <EOR>\r\n", myWritten);
		}

		[Fact]
		public void GetSection_NoHeader_RecordsStillReadFromTheStart()
		{
			string myADIF = "<CALL:4>W1AW<EOR><CALL:3>K1A<EOR>";
			DataRow myHeader = Row("CALL");
			string mySection = "";
			// The text has no EOH, yet asking for the header still returns a positive index and
			// fills nothing. The first EOR read from that index then yields the first record, so
			// no record is used up as a header.
			int myIndex = ADIF.GetSection(ref myHeader, ref mySection, ref myADIF, "EOH", 0);
			Assert.True(myIndex > 0);
			Assert.Equal(DBNull.Value, myHeader["CALL"]);

			DataRow myRecord = Row("CALL");
			myIndex = ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex);
			Assert.Equal("W1AW", myRecord["CALL"]);
			myRecord = Row("CALL");
			myIndex = ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex);
			Assert.Equal("K1A", myRecord["CALL"]);
			Assert.True(ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", myIndex) <= 0);

			// No end tag at all: no section.
			string myEmpty = "just text";
			// A text with no end tag at all yields zero or less even for the header.
			Assert.True(ADIF.GetSection(ref myHeader, ref mySection, ref myEmpty, "EOH", 0) <= 0);
		}

		[Fact]
		public void GetSection_ValueIsReadByItsLength()
		{
			// The declared lengths are shorter than the visible values. NAME:5 keeps "Jo An" and
			// skips the rest up to the next tag. COMMENT:6 keeps "a <b> ", so angle brackets
			// inside a counted value are not parsed as tags.
			string myADIF = "<NAME:5>Jo Ann<COMMENT:6>a <b> c<EOR>";
			DataRow myRecord = Row("NAME", "COMMENT");
			string mySection = "";
			Assert.True(ADIF.GetSection(ref myRecord, ref mySection, ref myADIF, "EOR", 0) > 0);
			Assert.Equal("Jo An", myRecord["NAME"]);
			Assert.Equal("a <b> ", myRecord["COMMENT"]);
		}

		[Theory]
		[InlineData("CALL", "W1AW", "", "<CALL:4>W1AW")]
		[InlineData("QSO_DATE", "20200301", "D", "<QSO_DATE:8:D>20200301")]
		[InlineData("NAME", "Jo Ann", "", "<NAME:6>Jo Ann")]
		[InlineData("EOR", "", "", "<EOR>")]
		public void CreateField_WritesLengthTypeOrBareTag(string theName, string theValue, string theType, string theExpected)
		{
			// The field is written as <NAME:length>value, with :type added only when the type is
			// not empty, and as a bare <NAME> when the value is empty.
			Assert.Equal(theExpected, ADIF.CreateField(theName, theValue, theType));
			// AppPrefixName yields a name that CreateField writes as APP_, then the program name,
			// an underscore and the field name.
			Assert.Equal("<APP_PelnoDex_EOF>", ADIF.CreateField(ADIF.AppPrefixName("PelnoDex", "EOF"), "", ""));
		}

		[Theory]
		[InlineData("20200301", "", "2020-03-01 00:00:00")]
		[InlineData("", "1304", "0001-01-01 13:04:00")]
		[InlineData("20200301", "130405", "2020-03-01 13:04:05")]
		[InlineData("", "", "")]
		[InlineData("20201301", "", "")]
		[InlineData("20200301", "2561", "")]
		[InlineData("2020-03-01", "", "")]
		public void DateAndTime_ToDateTimeText(string theDate, string theTime, string theExpected)
		{
			// A date alone gives midnight and a time alone gives DateTime's minimum date. A
			// four-digit time is read as HHMM and a six-digit one as HHMMSS. Month 13, the hour in
			// 2561 and a dashed date each give an empty result.
			string myResult = ADIF.Convert_DateAndTime_to_DateTime(theDate, theTime);
			Assert.Equal(theExpected, myResult);
			// The result is culture-dependent text, so it is checked by converting it back to
			// DateTime rather than comparing strings.
			if (myResult.Length > 0) Assert.Equal(DateTime.Parse(theExpected, System.Globalization.CultureInfo.InvariantCulture), Convert.ToDateTime(myResult));
		}

		[Fact]
		public void DateTime_ToAdifDateAndTime()
		{
			// The input is the current culture's DateTime text, so both converters must parse
			// culture text. They write yyyyMMdd and HHmmss, and give empty text for empty or
			// unparseable input.
			string myValue = new DateTime(2020, 3, 1, 13, 4, 5).ToString();
			Assert.Equal("20200301", ADIF.Convert_DateTime_To_ADIF_Date(myValue));
			Assert.Equal("130405", ADIF.Convert_DateTime_To_ADIF_Time(myValue));
			Assert.Equal("", ADIF.Convert_DateTime_To_ADIF_Date(""));
			Assert.Equal("", ADIF.Convert_DateTime_To_ADIF_Time("not a date"));
		}

		[Theory]
		[InlineData("HzMHz", "14074000", "14.074")]
		[InlineData("MHzHz", "14.074", "14074000")]
		[InlineData("kHzHz", "7074.5", "7074500")]
		[InlineData("Band", "14.2", "20m")]
		[InlineData("Band", "0.475", "630m")]
		[InlineData("Band", "432.1", "70cm")]
		[InlineData("Band", "15", "")]
		[InlineData("Power", "100", "100")]
		[InlineData("Power", "100W", "100")]
		[InlineData("Power", "1.5kW", "1500")]
		[InlineData("Power", "500mW", "0.5")]
		[InlineData("Power", "lots", "")]
		[InlineData("HzMHz", "", "")]
		[InlineData("MHzHz", "14,074", "")]
		[InlineData("kHzHz", "abc", "")]
		public void Numbers_FrequencyBandPower(string theFunction, string theValue, string theExpected)
		{
			// Chooses the converter by name so one theory covers several one-argument string
			// functions. For example, 14074000 Hz / 1e6 = 14.074 MHz, 7074.5 kHz × 1000 = 7074500
			// Hz, 1.5kW becomes 1500 and 500mW becomes 0.5 in watts. 15 MHz gives no band, and a
			// comma decimal or letters give empty text.
			Func<string, string> myFunction =
				theFunction == "HzMHz" ? ADIF.Convert_Frequency_Hz_to_MHz :
				theFunction == "MHzHz" ? ADIF.Convert_Frequency_MHz_to_Hz :
				theFunction == "kHzHz" ? ADIF.Convert_Frequency_KHz_to_Hz :
				theFunction == "Band" ? ADIF.Convert_Band_MHz_to_Wavelength : (Func<string, string>)ADIF.ConvertPower;
			Assert.Equal(theExpected, myFunction(theValue));
		}

		[Theory]
		[InlineData("40.5", "N", "N040 30.000")]
		[InlineData("-74", "E", "W074 00.000")]
		[InlineData("-33.8688", "N", "S033 52.128")]
		[InlineData("151.2093", "E", "E151 12.558")]
		[InlineData("91", "N", "")]
		[InlineData("", "E", "")]
		public void Location_DegreesToAdifAndBack(string theDegrees, string theDirection, string theADIF)
		{
			// Output is a hemisphere letter, three-digit degrees, a space and minutes to three
			// decimals. A negative value flips the letter: -33.8688 with N gives S, and 0.8688 ×
			// 60 = 52.128 minutes. A value of 91 gives empty text.
			Assert.Equal(theADIF, ADIF.Convert_Location_Degrees_to_ADIF_Location(theDegrees, theDirection));
			// Converting back to decimal degrees must match the input to four decimal places.
			if (theADIF.Length > 0) Assert.Equal(double.Parse(theDegrees, System.Globalization.CultureInfo.InvariantCulture), double.Parse(ADIF.Convert_Location_ADIF_to_Degrees(theADIF), System.Globalization.CultureInfo.InvariantCulture), 4);
		}

		[Theory]
		[InlineData("ADIF", "X040 30.000", "")]
		[InlineData("ADIF", "N040", "")]
		[InlineData("ADIF", "N040 75.000", "")]
		[InlineData("DXLab", "40.5", "40.5")]
		[InlineData("DXLab", "-74.25", "-74.25")]
		[InlineData("DXLab", "abc", "")]
		[InlineData("N1MM", "74.25", "-74.25")]
		[InlineData("N1MM", "-10.5", "10.5")]
		[InlineData("N1MM", "0", "0")]
		[InlineData("N1MM", "", "")]
		public void Location_MalformedAndOtherLogs(string theFunction, string theValue, string theExpected)
		{
			// The ADIF parser gives empty text for an unknown hemisphere letter, missing minutes
			// and 75 minutes. DXLab values pass through as decimal degrees. The N1MM longitude has
			// its sign flipped, with 0 staying 0 and empty staying empty.
			Func<string, string> myFunction =
				theFunction == "ADIF" ? ADIF.Convert_Location_ADIF_to_Degrees :
				theFunction == "DXLab" ? ADIF.Convert_Location_DXLAB_to_Degrees : (Func<string, string>)ADIF.Convert_Longitude_N1MM_to_Degrees;
			Assert.Equal(theExpected, myFunction(theValue));
		}

		[Fact]
		public void Conv_LineBreaksAndCase()
		{
			// A lone LF becomes CRLF while an existing CRLF is not doubled, and null gives empty
			// text.
			Assert.Equal("a\r\nb\r\nc", Conv.LF_to_CRLF("a\nb\r\nc"));
			Assert.Equal("", Conv.LF_to_CRLF(null));
			// The first letter of each word stays upper case and the rest are lowered. Digits are
			// unchanged and null gives empty text.
			Assert.Equal("John Smith", Conv.CamelCase("JOHN SMITH"));
			Assert.Equal("12 Main St", Conv.CamelCase("12 MAIN ST"));
			Assert.Equal("", Conv.CamelCase(null));
		}

		[Fact]
		public void Geo_GridToCoordinatesHeadingAndDistance()
		{
			// Six characters give the centre of the subsquare and four give the centre of the
			// square (41.5, -73). Letter case is ignored. ZZ99 and a three-character locator both
			// return 999.
			Assert.Equal(41.729167, Geo.CalculateLatitudeFromGridsquare("FN31pr"), 5);
			Assert.Equal(-72.708333, Geo.CalculateLongitudeFromGridsquare("FN31pr"), 5);
			Assert.Equal(41.5, Geo.CalculateLatitudeFromGridsquare("FN31"), 5);
			Assert.Equal(-73, Geo.CalculateLongitudeFromGridsquare("fn31"), 5);
			Assert.Equal(999, Geo.CalculateLatitudeFromGridsquare("ZZ99"));
			Assert.Equal(999, Geo.CalculateLongitudeFromGridsquare("FN3"));

			// W1AW's locator to London: about 5415 km, heading about 52 degrees.
			double myLat = Geo.CalculateLatitudeFromGridsquare("FN31pr");
			double myLon = Geo.CalculateLongitudeFromGridsquare("FN31pr");
			// The distance is checked against a kilometre range and the heading in degrees, both
			// from the locator's centre.
			Assert.InRange(Geo.CalculateDistanceFromCoordinates(myLat, myLon, 51.5074, -0.1278), 5395, 5435);
			Assert.InRange(Geo.CalculateHeadingFromCoordinates(myLat, myLon, 51.5074, -0.1278), 51, 53.5);
			// Due west along the equator: 270 degrees, a quarter of the circumference.
			Assert.Equal(270, Geo.CalculateHeadingFromCoordinates(0, 10, 0, -80), 6);
			// From longitude 10 to -80 along the equator is 90 degrees of arc, so the distance is
			// π·R/2 with Geo's own c_EarthRadius.
			Assert.Equal(Math.PI * Geo.c_EarthRadius / 2, Geo.CalculateDistanceFromCoordinates(0, 10, 0, -80), 3);
		}
	}
}
