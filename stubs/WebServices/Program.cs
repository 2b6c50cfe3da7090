/*
 * Start of the local stand-in for the online services (see Server.cs). The port comes from the
 * first argument, else from the environment variable BRAROTEC_SERVICES (http://127.0.0.1:PORT),
 * else 5080. Runs until stopped (Ctrl+C).
 */
using System;
using System.Threading;

namespace WebServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 5080;
            var env = Environment.GetEnvironmentVariable("BRAROTEC_SERVICES");
            if (args.Length > 0) port = int.Parse(args[0]);
            else if (!string.IsNullOrEmpty(env)) port = new Uri(env).Port;
            using (var server = Server.Start(port))
            {
                Console.WriteLine("Web services stand-in on " + server.BaseUrl + " (data: " + server.DataFolder + ")");
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.Wait();
            }
        }
    }
}
