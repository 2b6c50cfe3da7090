/*
 * Geocodes through the public OpenStreetMap Nominatim service, turning a place name into map marks
 * or a coordinate into an address, depending on the mode chosen at construction. A forward search
 * builds a search URL, downloads XML and lets ParseAddress turn each place element into a
 * Waypoint. It can follow the service's more_url to fetch further pages, then sorts and trims the
 * marks and loads any web icons. A reverse search builds one reverse URL, stores it on the job and
 * lets ParseReverse fill a structured Address from the result, address parts and extra tags. The
 * Description text is German and is returned as written.
 */
using Newtonsoft.Json.Linq;
using LanraVia.Db;
using LanraVia.Db.Style;
using LanraVia.Geo;
using LanraVia.Localization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

//
//https://nominatim.org/release-docs/develop/api/Search/ (JSON API)
//https://nominatim.org/release-docs/develop/api/Reverse/ (JSON API)
//https://operations.osmfoundation.org/policies/nominatim/ (usage policy)
// API Base Url: nominatim.openstreetmap.org/?format=<format>
//
//Usage limits
// Don't violate the Privacy policy. Autocomplete is specifically forbidden.
// 1 request per second
// No heavy uses (an absolute maximum of 1 requests per second).
// Provide a valid HTTP Referer or User-Agent identifying the application (stock user-agents as set by http libraries will not do).
// Clearly display attribution as suitable for your medium.
// Data is provided under the ODbL license which requires to share alike (although small extractions are likely to be covered by fair usage / fair dealing).
// The Nominatim API is not meant to be used to batch-geocode stored data (such as geocoding each row of a customer database).

namespace LanraVia.Portal
{
    public class Nominatim : IOnlinePortal
    {
        /// <summary>
        /// Chosen once in the constructor; decides whether Search runs Reverse or Forward for every
        /// job handed to this instance.
        /// </summary>
        private bool _reverseGeocoding;
        /// <summary>
        /// Base address for reverse queries; Reverse appends the path and query string to it.
        /// </summary>
        private const string UrlApi = "http://nominatim.openstreetmap.org/";

        public string Description { get { return "Online Osm-Nominatim nach Adressen durchsuchen"; } }
        /// <summary>
        /// Nominatim offers no category choice, so callers get null instead of a list.
        /// </summary>
        public List<Category> Categories { get { return null; } }
        private void FillCategoryList(object cmbactivity, object value) { }

        public Nominatim(bool reversegeocoding)
        {
            _reverseGeocoding = reversegeocoding;
        }

        /// <summary>
        /// Entry point for the portal interface; the whole job goes to one of the two searches, and
        /// both copy the job's Tag onto the results.
        /// </summary>
        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            if (_reverseGeocoding) { return await Reverse(thissearch); }
            return await Forward(thissearch);
        }

