/*
 * Static geographic helpers: conversion between miles and kilometres, conversion between
 * latitude/longitude in degrees and Maidenhead grid locators of two to eight characters, and
 * great-circle heading and distance between two points. Encoding offsets the coordinates into
 * positive ranges and peels off fields of 20° by 10°, squares of 2° by 1°, subsquares of 1/12° by
 * 1/24° and extended squares of 1/120° by 1/240°. Decoding adds the same cell sizes back up.
 * Distances come out in miles.
 */
using System;

namespace DRADAVAN
{
    public class Geo
    {
        /// <summary>
        /// Equals 180/π: dividing degrees by it gives radians, and multiplying radians by it gives
        /// degrees.
        /// </summary>
        const double c_DegreesPerRadian = 57.29577951308232;   // A1 * radToDeg = A2
        const double c_MilesPerKilometer = 0.621371;
        const double c_EarthRadiusKilometers = 6370.97327862;
        /// <summary>
        /// Both distance methods multiply by this radius, so their results are in miles.
        /// </summary>
        const double c_EarthRadiusMiles = 3958.738037109388;
        
        /// <summary>
        /// Divides by miles per kilometre, so 10 miles gives about 16.09 km.
        /// </summary>
        public static double MilesToKilometers(double theDistanceMiles)
        {
            double rtn = theDistanceMiles / c_MilesPerKilometer;
            return rtn;
        }
        public static double KilometersToMiles(double theDistanceKM)
        {
            double rtn = theDistanceKM * c_MilesPerKilometer ;
            return rtn;
        }

        /// <summary>
        /// Each stage divides the remaining offset by the cell size, truncates to an index and
        /// keeps the remainder for the next stage. For latitude 0 and longitude 0 the offsets are
        /// 90 and 180, which give field index 9 for both ("JJ") with zero remainders. The full
        /// result is "JJ00aa00", and the default length returns "JJ00aa".
        /// </summary>
        public static string CalculateGridsquareFromCoordinates(double theLatitude, double theLongitude, int theLength=6)
        {
            int wrkA, wrkX;
            double wrkRem1, wrkRem2, wrkLon, wrkLat;
            int wrkCodesetIndex;

            string wrkGridsquare = "";
            wrkLon = 360f;
            wrkLat = 180f;
            // The offsets make in-range values non-negative. Input outside -180..180 or -90..90
            // gives an index past the code strings and Substring throws, and exactly +180 or +90
            // yields field letter "S".
            wrkRem1 = theLongitude + 180;
            wrkRem2 = theLatitude + 90;
            wrkCodesetIndex = 18;
            wrkX = (int)(wrkRem1 / (wrkLon / wrkCodesetIndex));
            wrkA = (int)(wrkRem2 / (wrkLat / wrkCodesetIndex));
            wrkRem1 = wrkRem1 - ((wrkLon / wrkCodesetIndex) * wrkX);
            wrkRem2 = wrkRem2 - ((wrkLat / wrkCodesetIndex) * wrkA);
            wrkLon = wrkLon / wrkCodesetIndex;
            wrkLat = wrkLat / wrkCodesetIndex;
            wrkGridsquare = wrkGridsquare + "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(wrkX, 1);
            wrkGridsquare = wrkGridsquare + "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(wrkA, 1);
            wrkCodesetIndex = 10;
            wrkX = (int)(wrkRem1 / (wrkLon / wrkCodesetIndex));
            wrkA = (int)(wrkRem2 / (wrkLat / wrkCodesetIndex));
            wrkRem1 = wrkRem1 - ((wrkLon / wrkCodesetIndex) * wrkX);
            wrkRem2 = wrkRem2 - ((wrkLat / wrkCodesetIndex) * wrkA);
            wrkLon = wrkLon / wrkCodesetIndex;
            wrkLat = wrkLat / wrkCodesetIndex;
            wrkGridsquare = wrkGridsquare + "0123456789".Substring(wrkX, 1);
            wrkGridsquare = wrkGridsquare + "0123456789".Substring(wrkA, 1);
            wrkCodesetIndex = 24;
            wrkX = (int)(wrkRem1 / (wrkLon / wrkCodesetIndex));
            wrkA = (int)(wrkRem2 / (wrkLat / wrkCodesetIndex));
            wrkRem1 = wrkRem1 - ((wrkLon / wrkCodesetIndex) * wrkX);
            wrkRem2 = wrkRem2 - ((wrkLat / wrkCodesetIndex) * wrkA);
            wrkLon = wrkLon / wrkCodesetIndex;
            wrkLat = wrkLat / wrkCodesetIndex;
            wrkGridsquare = wrkGridsquare + "abcdefghijklmnopqrstuvwxyz".Substring(wrkX, 1);
            wrkGridsquare = wrkGridsquare + "abcdefghijklmnopqrstuvwxyz".Substring(wrkA, 1);
            wrkCodesetIndex = 10;
            wrkX = (int)(wrkRem1 / (wrkLon / wrkCodesetIndex));
            wrkA = (int)(wrkRem2 / (wrkLat / wrkCodesetIndex));
            wrkGridsquare = wrkGridsquare + "0123456789".Substring(wrkX, 1);
            wrkGridsquare = wrkGridsquare + "0123456789".Substring(wrkA, 1);
            // At most eight characters are built, so a theLength above 8 returns all eight, and an
            // odd length cuts a letter/digit pair in half.
            if( wrkGridsquare.Length > theLength )
                wrkGridsquare = wrkGridsquare.Substring(0, theLength);
            return wrkGridsquare;
        }

