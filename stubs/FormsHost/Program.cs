// Stands in for the Android head's activity: fills PlatformDependant as the Android head did, creates the
// program's own classes (settings, databases, helper, GPS, navigation), registers the platform services
// and native views the pages ask for, starts the real App and runs the typed commands.
// dotnet run --project stubs/FormsHost -- [data folder] [script]
using System;
using System.IO;
using System.Linq;
using BraroTec;
using BraroTec.Helper;
using BraroTec.Maps;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Gps;
using LanraVia.Live.Cloud;
using LanraVia.Navi;
using Xamarin.Forms;

namespace FormsHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var data = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "BraroTec");
            var commands = Start(data, Console.Out);
            if (args.Length > 1)
            {
                using (var script = new StreamReader(args[1]))
                {
                    commands.Run(script, true);
                }
            }
            else
            {
                Console.WriteLine("BraroTec, data in " + data + " - 'help' lists the commands, 'show' the page");
                commands.Run(Console.In, false);
            }
            commands.Host.App.SendSleep();
            return 0;
        }

        /// <summary>
        /// what the activity's OnCreate does, up to the start page on screen; the commands drive it from there
        /// </summary>
        public static Commands Start(string datafolder, TextWriter output)
        {
            Directory.CreateDirectory(datafolder);
            Android.Runtime.JNIEnv.JavaVMOptions.Add("-Ddropbox.sync.root=" + Path.Combine(datafolder, "Cloud", "DropBox"));
            var host = Host.Init(output, Path.Combine(datafolder, "AppStore"));

            PlatformDependant.OS_Platform = PlatformDependant.OS.AndroidXF;
            PlatformDependant.ApplicationTitle = "BraroTec";
            PlatformDependant.FileSuffix = "qvm";
            PlatformDependant.Readme = "readme.txt";
            PlatformDependant.WikiBase = "http://wiki.navapp.example/{0}/{1}";
            PlatformDependant.BackcolorHex = "#FFFFFF";
            PlatformDependant.Theme = string.Empty;
            PlatformDependant.AppDataRootFolder = datafolder;

            var settings = new FileAppSettings(Path.Combine(datafolder, "settings.json"));
            // the strings' language as chosen in the settings ("de", "en"; "" Automatic: the system's), before anything reads them
            LanraVia.Localization.AppResources.Culture = settings.UILanguage == "" ? null : new System.Globalization.CultureInfo(settings.UILanguage);
            settings.AllowLocation = true;   // the location permission granted, as the head sets it
            Coordinatesystems.Init(settings.Coordinatesystem);   // the stored coordinate system and units, as the head applies them
            Units.Init(settings.Units);
            var helperos = new HelperOS(datafolder, output);
            MyHttpClient.InitNative(helperos.CreateHttpClient);
            var services = Environment.GetEnvironmentVariable("BRAROTEC_SERVICES");
            // "start:6000" gives port 6000, because Substring(6) drops "start:". A bare "start"
            // uses 5080. Any other value is passed on unchanged as the services URL.
            if (services != null && services.StartsWith("start"))   // "start[:port]": the web services stand-in in this process
                services = WebServices.Server.Start(services.Contains(":") ? int.Parse(services.Substring(6)) : 5080).BaseUrl;
            MyHttpClient.ServicesUrl = services;
            var alldbs = new AllDatabases(settings);
            var gps = new GpsListener(settings, new CurrentLocation(settings, alldbs.GpsOnlineLogs));
            var navi = new ActiveNavi(settings, alldbs.GpsOnlineLogs);
            var compass = new CompassListener();

            DependencyService.RegisterSingleton<ICompassListener>(compass);
            DependencyService.RegisterSingleton<ICloudServices>(helperos.CreateCloudServices(Providers.DropBox, null));

            // the native views: a renderer for each map and sketch view that comes on screen
            TextMapControl map = null;
            // A renderer is set only on a view that has none, so a view that comes on screen again
            // keeps its renderer. `map` always holds the newest map renderer, and the 'map'
            // command drives that one.
            host.ElementAdded += e =>
            {
                if (e is MapControlView mv && mv.MapControl == null)
                {
                    mv.MapControl = map = new TextMapControl(mv.ReportProgress, host.ScreenSize);
                }
                if (e is SketchImage si && si.Renderer == null)
                {
                    si.Renderer = new SketchRenderer(() => new Size(si.Width > 0 ? si.Width : 300, si.Height > 0 ? si.Height : 300));
                }
            };
            host.Describers.Add(e => (e as MapControlView)?.MapControl?.ToString());
            host.Describers.Add(e => (e as SketchImage)?.Renderer?.ToString());

            var app = new App(alldbs, settings, helperos, gps, navi);
            host.Start(app);

            var commands = new Commands(host);
            commands.Add("fix", "fix lat lon [alt speed course accuracy satellites]   a GPS fix (the GPS must be on)", (a, rest) =>
            {
                var v = a.Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                if (v.Length < 2) return "fix lat lon [alt speed course accuracy satellites]";
                var coo = new Coordinate(v[0], v[1], v.Length > 2 ? v[2] : 0, v.Length > 4 ? v[4] : 0, v.Length > 3 ? v[3] : 0, DateTime.UtcNow, v.Length > 5 ? v[5] : 0);
                return gps.Fix(coo, v.Length > 6 ? (int)v[6] : -1) ? null : "the GPS is off";
            });
            commands.Add("replay", "replay file.nmea|file.gpx [ms]   the fixes of a file, one each ms (default 1000)", (a, rest) =>
            {
                if (a.Length < 1 || !File.Exists(a[0])) return "replay file [ms]";
                var fixes = GpsListener.ReadFixes(a[0]);
                gps.Replay(fixes, TimeSpan.FromMilliseconds(a.Length > 1 ? int.Parse(a[1]) : 1000), output.WriteLine);
                return "[gps] replaying " + fixes.Count + " fixes";
            });
            commands.Add("compass", "compass magnetic [true]   a reading of the compass: the magnetic heading, and the true one when given", (a, rest) =>
            {
                if (a.Length < 1) return "compass magnetic [true]";
                var v = a.Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                return compass.Heading(v[0], v.Length > 1 ? v[1] : -1, 1) ? null : "the compass is not active";
            });
            commands.Add("map", "map [tap lat lon | mark name | center lat lon | zoom z | heading deg | drop lat lon]   the map view", (a, rest) =>
            {
                return map == null ? "no map yet" : map.Command(a);
            });
            commands.Add("sketch", "sketch [tap x y | draw x1 y1 x2 y2 ...]   the finger on the sketch or diagram view", (a, rest) =>
            {
                // With no arguments, this takes the first visible sketch view that has a renderer.
                // 'tap' needs a view with NeedTap, and any other word needs NeedPan.
                var view = host.Visible<SketchImage>().FirstOrDefault(s => s.Renderer != null && (a.Length == 0 || (a[0] == "tap" ? s.NeedTap : s.NeedPan)));
                return view == null ? "no sketch view here" : ((SketchRenderer)view.Renderer).Command(a);
            });
            commands.Add("open", "open FILE|URL   the app opened with a file or a link (the import page)", (a, rest) =>
            {
                if (a.Length < 1) return "open FILE|URL";
                host.App.MainPage.Navigation.PushAsync(new BraroTec.Db.FilesPage(App.AllMyData.ActiveDb, null, null, rest));
                return null;
            });
            return commands;
        }
    }
}
