/*
 * Unit tests for the DTG date helpers: day-of-year conversion, month names, log markers, dividers
 * and file-name time stamps. Tests that read the clock take the time before and after the call and
 * check that the result lies between the two. This keeps them valid however long the call takes.
 */
using System;
using System.Globalization;
using System.IO;
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class DTGTests
    {
        // Day of year
        [Fact]
        public void DayOfYear_FollowsLeapYearRules()
        {
            Assert.True(DTG.IsLeapYear(2024));
            Assert.False(DTG.IsLeapYear(2023));
            // 1900 is divisible by 100 but not by 400, so it is not a leap year; 2000 is divisible
            // by 400, so it is.
            Assert.False(DTG.IsLeapYear(1900));
            Assert.True(DTG.IsLeapYear(2000));
            // Day of year counts from 1, so March 1 in 2024 is 31 + 29 + 1 = 61.
            Assert.Equal(61, DTG.GregorianToJulian(new DateTime(2024, 3, 1)));
            Assert.Equal(365, DTG.GregorianToJulian(new DateTime(2023, 12, 31)));
            Assert.Equal(new DateTime(2024, 2, 29), DTG.JulianToGregorian(2024, 60));
            // Day 60 is February 29 in a leap year but March 1 otherwise (31 + 28 + 1).
            Assert.Equal(new DateTime(2023, 3, 1), DTG.JulianToGregorian(2023, 60));
            Assert.Equal(new DateTime(2024, 12, 31), DTG.JulianToGregorian(2024, 366));
        }

        // A year of 0 stands for the current year
        [Fact]
        public void JulianToGregorian_YearZeroGivesCurrentYearsDay()
        {
            // The UTC year is read on both sides of the calls, so the test still passes if New
            // Year falls between them. Day n is expected to be January 1 plus n - 1 days.
            int wrkBefore = DateTime.UtcNow.Year;
            DateTime wrkDay60 = DTG.JulianToGregorian(0, 60);
            DateTime wrkDay365 = DTG.JulianToGregorian(0, 365);
            int wrkAfter = DateTime.UtcNow.Year;
            Assert.Contains(wrkDay60, new[] { new DateTime(wrkBefore, 1, 1).AddDays(59), new DateTime(wrkAfter, 1, 1).AddDays(59) });
            Assert.Contains(wrkDay365, new[] { new DateTime(wrkBefore, 1, 1).AddDays(364), new DateTime(wrkAfter, 1, 1).AddDays(364) });
        }

        // Get_Day_Hour_Minute_From_DDHHMM
        [Fact]
        public void Get_Day_Hour_Minute_From_DDHHMM_SplitsTheParts()
        {
            // The DDHHMM text splits into two-character strings for day, hour and minute.
            Assert.Equal(new[] { "11", "12", "30" }, DTG.Get_Day_Hour_Minute_From_DDHHMM("111230"));
        }

        // Months
        [Fact]
        public void Months_ConvertBothWaysWithUnknownValues()
        {
            Assert.Equal(1, DTG.Month_AlphaToNumeric("jan"));
            Assert.Equal(12, DTG.Month_AlphaToNumeric("Dec"));
            // Month names match regardless of case. An unknown name gives 0, and a number outside
            // 1 to 12 gives "N/A".
            Assert.Equal(0, DTG.Month_AlphaToNumeric("xyz"));
            Assert.Equal("MAR", DTG.Month_NumericToAlpha(3));
            Assert.Equal("N/A", DTG.Month_NumericToAlpha(0));
            Assert.Equal("N/A", DTG.Month_NumericToAlpha(13));
        }

        // Log markers
        [Fact]
        public void LogMarkers_HaveTheirForm()
        {
            // The marker holds only whole seconds, so the lower bound is moved back one second.
            // Without that, a marker cut down to its second could read as earlier than the start.
            DateTime wrkBefore = DateTime.Now.AddSeconds(-1);
            string wrkMarker = DTG.Get_Current_DTG_Marker();
            DateTime wrkAfter = DateTime.Now;
            DateTime wrkMarked = DateTime.ParseExact(wrkMarker, "dd-MMM-yyyy HH:mm:ss", CultureInfo.CurrentCulture);
            Assert.InRange(wrkMarked, wrkBefore, wrkAfter);
            // Dividers end with CR LF. The default is 40 dashes, and both the character and the
            // count can be given.
            Assert.Matches("^----- .+ --------------------\r\n$", DTG.Log_DTG_Marker());
            Assert.Equal(new string('-', 40) + "\r\n", DTG.Log_Divider());
            Assert.Equal("===\r\n", DTG.Log_Divider("=", 3));
        }

        // File-name stamps
        [Fact]
        public void FilenameSuffixes_HaveTheirForm()
        {
            DateTime wrkBefore = DateTime.UtcNow.AddSeconds(-1);
            // With "_" and true, the stamp is yyyyMMdd_HHmmss in UTC and is checked against
            // UtcNow. The default form puts T between the date and the time.
            string wrkSuffix = DTG.Create_Filename_DTG_Suffix("_", true);
            DateTime wrkAfter = DateTime.UtcNow;
            Assert.InRange(DateTime.ParseExact(wrkSuffix, "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture), wrkBefore, wrkAfter);
            Assert.Matches(@"^\d{8}T\d{6}$", DTG.Create_Filename_DTG_Suffix());
            Assert.Matches(@"^\d{8}$", DTG.Create_Filename_YYYYMMDD_Suffix());
            Assert.Matches(@"^\d{6}$", DTG.Create_Filename_DDHHMM_Suffix());
            Assert.Matches(@"^\d{6}$", DTG.Create_Filename_HHMMSS_Suffix());
        }

        // Fullpath_Add_HHMMSS
        [Fact]
        public void Fullpath_Add_HHMMSS_KeepsFolderAndReplacesSuffix()
        {
            string wrkPath = Path.Combine(Path.GetTempPath(), "logs", "run.txt");
            string wrkStamped = DTG.Fullpath_Add_HHMMSS(wrkPath);
            Assert.Equal(Path.GetDirectoryName(wrkPath), Path.GetDirectoryName(wrkStamped));
            Assert.Matches(@"^run_\d{6}\.txt$", Path.GetFileName(wrkStamped));
            // An existing _HHMMSS suffix is replaced rather than stacked, so the name keeps a
            // single six-digit stamp.
            Assert.Matches(@"^run_\d{6}\.txt$", DTG.Fullpath_Add_HHMMSS("run_123456.txt"));
        }
    }
}
