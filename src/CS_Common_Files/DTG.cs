/*
 * Static calendar and timestamp helpers with no shared state: leap-year testing, conversion
 * between a date and its day number within the year, splitting six-digit day-hour-minute text, log
 * markers and dividers, month name lookups and time-based filename suffixes. Both day-number
 * conversions take February's length from IsLeapYear, and Fullpath_Add_HHMMSS builds its suffix
 * with Create_Filename_HHMMSS_Suffix. Each suffix method reads the clock once, so all its fields
 * come from one instant.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DRADAVAN
{
    public class DTG
    {
        // IsLeapYear
        static public bool IsLeapYear( int theYear )
        {
            // Each later test overrides the earlier one: divisible by 4 sets true, by 100 resets
            // to false, and by 400 sets true again. A century year is therefore a leap year only
            // when it is divisible by 400.
            bool wrkRtn = false;
            int wrkModulo;
            Math.DivRem(theYear, 4, out wrkModulo);
            if (wrkModulo == 0)
                wrkRtn = true;
            Math.DivRem(theYear, 100, out wrkModulo);
            if (wrkModulo == 0)
                wrkRtn = false;
            Math.DivRem(theYear, 400, out wrkModulo);
            if (wrkModulo == 0)
                wrkRtn = true;
            return wrkRtn;
        }

        // GregorianToJulian
        static public int GregorianToJulian(DateTime theGregorianDate)
        {
            int[] wrkMonthDays = new int[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int wrkYear = theGregorianDate.Year;
            if (DTG.IsLeapYear(wrkYear))
            {
                wrkMonthDays[1] = 29;
            }
            else wrkMonthDays[1] = 28;
            int wrkMonth = theGregorianDate.Month;
            int wrkDay = theGregorianDate.Day;
            // Adds the lengths of all months before the date's month to its day, e.g. month 3 day
            // 1 of a leap year gives 1 + 31 + 29 = 61.
            int wrkReturnVal = wrkDay;
            for (int k = 0; k < wrkMonth - 1; k++)
                wrkReturnVal += wrkMonthDays[k];
            return wrkReturnVal;
        }

        // JulianToGregorian
        static public DateTime JulianToGregorian(int theJulianYear, int theJulianDay)
        {
            int wrkMonth = 0;
            int wrkDay = 0;
            // A year of zero or below falls back to the current UTC year.
            if (theJulianYear <= 0)
                theJulianYear = DateTime.UtcNow.Year;
            int[] wrkMonthDays = new int[12] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            if (DTG.IsLeapYear(theJulianYear))
            {
                wrkMonthDays[1] = 29;
            }
            else wrkMonthDays[1] = 28;

            int wrkJulian = theJulianDay;

            // Subtracts whole month lengths until the remainder fits in a month, e.g. day 61 of a
            // leap year goes 61, 30, 1 and stops in month 3 on day 1. A day number below 1 or past
            // the year's end leaves the month or day at zero, and the DateTime constructor throws.
            for (int k = wrkMonthDays.GetLowerBound(0); k <= wrkMonthDays.GetUpperBound(0); k++)
            {
                if (wrkJulian > wrkMonthDays[k])
                {
                    wrkJulian -= wrkMonthDays[k];
                }
                else
                {
                    wrkMonth = k + 1;
                    wrkDay = wrkJulian;
                    break;
                }
            }
            DateTime wrkDate = new DateTime(theJulianYear, wrkMonth, wrkDay);
            return wrkDate;
        }

        // Get_Day_Hour_Minute_From_DDHHMM
        static public string[] Get_Day_Hour_Minute_From_DDHHMM(string theDDHHMM)
        {
            // Takes characters 0–1, 2–3 and 4–5, e.g. "251430" gives "25", "14" and "30".
            // Characters after the sixth are ignored, and shorter input makes Substring throw.
            string[] wrkDay_Hour_Min = new string[3];
            wrkDay_Hour_Min[0] = theDDHHMM.Substring(0, 2);
            wrkDay_Hour_Min[1] = theDDHHMM.Substring(2, 2);
            wrkDay_Hour_Min[2] = theDDHHMM.Substring(4, 2);
            return wrkDay_Hour_Min;
        }

        /// <summary>
        /// Formats local time as a two-digit day, the month abbreviation from the current culture,
        /// a four-digit year and 24-hour time.
        /// </summary>
        public static string Get_Current_DTG_Marker()
        {
            DateTime wrkDateTime = DateTime.Now;
            return wrkDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
        }
        // DTG_Marker
        public static string Log_DTG_Marker()
        {
            // Frames the marker with dashes and ends it with CRLF.
            return string.Format("----- {0} --------------------\r\n", DTG.Get_Current_DTG_Marker());
        }

        /// <summary>
        /// Repeats theMarkerString theLength times and then adds CRLF, so a two-character marker
        /// doubles the width and a length of zero or below gives just CRLF.
        /// </summary>
        public static string Log_Divider(string theMarkerString = "-", int theLength = 40)
        {
            StringBuilder wrkStringBuilder = new StringBuilder("");
            for (int k = 0; k < theLength; k++)
            {
                wrkStringBuilder.Append(theMarkerString);
            }
            wrkStringBuilder.Append("\r\n");
            return wrkStringBuilder.ToString();
        }
        // Month_AlphaToNumeric
        public static int Month_AlphaToNumeric(string theAlphaMonth)
        {
            int wrkReturnValue = 0;
            // Uppercases the input first so matching ignores case, then returns the table index,
            // e.g. "mar" gives 3. Unknown text returns 0, the same as the "N/A" entry, and null
            // input throws.
            string wrkAlphaMonth = theAlphaMonth.ToUpper();
            string[] wrkMonth_Table = new string[13] { "N/A", "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
            for (int k = wrkMonth_Table.GetLowerBound(0); k <= wrkMonth_Table.GetUpperBound(0); k++)
            {
                if (wrkAlphaMonth == wrkMonth_Table[k])
                {
                    wrkReturnValue = k;
                    break;
                }
            }
            return wrkReturnValue;
        }

        // Month_NumericToAlpha
        public static string Month_NumericToAlpha(int theNumericMonth)
        {
            string[] wrkMonths = new string[13] { "N/A", "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
            string wrkAlphaMonth = "";
            // Any number outside 1 to 12 returns "N/A".
            if (theNumericMonth >= 1 && theNumericMonth <= 12)
                wrkAlphaMonth = wrkMonths[theNumericMonth];
            else wrkAlphaMonth = wrkMonths[0];
            return wrkAlphaMonth;
        }

        // Fullpath_Add_HHMMSS
        //  Before:      N:\SomeFolder\SomeSubFolder\FileName.txt
        //  After:       N:\SomeFolder\SomeSubFolder\FileName_HHMMSS.txt
        //  --------------------------------------^^^^^^^^---filename--------
        //  If filename contains _dddddd then ignore that
        //
        public static string Fullpath_Add_HHMMSS( string theFilename)
        {
            string wrkOutputPath;
            string wrkDirpath = Path.GetDirectoryName(theFilename);
            string wrkExtension = Path.GetExtension(theFilename);
            string wrkFilename = Path.GetFileNameWithoutExtension(theFilename);
            string wrkPattern = "_\\d{6}";
            // The six-digit pattern may match anywhere in the name, and everything from the match
            // on is replaced. So "Log_123456_old.txt" becomes "Log_" plus the new time plus
            // ".txt", dropping "_old". Without a match, the suffix is appended.
            Match wrkMatch = Regex.Match(wrkFilename, wrkPattern, RegexOptions.IgnoreCase);
            if (wrkMatch.Success == true)
            {
                wrkFilename = wrkFilename.Substring(0, wrkMatch.Index) + "_" + Create_Filename_HHMMSS_Suffix() + wrkExtension;
            }
            else
            {
                wrkFilename = wrkFilename +  "_" + Create_Filename_HHMMSS_Suffix() + wrkExtension;
            }
            // A bare filename has an empty directory part and is returned without a separator.
            wrkOutputPath = wrkDirpath.Length > 0 ? wrkDirpath + Path.DirectorySeparatorChar + wrkFilename : wrkFilename;
            return wrkOutputPath;
        }

        /// <summary>
        /// Builds yyyyMMdd, then theSeparator, then HHmmss, in local time unless useUTC is set.
        /// </summary>
        public static string Create_Filename_DTG_Suffix(string theSeparator="T", bool useUTC = false)
        {
            DateTime wrkDateTime;
            if (useUTC)
                wrkDateTime = DateTime.UtcNow;
            else wrkDateTime = DateTime.Now;
            string wrkString = wrkDateTime.Year.ToString("0000") + wrkDateTime.Month.ToString("00") + wrkDateTime.Day.ToString("00") + theSeparator + wrkDateTime.Hour.ToString("00") + wrkDateTime.Minute.ToString("00") + wrkDateTime.Second.ToString("00");
            return wrkString;
        }

        /// <summary>
        /// Unlike the other suffix builders, this one defaults to UTC.
        /// </summary>
        public static string Create_Filename_YYYYMMDD_Suffix(bool useUTC = true)
        {
            DateTime wrkDateTime;
            if (useUTC)
                wrkDateTime = DateTime.UtcNow;
            else wrkDateTime = DateTime.Now;
            string wrkString = wrkDateTime.Year.ToString("0000") + wrkDateTime.Month.ToString("00") + wrkDateTime.Day.ToString("00");
            return wrkString;
        }

        public static string Create_Filename_DDHHMM_Suffix(string theSeparator="T", bool useUTC = false)
        {
            DateTime wrkDateTime;
            if (useUTC)
                wrkDateTime = DateTime.UtcNow;
            else wrkDateTime = DateTime.Now;
            string wrkString = wrkDateTime.Day.ToString("00") +wrkDateTime.Hour.ToString("00") + wrkDateTime.Minute.ToString("00");
            return wrkString;
        }

        /// <summary>
        /// Gives hour, minute and second as six digits, in local time by default.
        /// </summary>
        public static string Create_Filename_HHMMSS_Suffix(string theSeparator="T", bool useUTC = false)
        {
            DateTime wrkDateTime;
            if (useUTC)
                wrkDateTime = DateTime.UtcNow;
            else wrkDateTime = DateTime.Now;
            string wrkString = wrkDateTime.Hour.ToString("00") + wrkDateTime.Minute.ToString("00") + wrkDateTime.Second.ToString("00");
            return wrkString;
        }

    }
}
