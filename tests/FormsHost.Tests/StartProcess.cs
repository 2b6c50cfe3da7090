using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace FormsHost.Tests
{
    /// <summary>
    /// runs the program's start with a script in its own process on a data folder, as a user types it; gives what it showed
    /// </summary>
    static class StartProcess
    {
        public static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "formshost-" + Path.GetRandomFileName());

        /// <summary>
        /// a free port on this machine for the web services stand-in that the start runs (BRAROTEC_SERVICES=start:port)
        /// </summary>
        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string Run(string data, string services, params string[] script)
        {
            Directory.CreateDirectory(data);
            var file = Path.Combine(data, "script.txt");
            File.WriteAllLines(file, script);
            var psi = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "FormsHost"), "\"" + data + "\" \"" + file + "\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
            };
            if (services != null) psi.Environment["BRAROTEC_SERVICES"] = services;
            using (var p = Process.Start(psi))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                Assert.True(p.WaitForExit(120000));
                return output.Result;
            }
        }
    }
}
