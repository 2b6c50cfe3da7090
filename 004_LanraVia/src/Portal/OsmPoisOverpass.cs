/*
 * Searches OpenStreetMap points of interest through the Overpass API around a center or inside a
 * box, and turns the XML answer into marks. Search checks that an area is given, turns the chosen
 * category key and phrase into a tag filter with BuildNodeQuery, and repeats that filter for ways,
 * nodes and relations. The query asks for centers, so ways and relations get a single position.
 * Parse walks the returned elements, sorting tags into name, symbol, plain info and links. A
 * special key sends the job to FindWayAtPoint, which looks for nearby highways and sorts them by
 * distance.
 */
using Newtonsoft.Json.Linq;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Trace = System.Diagnostics.Trace;
using ViewModel = LanraVia.Db.ViewModel;

//http://wiki.openstreetmap.org/wiki/Overpass_API
//https://taginfo.openstreetmap.org  // Taginfo documentation, eg taginfo.openstreetmap.org/keys/
//https://osmlab.github.io/editor-layer-index/ Overview of osm-map-layer

namespace LanraVia.Portal
{
    public class OsmPoisOverpass : IOnlinePortal
    {
        /// <summary>
        /// Overpass endpoint; queries are appended as the data parameter.
        /// </summary>
        private const string UrlApi = "https://lz4.overpass-api.de/api/interpreter?";
        public string Description { get { return "Online Osm-Overpass nach Pois durchsuchen"; } }

