using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace DRADAVAN
{
	/// <summary>
	/// Reads and writes ADIF text (fields &lt;NAME:length&gt;value or &lt;NAME:length:type&gt;value, a
	/// header ended by &lt;EOH&gt;, records ended by &lt;EOR&gt;) and converts values to and from the
	/// ADIF forms. Numbers use the invariant culture; a conversion of an empty or malformed value
	/// gives "".
	/// </summary>
	public static class ADIF
	{
		private static readonly CultureInfo c_Invariant = CultureInfo.InvariantCulture;

		/// <summary>
		/// Reads the fields from theStart up to the closing theEndTag ("EOH" or "EOR", any case)
		/// into the row's columns of the same names (fields without a column are passed over) and
		/// puts the section's text into theIndexString. Returns the index just past the closing
		/// tag, or 0 when no further section is found. A text with no header (an &lt;EOR&gt; comes
		/// before any &lt;EOH&gt;) gets an empty "&lt;EOH&gt;" inserted at theStart, and the index
		/// past it is returned, so the records are then read from their start.
		/// </summary>
		public static int GetSection(ref DataRow theRecord, ref string theIndexString, ref string theADIF, string theEndTag, int theStart)
		{
			List<KeyValuePair<string, string>> myFields = new List<KeyValuePair<string, string>>();
			int myIndex = theStart;

			for (; ; )
			{
				int myOpen = theADIF.IndexOf('<', myIndex);
				if (myOpen < 0) return 0;
				int myClose = theADIF.IndexOf('>', myOpen);
				if (myClose < 0) return 0;

				string[] myParts = theADIF.Substring(myOpen + 1, myClose - myOpen - 1).Split(':');
				string myName = myParts[0].Trim();
				myIndex = myClose + 1;

				int myLength;
				if (myParts.Length >= 2 && int.TryParse(myParts[1].Trim(), NumberStyles.None, c_Invariant, out myLength))
				{
					myLength = Math.Min(myLength, theADIF.Length - myIndex);
					myFields.Add(new KeyValuePair<string, string>(myName, theADIF.Substring(myIndex, myLength)));
					myIndex += myLength;
				}
				else if (string.Equals(myName, theEndTag, StringComparison.OrdinalIgnoreCase))
				{
					foreach (KeyValuePair<string, string> myField in myFields)
						if (theRecord.Table.Columns.Contains(myField.Key)) theRecord[myField.Key] = myField.Value;
					theIndexString = theADIF.Substring(theStart, myIndex - theStart);
					return myIndex;
				}
				else if (string.Equals(theEndTag, "EOH", StringComparison.OrdinalIgnoreCase) && string.Equals(myName, "EOR", StringComparison.OrdinalIgnoreCase))
				{
					//----------------------------------
					//      No Header: Insert An Empty One
					//
					theADIF = theADIF.Insert(theStart, "<EOH>");
					theIndexString = "";
					return theStart + 5;
				}
			}
		}

		/// <summary>
		/// Puts the free text before the first '&lt;' of theText, trimmed, into the row's COMMENTS
		/// column when the row has one and the text is not empty.
		/// </summary>
		public static void GetComments(ref DataRow theRecord, string theText)
		{
			int myOpen = theText.IndexOf('<');
			string myComments = (myOpen >= 0 ? theText.Substring(0, myOpen) : theText).Trim();
			if (myComments.Length > 0 && theRecord.Table.Columns.Contains("COMMENTS")) theRecord["COMMENTS"] = myComments;
		}

		/// <summary>
		/// Writes the row's non-empty fields in the order of theFieldOrder's rows (their FieldName
		/// column), separated by spaces, then the closing tag &lt;EOH&gt; or &lt;EOR&gt;.
		/// </summary>
		public static string CreateSection(ref DataRow theRecord, string theEndTag, ref SymbolTable theFieldOrder)
		{
			StringBuilder mySection = new StringBuilder();
			foreach (DataRow myOrderRow in theFieldOrder.Table.Rows)
			{
				string myName = myOrderRow["FieldName"].ToString();
				if (!theRecord.Table.Columns.Contains(myName)) continue;
				string myValue = theRecord[myName].ToString();
				if (myValue.Length > 0) mySection.Append(CreateField(myName, myValue, "")).Append(' ');
			}
			mySection.Append(CreateField(theEndTag, "", ""));
			return mySection.ToString();
		}

		/// <summary>
		/// &lt;NAME:length&gt;value, or &lt;NAME:length:T&gt;value with a type; the bare tag &lt;NAME&gt;
		/// when the value is empty.
		/// </summary>
		public static string CreateField(string theName, string theValue, string theType)
		{
			if (string.IsNullOrEmpty(theValue)) return "<" + theName + ">";
			string myType = string.IsNullOrEmpty(theType) ? "" : ":" + theType;
			return string.Format(c_Invariant, "<{0}:{1}{2}>{3}", theName, theValue.Length, myType, theValue);
		}

		/// <summary>
		/// An application-defined field name: APP_{app}_{name}.
		/// </summary>
		public static string AppPrefixName(string theAppName, string theName)
		{
			return "APP_" + theAppName + "_" + theName;
		}

		/// <summary>
		/// An ADIF date (YYYYMMDD) and time (HHMM or HHMMSS) as "yyyy-MM-dd HH:mm:ss". A missing
		/// date gives 0001-01-01, a missing time 00:00:00; both missing, or either malformed, give "".
		/// </summary>
		public static string Convert_DateAndTime_to_DateTime(string theDate, string theTime)
		{
			DateTime myDate = DateTime.MinValue;
			DateTime myTime = DateTime.MinValue;
			if (string.IsNullOrEmpty(theDate) && string.IsNullOrEmpty(theTime)) return "";
			if (!string.IsNullOrEmpty(theDate) && !DateTime.TryParseExact(theDate.Trim(), "yyyyMMdd", c_Invariant, DateTimeStyles.None, out myDate)) return "";
			if (!string.IsNullOrEmpty(theTime) && !DateTime.TryParseExact(theTime.Trim(), new string[] { "HHmm", "HHmmss" }, c_Invariant, DateTimeStyles.None, out myTime)) return "";
			return (myDate.Date + myTime.TimeOfDay).ToString("yyyy-MM-dd HH:mm:ss", c_Invariant);
		}

		/// <summary>
		/// A DateTime in the current culture's text form as an ADIF date, YYYYMMDD.
		/// </summary>
		public static string Convert_DateTime_To_ADIF_Date(string theDateTime)
		{
			DateTime myDateTime;
			if (!DateTime.TryParse(theDateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out myDateTime)) return "";
			return myDateTime.ToString("yyyyMMdd", c_Invariant);
		}

		/// <summary>
		/// A DateTime in the current culture's text form as an ADIF time, HHMMSS.
		/// </summary>
		public static string Convert_DateTime_To_ADIF_Time(string theDateTime)
		{
			DateTime myDateTime;
			if (!DateTime.TryParse(theDateTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out myDateTime)) return "";
			return myDateTime.ToString("HHmmss", c_Invariant);
		}

		public static string Convert_Frequency_Hz_to_MHz(string theValue)
		{
			decimal myValue;
			if (!TryParseNumber(theValue, out myValue)) return "";
			return (myValue / 1000000m).ToString("0.######", c_Invariant);
		}

		/// <summary>
		/// MHz to whole Hz.
		/// </summary>
		public static string Convert_Frequency_MHz_to_Hz(string theValue)
		{
			decimal myValue;
			if (!TryParseNumber(theValue, out myValue)) return "";
			return Math.Round(myValue * 1000000m).ToString("0", c_Invariant);
		}

		/// <summary>
		/// kHz to whole Hz.
		/// </summary>
		public static string Convert_Frequency_KHz_to_Hz(string theValue)
		{
			decimal myValue;
			if (!TryParseNumber(theValue, out myValue)) return "";
			return Math.Round(myValue * 1000m).ToString("0", c_Invariant);
		}

		/// <summary>
		/// The ADIF band plan: band name and its lower and upper edges in MHz.
		/// </summary>
		private static readonly string[] c_BandNames = { "2190m", "630m", "560m", "160m", "80m", "60m", "40m", "30m", "20m", "17m", "15m", "12m", "10m", "8m", "6m", "5m", "4m", "2m", "1.25m", "70cm", "33cm", "23cm", "13cm", "9cm", "6cm", "3cm", "1.25cm", "6mm", "4mm", "2.5mm", "2mm", "1mm", "submm" };
		private static readonly decimal[,] c_BandEdges = { { 0.1357m, 0.1378m }, { 0.472m, 0.479m }, { 0.501m, 0.504m }, { 1.8m, 2.0m }, { 3.5m, 4.0m }, { 5.06m, 5.45m }, { 7.0m, 7.3m }, { 10.1m, 10.15m }, { 14.0m, 14.35m }, { 18.068m, 18.168m }, { 21.0m, 21.45m }, { 24.89m, 24.99m }, { 28.0m, 29.7m }, { 40m, 45m }, { 50m, 54m }, { 54.000001m, 69.9m }, { 70m, 71m }, { 144m, 148m }, { 222m, 225m }, { 420m, 450m }, { 902m, 928m }, { 1240m, 1300m }, { 2300m, 2450m }, { 3300m, 3500m }, { 5650m, 5925m }, { 10000m, 10500m }, { 24000m, 24250m }, { 47000m, 47200m }, { 75500m, 81000m }, { 119980m, 123000m }, { 134000m, 149000m }, { 241000m, 250000m }, { 300000m, 7500000m } };

		/// <summary>
		/// A frequency in MHz as its ADIF band name, e.g. 14.2 → "20m"; "" outside the bands.
		/// </summary>
		public static string Convert_Band_MHz_to_Wavelength(string theValue)
		{
			decimal myValue;
			if (!TryParseNumber(theValue, out myValue)) return "";
			for (int i = 0; i < c_BandNames.Length; i++)
				if (myValue >= c_BandEdges[i, 0] && myValue <= c_BandEdges[i, 1]) return c_BandNames[i];
			return "";
		}

		/// <summary>
		/// An ARRL or RAC section as its state or province, e.g. "EMA" → "MA"; a section that is a
		/// whole state or province already bears its code and is kept (in capitals), as is any other value.
		/// </summary>
		public static string Convert_Section_to_State(string theValue)
		{
			string myValue = (theValue ?? "").Trim().ToUpperInvariant();
			switch (myValue)
			{
				case "EMA": case "WMA": return "MA";
				case "ENY": case "NLI": case "NNY": case "WNY": return "NY";
				case "NNJ": case "SNJ": return "NJ";
				case "EPA": case "WPA": return "PA";
				case "MDC": return "MD";
				case "NFL": case "SFL": case "WCF": return "FL";
				case "NTX": case "STX": case "WTX": return "TX";
				case "EB": case "LAX": case "ORG": case "SB": case "SCV": case "SDG": case "SF": case "SJV": case "SV": return "CA";
				case "PAC": return "HI";
				case "EWA": case "WWA": return "WA";
				case "GH": case "GTA": case "ONE": case "ONN": case "ONS": return "ON";
				default: return myValue;
			}
		}

		/// <summary>
		/// Signed decimal degrees as an ADIF location XDDD MM.MMM, e.g. 40.5 → "N040 30.000".
		/// thePositiveDirection is "N" (latitude, negative is S) or "E" (longitude, negative is W).
		/// </summary>
		public static string Convert_Location_Degrees_to_ADIF_Location(string theValue, string thePositiveDirection)
		{
			double myDegrees;
			if (!TryParseNumber(theValue, out myDegrees)) return "";
			bool myLatitude = thePositiveDirection == "N";
			if (Math.Abs(myDegrees) > (myLatitude ? 90 : 180)) return "";

			string myDirection = myDegrees >= 0 ? thePositiveDirection : (myLatitude ? "S" : "W");
			long myThousandths = (long)Math.Round(Math.Abs(myDegrees) * 60000);
			return string.Format(c_Invariant, "{0}{1:000} {2:00.000}", myDirection, myThousandths / 60000, (myThousandths % 60000) / 1000.0);
		}

		/// <summary>
		/// An ADIF location XDDD MM.MMM as signed decimal degrees (S and W negative).
		/// </summary>
		public static string Convert_Location_ADIF_to_Degrees(string theValue)
		{
			string myValue = (theValue ?? "").Trim().ToUpperInvariant();
			if (myValue.Length < 2) return "";
			int mySign;
			switch (myValue[0])
			{
				case 'N': case 'E': mySign = 1; break;
				case 'S': case 'W': mySign = -1; break;
				default: return "";
			}

			string[] myParts = myValue.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int myDegrees;
			double myMinutes;
			if (myParts.Length != 2 || !int.TryParse(myParts[0], NumberStyles.None, c_Invariant, out myDegrees) || !double.TryParse(myParts[1], NumberStyles.AllowDecimalPoint, c_Invariant, out myMinutes)) return "";
			if (myDegrees > 180 || myMinutes >= 60) return "";
			return (mySign * (myDegrees + myMinutes / 60)).ToString(c_Invariant);
		}

		/// <summary>
		/// DXLab keeps signed decimal degrees as text; the value is read and written back in the
		/// invariant form.
		/// </summary>
		public static string Convert_Location_DXLAB_to_Degrees(string theValue)
		{
			double myDegrees;
			if (!TryParseNumber(theValue, out myDegrees)) return "";
			return myDegrees.ToString(c_Invariant);
		}

		/// <summary>
		/// N1MM keeps longitude positive west; it is negated to the usual east-positive degrees.
		/// </summary>
		public static string Convert_Longitude_N1MM_to_Degrees(string theValue)
		{
			double myDegrees;
			if (!TryParseNumber(theValue, out myDegrees)) return "";
			return (0.0 - myDegrees).ToString(c_Invariant);
		}

		/// <summary>
		/// A power text such as "100", "100W", "1.5kW" or "500mW" in watts.
		/// </summary>
		public static string ConvertPower(string theValue)
		{
			string myValue = (theValue ?? "").Trim();
			decimal myFactor = 1;
			if (myValue.EndsWith("mW", StringComparison.Ordinal)) { myFactor = 0.001m; myValue = myValue.Substring(0, myValue.Length - 2); }
			else if (myValue.EndsWith("kW", StringComparison.OrdinalIgnoreCase)) { myFactor = 1000; myValue = myValue.Substring(0, myValue.Length - 2); }
			else if (myValue.EndsWith("W", StringComparison.OrdinalIgnoreCase)) myValue = myValue.Substring(0, myValue.Length - 1);

			decimal myWatts;
			if (!TryParseNumber(myValue, out myWatts) || myWatts < 0) return "";
			return (myWatts * myFactor).ToString("0.######", c_Invariant);
		}

		private static bool TryParseNumber(string theValue, out decimal theNumber)
		{
			return decimal.TryParse(theValue, NumberStyles.Float, c_Invariant, out theNumber);
		}

		private static bool TryParseNumber(string theValue, out double theNumber)
		{
			return double.TryParse(theValue, NumberStyles.Float, c_Invariant, out theNumber) && !double.IsNaN(theNumber) && !double.IsInfinity(theNumber);
		}
	}
}
