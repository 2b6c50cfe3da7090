/*
 * Stands in for the Wikidata API (/w/api.php, JSON): wbsearchentities finds the places of
 * data/gazetteer.csv whose label holds the phrase; wbgetentities gives their labels, descriptions
 * and coordinate (claim P625). A place's item id is "Q" followed by 100000 plus its gazetteer id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace WebServices
{
    public class Wikidata
    {
        const int IdBase = 100000;
        readonly Geocoding _places;

        public Wikidata(Geocoding places) { _places = places; }

        public Answer Api(Req r)
        {
            if (r.Path != "/w/api.php") return Answer.NotFound(r.Path);
            if (r.Q("action") == "wbsearchentities") return Search(r);
            if (r.Q("action") == "wbgetentities") return Entities(r);
            return Answer.Json(JsonSerializer.Serialize(new { error = new { code = "badvalue", info = "Unrecognized value for parameter \"action\": " + r.Q("action") + "." } }));
        }

        static string Id(Place p) => "Q" + (IdBase + p.Id);

        static string Description(Place p) => string.Join(", ", new[] { p.City, p.State, p.Country }.Where(s => !string.IsNullOrEmpty(s) && s != p.Name).Distinct());

        Answer Search(Req r)
        {
            var phrase = (r.Q("search") ?? "").Trim();
            var lang = r.Q("language") ?? "en";
            int limit = (int)r.D("limit", 7);
            // A name matches if the phrase appears anywhere in it, ignoring case, while Wikidata's
            // wbsearchentities matches from the start of labels and aliases.
            var hits = phrase == "" ? new List<Place>() : _places.Places.Where(p => p.Name.IndexOf(phrase, StringComparison.CurrentCultureIgnoreCase) >= 0).Take(limit).ToList();
            var search = hits.Select(p => new
            {
                id = Id(p), title = Id(p), concepturi = "http://www.wikidata.org/entity/" + Id(p), url = "//www.wikidata.org/wiki/" + Id(p),
                label = p.Name, description = Description(p), match = new { type = "label", language = lang, text = p.Name },
            });
            return Answer.Json(JsonSerializer.Serialize(new { searchinfo = new { search = phrase }, search, success = 1 }));
        }

        Answer Entities(Req r)
        {
            var props = (r.Q("props") ?? "labels|descriptions|claims").Split('|');
            var langs = (r.Q("languages") ?? "en").Split('|');
            var entities = new Dictionary<string, object>();
            foreach (var id in (r.Q("ids") ?? "").Split('|').Where(s => s != ""))
            {
                var p = _places.Places.FirstOrDefault(x => Id(x) == id);
                if (p == null) { entities[id] = new { id, missing = "" }; continue; }
                var e = new Dictionary<string, object> { ["type"] = "item", ["id"] = id };
                // Every requested language gets the same gazetteer name, where Wikidata gives each
                // language its own label or leaves that language out.
                if (props.Contains("labels")) e["labels"] = langs.ToDictionary(l => l, l => new { language = l, value = p.Name });
                if (props.Contains("descriptions")) e["descriptions"] = langs.ToDictionary(l => l, l => new { language = l, value = Description(p) });
                if (props.Contains("claims"))
                    e["claims"] = new { P625 = new[] { new
                    {
                        mainsnak = new { snaktype = "value", property = "P625", datatype = "globe-coordinate",
                                         datavalue = new { type = "globecoordinate", value = new { latitude = p.Lat, longitude = p.Lon, altitude = (double?)null, precision = 0.00001, globe = "http://www.wikidata.org/entity/Q2" } } },
                        type = "statement", rank = "normal",
                    } } };
                entities[id] = e;
            }
            return Answer.Json(JsonSerializer.Serialize(new { entities, success = 1 }));
        }
    }
}