        /// <summary>
        /// Category keys selected by default; "401" is the Fuel entry in Categories.
        /// </summary>
        public static List<string> DefaultCategories = new List<string> { "401" };
        /// <summary>
        /// Built fresh on every read; each Key matches a case in BuildNodeQuery, labels starting
        /// with spaces are subcategories of the entry above, Icon is a tag used as symbol and Hint
        /// shows the filter or usage help.
        /// </summary>
        public List<Category> Categories
        {
            get
            {
                List<Category> search = new List<Category>(){
new Category{Key="100", Label="Accomodation", Icon="tourism=hotel", Hint="tourism~'guest_house|hostel|hotel|motel'" },
new Category{Key="103", Label="   Guesthouse"},
new Category{Key="104", Label="   Hostel"},
new Category{Key="105", Label="   Hotel"},
new Category{Key="106", Label="   Motel"},
new Category{Key="107", Label="   Information"},
new Category{Key="110", Label="Camping", Icon="tourism=camp_site", Hint="tourism~'camp_site|caravan_site|chalet'" },
new Category{Key="101", Label="   Campsite"},
new Category{Key="102", Label="   Caravansite"},
new Category{Key="200", Label="Eating", Icon="amenity=restaurant", Hint="amenity~'restaurant|fast_food|bar'"},
new Category{Key="201", Label="   Restaurant"},
new Category{Key="202", Label="   Fastfood"},
new Category{Key="203", Label="   Bar"},

new Category{Key="300", Label="Shopping", Icon="shop=supermarket", Hint="shop'"  },
new Category{Key="301", Label="   Do it yourself"},
new Category{Key="302", Label="   Food"},

new Category{Key="401", Label="Fuel", Icon="amenity=fuel", Hint="amenity~'fuel'" },
new Category{Key="403", Label="Charging", Icon="amenity=charging_station", Hint="amenity~'charging_station'" },
new Category{Key="402", Label="Parking", Icon="amenity=parking", Hint="amenity~'parking'" },

new Category{Key="500", Label="Health", Icon="amenity=hospital", Hint="amenity~'doctors|dentist|hospital|pharmacy|clinic'"},
new Category{Key="501", Label="   Doctors"},
new Category{Key="502", Label="   Dentist"},
new Category{Key="503", Label="   Hospital"},
new Category{Key="504", Label="   Pharmacy"},
new Category{Key="505", Label="   Clinic"},

new Category{Key="600", Label="Wikipedia", Icon="wikipedia", Hint=""},

new Category{Key="996", Label="Any Name", Hint="Searches only in Name-field, also substrings, not case-sensitiv" },
new Category{Key="997", Label="Any Value", Hint="Searches in values of all tags, eg. 'no' finds 'access=no', 'public=no'" },
new Category{Key="998", Label="Key or Key=Value", Hint="Searches for keys or keys=value.\n'tourism' finds 'tourism=hotel\ntourism='guest_house' etc or 'shop=doityourself' finds all diy-shops\nFor all tags/values see https://taginfo.openstreetmap.org/" }};
                return search;
            }
        }
        public List<Category> Categories_old
        {
            get
            {
                List<Category> search = new List<Category>(){
new Category{Key="100", Label="Accomodation", Hint="tourism~'camp_site|caravan_site|chalet|guest_house|hostel|hotel|motel'" },
new Category{Key="101", Label="   Campsite"},
new Category{Key="102", Label="   Caravansite"},
new Category{Key="103", Label="   Guesthouse"},
new Category{Key="104", Label="   Hostel"},
new Category{Key="105", Label="   Hotel"},
new Category{Key="106", Label="   Motel"},
new Category{Key="107", Label="   Information"},
new Category{Key="200", Label="Eating", Hint="amenity~'restaurant|fast_food|bar'"},
new Category{Key="201", Label="   Restaurant"},
new Category{Key="202", Label="   Fastfood"},
new Category{Key="203", Label="   Bar"},

new Category{Key="300", Label="Shopping", Hint="amenity~'restaurant|fast_food|bar'"  },
new Category{Key="301", Label="   Do it yourself"},
new Category{Key="302", Label="   Food"},

new Category{Key="400", Label="Driving", Hint="amenity~'fuel|parking'" },
new Category{Key="401", Label="   Fuel"},
new Category{Key="402", Label="   Parking"},

new Category{Key="500", Label="Health", Hint="amenity~'doctors|dentist|hospital|pharmacy|clinic'"},
new Category{Key="501", Label="   Doctors"},
new Category{Key="502", Label="   Dentist"},
new Category{Key="503", Label="   Hospital"},
new Category{Key="504", Label="   Pharmacy"},
new Category{Key="505", Label="   Clinic"},

new Category{Key="996", Label="Any Name", Hint="Searches only in Name-field, also substrings, not case-sensitiv" },
new Category{Key="997", Label="Any Value", Hint="Searches in values of all tags, eg. 'no' finds 'access=no', 'public=no'" },
new Category{Key="998", Label="Key or Key=Value", Hint="Searches for keys or keys=value.\n'tourism' finds 'tourism=hotel\ntourism='guest_house' etc or 'shop=doityourself' finds all diy-shops\nFor all tags/values see https://taginfo.openstreetmap.org/" }};
                return search;
            }
        }

        /// <summary>
        /// Needs either a center with a radius or a box; without one the result carries only an
        /// error message.
        /// </summary>
        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            if ((thissearch.Center == null || thissearch.Radius_meter == 0) && thissearch.PointsInArea == null) { return new SearchResults { ErrorMessage = AppResources.SarchErrorNoArea }; }
            // This special key turns the job into a search for the highways around the center.
            if (thissearch.Key == "wayatpoiont") { return await FindWayAtPoint(thissearch); }

