/*
 * Checks MELMEZAConfig's XML round trip through speicher and lade on a temporary file, the
 * exceptions both throw for a missing file or folder, and the CopyProperties helper with two
 * private classes whose property types and setters differ. Each test makes its own objects and
 * paths, so the tests share no state.
 */
using System;
using System.IO;
using sytetix.com.elralio.CopyWS.Model;
using Xunit;

namespace BrateTec.Tests
{
    public class MELMEZAConfigTests
    {
        [Fact]
        public void SpeicherUndLade_BringAllValuesIntoNewInstance()
        {
            // A Guid file name in the temp folder keeps runs apart; the file is deleted before the
            // assert, so a failing assert leaves nothing behind.
            string pfad = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var gespeichert = new MELMEZAConfig { eventHubName = "hub", ServiceBus = "Endpoint=sb://localhost", MeasureLocation = "Start", Interval = 250 };
            gespeichert.speicher(pfad);

            var geladen = new MELMEZAConfig();
            geladen.lade(pfad);
            File.Delete(pfad);

            Assert.Equal(("hub", "Endpoint=sb://localhost", "Start", 250),
                (geladen.eventHubName, geladen.ServiceBus, geladen.MeasureLocation, geladen.Interval));
        }

        [Fact]
        public void LadeThrowsForMissingFile_SpeicherThrowsForUnwritablePath()
        {
            // The Guid folder is never created, so both the .xml file next to it and any path
            // inside it are missing.
            string ordner = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Assert.Throws<FileNotFoundException>(() => new MELMEZAConfig().lade(ordner + ".xml"));
            Assert.Throws<DirectoryNotFoundException>(() => new MELMEZAConfig().speicher(Path.Combine(ordner, "config.xml")));
            // Saving into the missing folder must fail before any file is written.
            Assert.False(File.Exists(Path.Combine(ordner, "config.xml")));
        }

        private class Quelle
        {
            public string Name { get; set; }
            public int Zahl { get; set; }
            public string Geschuetzt { get; set; }
            public string NurQuelle { get; set; }
        }

        private class Ziel
        {
            public string Name { get; set; }
            public long Zahl { get; set; }
            /// <summary>
            /// The private setter and the "alt" start value show whether CopyProperties skips
            /// properties it cannot set from outside.
            /// </summary>
            public string Geschuetzt { get; private set; } = "alt";
        }

        [Fact]
        public void CopyProperties_CopiesOnlyAssignablePublicSetters()
        {
            var ziel = new Ziel();
            new Quelle { Name = "Hans", Zahl = 7, Geschuetzt = "neu", NurQuelle = "x" }.CopyProperties(ziel);

            // Zahl stays 0 because an int source is not copied into a long target; NurQuelle has
            // no target property and is ignored.
            Assert.Equal(("Hans", 0L, "alt"), (ziel.Name, ziel.Zahl, ziel.Geschuetzt));
        }

        [Fact]
        public void CopyProperties_ThrowsForNullSourceOrDestination()
        {
            // Assert.Throws needs exactly System.Exception here, so a subclass such as
            // ArgumentNullException would fail the test.
            Assert.Throws<Exception>(() => Reflection.CopyProperties(null, new Ziel()));
            Assert.Throws<Exception>(() => new Quelle().CopyProperties(null));
        }
    }
}
