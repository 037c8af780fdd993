/*
 * Checks MELMEZAFileLogger.WriteLog against Log.txt in the output folder: each call appends a line
 * of a minute-precise date stamp, four spaces and the message, and the file is started afresh only
 * once it is longer than 10241024 bytes.
 */
using System;
using System.IO;
using BrateTec.Helper;
using Xunit;

namespace BrateTec.Tests
{
    public class MELMEZAFileLoggerTests
    {
        private static readonly string LogfilePath = Path.Combine(AppContext.BaseDirectory, "Log.txt");

        [Fact]
        public void WriteLog_AppendsLineWithDateBeforeMessage()
        {
            File.Delete(LogfilePath);
            MELMEZAFileLogger.WriteLog("eins");
            MELMEZAFileLogger.WriteLog("zwei");

            string[] zeilen = File.ReadAllLines(LogfilePath);
            Assert.Equal(2, zeilen.Length);
            Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}    eins$", zeilen[0]);
            Assert.EndsWith("    zwei", zeilen[1]);
        }

        [Fact]
        public void WriteLog_StartsAfreshOnlyWhenLongerThanLimit()
        {
            // A file of exactly 10241024 bytes is still appended to; only after it has grown past
            // that length does the next call replace it with a single line.
            File.WriteAllBytes(LogfilePath, new byte[10241024]);
            MELMEZAFileLogger.WriteLog("angehaengt");
            Assert.True(new FileInfo(LogfilePath).Length > 10241024L);

            MELMEZAFileLogger.WriteLog("neu");
            string[] zeilen = File.ReadAllLines(LogfilePath);
            Assert.Single(zeilen);
            Assert.EndsWith("    neu", zeilen[0]);
        }
    }
}
