using System;
using System.IO;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// the language chosen in the settings, applied when the program starts again (each start its own process)
    /// </summary>
    public class LanguageTests
    {
        [Fact]
        public void GermanChosenInTheSettingsShowsGermanTextsAfterTheRestart()
        {
            var data = StartProcess.NewDataFolder();
            Assert.Contains("Language=de", StartProcess.Run(data, null, "tap Menu", "answer 1", "pick 1 Deutsch", "quit"));

            var output = StartProcess.Run(data, null, "show", "tap Datenbank", "back", "tap Menu", "answer Einstellungen");
            Assert.Contains("[Karte] maps.png", output);
            Assert.Contains("(toolbar) Neue Datenbank", output);
            Assert.Contains(": MyData | keine Wegpunkte", output);
            Assert.Contains("== Einstellungen", output);
            Assert.Contains("Picker \"Sprache/Language\" = Deutsch", output);
        }
    }
}
