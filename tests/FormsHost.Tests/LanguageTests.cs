using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// the language chosen in the settings, applied when the program starts again (each start its own process)
    /// </summary>
    public class LanguageTests
    {
        static string Run(string data, params string[] script)
        {
            var file = Path.Combine(data, "script.txt");
            File.WriteAllLines(file, script);
            var psi = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "FormsHost"), "\"" + data + "\" \"" + file + "\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            using (var p = Process.Start(psi))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                Assert.True(p.WaitForExit(120000));
                return output.Result;
            }
        }

        [Fact]
        public void GermanChosenInTheSettingsShowsGermanTextsAfterTheRestart()
        {
            var data = Path.Combine(Path.GetTempPath(), "formshost-lang-" + Path.GetRandomFileName());
            Directory.CreateDirectory(data);
            Assert.Contains("Language=de", Run(data, "tap Menu", "answer 1", "pick 1 Deutsch", "quit"));

            var output = Run(data, "show", "tap Datenbank", "back", "tap Menu", "answer Einstellungen");
            Assert.Contains("[Karte] maps.png", output);
            Assert.Contains("(toolbar) Neue Datenbank", output);
            Assert.Contains(": MyData | keine Wegpunkte", output);
            Assert.Contains("== Einstellungen", output);
            Assert.Contains("Picker \"Sprache/Language\" = Deutsch", output);
        }
    }
}
