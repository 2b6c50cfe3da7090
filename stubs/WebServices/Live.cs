/*
 * Stands in for the live-tracking services: the cloud table of shared locations (Azure mobile
 * app tables: GET with an OData $filter, POST, PATCH; kept in memory while the stand-in runs),
 * the Globalstar SPOT public feed (XML), the Garmin inReach MapShare feed (KML, password by Basic
 * authentication) and the tracking gateway (text lines with $GPRMC, MD5 password). SPOT, inReach
 * and the gateway report the devices listed in data/feed.csv.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WebServices
{
    /// <summary>
    /// Reads the device rows of feed.csv in the constructor and keeps the shared-location tables in
    /// nested concurrent dictionaries keyed by table name and row id. Azure sends GET to Query and
    /// handles POST and PATCH itself, locking each row while it is read or changed. Spot, InReach
    /// and Gateway filter the same device list by service and account, and each device gives one
    /// reported position.
    /// </summary>
    public class Live
    {
        class Device
        {
            public string Service, Account, Password, Id, Name;
            public double Lat, Lon, Alt, Speed, Course, Ago;
            public DateTime Time
            {
                // Report times are made up from the clock: now, floored to ten minutes, minus Ago
                // minutes, so at 12:37 with Ago 25 this gives 12:05. They therefore move forward
                // between calls instead of staying fixed like a real feed's history.
                get { var now = DateTime.UtcNow; return new DateTime(now.Ticks - now.Ticks % TimeSpan.FromMinutes(10).Ticks, DateTimeKind.Utc).AddMinutes(-Ago); }
            }
        }

        readonly List<Device> _devices = new List<Device>();

        public Live(string datafolder)
        {
            foreach (var line in File.ReadAllLines(Path.Combine(datafolder, "feed.csv")))
            {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                var f = line.Split(';');
                _devices.Add(new Device { Service = f[0], Account = f[1], Password = f[2], Id = f[3], Name = f[4], Lat = Geo.P(f[5]), Lon = Geo.P(f[6]), Alt = Geo.P(f[7]), Speed = Geo.P(f[8]), Course = Geo.P(f[9]), Ago = Geo.P(f[10]) });
            }
        }

        #region Shared locations (cloud tables)
        readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Dictionary<string, object>>> _tables = new ConcurrentDictionary<string, ConcurrentDictionary<string, Dictionary<string, object>>>();

        public Answer Azure(Req r)
        {
            var m = Regex.Match(r.Path, @"^/tables/([^/]+)(?:/([^/]+))?$");
            if (!m.Success) return Answer.Json("{\"code\":404,\"error\":\"Error: Not Found\"}", 404);
            if (string.IsNullOrEmpty(r.Header("X-ZUMO-APPLICATION")))
                return Answer.Json("{\"code\":401,\"error\":\"Error: Unauthorized\"}", 401);
            var table = _tables.GetOrAdd(m.Groups[1].Value, _ => new ConcurrentDictionary<string, Dictionary<string, object>>());
            string id = m.Groups[2].Success ? m.Groups[2].Value : null;
            switch (r.Method)
            {
                case "GET": return Query(table, r);
                case "POST":
                    {
                        var row = Fields(r.Body);
                        row["id"] = Guid.NewGuid().ToString().ToUpper();
                        row["__createdAt"] = row["__updatedAt"] = DateTime.UtcNow;
                        table[(string)row["id"]] = row;
                        return Answer.Json(Serialize(row), 201);
                    }
                case "PATCH":
                    {
                        if (id == null || !table.TryGetValue(id, out var row))
                            return Answer.Json("{\"code\":404,\"error\":\"Error: An item with id '" + id + "' does not exist.\"}", 404);
                        lock (row)
                        {
                            foreach (var kv in Fields(r.Body)) row[kv.Key] = kv.Value;
                            row["__updatedAt"] = DateTime.UtcNow;
                            return Answer.Json(Serialize(row));
                        }
                    }
                default: return Answer.Json("{\"code\":405,\"error\":\"Error: Method not allowed\"}", 405);
            }
        }

        /// <summary>
        /// Column names as the table keeps them: first letter lower case ("Location" is stored as "location").
        /// </summary>
        static Dictionary<string, object> Fields(string json)
        {
            var row = new Dictionary<string, object>();
            foreach (var p in JsonDocument.Parse(json ?? "{}").RootElement.EnumerateObject())
                if (!p.Name.StartsWith("__") && !p.Name.Equals("id", StringComparison.OrdinalIgnoreCase))
                    row[char.ToLower(p.Name[0]) + p.Name.Substring(1)] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.ToString();
            return row;
        }

        static string Serialize(Dictionary<string, object> row) => JsonSerializer.Serialize(row.ToDictionary(kv => kv.Key, kv => kv.Value is DateTime d ? d.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") : kv.Value));

        /// <summary>
        /// $filter with the terms the client writes: substringof('key',column), column eq 'value',
        /// column gt datetime'...', joined by "and"; $select picks the columns.
        /// </summary>
        static Answer Query(ConcurrentDictionary<string, Dictionary<string, object>> table, Req r)
        {
            var terms = new List<Func<Dictionary<string, object>, bool>>();
            string filter = r.Q("$filter") ?? "";
            // Only the three term forms below, joined by and, are understood. Any other OData
            // expression, such as or, not or another comparison, gives the 400 answer, where the
            // Azure table service would evaluate it.
            foreach (var term in Regex.Split(filter, @"\s+and\s+").Select(t => t.Trim()).Where(t => t != ""))
            {
                Match m;
                Func<Dictionary<string, object>, string, string> col = (row, c) => row.FirstOrDefault(kv => kv.Key.Equals(c, StringComparison.OrdinalIgnoreCase)).Value?.ToString() ?? "";
                if ((m = Regex.Match(term, @"^substringof\('((?:''|[^'])*)',\s*(\w+)\)$")).Success)
                {
                    var s = m.Groups[1].Value.Replace("''", "'"); var c = m.Groups[2].Value;
                    terms.Add(row => col(row, c).Contains(s));
                }
                else if ((m = Regex.Match(term, @"^(\w+) eq '((?:''|[^'])*)'$")).Success)
                {
                    var c = m.Groups[1].Value; var s = m.Groups[2].Value.Replace("''", "'");
                    terms.Add(row => col(row, c) == s);
                }
                else if ((m = Regex.Match(term, @"^__updatedat gt datetime'([^']*)'$", RegexOptions.IgnoreCase)).Success)
                {
                    var t = DateTime.Parse(m.Groups[1].Value, Geo.US, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
                    terms.Add(row => (DateTime)row["__updatedAt"] > t);
                }
                else return Answer.Json("{\"code\":400,\"error\":\"Error: The query specified in the URI is not valid: " + JsonEncodedText.Encode(term) + "\"}", 400);
            }
            var select = (r.Q("$select") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
            var rows = table.Values.Where(row => { lock (row) return terms.All(t => t(row)); })
                .Select(row => { lock (row) return row.Where(kv => select.Count == 0 || select.Any(s => s.Equals(kv.Key, StringComparison.OrdinalIgnoreCase))).ToDictionary(kv => kv.Key, kv => kv.Value); });
            return Answer.Json("[" + string.Join(",", rows.Select(Serialize)) + "]");
        }
        #endregion

        #region SPOT
        public Answer Spot(Req r)
        {
            var m = Regex.Match(r.Path, @"/public/feed/([^/]+)/(latest|message)\.xml$");
            if (!m.Success) return Answer.NotFound(r.Path);
            var glid = m.Groups[1].Value;
            Func<string, DateTime> date = s => DateTime.Parse(s.Replace("-0000", ""), Geo.US, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
            DateTime from = r.Q("startDate") != null ? date(r.Q("startDate")) : DateTime.MinValue, to = r.Q("endDate") != null ? date(r.Q("endDate")) : DateTime.MaxValue;
            var found = _devices.Where(d => d.Service == "spot" && d.Account == glid && d.Time >= from && d.Time <= to).OrderByDescending(d => d.Time).ToList();
            if (found.Count == 0)
                return Answer.Xml(new XElement("response", new XElement("errors", new XElement("error", new XElement("code", "E-0195"), new XElement("text", "No Messages to display"),
                    new XElement("description", "No displayable messages found found for feed: " + glid)))).ToString());
            // Message ids are 900000 plus the position in this answer, so the same report can get
            // another id in a later call. Battery state, model and content are fixed, unlike in
            // the SPOT feed.
            var x = new XElement("response", new XElement("feedMessageResponse",
                new XElement("count", found.Count),
                new XElement("feed", new XElement("id", glid), new XElement("name", "Feed " + glid), new XElement("description", string.Join(", ", found.Select(d => d.Name))),
                    new XElement("status", "ACTIVE"), new XElement("usage", 0), new XElement("daysRange", 7), new XElement("detailedMessageShown", "true")),
                new XElement("totalCount", found.Count), new XElement("activityCount", 0),
                new XElement("messages", found.Select((d, i) => new XElement("message",
                    new XElement("id", 900000 + i), new XElement("messengerId", d.Id), new XElement("messengerName", d.Name),
                    new XElement("unixTime", new DateTimeOffset(d.Time).ToUnixTimeSeconds()), new XElement("messageType", d.Speed > 0 ? "TRACK" : "OK"),
                    new XElement("latitude", Geo.F(d.Lat)), new XElement("longitude", Geo.F(d.Lon)), new XElement("modelId", "SPOT3"), new XElement("showCustomMsg", "Y"),
                    new XElement("dateTime", d.Time.ToString("yyyy-MM-ddTHH:mm:ss") + "+0000"), new XElement("batteryState", "GOOD"), new XElement("hidden", 0),
                    new XElement("altitude", Geo.F(d.Alt, "0")), new XElement("messageContent", d.Speed > 0 ? "" : "Alles in Ordnung"))))));
            return Answer.Xml(x.ToString());
        }
        #endregion

        #region inReach
        public Answer InReach(Req r)
        {
            var m = Regex.Match(r.Path, @"^/feed/share/([^/]+)$", RegexOptions.IgnoreCase);
            if (!m.Success) return Answer.NotFound(r.Path);
            var devices = _devices.Where(d => d.Service == "inreach" && d.Account.Equals(m.Groups[1].Value, StringComparison.OrdinalIgnoreCase)).ToList();
            if (devices.Count == 0) return Answer.NotFound("MapShare " + m.Groups[1].Value);
            if (devices.Any(d => d.Password != "" && d.Password != r.Password)) return Answer.Text("Unauthorized", "text/plain", 401);
            // Only d1 limits the time: a d2 end date, which MapShare accepts, is ignored here.
            DateTime from = r.Q("d1") != null ? DateTime.Parse(r.Q("d1"), Geo.US, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal) : DateTime.MinValue;
            XNamespace k = "http://www.opengis.net/kml/2.2";
            Func<string, object, XElement> data = (n, v) => new XElement(k + "Data", new XAttribute("name", n), new XElement(k + "value", v));
            var x = new XElement(k + "kml", new XElement(k + "Document", new XElement(k + "name", "KML Export " + DateTime.UtcNow.ToString("M/d/yyyy h:mm:ss tt", Geo.US)),
                new XElement(k + "Folder", new XElement(k + "name", m.Groups[1].Value),
                    devices.Where(d => d.Time >= from).Select(d => new XElement(k + "Placemark",
                        new XElement(k + "name", d.Name), new XElement(k + "description"),
                        new XElement(k + "TimeStamp", new XElement(k + "when", d.Time.ToString("yyyy-MM-ddTHH:mm:ssZ"))),
                        new XElement(k + "ExtendedData",
                            data("Id", d.Id), data("Time UTC", d.Time.ToString("M/d/yyyy h:mm:ss tt", Geo.US)), data("Name", d.Name), data("Map Display Name", d.Name),
                            data("Device Type", "inReach"), data("IMEI", d.Id), data("Latitude", Geo.F(d.Lat, "0.000000")), data("Longitude", Geo.F(d.Lon, "0.000000")),
                            data("Elevation", Geo.F(d.Alt, "0.00") + " m from MSL"), data("Velocity", Geo.F(d.Speed, "0.0") + " km/h"), data("Course", Geo.F(d.Course, "0.00") + " ° True"),
                            data("Valid GPS Fix", "True"), data("In Emergency", "False"), data("Text", ""), data("Event", "Tracking message received.")),
                        new XElement(k + "Point", new XElement(k + "extrude", "false"), new XElement(k + "altitudeMode", "absolute"), new XElement(k + "coordinates", $"{Geo.F(d.Lon)},{Geo.F(d.Lat)},{Geo.F(d.Alt, "0.00")}")))))));
            return Answer.Text(x.ToString(), "application/vnd.google-earth.kml+xml");
        }
        #endregion

        #region Tracking gateway
        public Answer Gateway(Req r)
        {
            if (r.Path != "/receive.php") return Answer.NotFound(r.Path);
            var user = r.Q("username"); var md5 = (r.Q("password") ?? "").ToLower();
            var devices = _devices.Where(d => d.Service == "gateway" && d.Account == user).ToList();
            if (devices.Count == 0 || devices.Any(d => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(d.Password))).ToLower() != md5))
                return Answer.Text("ERROR: login failed", "text/plain", 401);
            double start = r.D("starttime", 0);
            var sb = new StringBuilder();
            foreach (var d in devices.Where(d => d.Time.ToOADate() >= start))
                sb.Append($"{d.Id};{Geo.F(d.Time.ToOADate(), "0.00000000")};{d.Name};imei={d.Id}&RMC={Rmc(d)}\n");
            return Answer.Text(sb.ToString());
        }

        /// <summary>
        /// $GPRMC sentence of the device's last report, with its checksum.
        /// </summary>
        static string Rmc(Device d)
        {
            Func<double, int, string, string, string> dm = (v, deg, pos, neg) =>
            {
                var a = Math.Abs(v); int g = (int)a;
                return g.ToString(new string('0', deg)) + ((a - g) * 60).ToString("00.0000", Geo.US) + "," + (v >= 0 ? pos : neg);
            };
            var body = $"GPRMC,{d.Time:HHmmss}.00,A,{dm(d.Lat, 2, "N", "S")},{dm(d.Lon, 3, "E", "W")},{Geo.F(d.Speed / 1.852, "0.0")},{Geo.F(d.Course, "0.0")},{d.Time:ddMMyy},,,A";
            int cs = 0;
            foreach (var c in body) cs ^= c;
            return "$" + body + "*" + cs.ToString("X2");
        }
        #endregion
    }
}
