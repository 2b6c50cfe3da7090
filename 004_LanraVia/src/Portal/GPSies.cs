/*
 * Searches the GPSies track service around a center point and turns its XML reply into track marks
 * that carry only summary data. Search builds the query from the center, the radius in kilometers,
 * the result limit and an optional track type and text, stores the escaped URL on the job,
 * downloads it and parses the body. Each parsed track holds its download link in Source and the
 * flag value 65536, both of which OnlinePortal.DownloadFullData checks before fetching the points.
 * FullDataDownloaded then converts the downloaded text into a segment and clears both markers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Geo;

//https://www.gpsies.com/apiOverview.do
namespace LanraVia.Portal
{
    public class GPSies : IOnlinePortal
    {
        const string UrlMap = "http://www.gpsies.com/map.do?fileId=";
        const string ApiKey = "YOUR_GPSIES_API_KEY";
        const string UrlApi = "http://www.gpsies.com/api.do?key=YOUR_GPSIES_API_KEY";


        public string Description
        {
            get { return "Online den GPSies-Server nach Tracks durchsuchen"; }
        }

        /// <summary>
        /// A fresh list is built on each read. The first entry has a null Key, which Search treats
        /// as no type filter; the other keys are sent lowercased as trackTypes.
        /// </summary>
        public List<Category> Categories
        {
            get
            {
                return new List<Category>
                {
                    new Category() {Key = null, Label = "All"},
                    new Category() {Key = "Trekking"},
                    new Category() {Key = "Walking"},
                    new Category() {Key = "Jogging"},
                    new Category() {Key = "Skating"},
                    new Category() {Key = "Crossskating"},

                    new Category() {Key = "Biking"},
                    new Category() {Key = "Racingbike"},
                    new Category() {Key = "Mountainbiking"},

                    new Category() {Key = "Motorbiking"},
                    new Category() {Key = "Car"},
                    new Category() {Key = "Riding"},

                    new Category() {Key = "Canoeing"},
                    new Category() {Key = "Boating"},

                    new Category() {Key = "Climbing"},
                    new Category() {Key = "Flying"},
                    new Category() {Key = "Train"},
                    new Category() {Key = "SkiingAlpine"},
                    new Category() {Key = "SkiingNordic"},
                    new Category() {Key = "Wintersports"},

                    new Category() {Key = "Geocaching"},
                    new Category() {Key = "Miscellaneous"}
                };
            }
        }

        /// <summary>
        /// Implemented explicitly, so it can only be called through an IOnlinePortal reference.
        /// </summary>
        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            string t = "&lat={0}&lon={1}&perimeter={2}&limit={3}&filetype=kompass";
            // Converts the radius to kilometers for the perimeter parameter; for example, 5000 m
            // gives 5.
            double perimeterInkm = thissearch.Radius_meter / 1000;
            // Query parameters are appended to UrlApi, which already carries the key. MaxResults
            // becomes the limit parameter.
            string server = UrlApi + string.Format(t, thissearch.Center.Latitude.FormatDouble5US(), thissearch.Center.Longitude.FormatDouble5US(), perimeterInkm.FormatDouble5US(), thissearch.MaxResults);

            //optional: searchText – will restrict track to be found only if it contains this text in one of the attributes (includes checking the description)
            //optional: trackTypes[] – will restrict track to be found to certain track types.

            if (!string.IsNullOrEmpty(thissearch.Key))
            {server += "&trackTypes=" + thissearch.Key.ToLower();}

            // The escaped URL is kept on the job, so the caller can see the exact request that was
            // sent.
            thissearch.Url = System.Uri.EscapeUriString(server);

            // The search text is escaped as a single data value and appended after the URL escaping.
            if (!string.IsNullOrEmpty(thissearch.Phrase))
            {thissearch.Url += "&searchText=" + System.Uri.EscapeDataString(thissearch.Phrase);}

            var resultweb = await HelperWeb.DownloadAsyncResult(thissearch.Url, HelperWeb.eWhat.text);

            SearchResults res;
            if (resultweb.IsOk)
                res = ParseResult(resultweb.ResultAsString, thissearch);
            else
            {
                res = new SearchResults() { ErrorMessage = resultweb.ErrorMessage };
            }
            res.Tag = thissearch.Tag;
            return res;
        }

        /// <summary>
        /// Marks starts as an empty list, so a parse error gives the caller an empty list plus
        /// ErrorMessage rather than null.
        /// </summary>
        SearchResults ParseResult(string xml, SearchJob thissearch)
        {
            var results = new SearchResults();
            results.Marks = new List<IMarkEx>();

            try
            {
                Exception ex;
                var gpsies = HelperX.DeserialiseXmlString<LanraVia.Portal.Xml.gpsies>(xml, out ex);
                // Rethrows the deserializer's error so the single catch below formats it. A reply
                // without tracks also ends in that catch, because the foreach cannot enumerate a
                // null array.
                if (ex != null) throw ex;

                foreach (var t in gpsies.tracks)
                {
                    var ss = Units.ToStringDist(t.trackLengthM);

                    var track = new Track() { Name = t.title };
                    track.Flags = 65536; //full data is downloaded on execute
                    track.Source = t.downloadLink; //the download link to the track
                    // Builds the info text for each track. A start country of DE and an end
                    // country of AT show "Country: DE-AT", while equal countries show one code.
                    // The text ends with a link to the GPSies map page built from fileId.
                    var info = $"TrackLength: {ss} / #{t.countTrackpoints}"
                               + "\nDescription: " + t.description
                               + "\nCountry: " + t.startPointCountry
                               + (t.startPointCountry != t.endPointCountry ? "-" + t.endPointCountry : "")
                               + "\nAlt min/max/diff: " + t.altitudeMinHeightM + "m / " + t.altitudeMaxHeightM +
                               "m / " + t.altitudeDifferenceM
                               + "m\nAscent/decent: " + t.totalAscentM + "m / " + t.totalDescentM + "m"
                               + "\nGPSies Info: " + (UrlMap + t.fileId).HtmlLink();

                    if (!string.IsNullOrEmpty(t.externalLink))
                        info += "\nExternal Info: " + t.externalLink.HtmlLink();


                    track.Info = info.ToHtml();
                    // Summary holds the same formatted length that opens the info text.
                    track.Summary = ss;
                    results.Marks.Add(new TrackEx(track));
                }

            }
            catch (Exception e)
            {
                results.ErrorMessage = e.CreateExeptionMessage(true);
            }

            return results;
        }

        /// <summary>
        /// Returns null on success and the exception message on failure.
        /// OnlinePortal.FullDataDownloaded reads a null or empty result as done.
        /// </summary>
        internal static string FullDataDownloaded(IMarkEx markex, string data)
        {
            try
            {
                Segment seg = new Segment();
                var lines = data.Split('\n');
                // each line is a trackpoint, lines are separated by '\n'.
                // The data is formatted in three columns ("lat,lon,ele") and delimited by ','.
                // example: "52.0479736328125,7.59429121017456,58\n52.0480003356934,7.594999790191654,58\n"

                foreach (string line in lines)
                {
                    var trkLn = line.Split(',');
                    // Lines without exactly three fields are skipped, such as the empty string
                    // after the final '\n'.
                    if (trkLn != null && trkLn.Length == 3)
                    {
                        var tp = new Trackpoint()
                        {
                            Lat = Units.StringToDouble(trkLn[0]),
                            Lon = Units.StringToDouble(trkLn[1]),
                            Alt = Units.StringToDouble(trkLn[2])
                        };
                        seg.Add(tp);
                    }
                }

                // Replaces the mark's geometry with one segment. Clearing Source and Flags stops
                // DownloadFullData from fetching the track again, and NeedRecalc is set because
                // the points changed.
                markex.Track = new Geo.Segments() { seg };
                markex.Mark.Source = null;
                markex.Mark.Flags = 0;
                markex.NeedRecalc = true;
                return null;
            }
            catch (Exception e)
            {
                return e.CreateExeptionMessage(false);
            }
        }
    } //cl
} //ns
