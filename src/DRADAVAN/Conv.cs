using System;
using System.Globalization;

namespace DRADAVAN
{
	/// <summary>
	/// Text conversions.
	/// </summary>
	public static class Conv
	{
		/// <summary>
		/// Bare LF line breaks become CRLF; existing CRLF are kept.
		/// </summary>
		public static string LF_to_CRLF(string theText)
		{
			if (string.IsNullOrEmpty(theText)) return "";
			return theText.Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		/// <summary>
		/// Each word with a capital first letter and the rest small, e.g. "JOHN SMITH" → "John
		/// Smith"; null gives "".
		/// </summary>
		public static string CamelCase(string theText)
		{
			if (string.IsNullOrEmpty(theText)) return "";
			return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(theText.ToLowerInvariant());
		}
	}
}
