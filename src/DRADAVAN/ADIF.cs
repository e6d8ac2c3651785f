using System;
using System.Data;

namespace DRADAVAN
{
	public static class ADIF
	{
		public static int GetSection(ref DataRow theRecord, ref string theIndexString, ref string theADIF, string theEndTag, int theStart) { throw new NotImplementedException(); }
		public static void GetComments(ref DataRow theRecord, string theText) { throw new NotImplementedException(); }
		public static string CreateSection(ref DataRow theRecord, string theEndTag, ref SymbolTable theFieldOrder) { throw new NotImplementedException(); }
		public static string CreateField(string theName, string theValue, string theType) { throw new NotImplementedException(); }
		public static string AppPrefixName(string theAppName, string theName) { throw new NotImplementedException(); }
		public static string Convert_DateAndTime_to_DateTime(string theDate, string theTime) { throw new NotImplementedException(); }
		public static string Convert_DateTime_To_ADIF_Date(string theDateTime) { throw new NotImplementedException(); }
		public static string Convert_DateTime_To_ADIF_Time(string theDateTime) { throw new NotImplementedException(); }
		public static string Convert_Frequency_Hz_to_MHz(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Frequency_MHz_to_Hz(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Frequency_KHz_to_Hz(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Band_MHz_to_Wavelength(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Location_Degrees_to_ADIF_Location(string theValue, string thePositiveDirection) { throw new NotImplementedException(); }
		public static string Convert_Location_ADIF_to_Degrees(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Location_DXLAB_to_Degrees(string theValue) { throw new NotImplementedException(); }
		public static string Convert_Longitude_N1MM_to_Degrees(string theValue) { throw new NotImplementedException(); }
		public static string ConvertPower(string theValue) { throw new NotImplementedException(); }
	}

	public static class Conv
	{
		public static string LF_to_CRLF(string theText) { throw new NotImplementedException(); }
		public static string CamelCase(string theText) { throw new NotImplementedException(); }
	}

	public static class Geo
	{
		public static double CalculateLatitudeFromGridsquare(string theGridsquare) { throw new NotImplementedException(); }
		public static double CalculateLongitudeFromGridsquare(string theGridsquare) { throw new NotImplementedException(); }
		public static double CalculateHeadingFromCoordinates(double theLat1, double theLon1, double theLat2, double theLon2) { throw new NotImplementedException(); }
		public static double CalculateDistanceFromCoordinates(double theLat1, double theLon1, double theLat2, double theLon2) { throw new NotImplementedException(); }
	}
}
