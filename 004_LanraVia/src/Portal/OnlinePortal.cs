/*
 * Defines the search categories shown to the user, the list of available search servers, and the
 * follow-up download that fills in a result whose full data was not part of the search reply.
 * CreateInstance maps a server choice to its portal object and to the matching eSearchWhere value.
 * DownloadFullData runs after a result is chosen: it reuses a stored mark with the same name and
 * type if one exists, otherwise it downloads Source. The downloaded text is then dispatched by
 * host name to the GPSies or EasyRoutes parser, with progress reported through the delegate.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Db.Style;
using LanraVia.Localization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace LanraVia.Portal
{
    public class Category
    {
        /// <summary>
        /// The key uses in searchjob.key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Additional hint displayed in ComboBoxItem
        /// </summary>
        public string Hint { get; set; }

        /// <summary>
        /// Main Label used in ComboBox
        /// </summary>
        public string Label { get; set; }
        public string Icon { get; set; }

        /// <summary>
        /// Label wins when it is set. GPSies entries have only a Key, so they show, for example,
        /// "Trekking".
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Label)) return Label;

            return Key;
        }

        /// <summary>
        /// Equality looks only at Key. A null or non-Category argument is compared as a null key,
        /// so a Category whose Key is null, like the GPSies "All" entry, counts as equal to it.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Category;
            return Key == other?.Key;
        }
    }

    public class OnlinePortal
    {
        public enum eServer
        {
            easyROUTES = 0,
            OSM_Pois,
            GPSies,
            GeoNamesOrg,
            Google,
            GooglePois,
            Wikidata
        }

        /// <summary>
        /// Enum names in declaration order, starting with easyROUTES at 0, so an index into this
        /// array matches the eServer value.
        /// </summary>
        public static string[] Servers
        {
            get { return Enum.GetNames(typeof(eServer)); }
        }

        public static IOnlinePortal CreateInstance(eServer server, out eSearchWhere searchwhere)
        {
            IOnlinePortal caller = null;
            // These are the defaults for a value without a case: caller stays null and searchwhere
            // stays Nominatim, so callers must check for null.
            searchwhere = eSearchWhere.Nominatim;
            switch (server)
            {
                case eServer.OSM_Pois:
                    caller = new OsmPoisOverpass();
                    searchwhere = eSearchWhere.OsmOverpass;
                    break;
                case eServer.GPSies:
                    caller = new GPSies();
                    searchwhere = eSearchWhere.GPSies;
                    break;
                case eServer.easyROUTES:
                    caller = new EasyRoutes();
                    searchwhere = eSearchWhere.easyROUTES;
                    break;
                case eServer.GeoNamesOrg:
                    caller = new GeoNamesOrg();
                    searchwhere = eSearchWhere.GeoNamesOrg;
                    break;

                case eServer.Google:
                    caller = new GoogleGeocode();
                    searchwhere = eSearchWhere.GoogleGeocode;
                    break;
                case eServer.GooglePois:
                    caller = new GooglePlaces();
                    searchwhere = eSearchWhere.GooglePlaces;
                    break;

                case eServer.Wikidata:
                    caller = new Wikidata();
                    searchwhere = eSearchWhere.Wikidata;
                    break;
            }

            return caller;
        }

        public static async Task<bool> DownloadFullData(IMarkEx markex, ViewModel viewmodel, ReportProgressDelegate reportaction)
        {
            bool ret = true;
            try
            {
                // Only marks still flagged 65536 that have a Source need a download; every other
                // mark returns true untouched.
                if (markex.Mark.Flags == 65536 && !string.IsNullOrEmpty(markex.Mark.Source))
                {
                    // If the viewmodel already holds a mark with the same name and data type, it
                    // replaces this result and nothing is downloaded.
                    var found = viewmodel.FindFirstMark(markex.Mark.Name, markex.Datatype);
                    if (found != null)
                    {
                        markex.Mark = found;
                        markex.Viewmodel = viewmodel;
                    }
                    else
                    {
                        // Reports Busy, with the mark's name, before the awaited download starts.
                        reportaction.Invoke(AppResources.MessageDownloadFull + "\n" + markex.Mark.Name, eReportStatus.Busy);
                        var resultweb = await HelperWeb.DownloadAsyncResult(markex.Mark.Source, HelperWeb.eWhat.text);
                        if (resultweb.IsOk)
                        {
                            // The viewmodel is attached before parsing, and a default category is
                            // set if the mark has none.
                            markex.Viewmodel = viewmodel;
                            markex.Viewmodel.SetDefaultCategorieIfNull(markex.Mark);

                            ret = FullDataDownloaded(markex, resultweb.ResultAsString, reportaction);
                        }
                        else
                        {
                            reportaction.Invoke(resultweb.ErrorMessage, eReportStatus.Error);
                            ret = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is reported as an error and the method returns
                // false.
                reportaction.Invoke("DownloadFullData: " + ex.Message, eReportStatus.Error);
                ret = false;
            }
            return ret;
        }
        public static void FullDataDownloaded(IMarkEx markex, string data)
        {
            if (markex.Mark.Source.ToLower().Contains("gpsies.com"))
            {
                GPSies.FullDataDownloaded(markex, data);
                markex.Mark.Source = null;
                markex.Mark.Flags = 0;
            }
            else if (markex.Mark.Source.ToLower().Contains("tourenfahrer.de"))
            {
                EasyRoutes.FullDataDownloaded(markex as RouteEx, data);
            }
        }

        /// <summary>
        /// Dispatches like the overload above but reports the outcome: a null or empty message
        /// means Done and true. A Source that matches neither host also leaves the message null, so
        /// it reports Done as well.
        /// </summary>
        public static bool FullDataDownloaded(IMarkEx markex, string data, ReportProgressDelegate reportaction)
        {
            string errormessage = null;
            if (markex.Mark.Source.ToLower().Contains("gpsies.com"))
            {
                errormessage = GPSies.FullDataDownloaded(markex, data);
            }
            else if (markex.Mark.Source.ToLower().Contains("tourenfahrer.de"))
            {
                errormessage = EasyRoutes.FullDataDownloaded(markex as RouteEx, data);
            }

            if (string.IsNullOrEmpty(errormessage))
            {
                reportaction("", eReportStatus.Done);
                return true;
            }

            reportaction(errormessage, eReportStatus.Error);
            return false;
        }
    }
}
