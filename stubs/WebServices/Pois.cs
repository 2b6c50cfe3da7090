/*
 * Stands in for the POI services: the Overpass API interpreter (the subset of Overpass QL that
 * LanraVia sends: node/way/relation with tag filters, around or bbox, "out center [tags] N") and
 * the Google Places nearby search. Both answer from the OSM extract data/pois.osm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WebServices
{
    /// <summary>
    /// Loads pois.osm once, giving ways and relations the average position of their nodes or
    /// members. Overpass and Google Places requests are answered by filtering that list in memory.
    /// </summary>
    public class Pois
    {
        class Element
        {
            public string Type;
            public long Id;
            public double Lat, Lon;   // position of a node, centre of a way or relation
            public Dictionary<string, string> Tags = new Dictionary<string, string>();
        }

        readonly List<Element> _elements = new List<Element>();

        public Pois(string datafolder)
        {
            var osm = XElement.Load(Path.Combine(datafolder, "pois.osm"));
            var nodes = new Dictionary<long, Element>();
            foreach (var x in osm.Elements())
            {
                var e = new Element { Type = x.Name.LocalName, Id = (long)x.Attribute("id") };
                foreach (var t in x.Elements("tag")) e.Tags[(string)t.Attribute("k")] = (string)t.Attribute("v");
                List<Element> parts = null;
                if (e.Type == "node") { e.Lat = (double)x.Attribute("lat"); e.Lon = (double)x.Attribute("lon"); nodes[e.Id] = e; }
                else if (e.Type == "way") parts = x.Elements("nd").Select(n => nodes[(long)n.Attribute("ref")]).Distinct().ToList();
                else parts = x.Elements("member").Select(m => _elements.First(o => o.Id == (long)m.Attribute("ref"))).ToList();
                if (parts != null) { e.Lat = parts.Average(p => p.Lat); e.Lon = parts.Average(p => p.Lon); }
                _elements.Add(e);
            }
        }

        #region Overpass
        static readonly Regex Statement = new Regex(@"(node|way|relation)((?:\[[^\]]*\])*)\(([^)]*)\)\s*;");
        static readonly Regex Quoted = new Regex(@"'((?:\\.|[^'])*)'|""((?:\\.|[^""])*)""|([^'""~=!,]+)");

        public Answer Overpass(Req r)
        {
            var data = r.Q("data");
            if (!r.Path.StartsWith("/api/interpreter") || string.IsNullOrEmpty(data))
                return Answer.Text("Error: no query given (parameter data)", "text/plain", 400);
            var statements = Statement.Matches(data);
            if (statements.Count == 0)
                return Answer.Text("<?xml version=\"1.0\" encoding=\"UTF-8\"?><osm><remark>runtime error: parse error in query</remark></osm>", "application/osm3s+xml", 400);
            var m = Regex.Match(data, @"out\s+([a-z ]*?)\s*(\d*)\s*;\s*$");
            int max = m.Success && m.Groups[2].Value != "" ? int.Parse(m.Groups[2].Value) : int.MaxValue;
            var found = new List<Element>();
            foreach (Match st in statements)
            {
                var filters = Regex.Matches(st.Groups[2].Value, @"\[([^\]]*)\]").Select(f => Filter(f.Groups[1].Value)).ToList();
                var area = Area(st.Groups[3].Value);
                // Results of all statements are merged without duplicates, and elements without
                // tags are left out. Real Overpass outputs only the last statement's set unless
                // the statements are wrapped in a union, and it keeps untagged elements.
                found.AddRange(_elements.Where(e => e.Type == st.Groups[1].Value && e.Tags.Count > 0 && area(e) && filters.All(f => f(e.Tags)) && !found.Contains(e)));
            }
            var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<osm version=\"0.6\" generator=\"Overpass API stand-in\">\n");
            sb.Append("<note>The data included in this document is from www.openstreetmap.org. The data is made available under ODbL.</note>\n");
            sb.Append($"<meta osm_base=\"{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ssZ}\"/>\n");
            // Every element is written with its tags, and ways and relations with a center,
            // whatever the out statement asks for; only its count is read.
            foreach (var e in found.Take(max))
            {
                var tags = string.Concat(e.Tags.Select(t => $"<tag k=\"{Geo.Xml(t.Key)}\" v=\"{Geo.Xml(t.Value)}\"/>"));
                if (e.Type == "node") sb.Append($"<node id=\"{e.Id}\" lat=\"{Geo.F(e.Lat)}\" lon=\"{Geo.F(e.Lon)}\">{tags}</node>\n");
                else sb.Append($"<{e.Type} id=\"{e.Id}\"><center lat=\"{Geo.F(e.Lat)}\" lon=\"{Geo.F(e.Lon)}\"/>{tags}</{e.Type}>\n");
            }
            sb.Append("</osm>");
            return Answer.Text(sb.ToString(), "application/osm3s+xml");
        }

        /// <summary>
        /// "(around:R,lat,lon)" or "(south,west,north,east)".
        /// </summary>
        static Func<Element, bool> Area(string a)
        {
            if (a.StartsWith("around:"))
            {
                var v = a.Substring(7).Split(',').Select(Geo.P).ToArray();
                return e => Geo.Distance(v[1], v[2], e.Lat, e.Lon) <= v[0];
            }
            var b = a.Split(',').Select(Geo.P).ToArray();
            return e => e.Lat >= b[0] && e.Lon >= b[1] && e.Lat <= b[2] && e.Lon <= b[3];
        }

        /// <summary>
        /// One tag filter: [k], [k=v], [k~regex], [~keyregex~valueregex], values quoted or not, ",i" for any case.
        /// </summary>
        static Func<Dictionary<string, string>, bool> Filter(string f)
        {
            bool icase = Regex.IsMatch(f, @",\s*i\s*$");
            if (icase) f = Regex.Replace(f, @",\s*i\s*$", "");
            var opt = icase ? RegexOptions.IgnoreCase : RegexOptions.None;
            var parts = Quoted.Matches(f).Select(q => Regex.Unescape(q.Groups[1].Success ? q.Groups[1].Value : q.Groups[2].Success ? q.Groups[2].Value : q.Groups[3].Value.Trim())).ToList();
            if (f.TrimStart().StartsWith("~"))
            {
                var kr = new Regex(parts[0], opt); var vr = new Regex(parts[1], opt);
                return tags => tags.Any(t => kr.IsMatch(t.Key) && vr.IsMatch(t.Value));
            }
            var key = parts[0];
            int op = f.IndexOfAny(new[] { '=', '~' }, f.IndexOf(key, StringComparison.Ordinal) + key.Length);
            if (op < 0) return tags => tags.ContainsKey(key);
            if (f[op] == '=') return tags => tags.TryGetValue(key, out var v) && v == parts[1];
            var re = new Regex(parts[1], opt);
            return tags => tags.TryGetValue(key, out var v) && re.IsMatch(v);
        }
        #endregion

        #region Google Places
        public Answer GooglePlaces(Req r)
        {
            if (!r.Path.Contains("/nearbysearch/")) return Answer.NotFound(r.Path);
            if (string.IsNullOrEmpty(r.Q("key")))
                return Answer.Json(JsonSerializer.Serialize(new { error_message = "You must use an API key to authenticate each request.", results = new object[0], status = "REQUEST_DENIED" }));
            var loc = (r.Q("location") ?? "").Split(',');
            if (loc.Length != 2 || r.Q("radius") == null)
                return Answer.Json(JsonSerializer.Serialize(new { results = new object[0], status = "INVALID_REQUEST" }));
            double lat = Geo.P(loc[0]), lon = Geo.P(loc[1]), radius = r.D("radius");
            var type = r.Q("type");
            var keyword = r.Q("keyword");
            Func<Element, string> placetype = e =>
                e.Tags.TryGetValue("tourism", out var t) ? (t == "hotel" || t == "guest_house" || t == "hostel" || t == "motel" ? "lodging" : t == "camp_site" || t == "caravan_site" ? "campground" : "tourist_attraction") :
                e.Tags.TryGetValue("amenity", out var a) ? (a == "fuel" ? "gas_station" : a == "restaurant" || a == "fast_food" || a == "bar" ? "restaurant" : a) :
                e.Tags.ContainsKey("shop") ? "store" : null;
            // At most the 20 nearest places are returned, with no next_page_token, so the further
            // pages Google Places offers are not available.
            var hits = _elements.Where(e => e.Tags.ContainsKey("name") && placetype(e) != null && Geo.Distance(lat, lon, e.Lat, e.Lon) <= radius
                                            && (type == null || placetype(e) == type)
                                            && (string.IsNullOrEmpty(keyword) || e.Tags.Values.Any(v => v.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0)))
                                .OrderBy(e => Geo.Distance(lat, lon, e.Lat, e.Lon)).Take(20);
            var results = hits.Select(e => new
            {
                name = e.Tags["name"],
                geometry = new { location = new { lat = e.Lat, lng = e.Lon } },
                icon = "https://maps.gstatic.com/mapfiles/place_api/icons/" + placetype(e) + "-71.png",
                place_id = "osm" + e.Type[0] + e.Id,
                vicinity = string.Join(", ", new[] { e.Tags.GetValueOrDefault("addr:street"), e.Tags.GetValueOrDefault("addr:city") }.Where(s => s != null)),
                rating = e.Tags.TryGetValue("stars", out var stars) ? double.Parse(stars) + 1 : 4.0,
                types = new[] { placetype(e), "point_of_interest", "establishment" },
            }).ToArray();
            return Answer.Json(JsonSerializer.Serialize(new { html_attributions = new string[0], results, status = results.Length > 0 ? "OK" : "ZERO_RESULTS" }));
        }
        #endregion
    }
}
