/*
 * Stands in for the online routing engines: OSRM v5 (/route/v1, JSON), Graphhopper (/api/1/route,
 * JSON) and Google Directions (/maps/api/directions/xml). A route runs along the straight segments
 * between the given points; distances come from the segments, durations from a speed per vehicle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace WebServices
{
    public class Routing
    {
        /// <summary>
        /// Travel speed in km/h for the vehicle names the engines take.
        /// </summary>
        static readonly Dictionary<string, double> Speeds = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
        {
            ["driving"] = 60, ["car"] = 60, ["foot"] = 5, ["walking"] = 5, ["hike"] = 4, ["bike"] = 18, ["bicycling"] = 18, ["cycling"] = 18,
            ["mtb"] = 14, ["racingbike"] = 25, ["scooter"] = 40, ["small_truck"] = 55, ["truck"] = 50, ["motorcycle.kurviger.de"] = 55,
        };

        static double Seconds(double meters, double kmh) => meters / (kmh / 3.6);

        static string Direction(double bearing) => new[] { "north", "northeast", "east", "southeast", "south", "southwest", "west", "northwest" }[(int)Math.Round(bearing / 45) % 8];

        #region OSRM
        /// <summary>
        /// Unlike OSRM, which snaps the points to its road network and returns a route geometry
        /// unless overview=false, this stub draws each leg as one straight line between the given
        /// points. It returns no route-level geometry, and it always sends steps and GeoJSON step
        /// geometry, whatever the steps and geometries parameters ask for.
        /// </summary>
        public Answer Osrm(Req r)
        {
            // /route/v1/{profile}/{lon,lat;lon,lat...}
            var p = r.Path.Split('/');
            if (p.Length != 5 || p[1] != "route" || p[2] != "v1")
                return Answer.Json(JsonSerializer.Serialize(new { code = "InvalidUrl", message = "URL string malformed close to position " + r.Path.Length + ": \"" + r.Path + "\"" }), 400);
            if (!Speeds.TryGetValue(p[3], out var kmh))
                return Answer.Json(JsonSerializer.Serialize(new { code = "InvalidOptions", message = "Unknown profile: " + p[3] }), 400);
            List<double[]> pts;
            try { pts = p[4].Split(';').Select(c => c.Split(',').Select(Geo.P).ToArray()).Select(c => new[] { c[1], c[0] }).ToList(); }
            catch (Exception) { return Answer.Json(JsonSerializer.Serialize(new { code = "InvalidQuery", message = "Query string malformed close to position 0" }), 400); }
            // The exclude classes toll, ferry and motorway are accepted here but change nothing in
            // the result, whereas OSRM routes around the excluded roads.
            var exclude = (r.Q("exclude") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries);
            var bad = exclude.FirstOrDefault(x => x != "toll" && x != "ferry" && x != "motorway");
            if (bad != null || pts.Count < 2)
                return Answer.Json(JsonSerializer.Serialize(new { code = "InvalidValue", message = bad != null ? "Exclude flag combination is not supported." : "Number of coordinates needs to be at least two." }), 400);
            Func<double[], double[]> ll = q => new[] { q[1], q[0] };
            var legs = new List<object>();
            double total = 0, totaltime = 0;
            for (int i = 0; i < pts.Count - 1; i++)
            {
                var a = pts[i]; var b = pts[i + 1];
                double d = Geo.Distance(a[0], a[1], b[0], b[1]), t = Seconds(d, kmh), br = Geo.Bearing(a[0], a[1], b[0], b[1]);
                total += d; totaltime += t;
                legs.Add(new
                {
                    distance = d, duration = t, weight = t, summary = "",
                    steps = new object[]
                    {
                        new { mode = p[3], distance = d, duration = t, weight = t, name = "", driving_side = "right",
                              geometry = new { type = "LineString", coordinates = new[] { ll(a), ll(b) } },
                              maneuver = new { type = "depart", modifier = Direction(br), location = ll(a), bearing_before = 0, bearing_after = Math.Round(br) } },
                        new { mode = p[3], distance = 0.0, duration = 0.0, weight = 0.0, name = "", driving_side = "right",
                              geometry = new { type = "LineString", coordinates = new[] { ll(b), ll(b) } },
                              maneuver = new { type = "arrive", modifier = "straight", location = ll(b), bearing_before = Math.Round(br), bearing_after = 0 } },
                    },
                    annotation = new { distance = new[] { d }, duration = new[] { t } },
                });
            }
            return Answer.Json(JsonSerializer.Serialize(new
            {
                code = "Ok",
                routes = new[] { new { distance = total, duration = totaltime, weight = totaltime, weight_name = "duration", legs } },
                waypoints = pts.Select(q => new { location = ll(q), name = "", hint = "" }),
            }));
        }
        #endregion

        #region Graphhopper
        public Answer Graphhopper(Req r)
        {
            if (r.Path != "/api/1/route") return Answer.Json("{\"message\":\"Not found\"}", 404);
            // Any non-empty key passes here, whereas Graphhopper checks the key against registered
            // accounts and answers 401 for an invalid one.
            if (string.IsNullOrEmpty(r.Q("key")))
                return Answer.Json(JsonSerializer.Serialize(new { message = "Wrong credentials. Register and get a valid API key." }), 401);
            var vehicle = r.Q("vehicle") ?? "car";
            if (!Speeds.TryGetValue(vehicle, out var kmh) || vehicle == "driving" || vehicle == "walking")
                return Answer.Json(JsonSerializer.Serialize(new { message = "Vehicle not supported: " + vehicle, hints = new[] { new { message = "Vehicle not supported: " + vehicle, details = "java.lang.IllegalArgumentException" } } }), 400);
            var pts = (r.Query.GetValues("point") ?? new string[0]).Select(c => c.Split(',').Select(Geo.P).ToArray()).ToList();
            if (r.Q("algorithm") == "round_trip" && pts.Count == 1)
            {   // a triangle of the asked length, starting towards the heading
                double len = r.D("round_trip.distance", 10000) / 3, h = r.D("heading", 0) * Math.PI / 180;
                Func<double, double[]> at = ang => new[] { pts[0][0] + len * Math.Cos(ang) / 111320, pts[0][1] + len * Math.Sin(ang) / (111320 * Math.Cos(pts[0][0] * Math.PI / 180)) };
                pts = new List<double[]> { pts[0], at(h), at(h + Math.PI / 3), pts[0] };
            }
            else if (pts.Count < 2)
                return Answer.Json(JsonSerializer.Serialize(new { message = "At least 2 points have to be specified, but was:" + pts.Count }), 400);
            bool ele = r.Q("elevation") == "true";
            var coords = pts.Select(q => ele ? new[] { q[1], q[0], Geo.Elevation(q[0], q[1]) } : new[] { q[1], q[0] }).ToArray();
            var instructions = new List<object>();
            double total = 0, totaltime = 0;
            for (int i = 0; i < pts.Count - 1; i++)
            {
                var a = pts[i]; var b = pts[i + 1];
                double d = Geo.Distance(a[0], a[1], b[0], b[1]), t = Seconds(d, kmh);
                total += d; totaltime += t;
                instructions.Add(new { distance = d, heading = Math.Round(Geo.Bearing(a[0], a[1], b[0], b[1])), sign = 0, interval = new[] { i, i + 1 }, text = "Continue " + Direction(Geo.Bearing(a[0], a[1], b[0], b[1])), time = (long)(t * 1000), street_name = "" });
                if (i < pts.Count - 2)
                    instructions.Add(new { distance = 0.0, heading = 0.0, sign = 5, interval = new[] { i + 1, i + 1 }, text = "Waypoint " + (i + 1), time = 0L, street_name = "" });
            }
            instructions.Add(new { distance = 0.0, heading = 0.0, sign = 4, interval = new[] { pts.Count - 1, pts.Count - 1 }, text = "Arrive at destination", time = 0L, street_name = "" });
            var details = r.Query.GetValues("details") ?? new string[0];
            double ascend = 0, descend = 0;
            for (int i = 1; ele && i < coords.Length; i++) { var dz = coords[i][2] - coords[i - 1][2]; if (dz > 0) ascend += dz; else descend -= dz; }
            return Answer.Json(JsonSerializer.Serialize(new
            {
                hints = new { visited_nodesaverage = "0", visited_nodessum = "0" },
                info = new { took = 1, copyrights = new[] { "WebServices stand-in" } },
                paths = new[]
                {
                    new
                    {
                        // points_encoded is always false and the points are always plain
                        // coordinates, whatever the request asks, whereas Graphhopper encodes
                        // points by default. ascend and descend come from the made-up terrain in
                        // Geo.Elevation and are zero when elevation is not asked for.
                        distance = total, time = (long)(totaltime * 1000), weight = totaltime, ascend, descend, transfers = 0, points_encoded = false,
                        bbox = new[] { pts.Min(q => q[1]), pts.Min(q => q[0]), pts.Max(q => q[1]), pts.Max(q => q[0]) },
                        points = new { type = "LineString", coordinates = coords },
                        instructions,
                        details = new Dictionary<string, object[][]>(details.Select(dn => new KeyValuePair<string, object[][]>(dn,
                            new[] { new object[] { 0, coords.Length - 1, dn == "unpaved" ? false : dn == "surface" ? "asphalt" : "unknown" } }))),
                        snapped_waypoints = new { type = "LineString", coordinates = coords },
                    }
                },
            }));
        }
        #endregion

        #region Google Directions
        public Answer Google(Req r)
        {
            if (!r.Path.EndsWith("/directions/xml")) return Answer.NotFound(r.Path);
            Func<string, string, XElement> resp = (status, msg) => new XElement("DirectionsResponse", new XElement("status", status), msg != null ? new XElement("error_message", msg) : null);
            // Any non-empty key is accepted, whereas Google checks the key and answers
            // REQUEST_DENIED for an invalid one as well as a missing one.
            if (string.IsNullOrEmpty(r.Q("key"))) return Answer.Xml(resp("REQUEST_DENIED", "You must use an API key to authenticate each request.").ToString());
            var mode = r.Q("mode") ?? "driving";
            if (!Speeds.TryGetValue(mode, out var kmh) || (mode != "driving" && mode != "walking" && mode != "bicycling")) return Answer.Xml(resp("INVALID_REQUEST", "Invalid mode " + mode).ToString());
            List<double[]> pts;
            try
            {
                // Origin, waypoints and destination must each be "lat,lng" here; anything Geo.P
                // cannot parse ends as NOT_FOUND, whereas Google also geocodes place names and
                // addresses.
                var names = new List<string> { r.Q("origin") };
                names.AddRange((r.Q("waypoints") ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries));
                names.Add(r.Q("destination"));
                pts = names.Select(n => n.Split(',').Select(Geo.P).ToArray()).ToList();
            }
            catch (Exception) { return Answer.Xml(resp("NOT_FOUND", null).ToString()); }
            var travel = mode == "walking" ? "WALKING" : mode == "bicycling" ? "BICYCLING" : "DRIVING";
            Func<string, double[], XElement> loc = (n, q) => new XElement(n, new XElement("lat", Geo.F(q[0])), new XElement("lng", Geo.F(q[1])));
            var route = new XElement("route", new XElement("summary", "Straight line"));
            for (int i = 0; i < pts.Count - 1; i++)
            {
                var a = pts[i]; var b = pts[i + 1];
                int d = (int)Math.Round(Geo.Distance(a[0], a[1], b[0], b[1])), t = (int)Math.Round(Seconds(d, kmh));
                var dist = new XElement("distance", new XElement("value", d), new XElement("text", (d / 1000.0).ToString("0.0", Geo.US) + " km"));
                // The text gives only whole minutes, truncated, so a 3900 s leg reads "65 mins"
                // and one under a minute reads "0 mins", whereas Google writes hours for long
                // legs.
                var dur = new XElement("duration", new XElement("value", t), new XElement("text", (t / 60) + " mins"));
                route.Add(new XElement("leg",
                    new XElement("step", new XElement("travel_mode", travel), loc("start_location", a), loc("end_location", b),
                        new XElement("polyline", new XElement("points", Encode(a, b))), new XElement(dur),
                        new XElement("html_instructions", "Head <b>" + Direction(Geo.Bearing(a[0], a[1], b[0], b[1])) + "</b>"), new XElement(dist)),
                    dur, dist, loc("start_location", a), loc("end_location", b),
                    new XElement("start_address", Geo.F(a[0], "0.00000") + "," + Geo.F(a[1], "0.00000")), new XElement("end_address", Geo.F(b[0], "0.00000") + "," + Geo.F(b[1], "0.00000"))));
            }
            route.Add(new XElement("copyrights", "WebServices stand-in"));
            var x = resp("OK", null);
            x.Add(route);
            return Answer.Xml(x.ToString());
        }

        /// <summary>
        /// The encoded polyline format (1e-5 degrees, zig-zag, 5-bit chunks from '?').
        /// </summary>
        static string Encode(params double[][] pts)
        {
            var sb = new StringBuilder();
            long plat = 0, plon = 0;
            foreach (var q in pts)
            {
                long lat = (long)Math.Round(q[0] * 1e5), lon = (long)Math.Round(q[1] * 1e5);
                foreach (var v in new[] { lat - plat, lon - plon })
                {
                    long s = v < 0 ? ~(v << 1) : v << 1;
                    while (s >= 0x20) { sb.Append((char)((0x20 | (s & 0x1f)) + 63)); s >>= 5; }
                    sb.Append((char)(s + 63));
                }
                plat = lat; plon = lon;
            }
            return sb.ToString();
        }
        #endregion
    }
}