            SearchResults results = new SearchResults();
            // The same filter is repeated for each of these element types, and Parse later reads
            // the answer in this order.
            List<string> osm_types = new List<string> { "way", "node", "relation" };
            string nodes = BuildNodeQuery(thissearch.Key, thissearch.Phrase);
            string osm_request = "";
            if (thissearch.Radius_meter > 0 && thissearch.Center != null && thissearch.Center.IsOk)
            {
                // Builds one statement per type, e.g.
                // "node[amenity=fuel](around:500,52.52000,13.40500);" for a 500 m radius.
                string md = "{0}{1}(around:{2},{3},{4});";
                foreach (string ot in osm_types)
                {
                    osm_request += string.Format(md,
                        ot, nodes, thissearch.Radius_meter.ToString("0"),
                        Units.FormatDouble5US(thissearch.Center.Latitude), Units.FormatDouble5US(thissearch.Center.Longitude));
                }
            }
            else if (thissearch.PointsInArea != null)
            {
                // Overpass expects box bounds in south, west, north, east order.
                string md = "{0}{1}({2},{3},{4},{5});";
                foreach (string ot in osm_types)
                {
                    osm_request += string.Format(md, ot, nodes,
                        Units.FormatDouble5US(thissearch.PointsInArea.South), Units.FormatDouble5US(thissearch.PointsInArea.West),
                        Units.FormatDouble5US(thissearch.PointsInArea.North), Units.FormatDouble5US(thissearch.PointsInArea.East));
                }
            }
            // The statements are wrapped in a union; "out center" gives ways and relations a
            // center point, and a positive MaxResults such as 20 becomes "out center 20".
            string mo = "({0});out center{1};";
            string sMaxx = thissearch.MaxResults > 0 ? " " + thissearch.MaxResults.ToString() : "";

            var down = await HelperWeb.DownloadAsyncResult(UrlApi + "data=" + Uri.EscapeDataString(string.Format(mo, osm_request, sMaxx)), HelperWeb.eWhat.xml);
            Parse(down, results, osm_types);
            results.Tag = thissearch.Tag;
            return results;
        }
        /// <summary>
        /// Asks overpass for ways around a given location.
        /// </summary>
        /// <param name="thissearch"></param>
        /// <returns></returns>
        public async Task<SearchResults> FindWayAtPoint(SearchJob thissearch)
        {
            // Asks for every way carrying a highway tag within the radius, returned with centers
            // and tags and at most 99 elements.
            string q = $"data=(way[highway](around:{thissearch.Radius_meter},{Units.FormatDouble5US(thissearch.Center.Latitude)},{Units.FormatDouble5US(thissearch.Center.Longitude)}););out center tags {99};";
            var down = await HelperWeb.DownloadAsyncResult(Uri.EscapeUriString(UrlApi + q), HelperWeb.eWhat.xml);
            SearchResults results = new SearchResults();
            // Only way elements are read, and the highway flag makes Parse put the road
            // description into the info.
            Parse(down, results, new List<string> { "way" }, true);
            if (results.HasResult)
            {
                // Sorting by distance to the search center puts the nearest road first.
                results.SortDistance(thissearch.Center);
            }
            results.Tag = thissearch.Tag;
            return results;
        }
        /// <summary>obsolete, no need to search for areas</summary>
        /// <param name="thissearch"></param>
        /// <returns></returns>
        public async Task<SearchResults> FindEverythingInArea(SearchJob thissearch)
        {
            return null;
        }

