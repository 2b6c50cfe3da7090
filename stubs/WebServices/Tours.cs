/*
 * Stands in for the tour portals: the GPSies API (XML search, "lat,lon,ele" track download), the
 * easyROUTES tour search of the tour database (XML, GPX download with one track and one route) and
 * the tour database's JSON actions (tours, articles, POIs, partner hotels). Tours come from the GPX
 * files in data/tours; hotels from the OSM extract. Premium and package tours are paid content: as
 * a billing stand-in the server counts nothing as bought, so they are never given for download.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace WebServices
{
    public class Tours
    {
        class Tour
        {
            public int Id;
            public string Name, Description, Type, Status, File;
            public int Category;
            public List<double[]> Points = new List<double[]>();   // lat, lon, ele

            public double Length => Points.Zip(Points.Skip(1), (a, b) => Geo.Distance(a[0], a[1], b[0], b[1])).Sum();
            public double Ascent => Points.Zip(Points.Skip(1), (a, b) => Math.Max(0, b[2] - a[2])).Sum();
            public double Descent => Points.Zip(Points.Skip(1), (a, b) => Math.Max(0, a[2] - b[2])).Sum();
            public bool Near(double lat, double lon, double meters) => Points.Any(p => Geo.Distance(lat, lon, p[0], p[1]) <= meters);
            public bool InBox(double w, double s, double e, double n) => Points.Any(p => p[0] >= s && p[0] <= n && p[1] >= w && p[1] <= e);
            public bool Matches(string text) => string.IsNullOrEmpty(text) || (Name + " " + Description).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            /// <summary>
            /// Both start and end country come from the first point only and can only be CH or DE,
            /// split at 10.5° E and 47.8° N. The real portals name the country each endpoint
            /// actually lies in.
            /// </summary>
            public string Country => Points[0][1] < 10.5 && Points[0][0] < 47.8 ? "CH" : "DE";
        }

        readonly List<Tour> _tours = new List<Tour>();
        readonly string _datafolder;

        public Tours(string datafolder)
        {
            _datafolder = datafolder;
            XNamespace g = "http://www.topografix.com/GPX/1/1";
            int id = 100;
            foreach (var file in Directory.GetFiles(Path.Combine(datafolder, "tours"), "*.gpx").OrderBy(f => f))
            {
                var x = XElement.Load(file);
                var meta = x.Element(g + "metadata");
                var kw = ((string)meta.Element(g + "keywords") ?? "").Split(' ').Select(k => k.Split('=')).Where(k => k.Length == 2).ToDictionary(k => k[0], k => k[1]);
                var t = new Tour
                {
                    Id = ++id, File = Path.GetFileName(file), Name = (string)meta.Element(g + "name"), Description = (string)meta.Element(g + "desc"),
                    Type = (string)x.Element(g + "trk").Element(g + "type"), Category = int.Parse(kw["cat"]), Status = kw["status"],
                };
                foreach (var p in x.Descendants(g + "trkpt"))
                    t.Points.Add(new[] { (double)p.Attribute("lat"), (double)p.Attribute("lon"), (double)p.Element(g + "ele") });
                _tours.Add(t);
            }
        }

        #region GPSies
        public Answer GPSies(Req r)
        {
            if (r.Path.StartsWith("/download"))
            {   // filetype=kompass: one "lat,lon,ele" line per point
                var t = _tours.FirstOrDefault(x => x.Id.ToString() == r.Q("fileId"));
                if (t == null) return Answer.NotFound("fileId");
                // The filetype query value is never read, so every download is this "lat,lon,ele"
                // text. GPSies served whatever format the filetype named, such as GPX or KML.
                return Answer.Text(string.Concat(t.Points.Select(p => $"{Geo.F(p[0])},{Geo.F(p[1])},{Geo.F(p[2], "0")}\n")));
            }
            if (!r.Path.StartsWith("/api.do")) return Answer.NotFound(r.Path);
            XNamespace ns = "http://www.gpsies.com/api.do";
            // Any non-empty key is accepted here, while the real API checks the key it is given.
            if (string.IsNullOrEmpty(r.Q("key")))
                return Answer.Xml(new XElement(ns + "gpsies", new XElement(ns + "error", "no api key")).ToString(), 403);
            double lat = r.D("lat"), lon = r.D("lon"), km = r.D("perimeter", 10);
            var types = r.Query.GetValues("trackTypes") ?? new string[0];
            var hits = _tours.Where(t => t.Near(lat, lon, km * 1000) && t.Matches(r.Q("searchText")) && (types.Length == 0 || types.Any(y => y.Equals(t.Type, StringComparison.OrdinalIgnoreCase)))).ToList();
            var x = new XElement(ns + "gpsies",
                new XElement(ns + "url", "http://www.gpsies.com" + r.Path),
                new XElement(ns + "countSearchjobResults", hits.Count),
                new XElement(ns + "tracks", hits.Take((int)r.D("limit", 100)).Select(t => new XElement(ns + "track",
                    new XElement(ns + "fileId", t.Id),
                    new XElement(ns + "title", t.Name),
                    new XElement(ns + "description", t.Description),
                    new XElement(ns + "trackType", t.Type.ToLower()),
                    new XElement(ns + "startPointCountry", t.Country),
                    new XElement(ns + "endPointCountry", t.Country),
                    new XElement(ns + "trackLengthM", (uint)t.Length),
                    new XElement(ns + "countTrackpoints", t.Points.Count),
                    new XElement(ns + "altitudeMinHeightM", (int)t.Points.Min(p => p[2])),
                    new XElement(ns + "altitudeMaxHeightM", (int)t.Points.Max(p => p[2])),
                    new XElement(ns + "altitudeDifferenceM", (int)(t.Points.Max(p => p[2]) - t.Points.Min(p => p[2]))),
                    new XElement(ns + "totalAscentM", (uint)t.Ascent),
                    new XElement(ns + "totalDescentM", (uint)t.Descent),
                    new XElement(ns + "downloadLink", "http://www.gpsies.com/download.do?fileId=" + t.Id + "&filetype=kompass")))));
            return Answer.Xml(x.ToString());
        }
        #endregion

        #region easyROUTES and the tour database
        const string Api = "https://www.tourenfahrer.de/motorrad-reisen/tour-datenbank/api/";

        public Answer Tourenfahrer(Req r)
        {
            if (r.Host == "www.tourenfahrer-hotels.de") return Hotels(r);
            if (!r.Path.StartsWith("/motorrad-reisen/tour-datenbank/api")) return Answer.NotFound(r.Path);
            // Any non-empty key passes here as well, where the real tour database checks it.
            if (string.IsNullOrEmpty(r.Q("key")) && r.Q("action") != "download") return Answer.Text("missing key", "text/plain", 403);   // the download link it gave stands alone
            switch (r.Q("action"))
            {
                case "header": return Header(r);
                case "download": return Download(r);
                case "json": return Json(r);
                case "articles":
                case "pois": return Answer.Json("[]");   // the extract holds no articles and no biker POIs
                default: return Answer.Text("unknown action", "text/plain", 400);
            }
        }

        static double[] Box(Req r) => (r.Q("bbox") ?? "-180,-90,180,90").Split(',').Select(Geo.P).ToArray();

        string Link(Tour t) => Api + "?action=download&id=" + t.Id;
        string Page(Tour t) => "https://www.tourenfahrer.de/motorrad-reisen/tour-datenbank/tour/" + t.Id;

        Answer Header(Req r)
        {   // bbox=W,S,E,N
            var b = Box(r);
            bool mytours = r.Q("mytours") == "true";
            var hits = _tours.Where(t => t.InBox(b[0], b[1], b[2], b[3]) && t.Matches(r.Q("searchText")) && (r.Q("cat") == null || r.Q("cat") == t.Category.ToString())
                                         && !mytours)   // nothing is counted as bought
                             .Take((int)r.D("limit", 100)).ToList();
            var x = new XElement("easyroutes",
                new XElement("meta", new XElement("requestUrl", Api + "?action=header"), new XElement("resultSize", hits.Count), new XElement("limit", (int)r.D("limit", 100)),
                    new XElement("northWestLat", b[3]), new XElement("northWestLon", b[0]), new XElement("southEastLat", b[1]), new XElement("southEastLon", b[2])),
                new XElement("tracks", hits.Select(t => new XElement("track",
                    new XElement("title", t.Name),
                    new XElement("fileId", Page(t)),
                    new XElement("downloadLink", t.Status == "free" ? Link(t) : Page(t)),
                    new XElement("description", t.Description),
                    new XElement("approxLength", "ca. " + Math.Round(t.Length / 1000) + " km"),
                    new XElement("countTrackpoints", t.Points.Count),
                    new XElement("altitudeMinHeightM", (int)t.Points.Min(p => p[2])),
                    new XElement("altitudeMaxHeightM", (int)t.Points.Max(p => p[2])),
                    new XElement("altitudeDifferenceM", (int)(t.Points.Max(p => p[2]) - t.Points.Min(p => p[2]))),
                    new XElement("startPointLat", t.Points[0][0]), new XElement("startPointLon", t.Points[0][1]),
                    new XElement("endPointLat", t.Points.Last()[0]), new XElement("endPointLon", t.Points.Last()[1]),
                    new XElement("startPointCountry", t.Country), new XElement("endPointCountry", t.Country),
                    new XElement("trackLengthM", Math.Round(t.Length)),
                    new XElement("totalAscentM", (int)t.Ascent), new XElement("totalDescentM", (int)t.Descent),
                    new XElement("duration", TimeSpan.FromHours(t.Length / 1000 / 50).ToString(@"h\:mm") + " h"),
                    new XElement("tourStatus", t.Status),
                    new XElement("tourMessage", t.Status == "free" ? "Download möglich" : t.Status == "premium" ? "Premium-Tour, nicht gekauft" : "Teil eines Tourenpakets")))));
            return Answer.Xml(x.ToString());
        }

        Answer Download(Req r)
        {   // GPX with the track and a route through every sixth point
            var t = _tours.FirstOrDefault(x => x.Id.ToString() == r.Q("id"));
            if (t == null) return Answer.NotFound("id");
            if (t.Status != "free") return Answer.Text("not bought", "text/plain", 403);
            XNamespace g = "http://www.topografix.com/GPX/1/1";
            var rte = t.Points.Where((p, i) => i % 6 == 0 || i == t.Points.Count - 1);
            var x = new XElement(g + "gpx", new XAttribute("version", "1.1"), new XAttribute("creator", "WebServices stand-in"),
                new XElement(g + "rte", new XElement(g + "name", t.Name), rte.Select((p, i) => new XElement(g + "rtept", new XAttribute("lat", Geo.F(p[0])), new XAttribute("lon", Geo.F(p[1])), new XElement(g + "name", "P" + i)))),
                new XElement(g + "trk", new XElement(g + "name", t.Name), new XElement(g + "trkseg", t.Points.Select(p => new XElement(g + "trkpt", new XAttribute("lat", Geo.F(p[0])), new XAttribute("lon", Geo.F(p[1])), new XElement(g + "ele", Geo.F(p[2], "0")))))));
            return Answer.Text(new XDeclaration("1.0", "UTF-8", null) + "\n" + x, "application/gpx+xml");
        }

        Answer Json(Req r)
        {   // bbox=W,N,E,S
            var b = Box(r);
            var hits = _tours.Where(t => t.InBox(b[0], Math.Min(b[1], b[3]), b[2], Math.Max(b[1], b[3])));
            return Answer.Json(JsonSerializer.Serialize(hits.Select(t => new
            {
                id = t.Id, title = t.Name, subtitle = t.Type, short_description = t.Description,
                duration = TimeSpan.FromHours(t.Length / 1000 / 50).ToString(@"h\:mm") + " h",
                kilometer = (int)Math.Round(t.Length / 1000), length = Math.Round(t.Length / 1000) + " km",
                center_lat = t.Points.Average(p => p[0]), center_lon = t.Points.Average(p => p[1]),
                buyable = t.Status != "free", images = "", mainimage = "", highlights = "",
                category_id = t.Category, show_tour = true, modified = File.GetLastWriteTimeUtc(Path.Combine(_datafolder, "tours", t.File)),
                tourLink = t.Status == "free" ? Link(t) : Page(t),
            })));
        }

        Answer Hotels(Req r)
        {
            double w = r.D("bboxLeft", -180), e = r.D("bboxRight", 180), n = r.D("bboxTop", 90), s = r.D("bboxBottom", -90);
            var osm = XElement.Load(Path.Combine(_datafolder, "pois.osm"));
            var hotels = osm.Elements("node").Where(x => x.Elements("tag").Any(t => (string)t.Attribute("k") == "tourism" && (string)t.Attribute("v") == "hotel"))
                .Where(x => (double)x.Attribute("lat") <= n && (double)x.Attribute("lat") >= s && (double)x.Attribute("lon") >= w && (double)x.Attribute("lon") <= e);
            Func<XElement, string, string> tag = (x, k) => (string)x.Elements("tag").FirstOrDefault(t => (string)t.Attribute("k") == k)?.Attribute("v") ?? "";
            return Answer.Json(JsonSerializer.Serialize(new
            {
                status = "success", time = 0.01,
                addresses = hotels.Select(x => new { uid = (string)x.Attribute("id"), title = tag(x, "name"), lat = (string)x.Attribute("lat"), lng = (string)x.Attribute("lon"), address = tag(x, "addr:street"), city = tag(x, "addr:city"), www = tag(x, "website") }),
            }));
        }
        #endregion
    }
}