        /// <summary>
        /// Convenience lookup that runs a throw-away forward search and returns the first mark as a
        /// Waypoint, or null when nothing is found or the download fails.
        /// </summary>
        public static async Task<Waypoint> FindPlaceFromNameAsync(string placename)
        {
            Nominatim nomi = new Nominatim(false);
            SearchJob job = new SearchJob(eSearchWhere.Nominatim) { Phrase = placename };
            var results = await ((IOnlinePortal)nomi).Search(job);
            if (results.HasResult)
            {
                return results.Marks.FirstOrDefault().Mark as Waypoint;
            }
            return null;
        }
        /// <summary>
        /// Forward search, get place by name
        /// </summary>
        /// <param name="thissearch"></param>
        /// <returns></returns>
        private async Task<SearchResults> Forward(SearchJob thissearch)
        {
            // The phrase is URL-escaped and the result count capped by MaxResults; the XML format
            // is required because the response is read with ParseAddress.
            string myUrl = "http://nominatim.openstreetmap.org/search" + "?q=" + Uri.EscapeDataString(thissearch.Phrase) +
                "&format=xml&limit=" + thissearch.MaxResults.ToString();

            // A viewbox is added only for a positive radius and a valid center; bounded=1
            // restricts results to that box instead of just preferring it.
            if (thissearch.Radius_meter > 0 && Coordinate.IsCoordinateOk(thissearch.Center))
            {
                LocationArea area = new LocationArea(thissearch.Center, thissearch.Radius_meter);
                // The box corners go in west, north, east, south order with five decimals and US
                // number formatting, so a decimal comma can never split a value.
                myUrl += $"&viewbox={Units.FormatDouble5US(area.West)},{Units.FormatDouble5US(area.North)},{Units.FormatDouble5US(area.East)},{Units.FormatDouble5US(area.South)}&bounded=1";
            }

            bool check_more = false;
            SearchResults results = new SearchResults();
            // Pages through the results: ParseAddress swaps myUrl for the service's more_url and
            // sets check_more when it added at least one place.
            do
            {
                var down = await HelperWeb.DownloadAsyncResult(myUrl, HelperWeb.eWhat.xml);
                if (down.IsOk)
                {
                    ParseAddress(down.ResultAsXml, thissearch, results, out myUrl, out check_more);
                    // Paging stops once more marks than MaxResults are gathered or when the next
                    // URL no longer carries the bounded viewbox, so unbounded searches fetch a
                    // single page.
                    if (results.Marks.Count > thissearch.MaxResults || !myUrl.Contains("bounded=1")) { check_more = false; }
                }
                else { if (!results.HasResult) { results = new SearchResults() { ErrorMessage = down.ErrorMessage }; } check_more = false; }
            } while (check_more);

            if (results.HasResult)
            {   // order by new landmarks first
                // Sorts by the Source string, which holds importance with two decimals and then
                // the place rank, so "@nominatim/0.82/030" comes before "@nominatim/0.41/016";
                // then trims to MaxResults.
                var l = results.Marks.OrderByDescending(m => m.Mark.Source).Take(thissearch.MaxResults).ToList();
                results.Marks = l;

                foreach (IMarkEx mark in results.Marks)
                {
                    var wp = mark.Mark as IMarkStyle;
                    // Icons given as web URLs are fetched and stored as base64 so the mark can
                    // draw them with its own bitmap colours.
                    if (wp.Symbol.IsWebUrl())
                    {
                        await MarkStyleFactory<string>.LoadWebIconAsBase64(wp);
                        wp.Flagstyle = (int)EnumsConsts.eFlagsStyle.UseBitmapColors;
                    }
                }
            }
            results.Tag = thissearch.Tag;
            return results;
        }
        /// <summary>
        /// Adds one Waypoint per place element to results and reports the next-page URL and whether
        /// this page gave anything.
        /// </summary>
        private void ParseAddress(System.Xml.Linq.XElement allData, SearchJob thissearch, SearchResults results, out string more_url, out bool check_more)
        {
            more_url = HelperXml.XeAttribute(allData, "more_url");
            check_more = false;
            var places = allData.Elements("place");
            if (places == null) { return; }

            foreach (var place in places)
            {
                // Each place has its own try block, so one malformed entry is skipped without
                // losing the others.
                try
                {
                    string display_name = HelperXml.XeAttribute(place, "display_name");
                    string place_id = HelperXml.XeAttribute(place, "place_id");
                    string osm_type = HelperXml.XeAttribute(place, "osm_type");  //// piont, way
                    string osm_id = HelperXml.XeAttribute(place, "osm_id");

                    string osm_class = HelperXml.XeAttribute(place, "class");
                    string osm_type_details = HelperXml.XeAttribute(place, "type");

                    double importance = HelperXml.XeAttributeDouble(place, "importance");
                    double place_rank = HelperXml.XeAttributeDouble(place, "place_rank");
                    // Source records where the mark came from plus its ranking data; Forward later
                    // sorts on this text.
                    Waypoint nominatim_mark = new Waypoint()
                    {
                        Lat = HelperXml.XeAttributeDouble(place, "lat"),
                        Lon = HelperXml.XeAttributeDouble(place, "lon"),
                        Source = "@nominatim/" + importance.ToString("0.00") + "/" + place_rank.ToString("000"),
                        Symbol = HelperXml.XeAttribute(place, "icon")
                    };

                    long oid = 0;
                    // With an OSM type and id the info links to the object's page on
                    // openstreetmap.org; with only a place_id it links to the Nominatim details
                    // page; otherwise it is plain text.
                    if (!string.IsNullOrEmpty(osm_id) && !string.IsNullOrEmpty(osm_type))
                    {   // OSM nodes ways or relations have unique id
                        string m = "<html>{0}<p><a href=\"http://www.openstreetmap.org/{1}/{2}\" target=\"_blank\">{3}</a></html>";
                        // Every value from the service is HTML-encoded before it goes into the
                        // HTML info.
                        string info = WebUtility.HtmlEncode(display_name) + "<br>Class; " + WebUtility.HtmlEncode(osm_class) + ", Type; " + WebUtility.HtmlEncode(osm_type_details);
                        if (!string.IsNullOrEmpty(nominatim_mark.Symbol))
                        {   // show the OSM-Symbol-name
                            // Only the last path segment of the icon URL is shown, e.g. the file
                            // name of the icon.
                            info += ", Icon: " + WebUtility.HtmlEncode(new Uri(nominatim_mark.Symbol).Segments.LastOrDefault());
                        }
                        nominatim_mark.Info = string.Format(m, info, WebUtility.HtmlEncode(osm_type), WebUtility.HtmlEncode(osm_id),
                            WebUtility.HtmlEncode("OSM " + osm_type + " " + osm_id));
                        // Set id to search in osm-db later
                        long.TryParse(osm_id, out oid);
                    }
                    else if (!string.IsNullOrEmpty(place_id))
                    {
                        string m = "<html>{0}<p><a href=\"{1}\" target=\"_blank\">{2}</a></html>";
                        nominatim_mark.Info = string.Format(m, WebUtility.HtmlEncode(display_name),
                            WebUtility.HtmlEncode("http://nominatim.openstreetmap.org/details.php?place_id=" + Uri.EscapeDataString(place_id.ToString())),
                            WebUtility.HtmlEncode("Nominatim place_id " + place_id.ToString()));
                    }
                    else
                    {   // When osm-id is unset for some objects
                        nominatim_mark.Info = display_name;
                    }

                    // Without an icon from the service, ways and nodes get a built-in symbol;
                    // other types keep an empty symbol.
                    if (string.IsNullOrEmpty(nominatim_mark.Symbol))
                    {
                        if (osm_type == "way")
                        {
                            nominatim_mark.Symbol = @"osm16_way";   // make sure, that symbol is set for ways
                        }
                        else if (osm_type == "node")
                        {
                            nominatim_mark.Symbol = @"osm16_node";
                        }
                    }

                    // set name
                    var parts = display_name.Split(new[] { ',' });
                    if (parts != null && parts.Length > 0)
                    {
                        string shortname = "";
                        // Parts of the display name are added one at a time while the name is
                        // under 20 characters, so the first part is always kept; "Main Street,
                        // Springfield, Ohio" stops after two parts because 11 characters are still
                        // under 20.
                        for (int i = 0; i < parts.Length && shortname.Length < 20; i++)
                        {
                            HelperX.AddToString(ref shortname, ", ", parts[i]);
                        }
                        nominatim_mark.Name = shortname;
                    }

                    results.Marks.Add(new WaypointEx(nominatim_mark, null, oid));

                    // Set only after a place was added successfully, so an empty or wholly
                    // unreadable page ends the paging loop.
                    check_more = true;
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Reverse search, get address(es)
        /// </summary>
        /// <param name="thissearch"></param>
        /// <returns></returns>
        private async Task<SearchResults> Reverse(SearchJob thissearch)
        {
            // Zoom falls back to 12 when the job gives none; addressdetails and extratags ask for
            // the parts that ParseReverse reads, in the app's resource language.
            string reverse = $"reverse?format=xml&lat={Units.FormatDouble5US(thissearch.Center.Latitude)}&lon={Units.FormatDouble5US(thissearch.Center.Longitude)}&addressdetails=1&extratags=1&zoom={(thissearch.ZoomLevel != 0 ? thissearch.ZoomLevel : 12)}&accept-language={AppResources.ResourceLanguage}";

            string myUrl = UrlApi + reverse;
            // The escaped URL is stored on the job so ParseReverse can append it to a service
            // error message.
            thissearch.Url = Uri.EscapeUriString(myUrl);
            var down = await HelperWeb.DownloadAsyncResult(thissearch.Url, HelperWeb.eWhat.xml);

            SearchResults results;
            if (down.IsOk) { results = ParseReverse(down.ResultAsXml, thissearch); }
            else { results = new SearchResults() { ErrorMessage = down.ErrorMessage }; }

            results.Tag = thissearch.Tag;
            return results;
        }
        /// <summary>
        /// Maps the reverse response onto one Address; an error element replaces all parsing with
        /// its message followed by the request URL.
        /// </summary>
        private SearchResults ParseReverse(System.Xml.Linq.XElement allData, SearchJob thissearch)
        {   //Complete address breakdown
            SearchResults results = new SearchResults();
            results.Address = new Address();

            var error = allData.Element("error");
            var result = allData.Element("result");
            var adrparts = allData.Element("addressparts");
            var extrat = allData.Element("extratags");


            if (error != null) { results.ErrorMessage = error.Value.ToString() + "\n" + thissearch.Url; }
            else
            {
                if (result != null)
                {
                    try
                    {
                        // The result text is the full address line; when it is empty the ref
                        // attribute is used instead.
                        if (!string.IsNullOrEmpty(result.Value))
                        {
                            results.Address.Default = result.Value;
                        }
                        else if (result.Attribute("ref") != null)
                        {
                            results.Address.Default = result.Attribute("ref").Value;
                        }
                        // Coordinates are parsed with the invariant culture because the service
                        // always writes a decimal point.
                        double.TryParse(result.Attribute("lat").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out results.Address.Lat);
                        double.TryParse(result.Attribute("lon").Value, NumberStyles.Float, CultureInfo.InvariantCulture, out results.Address.Lon);
                        long osmid;
                        // A missing lat, lon or osm_id attribute throws and is caught, leaving
                        // whatever was set before it.
                        if (long.TryParse(result.Attribute("osm_id").Value, out osmid)) { results.Address.Id = osmid; }
                    }
                    catch (Exception) { }
                }

                if (adrparts != null)
                {
                    foreach (var part in adrparts.Elements())
                    {
                        try
                        {
                            // Known address parts go to their own fields, with state stored as
                            // Region; any other part is kept as "name=value" extra text.
                            if (part.Name == "building") { results.Address.Building = part.Value; }
                            else if (part.Name == "road") { results.Address.Road = part.Value; }
                            else if (part.Name == "residential") { results.Address.Residential = part.Value; }
                            else if (part.Name == "suburb") { results.Address.Suburb = part.Value; }
                            else if (part.Name == "county") { results.Address.County = part.Value; }
                            else if (part.Name == "locality") { results.Address.Locality = part.Value; }
                            else if (part.Name == "city") { results.Address.City = part.Value; }
                            else if (part.Name == "town") { results.Address.Town = part.Value; }
                            else if (part.Name == "state") { results.Address.Region = part.Value; }
                            else if (part.Name == "postcode") { results.Address.Postcode = part.Value; }
                            else if (part.Name == "country") { results.Address.Country = part.Value; }
                            else if (part.Name == "country_code") { results.Address.CountryCode = part.Value; }
                            else { results.Address.AddToExtra(part.Name.ToString() + "=" + part.Value.ToString()); }
                        }
                        catch (Exception) { }
                    }
                }

                if (extrat != null)
                {
                    foreach (var part in extrat.Elements())
                    {
                        try
                        {
                            // Extra tags come as key/value attributes; surface gets its own field
                            // and every other tag is kept as "key=value" extra text.
                            if (part.Name == "tag")
                            {
                                string k = part.Attribute("key").Value;
                                string v = part.Attribute("value").Value;
                                if (k == "surface") { results.Address.Surface = v; }
                                else { results.Address.AddToExtra(k + "=" + v); };
                            }
                        }
                        catch (Exception) { }
                    }
                }
            }
            return results;
        }
    }
}