        /// <summary>
        /// A missing XML document means the download failed, so its error message becomes the
        /// result and nothing is parsed.
        /// </summary>
        private void Parse(HelperWeb.DownloadResult response, SearchResults results, List<string> osm_types, bool highwaysearch = false)
        {
            if (response.ResultAsXml == null)
            {
                results.ErrorMessage = response.ErrorMessage; return;
            }

            var root = response.ResultAsXml;
            foreach (string xet in osm_types)
            {
                foreach (var child in root.Elements(xet))
                {
                    PoiMark poimark = new PoiMark();
                    poimark.Source = "@osmoverpass";
                    poimark.Info = "";
                    var infos = new List<string>();
                    string sym = "";
                    // Tags with these keys build the symbol, e.g. "amenity=fuel"; tags with the
                    // description keys build a road summary for highway searches.
                    List<string> symbolkeys = new List<string> { "amenity", "tourism", "shop" };
                    string description = "";
                    List<string> descriptionkeys = new List<string> { "highway", "tracktype", "surface", "smoothness" };
                    foreach (var xtg in child.Elements("tag"))
                    {
                        string key = (string)xtg.Attribute("k");
                        string value = (string)xtg.Attribute("v");
                        // Both name and ref set the name, so whichever tag comes later wins.
                        if (key == "name" || key == "ref")
                        {
                            poimark.Name = value;
                        }
                        else if (key == "amenity")
                        {   // to trivial for info
                            poimark.Info += value + "\n";
                        }
                        else
                        {   // extending the info
                            if (key == "wikipedia")
                            {
                                // A wikipedia value like "en:Berlin Zoo" becomes a link to the
                                // English article "Berlin_Zoo"; a value without exactly one colon
                                // stays plain text.
                                var enti = value.Split(':');
                                if (enti.Length == 2)
                                {
                                    infos.Add(HelperX.HtmlLink(string.Format("https://{0}.wikipedia.org/wiki/{1}", enti[0], enti[1].Replace(" ", "_")), key + "=" + value));
                                }
                                else { poimark.Info += key + "=" + value + "\n"; }
                            }
                            else if (key == "wikidata")
                            {
                                infos.Add(HelperX.HtmlLink(string.Format("https://www.wikidata.org/wiki/{0}", value), key + "=" + value));
                            }
                            else
                            {
                                // A value that gives a link is listed as one; anything else is
                                // kept as "key=value" text.
                                string url = HelperX.HtmlLink(value);
                                if (url != null) { infos.Add(url); }
                                else { poimark.Info += key + "=" + value + "\n"; }
                            }
                        }

                        if (symbolkeys.Contains(key))
                        {
                            HelperX.AddToString(ref sym, ",", key + "=" + value);
                        }
                        if (descriptionkeys.Contains(key))
                        {
                            HelperX.AddToString(ref description, ", ", value.ToProperCase(true));
                        }
                    }
                    poimark.Symbol = sym;

                    // Nodes carry their own coordinates; ways and relations use the center child
                    // added by "out center".
                    if (child.Name == "node")
                    {
                        poimark.Lat = HelperXml.XeAttributeDouble(child, "lat");
                        poimark.Lon = HelperXml.XeAttributeDouble(child, "lon");
                    }
                    else
                    {
                        var center = child.Element("center");
                        poimark.Lat = HelperXml.XeAttributeDouble(center, "lat");
                        poimark.Lon = HelperXml.XeAttributeDouble(center, "lon");
                    }

                    string id = HelperXml.XeAttribute(child, "id");
                    long oid = 0;
                    if (!string.IsNullOrEmpty(id))
                    {   // OSM search
                        // Every element with an id gets a link to its OpenStreetMap page, and the
                        // id is stored as a number for later lookups.
                        infos.Add(HelperX.HtmlLink("https://www.openstreetmap.org/" + child.Name + "/" + id));
                        long.TryParse(id, out oid);
                        poimark.OriginalId = oid;
                    }
                    if (infos.Count > 0)
                    {
                        string info2 = string.Join("<p>", infos.ToArray());
                        string m = "<html>{0}<p>{1}</html>";
                        // Plain info text is HTML-encoded with line breaks turned into <br>, and
                        // the links follow, separated by paragraph tags.
                        poimark.Info = string.Format(m, WebUtility.HtmlEncode(poimark.Info).Replace("\n", "<br>"), info2);
                    }
                    // Unnamed elements are named after their type and id, e.g. "way12345".
                    if (string.IsNullOrEmpty(poimark.Name)) { poimark.Name = child.Name + id; }

                    // Only marks with valid coordinates are added; a way or relation with no
                    // center is dropped.
                    if (poimark.Coordinate.IsOk)
                    {
                        results.Marks.Add(new WaypointEx(poimark, null, oid));
                    }
                    // For road searches, names shorter than 2 characters are cleared and the info
                    // is replaced by the road summary, e.g. "Track, Grade2, Gravel".
                    if (highwaysearch)
                    {
                        if (poimark.Name.Length < 2) { poimark.Name = ""; }
                        poimark.Info = description;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an OverpassAPI query-string based on given Key and Phrase
        /// </summary>
        /// <param name="key"></param>
        /// <param name="phrase"></param>
        /// <returns></returns>
        private string BuildNodeQuery(string key, string phrase)
        {
            // Returns a chain of bracketed tag filters for the category key; an unknown or empty
            // key gives no tag filter, only a name filter when a phrase is given.
            string nquery = "";
            switch (key)
            {
                case "100": nquery = "[tourism~'guest_house|hostel|hotel|motel']"; break;
                case "110": nquery = "[tourism~'camp_site|caravan_site|chalet']"; break;
                case "101": nquery = "[tourism~'camp_site|chalet']"; break;
                case "102": nquery = "[tourism='caravan_site']"; break;
                case "103": nquery = "[tourism='guest_house']"; break;
                case "104": nquery = "[tourism=hostel]"; break;
                case "105": nquery = "[tourism=hotel]"; break;
                case "106": nquery = "[tourism=motel]"; break;
                case "107": nquery = "[tourism=information]"; break;//information
                case "200": nquery = "[amenity~'restaurant|fast_food|bar']"; break;//food
                case "201": nquery = "[amenity=restaurant]"; break;//restaurant
                case "202": nquery = "[amenity='fast_food']"; break;//fastfood
                case "203": nquery = "[amenity=bar]"; break;
                case "400": nquery = "[amenity~'fuel|parking|charging_station']"; break;
                case "401": nquery = "[amenity=fuel]"; break;
                case "403": nquery = "[amenity=charging_station]"; break;
                case "402": nquery = "[amenity=parking]"; break;
                case "300": nquery = "[shop]"; break;
                case "301": nquery = "[shop=food]"; break;
                case "302": nquery = "[shop=doityourself]"; break;
                case "500": nquery = "[amenity~'doctors|dentist|hospital|pharmacy|clinic']"; break;
                case "501": nquery = "[amenity=doctors]"; break;
                case "502": nquery = "[amenity=dentist]"; break;
                case "503": nquery = "[amenity=hospital]"; break;
                case "504": nquery = "[amenity=pharmacy]"; break;
                case "505": nquery = "[amenity=clinic]"; break;
                case "600": nquery = "[wikipedia]"; break;
                case "601": nquery = "[wikipedia~'de:.']"; break;

                // The phrase is used as a case-insensitive name regex and then cleared so it isn't
                // added again below.
                case "996":
                    nquery = "[name~'" + EscapeQueryString(phrase) + "',i]"; phrase = ""; break;
                case "997":
                    // Matches any tag whose value fits the phrase; an empty phrase adds no filter.
                    if (!string.IsNullOrWhiteSpace(phrase))
                    {
                        nquery = "[~'.'~'" + EscapeQueryString(phrase) + "']";
                    }
                    phrase = ""; break;
                case "998":
                    if (string.IsNullOrWhiteSpace(phrase)) { nquery = "[~'.'~'.']"; }
                    else { nquery = "[" + phrase + "]"; }
                    phrase = ""; break;
            }
            // A phrase left over from a plain category narrows it by name, e.g. key "401" with
            // "Shell" gives "[amenity=fuel][name~'Shell',i]".
            if (!string.IsNullOrWhiteSpace(phrase)) { nquery += string.Format("[name~'{0}',i]", EscapeQueryString(phrase)); }
            return nquery;
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted Overpass QL string
        /// </summary>
        private static string EscapeQueryString(string value)
        {
            if (string.IsNullOrEmpty(value)) { return value; }
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote isn't doubled again; "O'Hara" becomes "O\'Hara".
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

    }
}
