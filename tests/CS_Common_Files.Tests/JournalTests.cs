/*
 * Unit tests for Journal, which appends lines to a text file. Each test works in a new folder
 * under the temp path and deletes that folder afterwards, even if an assertion fails.
 */
using System;
using System.IO;
using DRADAVAN;
using Xunit;

namespace DRADAVAN.Tests
{
    public class JournalTests
    {
        // Clear, Write, WriteTS, WriteHeader, WriteTrailer
        [Fact]
        public void Journal_AppendsLinesAndClears()
        {
            string wrkFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(wrkFolder);
            try
            {
                string wrkFile = Path.Combine(wrkFolder, "journal.log");
                Journal wrkJournal = new Journal(wrkFile);
                wrkJournal.Write("one");
                Assert.Equal("one\r\n", File.ReadAllText(wrkFile));
                wrkJournal.Clear();
                Assert.False(File.Exists(wrkFile));

                wrkJournal.WriteHeader("Start");
                wrkJournal.WriteTS("two");
                wrkJournal.WriteTrailer("Stop");
                // The header and the trailer each write two lines. Splitting on CR LF leaves an
                // empty element after the final line ending, so the three calls give six elements.
                string[] wrkLines = File.ReadAllText(wrkFile).Split("\r\n");
                Assert.Equal(6, wrkLines.Length);
                Assert.EndsWith(" Start", wrkLines[0]);
                Assert.Contains(" Begin Processing: ", wrkLines[1]);
                Assert.EndsWith(" two", wrkLines[2]);
                Assert.Contains(" End Processing: ", wrkLines[3]);
                Assert.EndsWith(" Stop", wrkLines[4]);
                Assert.Equal("", wrkLines[5]);
            }
            finally
            {
                Directory.Delete(wrkFolder, true);
            }
        }

        // No file name
        [Fact]
        public void Journal_WithNoFilenameWritesNothing()
        {
            Journal wrkJournal = new Journal();
            // With no file name, the calls must do nothing and raise no exception.
            Assert.Null(Record.Exception(() => { wrkJournal.Write("x"); wrkJournal.WriteTS("x"); wrkJournal.Clear(); }));
        }
    }
}