        // "NormalizeGridSquare" returns a version of theGridsquare that has same case as expected in normal Gridsquare strings: AB12cd
        // If theGridsquare has irregular case, it will be corrected.
        // If theGridsquare has any invalid characters, this will return the string anyway.
        public static string NormalizeGridSquare( string theGridsquare )
        {
            string wrkString;
            // Lengths 2, 4, 6 and 8 are recased, e.g. "fn20MA" gives "FN20ma". Any other length,
            // odd ones included, is returned as is, and null throws.
            switch (theGridsquare.Length)
            {
                case 0:
                    wrkString = "";
                    break;
                case 2:
                    wrkString = theGridsquare.Substring(0, 2).ToUpper();
                    break;
                case 4:
                    wrkString = theGridsquare.Substring(0, 4).ToUpper();
                    break;
                case 6:
                    wrkString = theGridsquare.Substring(0, 4).ToUpper() + theGridsquare.Substring(4, 2).ToLower();
                    break;
                case 8:
                    wrkString = theGridsquare.Substring(0, 4).ToUpper() + theGridsquare.Substring(4, 4).ToLower();
                    break;
                default:
                    wrkString = theGridsquare;
                    break;
            }
            return wrkString;
        }

        // Provide station or approximate position
        public static double CalculateLatitudeFromGridsquare( string theGridsquare )
        {
            string wrkGridsquare = NormalizeGridSquare(theGridsquare);
            // Pads short locators straight to eight characters with fixed inner cells, so a 2-, 4-
            // or 6-character locator decodes to a point inside its cell rather than its south-west
            // corner.
            if (wrkGridsquare.Length == 2)
                wrkGridsquare += "54lm55";
            if (wrkGridsquare.Length == 4)
                wrkGridsquare += "lm55";
            if (wrkGridsquare.Length == 6)
                wrkGridsquare += "55";
            int wrkIndex;
            double wrkLengthOfSide = 180.0;
            double wrkLat = 0.0;
            double wrkHalfLengthOfSide = wrkLengthOfSide / 2;
            // Starts at -90 and adds index times cell size for the characters at positions 1, 3, 5
            // and 7; letters count from "A" or "a" and digits from "0". For "JJ00aa", padded to
            // "JJ00aa55", this gives -90 + 9·10 + 0 + 0 + 5·(1/240) ≈ 0.0208, the south-west
            // corner of the eight-character cell.
            double wrkCalcLengthOfProcessedGridsquares = -wrkHalfLengthOfSide;
            int wrkMax = 18;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            char wrkChar;
            if (wrkGridsquare.Length >= 2)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(1, 1));
                wrkIndex = wrkChar - 65;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 10;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 4)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(3, 1));
                wrkIndex = wrkChar - 48;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 24;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 6)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(5, 1));
                wrkIndex = wrkChar - 97;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 10;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 8)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(7, 1));
                wrkIndex = wrkChar - 48;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkLat = wrkCalcLengthOfProcessedGridsquares;
            return wrkLat;
        }
        /// <summary>
        /// Mirrors CalculateLatitudeFromGridsquare on the characters at positions 0, 2, 4 and 6,
        /// with doubled cell widths and a start of -180. So "JJ00aa" gives -180 + 9·20 + 5·(1/120)
        /// ≈ 0.0417.
        /// </summary>
        public static double CalculateLongitudeFromGridsquare( string theGridsquare )
        {
            string wrkGridsquare = NormalizeGridSquare(theGridsquare);
            if (wrkGridsquare.Length == 2)
                wrkGridsquare += "54lm55";
            if (wrkGridsquare.Length == 4)
                wrkGridsquare += "lm55";
            if (wrkGridsquare.Length == 6)
                wrkGridsquare += "55";
            int wrkIndex;
            double wrkLengthOfSide = 360.0;
            double wrkHalfLengthOfSide = wrkLengthOfSide / 2;
            double wrkCalcLengthOfProcessedGridsquares = -wrkHalfLengthOfSide;
            int wrkMax = 18;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            char wrkChar;
            if (wrkGridsquare.Length >= 2)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(0, 1));
                wrkIndex = wrkChar - 65;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 10;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 4)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(2, 1));
                wrkIndex = wrkChar - 48;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 24;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 6)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(4, 1));
                wrkIndex = wrkChar - 97;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            wrkMax = 10;
            wrkLengthOfSide = wrkLengthOfSide / wrkMax;
            if (wrkGridsquare.Length >= 8)
            {
                wrkChar = System.Convert.ToChar(wrkGridsquare.Substring(6, 1));
                wrkIndex = wrkChar - 48;
                wrkCalcLengthOfProcessedGridsquares = wrkCalcLengthOfProcessedGridsquares + (wrkLengthOfSide * wrkIndex);
            }
            return wrkCalcLengthOfProcessedGridsquares;
        }
        /// <summary>
        /// Gives the initial great-circle bearing in degrees clockwise from north. Atan2 of the
        /// east and north components returns -180..180, which is then shifted to 0..360. From (0,
        /// 0) to (0, 10) the north part is 0 and the east part positive, giving 90 (due east);
        /// identical points give 0.
        /// </summary>
        public static double CalculateHeadingFromCoordinates(double theFromLatitude, double theFromLongitude, double theToLatitude, double theToLongitude )
        {
            double wrkHeading;
            double wrkFromLatRad = theFromLatitude / c_DegreesPerRadian;
            double wrkFromLongRad = theFromLongitude / c_DegreesPerRadian;
            double wrkToLatRad = theToLatitude / c_DegreesPerRadian;
            double wrkToLongRad = theToLongitude / c_DegreesPerRadian;
            double wrkLongDiff = wrkToLongRad - wrkFromLongRad;
            double wrkY = Math.Sin(wrkLongDiff) * Math.Cos(wrkToLatRad);
            double wrkX = Math.Cos(wrkFromLatRad)*Math.Sin(wrkToLatRad)-Math.Sin(wrkFromLatRad)*Math.Cos(wrkToLatRad)*Math.Cos(wrkLongDiff);
            wrkHeading = Math.Atan2(wrkY, wrkX) * c_DegreesPerRadian;
            if( wrkHeading < 0 )
                wrkHeading += 360.0;
            return wrkHeading;
        }
        /// <summary>
        /// Delegates to the spherical law of cosines version; the result is in miles.
        /// </summary>
        public static double CalculateDistanceFromCoordinates(double theFromLatitude, double theFromLongitude, double theToLatitude, double theToLongitude )
        {
            double wrkDistance = CalculateDistanceFromCoordinatesCosine( theFromLatitude, theFromLongitude, theToLatitude, theToLongitude );
            return( wrkDistance );
        }
        // Spherical law of cosines:
        public static double CalculateDistanceFromCoordinatesCosine(double theFromLatitude, double theFromLongitude, double theToLatitude, double theToLongitude)
        {
            double wrkDistance;
            double wrkFromLatRad = theFromLatitude / c_DegreesPerRadian;
            double wrkFromLongRad = theFromLongitude / c_DegreesPerRadian;
            double wrkToLatRad = theToLatitude / c_DegreesPerRadian;
            double wrkToLongRad = theToLongitude / c_DegreesPerRadian;
            // Multiplies the central angle from the law of cosines by the radius in miles. Clamp
            // keeps rounding from pushing the cosine past ±1, where Acos would return NaN. From
            // (0, 0) to (0, 1) this gives about 69.1 miles.
            wrkDistance = Math.Acos(Math.Clamp(Math.Sin(wrkFromLatRad) * Math.Sin(wrkToLatRad) + Math.Cos(wrkFromLatRad) * Math.Cos(wrkToLatRad) * Math.Cos(wrkToLongRad - wrkFromLongRad), -1.0, 1.0)) * c_EarthRadiusMiles;
            return wrkDistance;
        }
        // Equirectangular approximation:
        public static double CalculateDistanceFromCoordinatesHaversine(double theFromLatitude, double theFromLongitude, double theToLatitude, double theToLongitude)
        {
            double wrkDistance;
            double wrkFromLatRad = theFromLatitude / c_DegreesPerRadian;
            double wrkFromLongRad = theFromLongitude / c_DegreesPerRadian;
            double wrkToLatRad = theToLatitude / c_DegreesPerRadian;
            double wrkToLongRad = theToLongitude / c_DegreesPerRadian;
            // Treats the area as flat: the longitude difference is scaled by the cosine of the
            // mean latitude, then Pythagoras gives an angle in radians that the radius turns into
            // miles. It stays close to the cosine-law result over short distances.
            double wrkX = (wrkToLongRad - wrkFromLongRad) * Math.Cos((wrkFromLatRad + wrkToLatRad) / 2);
            double wrkY = wrkToLatRad - wrkFromLatRad;
            wrkDistance = Math.Sqrt((wrkX*wrkX) + (wrkY*wrkY)) * c_EarthRadiusMiles;
            return wrkDistance;
        }


    }
}
