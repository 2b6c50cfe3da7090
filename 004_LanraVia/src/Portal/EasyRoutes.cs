/*
 * Searches an online tour server for routes inside a circle around a point and turns the XML
 * answer into map routes. Search builds the query URL from the search job, downloads it and hands
 * the text to ParseResult, which returns one RouteEx per track. Tours with a download link keep it
 * in Source; the others get just a start waypoint. FullDataDownloaded is the later step for a
 * route whose Source was set: it takes the downloaded GPX text, copies its track and waypoints
 * into that route, clears Source, and names and styles its waypoints.
 */
using LanraVia.Db;
using LanraVia.Db.Style;
using LanraVia.Geo;
using LanraVia.Navi.Profiles;
using LanraVia.Portal.Xml;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanraVia.Portal
{
    public class EasyRoutes : IOnlinePortal
    {
        /// <summary>
        /// Base query URL; Search appends the bounding box, result limit, category filter and
        /// search text to it.
        /// </summary>
        readonly string UrlApi = "https://www.tourenfahrer.de/motorrad-reisen/tour-datenbank/api/?key=YOUR_API_KEY&action=header";

        public string Description { get { return "Online den easyROUTES-Server nach Touren durchsuchen"; } }

        /// <summary>
        /// Built anew on each read. Key null means no category filter, "2" is sent as the own-tours
        /// switch, and every other key is sent as a category number. The leading spaces in labels
        /// indent sub-entries under the entry above them.
        /// </summary>
        public List<Category> Categories => new List<Category>
        {
            new Category(){Key=null,  Label="Alle Touren" },
            new Category(){Key="2",  Label="Meine Touren" },
            new Category(){Key="6",  Label="Insidertouren" },
            new Category(){Key="62",  Label="Traumstraßen - Deutschland Nord" },
            new Category(){Key="63",  Label="             - Deutschland Süd" },
            new Category(){Key="80",  Label="TF-Spezial - Frankreich" },
            new Category(){Key="81",  Label="           - Italien" },
            new Category(){Key="82",  Label="           - Österreich" },
            new Category(){Key="83",  Label="           - Schweiz" },
            new Category(){Key="84",  Label="           - Skandinavien" },
            new Category(){Key="85",  Label="           - Frühlingstouren Deutschland" },
            new Category(){Key="86",  Label="           - Frühlingstouren Europa" },
            new Category(){Key="87",  Label="           - Küstenstraßen Europa" },
            new Category(){Key="123",  Label="TF-Reisereportagen" },
            new Category(){Key="129",  Label="Museumstouren" },
            new Category(){Key="139",  Label="easyROUTES - Franken" },
            new Category(){Key="140",  Label="           - Schwarzwald" },
            new Category(){Key="141",  Label="           - Odenwald" },
            new Category(){Key="142",  Label="           - Allgäu/Oberbayern/Tirol" },
            new Category(){Key="143",  Label="           - Eifel/Ardennen" },
            new Category(){Key="144",  Label="           - Vogesen/Elsass" },
            new Category(){Key="145",  Label="           - Pfälzer Wald / Saarland" },
            new Category(){Key="146",  Label="           - Westalpen" },
            new Category(){Key="150",  Label="Alpen - West" },
            new Category(){Key="151",  Label="      - Ost" },
            new Category(){Key="152",  Label="      - Mitte" },
        };

        async Task<SearchResults> IOnlinePortal.Search(SearchJob thissearch)
        {
            // The circle given by center and radius becomes a box whose west, south, east and
            // north edges fill the bbox parameter in that order, each formatted by
            // Units.FormatDouble5US.
            var loc = new LocationArea(thissearch.Center, thissearch.Radius_meter);

            var param = "&bbox={0},{1},{2},{3}&limit={4}";

            var url = UrlApi + string.Format(param, Units.FormatDouble5US(loc.West), Units.FormatDouble5US(loc.South), Units.FormatDouble5US(loc.East), Units.FormatDouble5US(loc.North), thissearch.MaxResults);

            // An empty key, as from the "Alle Touren" entry, adds no filter; "2" becomes
            // mytours=true rather than a cat parameter.
            if (!string.IsNullOrEmpty(thissearch.Key))
            {
                if (thissearch.Key == "2")
                {
                    url += "&mytours=true";
                }
                else
                {
                    url += "&cat=" + thissearch.Key;
                }
            }

            // UserId holds user name and password separated by one tab; any other shape, such as
            // no tab or two tabs, sends no login. The login part is added only to the download
            // address, never to thissearch.Url.
            var login = "";
            if (!string.IsNullOrEmpty(thissearch.UserId))
            {
                var v = thissearch.UserId.Split('\t');
                if (v.Length == 2)
                {
                    login += "&username=" + Uri.EscapeDataString(v[0]);
                    login += "&password=" + Uri.EscapeDataString(v[1]);
                }
            }


            // The URL is escaped as a whole before the search text is appended; the phrase is
            // escaped on its own with EscapeDataString, so it is not escaped twice.
            thissearch.Url = Uri.EscapeUriString(url);

            if (!string.IsNullOrEmpty(thissearch.Phrase))
            {
                thissearch.Url += "&searchText=" + Uri.EscapeDataString(thissearch.Phrase);
            }

            // The answer is read as text; a failed download yields a result holding only the error
            // message.
            var res = await HelperWeb.DownloadAsyncResult(thissearch.Url + login, HelperWeb.eWhat.text);

            SearchResults result;
            if (res.IsOk)
            {
                result = ParseResult(res.ResultAsString, thissearch);
            }
            else
            {
                result = new SearchResults { ErrorMessage = res.ErrorMessage };
            }

            // Tag is copied back on success and failure alike.
            result.Tag = thissearch.Tag;
            return result;
        }

        /// <summary>
        /// Turns the XML answer into routes. Any failure while parsing, including an exception
        /// reported by the deserializer, ends in ErrorMessage; Marks then keeps the routes built
        /// before the failure.
        /// </summary>
        SearchResults ParseResult(string xml, SearchJob thissearch)
        {
            var result = new SearchResults();
            result.Marks = new List<IMarkEx>();

            try
            {
                // Gives empty elements a content of 0, so
                // <altitudeDifferenceM></altitudeDifferenceM> becomes
                // <altitudeDifferenceM>0</altitudeDifferenceM> and can fill a number field; empty
                // text elements likewise read as "0". The next replacement turns escaped h1 tags
                // in embedded HTML, both opening and closing, into h2.
                xml = xml.Replace("></", ">0</");
                xml = xml.Replace("h1&gt", "h2&gt");

                Exception exception;
                // The deserializer reports errors through its out parameter; rethrowing sends them
                // to the catch below.
                var data = HelperX.DeserialiseXmlString<easyroutes>(xml, out exception);
                if (exception != null)
                {
                    throw exception;
                }

                foreach (var track in data.tracks)
                {
                    var route = new Route
                    {
                        Name = track.title,
                        Summary = track.approxLength
                    };

                    // Summary reads approxLength, then ", " and tourMessage; FullDataDownloaded
                    // later removes ", Download möglich" from it.
                    route.Summary += ", " + track.tourMessage;

                    // The height block is left out when the difference is 0, which includes an
                    // empty element after the replacement above; the duration block is left out
                    // when duration is empty. The closing link points to fileId.
                    var info = route.Summary + "<br>" +
                        track.description + "<br>" +
                        (track.altitudeDifferenceM == 0 ? "" : "<b>Höhe min/max/diff:</b><br>" +
                        track.altitudeMinHeightM + "m / " +
                        track.altitudeMaxHeightM + "m / " +
                        track.altitudeDifferenceM + "m<br>") +
                        (string.IsNullOrEmpty(track.duration) ? "" : "<b>Dauer:</b><br>" + track.duration + "<br>") +
                        HelperX.HtmlLink(track.fileId, "<br>Mehr Online-Infos zu dieser Tour", false);

                    // Free tours, and premium tours whose downloadLink differs from fileId, get
                    // downloadLink as Source and Flags 65536. Package tours only get a link to the
                    // package info; they and any other status keep Source null.
                    if (track.tourStatus == "free")
                    {
                        route.Source = track.downloadLink;
                        route.Flags = 65536;
                    }
                    else if (track.tourStatus == "premium" && track.downloadLink != track.fileId)
                    {
                        route.Source = track.downloadLink;
                        route.Flags = 65536;
                    }
                    else if (track.tourStatus == "package")
                    {
                        info += "<br><br>" + HelperX.HtmlLink(track.downloadLink, "Online-Infos zum Touren-Paket", false);
                    }

                    if (!string.IsNullOrEmpty(track.image))
                    {
                        info += "<br><br><img src=\"" + track.image + "\"  /><br><br><br><br><br><br><br><br>";
                    }


                    route.Info = info.ToHtml();

                    var rwpd = new RouteEx(route, null);


                    // Routes without a Source, including a free tour whose downloadLink is null,
                    // get Flags 16 and a single waypoint at the tour's start coordinates.
                    if (route.Source == null)
                    {
                        route.Flags = 16;
                        var rwp = new RouteWaypoint()
                        {
                            Lat = track.startPointLat,
                            Lon = track.startPointLon
                        };

                        SetStartPoint(rwp);

                        rwpd.RWPs.Add(rwp);
                    }

                    DefaultStyles.ApplyDefaultStyle(DefaultStyles.StyleTypes.ER_Route, route);

                    result.Marks.Add(rwpd);
                }
            }
            catch (Exception ex)
            {
                result.ErrorMessage = HelperX.CreateExeptionMessage(ex);
            }

            return result;
        }

        /// <summary>
        /// Names a waypoint "Start" and gives it the default start point style; used for search
        /// results and again for the first point after a full download.
        /// </summary>
        private static void SetStartPoint(RouteWaypoint rwp)
        {
            rwp.Name = "Start";
            DefaultStyles.ApplyDefaultStyle(DefaultStyles.StyleTypes.ER_RouteStartpoint, rwp);
        }

        /// <summary>
        /// Completes a search result route with the GPX text downloaded from its Source. Returns
        /// null when done or when data is null or empty, in which case nothing changes, and an
        /// error message when reading fails. The GPX must yield exactly two marks: the first
        /// segment of the track becomes the route's Navitrack and the route's waypoints replace
        /// RWPs.
        /// </summary>
        internal static string FullDataDownloaded(RouteEx markex, string data)
        {
            try
            {
                if (!string.IsNullOrEmpty(data))
                {
                    var import = new LanraVia.Xml.GpxManager(data);
                    if (import.Marks.Count != 2)
                    {
                        throw new Exception("Error reading gpx");
                    }
                    foreach (IMarkEx imark in import.Marks)
                    {
                        switch (imark.Datatype)
                        {
                            case EnumsConsts.eDatatypes.Track:
                                (markex.Mark as Route).Navitrack = (imark as TrackEx).Track[0].ToBlob();
                                break;
                            case EnumsConsts.eDatatypes.Route:
                                markex.RWPs = (imark as RouteEx).RWPs;
                                break;
                        }
                    }

                    markex.Mark.Summary = markex.Mark.Summary?.Replace(", Download möglich", "");
                    markex.Mark.Info = markex.Mark.Info.Replace(", Download möglich", "");

                    // Source is cleared, and the route is flagged for a full save and, with a new
                    // Profile built from the option flags, for recalculation.
                    markex.Mark.Source = null;

                    markex.NeedFullsave = true;

                    markex.Profile = new Profile(OptionFlags.EngineOnroadBing | OptionFlags.VehicleCar | OptionFlags.VehicleShortest);
                    markex.NeedRecalc = true;

                    // Index 0 becomes the start and index last the destination. Between them a
                    // counter runs, so in each group of ten intermediate points nine get
                    // SetIntermediatePoint and one is named by its index: n 1 to 9 are
                    // intermediate points, n 10 is named "010" and resets the counter, and n 11
                    // starts again at 1. With one point, last is 0 and only the start branch runs.
                    int last = markex.PointsCount - 1;
                    int chiffrecounter = 0;

                    for (int n = 0; n <= last; n++)
                    {
                        if (n == 0)
                        {
                            SetStartPoint(markex.RWPs[n]);
                            markex.RWPs[n].Name = "Start";
                            markex.RWPs[n].Symbol = "images/ermicon64";
                        }
                        else if (n == last)
                        {
                            markex.RWPs[n].Name = Localization.AppResources.NaviTextDest;
                            markex.RWPs[n].Symbol = "navisym/fahne_ziel";
                        }
                        else
                        {
                            chiffrecounter++;

                            if (chiffrecounter < 10)
                            {
                                DbHelper.SetIntermediatePoint(markex.RWPs[n]);
                            }
                            else
                            {
                                markex.RWPs[n].Name = n.ToString("000");
                                chiffrecounter = 0;
                            }
                            // Every intermediate point, named or not, gets Flags 2.
                            markex.RWPs[n].Flags = 2;
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                return HelperX.CreateExeptionMessage(ex, false);
            }
        }
    }
}
