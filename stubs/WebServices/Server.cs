/*
 * Stands in for the web services LanraVia calls: an HttpListener on 127.0.0.1 that answers each
 * request in the format the calling client parses, computed from the request and the small data
 * files under data/. The client's setting (MyHttpClient.ServicesUrl) sends
 * "scheme://host/path?query" here as "/host/path?query", so the first path segment names the
 * service that was meant.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace WebServices
{
    public class Req
    {
        public string Host;      // the service's host as the client named it, e.g. "nominatim.openstreetmap.org"
        public string Path;      // path below the host, starting with "/"
        public string Method;
        public NameValueCollection Query = new NameValueCollection();
        public string Body;
        public string User, Password;   // from Basic authentication
        public Func<string, string> Header;

        public string Q(string name) => Query[name];
        public double D(string name, double def = 0) => double.TryParse(Query[name], NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : def;
    }

    public class Answer
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];

        public static Answer Text(string s, string type = "text/plain", int status = 200) => new Answer { Status = status, ContentType = type + "; charset=utf-8", Body = Encoding.UTF8.GetBytes(s) };
        public static Answer Xml(string s, int status = 200) => Text(s, "application/xml", status);
        public static Answer Json(string s, int status = 200) => Text(s, "application/json", status);
        public static Answer NotFound(string what) => Text("404 not found: " + what, "text/plain", 404);
    }

    public sealed class Server : IDisposable
    {
        HttpListener _listener;
        public string BaseUrl { get; private set; }
        public string DataFolder { get; private set; }

        /// <summary>
        /// Handlers by host; a host that is not listed is served as a tile/image server.
        /// </summary>
        readonly Dictionary<string, Func<Req, Answer>> _hosts = new Dictionary<string, Func<Req, Answer>>(StringComparer.OrdinalIgnoreCase);

        public static Server Start(int port, string datafolder = null)
        {
            var s = new Server();
            s.DataFolder = datafolder ?? Path.Combine(AppContext.BaseDirectory, "data");
            s.BaseUrl = "http://127.0.0.1:" + port;
            var geo = new Geocoding(s.DataFolder);
            var pois = new Pois(s.DataFolder);
            var tours = new Tours(s.DataFolder);
            var routing = new Routing();
            var live = new Live(s.DataFolder);
            var downloads = new Downloads(s.DataFolder);
            s.Add(geo.Nominatim, "nominatim.openstreetmap.org");
            s.Add(geo.Google, "maps.google.com");
            s.Add(r => r.Path.Contains("/directions/") ? routing.Google(r) : r.Path.Contains("/place/") ? pois.GooglePlaces(r) : geo.Google(r), "maps.googleapis.com");
            s.Add(geo.GeoNames, "api.geonames.org");
            s.Add(pois.Overpass, "lz4.overpass-api.de", "overpass-api.de");
            s.Add(tours.GPSies, "www.gpsies.com");
            s.Add(tours.Tourenfahrer, "www.tourenfahrer.de", "www.tourenfahrer-hotels.de");
            s.Add(routing.Osrm, "localhost:5000", "router.project-osrm.org");
            s.Add(routing.Graphhopper, "graphhopper.com");
            s.Add(new Weather(geo).OpenWeather, "api.openweathermap.org");
            s.Add(Elevation.Bing, "dev.virtualearth.net");
            s.Add(live.Azure, "mobile-app.example");
            s.Add(live.Spot, "api.findmespot.com");
            s.Add(live.InReach, "inreach.garmin.com");
            s.Add(live.Gateway, "www.tracking-gateway.example");
            s.Add(downloads.Files, "downloads.trailmaps.example", "www.openandromaps.org", "download2.openandromaps.org");
            s.Add(downloads.Shop, "shop.trailmaps.example");
            s.Add(new Wikidata(geo).Api, "www.wikidata.org");
            s.Add(new What3Words(geo).Api, "api.what3words.com");

            s._listener = new HttpListener();
            s._listener.Prefixes.Add(s.BaseUrl + "/");
            s._listener.Start();
            Task.Run(s.Loop);
            return s;
        }

        void Add(Func<Req, Answer> handler, params string[] hosts)
        {
            foreach (var h in hosts) _hosts[h] = handler;
        }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            Answer a;
            try
            {
                var req = Parse(ctx.Request);
                // A host with no handler gets a tinted PNG with status 200 instead of an error, so
                // a request to any service not listed here still looks like it succeeded.
                a = _hosts.TryGetValue(req.Host, out var handler) ? handler(req) : Tiles.Image(req);
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from a handler, such as a malformed Basic header
                // or an unparsable coordinate, becomes a plain-text 500 carrying the .NET message.
                // The real services instead answer in their own JSON or XML error formats.
                a = Answer.Text("500 " + ex.Message, "text/plain", 500);
            }
            try
            {
                ctx.Response.StatusCode = a.Status;
                ctx.Response.ContentType = a.ContentType;
                ctx.Response.ContentLength64 = a.Body.Length;
                ctx.Response.OutputStream.Write(a.Body, 0, a.Body.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        static Req Parse(HttpListenerRequest r)
        {
            // the raw path keeps the client's escaping: "/host/path..."
            var raw = r.RawUrl ?? "/";
            int q = raw.IndexOf('?');
            var path = q < 0 ? raw : raw.Substring(0, q);
            var query = q < 0 ? "" : raw.Substring(q + 1);
            var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            var req = new Req
            {
                Host = WebUtility.UrlDecode(parts[0]),
                Path = "/" + (parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : ""),
                Method = r.HttpMethod,
                Header = name => r.Headers[name],
            };
            foreach (var pair in query.Split('&'))
            {
                if (pair.Length == 0) continue;
                int e = pair.IndexOf('=');
                var k = WebUtility.UrlDecode(e < 0 ? pair : pair.Substring(0, e));
                var v = e < 0 ? "" : WebUtility.UrlDecode(pair.Substring(e + 1));
                req.Query.Add(k, v);
            }
            if (r.HasEntityBody)
                using (var sr = new StreamReader(r.InputStream, Encoding.UTF8)) req.Body = sr.ReadToEnd();
            var auth = r.Headers["Authorization"];
            if (auth != null && auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                var up = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim()));
                int c = up.IndexOf(':');
                req.User = c < 0 ? up : up.Substring(0, c);
                req.Password = c < 0 ? "" : up.Substring(c + 1);
            }
            return req;
        }

        public void Dispose()
        {
            try { _listener?.Stop(); _listener?.Close(); } catch (Exception) { }
        }
    }

    /// <summary>
    /// Plain geometry on the sphere, shared by the services.
    /// </summary>
    public static class Geo
    {
        public static readonly CultureInfo US = CultureInfo.InvariantCulture;
        public static string F(double d, string fmt = "0.#######") => d.ToString(fmt, US);
        public static double P(string s) => double.Parse(s.Trim(), NumberStyles.Float, US);

        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            const double R = 6371000;
            double dlat = (lat2 - lat1) * Math.PI / 180, dlon = (lon2 - lon1) * Math.PI / 180;
            double a = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);
            return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        public static double Bearing(double lat1, double lon1, double lat2, double lon2)
        {
            double f1 = lat1 * Math.PI / 180, f2 = lat2 * Math.PI / 180, dl = (lon2 - lon1) * Math.PI / 180;
            double y = Math.Sin(dl) * Math.Cos(f2), x = Math.Cos(f1) * Math.Sin(f2) - Math.Sin(f1) * Math.Cos(f2) * Math.Cos(dl);
            return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
        }

        /// <summary>
        /// A plain terrain made up from the position, in metres (used for elevations everywhere).
        /// </summary>
        public static int Elevation(double lat, double lon)
        {
            return (int)Math.Round(Math.Max(0, 400 + 300 * Math.Sin(lat * 7 * Math.PI / 180) * Math.Cos(lon * 5 * Math.PI / 180) + 200 * Math.Sin((lat + lon) * 40 * Math.PI / 180)));
        }

        public static string Xml(string s) => System.Security.SecurityElement.Escape(s ?? "");
    }
}
