using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using sytetix.com.elralio.CopyWS.Model;
using Xunit;

// The tests share Log.txt, config.xml and port 5672, so none runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrateTec.Tests
{
    public class MELMEZAEventHubSenderTests
    {
        private static readonly string LogfilePath = Path.Combine(AppContext.BaseDirectory, "Log.txt");

        /// <summary>
        /// Starts a program of the output folder and hands on each line it prints.
        /// </summary>
        private static Process Starte(string dll, BlockingCollection<string> zeilen)
        {
            // The child runs in the output folder, the same folder the tests read config.xml and
            // Log.txt from.
            var info = new ProcessStartInfo("dotnet", dll)
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            var process = Process.Start(info);
            // Data is null once the output stream closes, so that call adds nothing.
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) zeilen.Add(e.Data); };
            // The handler is attached before reading starts, so no early line is lost.
            process.BeginOutputReadLine();
            return process;
        }

        private static string WarteAuf(BlockingCollection<string> zeilen, string text, int sekunden)
        {
            // Running out of time throws OperationCanceledException and fails the test instead of
            // hanging; lines before the match are consumed, so the next wait sees only later
            // lines.
            using (var abbruch = new CancellationTokenSource(TimeSpan.FromSeconds(sekunden)))
                return zeilen.GetConsumingEnumerable(abbruch.Token).First(zeile => zeile.Contains(text));
        }

        private static void Beende(Process process)
        {
            // Kill(true) ends the whole process tree, and waiting for exit frees port 5672 and
            // Log.txt for the next test.
            process.Kill(true);
            process.WaitForExit();
        }

        [Fact]
        public void Start_SendsResultWithMeasureLocationToConfiguredHub()
        {
            var config = new MELMEZAConfig();
            config.lade(Path.Combine(AppContext.BaseDirectory, "config.xml"));
            File.Delete(LogfilePath);

            var hubZeilen = new BlockingCollection<string>();
            var hub = Starte("EventHubStandIn.dll", hubZeilen);
            try
            {
                WarteAuf(hubZeilen, "listening", 30);
                // This process's output is not examined.
                var programm = Starte("BrateTec.dll", new BlockingCollection<string>());
                try
                {
                    string marke = "Event for /" + config.eventHubName + ": ";
                    string zeile = WarteAuf(hubZeilen, marke, 60);
                    // For a line "... > Event for /hub: {...}" everything after the marker is the
                    // JSON body.
                    var json = JObject.Parse(zeile.Substring(zeile.IndexOf(marke) + marke.Length));

                    Assert.Equal(config.MeasureLocation, (string)json["MeasurePoint"]);
                    Assert.EndsWith("    Start", File.ReadAllLines(LogfilePath)[0]);
                }
                finally
                {
                    Beende(programm);
                }
            }
            finally
            {
                Beende(hub);
            }
        }

        [Fact]
        public void Start_FailedSendIsLoggedAndLoopGoesOn()
        {
            File.Delete(LogfilePath);

            var zeilen = new BlockingCollection<string>();
            var programm = Starte("BrateTec.dll", zeilen);
            try
            {
                // With no listener the send fails; the second Sending line after the exception
                // shows the loop went on instead of ending.
                WarteAuf(zeilen, "Sending Time Keep Event", 30);
                WarteAuf(zeilen, "> Exception: ", 90);
                WarteAuf(zeilen, "Sending Time Keep Event", 30);

                Assert.Contains("Exception", File.ReadAllText(LogfilePath));
            }
            finally
            {
                Beende(programm);
            }
        }
    }
}
