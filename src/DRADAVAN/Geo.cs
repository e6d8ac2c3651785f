using System;

namespace DRADAVAN
{
	/// <summary>
	/// Maidenhead locators and great-circle heading and distance. Angles are in degrees, north and
	/// east positive.
	/// </summary>
	public static class Geo
	{
		/// <summary>
		/// Mean earth radius in kilometres.
		/// </summary>
		public const double c_EarthRadius = 6371.0;

		/// <summary>
		/// Latitude of the centre of a 4- or 6-character locator (e.g. FN31 or FN31pr); characters
		/// past the sixth are not used. A malformed locator gives 999, the program's mark for an
		/// unknown coordinate.
		/// </summary>
		public static double CalculateLatitudeFromGridsquare(string theGridsquare)
		{
			return GridCentre(theGridsquare, 1, 10, 1, 90);
		}

		/// <summary>
		/// Longitude of the centre of a 4- or 6-character locator; 999 when malformed.
		/// </summary>
		public static double CalculateLongitudeFromGridsquare(string theGridsquare)
		{
			return GridCentre(theGridsquare, 0, 20, 2, 180);
		}

		/// <summary>
		/// Fields (A-R) are theFieldSize degrees, squares (0-9) theSquareSize, subsquares (a-x) a
		/// 24th of a square. theOffset picks the longitude (0) or latitude (1) character of each pair.
		/// </summary>
		private static double GridCentre(string theGridsquare, int theOffset, double theFieldSize, double theSquareSize, double theOrigin)
		{
			string myGrid = (theGridsquare ?? "").Trim().ToUpperInvariant();
			if (myGrid.Length != 4 && myGrid.Length < 6) return 999;

			char myField = myGrid[theOffset];
			char mySquare = myGrid[2 + theOffset];
			if (myField < 'A' || myField > 'R' || mySquare < '0' || mySquare > '9') return 999;
			double myValue = (myField - 'A') * theFieldSize + (mySquare - '0') * theSquareSize - theOrigin;
			if (myGrid.Length == 4) return myValue + theSquareSize / 2;

			char mySubsquare = myGrid[4 + theOffset];
			if (mySubsquare < 'A' || mySubsquare > 'X') return 999;
			return myValue + (mySubsquare - 'A' + 0.5) * theSquareSize / 24;
		}

		/// <summary>
		/// Initial great-circle bearing from point 1 to point 2, 0 to 360 degrees from north.
		/// </summary>
		public static double CalculateHeadingFromCoordinates(double theLat1, double theLon1, double theLat2, double theLon2)
		{
			double myLat1 = ToRadians(theLat1);
			double myLat2 = ToRadians(theLat2);
			double myDeltaLon = ToRadians(theLon2 - theLon1);

			double myY = Math.Sin(myDeltaLon) * Math.Cos(myLat2);
			double myX = Math.Cos(myLat1) * Math.Sin(myLat2) - Math.Sin(myLat1) * Math.Cos(myLat2) * Math.Cos(myDeltaLon);
			return (Math.Atan2(myY, myX) * 180 / Math.PI + 360) % 360;
		}

		/// <summary>
		/// Great-circle distance in kilometres (haversine).
		/// </summary>
		public static double CalculateDistanceFromCoordinates(double theLat1, double theLon1, double theLat2, double theLon2)
		{
			double myDeltaLat = ToRadians(theLat2 - theLat1);
			double myDeltaLon = ToRadians(theLon2 - theLon1);

			double myA = Math.Pow(Math.Sin(myDeltaLat / 2), 2) + Math.Cos(ToRadians(theLat1)) * Math.Cos(ToRadians(theLat2)) * Math.Pow(Math.Sin(myDeltaLon / 2), 2);
			return 2 * c_EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(myA)));
		}

		private static double ToRadians(double theDegrees)
		{
			return theDegrees * Math.PI / 180;
		}
	}
}
