/*
 * Stands in for the geocoding services: Nominatim search and reverse (XML), Google Geocoding
 * (JSON) and GeoNames search and timezone. All answer from the small gazetteer data/gazetteer.csv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace WebServices
{
    /// <summary>
    /// Loads the semicolon-separated gazetteer into Place rows in the constructor and serves every
    /// request from that list. Search handlers pass the phrase and an optional box to Find, which
    /// keeps places matching all the words and orders settlements first, then by Id. Reverse lookup
    /// and the timezone answer use Nearest instead. Each handler writes its reply in the XML or
    /// JSON shape of the service it imitates.
    /// </summary>
    public class Place
    {
        public int Id;
        public string Name, Class, Type, Road, City, State, Postcode, Country, CountryCode, Surface;
        public double Lat, Lon;

        public string DisplayName => string.Join(", ", new[] { Name, Road != Name ? Road : null, City != Name ? City : null, State != City ? State : null, Postcode, Country }.Where(s => !string.IsNullOrEmpty(s)));
        public bool IsSettlement => Class == "place" && Type != "square";
    }

    public class Geocoding
    {
        readonly List<Place> _places = new List<Place>();
        public IEnumerable<Place> Places => _places;

        public Geocoding(string datafolder)
        {
            foreach (var line in File.ReadAllLines(Path.Combine(datafolder, "gazetteer.csv")))
            {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                var f = line.Split(';');
                _places.Add(new Place
                {
                    Id = int.Parse(f[0]), Name = f[1], Class = f[2], Type = f[3], Lat = Geo.P(f[4]), Lon = Geo.P(f[5]),
                    Road = f[6], City = f[7], State = f[8], Postcode = f[9], Country = f[10], CountryCode = f[11], Surface = f[12],
                });
            }
        }

        /// <summary>
        /// Places whose name, road or city hold every word of the phrase, inside the box when given.
        /// </summary>
        IEnumerable<Place> Find(string phrase, Func<string, string, bool> match, double north = 90, double south = -90, double west = -180, double east = 180)
        {
            var words = (phrase ?? "").Split(new[] { ' ', ',', '+' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return Enumerable.Empty<Place>();
            return _places.Where(p => words.All(w => match(p.Name, w) || match(p.Road, w) || match(p.City, w) || p.Postcode == w)
                                      && p.Lat <= north && p.Lat >= south && p.Lon >= west && p.Lon <= east)
                          .OrderByDescending(p => p.IsSettlement).ThenBy(p => p.Id);
        }

        static bool Contains(string s, string w) => !string.IsNullOrEmpty(s) && s.IndexOf(w, StringComparison.CurrentCultureIgnoreCase) >= 0;

        public Place Nearest(double lat, double lon) => _places.OrderBy(p => Geo.Distance(lat, lon, p.Lat, p.Lon)).First();

        #region Nominatim
        public Answer Nominatim(Req r)
        {
            if (r.Path.StartsWith("/search")) return NominatimSearch(r);
            if (r.Path.StartsWith("/reverse")) return NominatimReverse(r);
            return Answer.NotFound(r.Path);
        }

        Answer NominatimSearch(Req r)
        {
            var q = r.Q("q") ?? "";
            int limit = (int)r.D("limit", 10);
            var exclude = (r.Q("exclude_place_ids") ?? "").Split(',').Where(s => s != "").ToList();
            double n = 90, s = -90, w = -180, e = 180;
            var vb = r.Q("viewbox");
            // Unlike Nominatim, where a viewbox without bounded=1 still ranks places inside it
            // higher, this stub ignores the viewbox for matching unless bounded is 1.
            if (vb != null && r.Q("bounded") == "1")
            {   // viewbox=left,top,right,bottom
                var v = vb.Split(',').Select(Geo.P).ToArray();
                w = Math.Min(v[0], v[2]); e = Math.Max(v[0], v[2]); n = Math.Max(v[1], v[3]); s = Math.Min(v[1], v[3]);
            }
            var hits = Find(q, Contains, n, s, w, e).Where(p => !exclude.Contains(p.Id.ToString())).Take(limit).ToList();
            var shown = exclude.Concat(hits.Select(p => p.Id.ToString()));
            var more = "http://nominatim.openstreetmap.org/search?q=" + q.Replace(" ", "+") + "&format=xml&limit=" + limit +
                       "&exclude_place_ids=" + string.Join(",", shown) + (vb != null ? "&viewbox=" + vb + "&bounded=" + r.Q("bounded") : "");
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n");
            sb.Append($"<searchresults timestamp=\"{DateTime.UtcNow:R}\" querystring=\"{Geo.Xml(q)}\" exclude_place_ids=\"{string.Join(",", shown)}\" more_url=\"{Geo.Xml(more)}\">\n");
            foreach (var p in hits)
            {
                var osmtype = p.Class == "highway" ? "way" : p.IsSettlement ? "relation" : "node";
                // Importance, rank and a box of 0.01 degrees around the point are fixed by
                // settlement or not, whereas Nominatim derives them from each place.
                double importance = p.IsSettlement ? 0.75 : 0.45;
                int rank = p.IsSettlement ? 16 : 30;
                sb.Append($"<place place_id=\"{p.Id}\" osm_type=\"{osmtype}\" osm_id=\"{1000 + p.Id}\" place_rank=\"{rank}\" " +
                          $"boundingbox=\"{Geo.F(p.Lat - 0.01)},{Geo.F(p.Lat + 0.01)},{Geo.F(p.Lon - 0.01)},{Geo.F(p.Lon + 0.01)}\" lat=\"{Geo.F(p.Lat)}\" lon=\"{Geo.F(p.Lon)}\" " +
                          $"display_name=\"{Geo.Xml(p.DisplayName)}\" class=\"{p.Class}\" type=\"{p.Type}\" importance=\"{Geo.F(importance)}\"/>\n");
            }
            sb.Append("</searchresults>");
            return Answer.Xml(sb.ToString());
        }

        Answer NominatimReverse(Req r)
        {
            double lat = r.D("lat", double.NaN), lon = r.D("lon", double.NaN);
            int level = (int)r.D("level", r.D("zoom", 18));
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n");
            sb.Append($"<reversegeocode timestamp=\"{DateTime.UtcNow:R}\" querystring=\"{Geo.Xml(r.Path)}\">");
            if (double.IsNaN(lat) || double.IsNaN(lon) || Math.Abs(lat) > 90 || Math.Abs(lon) > 180)
                sb.Append("<error>Parameter lat/lon must be a number</error>");
            else
            {
                var p = Nearest(lat, lon);
                if (Geo.Distance(lat, lon, p.Lat, p.Lon) > 50000)
                    sb.Append("<error>Unable to geocode</error>");
                else
                {   // below level 14 the answer stops at the settlement
                    bool detail = level >= 14 && !p.IsSettlement;
                    var name = detail ? p.DisplayName : string.Join(", ", new[] { p.City, p.State, p.Postcode, p.Country }.Where(x => x != ""));
                    sb.Append($"<result place_id=\"{p.Id}\" osm_type=\"node\" osm_id=\"{1000 + p.Id}\" ref=\"{Geo.Xml(detail ? p.Name : p.City)}\" lat=\"{Geo.F(p.Lat)}\" lon=\"{Geo.F(p.Lon)}\">{Geo.Xml(name)}</result>");
                    sb.Append("<addressparts>");
                    if (detail && p.Class != "highway" && p.Class != "place") sb.Append($"<{p.Class}>{Geo.Xml(p.Name)}</{p.Class}>");
                    if (detail && p.Road != "") sb.Append($"<road>{Geo.Xml(p.Road)}</road>");
                    sb.Append(p.Type == "city" || p.City.Length > 0 && p.Type != "town" && p.Type != "village" ? $"<city>{Geo.Xml(p.City)}</city>" : $"<town>{Geo.Xml(p.City)}</town>");
                    sb.Append($"<state>{Geo.Xml(p.State)}</state><postcode>{p.Postcode}</postcode><country>{Geo.Xml(p.Country)}</country><country_code>{p.CountryCode}</country_code>");
                    sb.Append("</addressparts>");
                    if (r.Q("extratags") == "1")
                        sb.Append("<extratags>" + (detail && p.Surface != "" ? $"<tag key=\"surface\" value=\"{p.Surface}\"/>" : "") + "</extratags>");
                }
            }
            sb.Append("</reversegeocode>");
            return Answer.Xml(sb.ToString());
        }
        #endregion

        #region Google geocoding
        public Answer Google(Req r)
        {
            if (!r.Path.Contains("/geocode/")) return Answer.NotFound(r.Path);
            // Only the presence of a key is checked: Google rejects keys that are not valid, but
            // this stub accepts any non-empty one.
            if (string.IsNullOrEmpty(r.Q("key")))
                return Answer.Json(JsonSerializer.Serialize(new { error_message = "You must use an API key to authenticate each request.", results = new object[0], status = "REQUEST_DENIED" }));
            var hits = Find(r.Q("address"), Contains).ToList();
            var b = r.Q("bounds");
            if (b != null)
            {   // bounds=south,west|north,east: places inside come first
                var corners = b.Split('|');
                if (corners.Length != 2 || corners.Any(c => c.Split(',').Length != 2))
                    return Answer.Json(JsonSerializer.Serialize(new { error_message = "Invalid request. Invalid 'bounds' parameter.", results = new object[0], status = "INVALID_REQUEST" }));
                var v = string.Join(",", corners).Split(',').Select(Geo.P).ToArray();
                hits = hits.OrderBy(p => p.Lat >= v[0] && p.Lon >= v[1] && p.Lat <= v[2] && p.Lon <= v[3] ? 0 : 1).ToList();
            }
            var results = hits.Select(p => new
            {
                formatted_address = p.DisplayName,
                geometry = new { location = new { lat = p.Lat, lng = p.Lon }, location_type = p.IsSettlement ? "APPROXIMATE" : "ROOFTOP" },
                place_id = "gz" + p.Id,
                types = new[] { p.IsSettlement ? "locality" : p.Class == "highway" ? "route" : "point_of_interest", "political" },
                address_components = new[] { new { long_name = p.City, short_name = p.City, types = new[] { "locality" } }, new { long_name = p.Country, short_name = p.CountryCode.ToUpper(), types = new[] { "country" } } },
            }).ToArray();
            return Answer.Json(JsonSerializer.Serialize(new { results, status = results.Length > 0 ? "OK" : "ZERO_RESULTS" }));
        }
        #endregion

        #region GeoNames
        public Answer GeoNames(Req r)
        {
            if (string.IsNullOrEmpty(r.Q("username")))
                return Answer.Xml("<geonames><status message=\"Please add a username to each call in order for geonames to be able to identify the calling application and count the credits usage.\" value=\"10\"/></geonames>");
            if (r.Path.StartsWith("/timezoneJSON"))
            {
                double lat = r.D("lat"), lng = r.D("lng");
                // The offset is longitude divided by 15 and rounded, so lng 13.4 gives 1. There is
                // no daylight saving, and sunrise and sunset are fixed at 07:00 and 18:00, unlike
                // GeoNames, which uses real time zones and sun times.
                int offset = (int)Math.Round(lng / 15);
                var now = DateTime.UtcNow.AddHours(offset);
                return Answer.Json(JsonSerializer.Serialize(new { sunrise = now.ToString("yyyy-MM-dd 07:00"), lng, countryCode = Nearest(lat, lng).CountryCode.ToUpper(), gmtOffset = offset, rawOffset = offset, sunset = now.ToString("yyyy-MM-dd 18:00"), timezoneId = "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset), dstOffset = offset, countryName = Nearest(lat, lng).Country, time = now.ToString("yyyy-MM-dd HH:mm"), lat }));
            }
            if (!r.Path.StartsWith("/search")) return Answer.NotFound(r.Path);
            int max = (int)r.D("maxRows", 100);
            Func<string, string, bool> match = Contains;
            string phrase = r.Q("name") ?? r.Q("q");
            // Any value of fuzzy switches on a Levenshtein match of each word of a name against
            // the search word, while GeoNames reads fuzzy as a number from 0 to 1.
            if (r.Q("name_startsWith") != null) { phrase = r.Q("name_startsWith"); match = (s, w) => !string.IsNullOrEmpty(s) && s.StartsWith(w, StringComparison.CurrentCultureIgnoreCase); }
            else if (r.Q("fuzzy") != null) match = (s, w) => Contains(s, w) || (!string.IsNullOrEmpty(s) && s.Split(' ', '-').Any(t => Near(t, w)));
            var hits = Find(phrase, match, r.D("north", 90), r.D("south", -90), r.D("west", -180), r.D("east", 180)).ToList();
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\n<geonames style=\"LONG\">\n");
            sb.Append($"<totalResultsCount>{hits.Count}</totalResultsCount>\n");
            foreach (var p in hits.Take(max))
            {
                string fcl = p.IsSettlement ? "P" : p.Class == "natural" ? "T" : p.Class == "highway" ? "R" : "S";
                string fcode = p.IsSettlement ? (p.Type == "city" ? "PPLA" : "PPL") : p.Class == "natural" ? "PK" : p.Class == "highway" ? "RD" : "BLDG";
                string fcodeName = p.IsSettlement ? "populated place" : p.Class == "natural" ? "peak" : p.Class == "highway" ? "road" : "building(s)";
                sb.Append($"<geoname><toponymName>{Geo.Xml(p.Name)}</toponymName><name>{Geo.Xml(p.Name)}</name><lat>{Geo.F(p.Lat)}</lat><lng>{Geo.F(p.Lon)}</lng>" +
                          $"<geonameId>{2000000 + p.Id}</geonameId><countryCode>{p.CountryCode.ToUpper()}</countryCode><countryName>{Geo.Xml(p.Country)}</countryName>" +
                          $"<fcl>{fcl}</fcl><fcode>{fcode}</fcode><fclName>{fcl}</fclName><fcodeName>{fcodeName}</fcodeName><adminName1>{Geo.Xml(p.State)}</adminName1>" +
                          $"<elevation>{Geo.Elevation(p.Lat, p.Lon)}</elevation></geoname>\n");
            }
            sb.Append("</geonames>");
            return Answer.Xml(sb.ToString());
        }

        /// <summary>
        /// Fuzzy match: at most one letter in four differs (Levenshtein distance).
        /// </summary>
        static bool Near(string a, string b)
        {
            a = a.ToLowerInvariant(); b = b.ToLowerInvariant();
            var d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
                for (int j = 1; j <= b.Length; j++)
                    d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
            return d[a.Length, b.Length] <= Math.Max(1, b.Length / 4);
        }
        #endregion
    }
}
