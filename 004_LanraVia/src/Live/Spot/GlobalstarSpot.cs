/*
 * Reads the public SPOT feed as XML over HTTP, deserializes it into response objects and turns the
 * feed messages into Waypoints. GetMessages reports every failure through response.lasterror
 * instead of throwing. Responses that contain messages are cached per GLID in the static _latest
 * dictionary, which all instances share. UpdateWaypoint uses that cache both to throttle queries
 * for a GLID to one per 180 seconds and to find the device's message by messenger ID. GetAllShared
 * refreshes the cache and creates one waypoint per message. Each waypoint's Source string
 * "Spot,GLID,messengerId" is what lets UpdateWaypoint find the same device again later.
 */
using Newtonsoft.Json;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Live.Spot.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace LanraVia.Live.Spot
{
    public class GlobalstarSpot : ILiveLocation
    {
        /// <summary>
        /// Maps a GLID to its last response with a non-empty feed. The answertime of the cached
        /// entry drives the 180-second throttle in UpdateWaypoint.
        /// </summary>
        static Dictionary<string, response> _latest = new Dictionary<string, response>();

        /// <summary>
        /// Builds a date-range URL when from_utc is later than the year 2000; otherwise, including
        /// default(DateTime), it asks for latest.xml. Every failure path, including exceptions,
        /// returns a response with lasterror set.
        /// </summary>
        public static async Task<response> GetMessages(string glid, DateTime from_utc)
        {
            response response;
            try
            {
                string url;
                if (from_utc.Year > 2000)
                {
                    url = "https://api.findmespot.com/spot-main-web/consumer/rest-api/2.0/public/feed/{0}/message.xml?startDate={1}-0000&endDate={2}-0000";
                    // The "s" format yields yyyy-MM-ddTHH:mm:ss without an offset, and the URL
                    // appends -0000 to mark both ends as UTC.
                    string utc_start = from_utc.ToString("s");
                    string utc_end = DateTime.UtcNow.ToString("s");
                    url = string.Format(url, glid, utc_start, utc_end);
                }
                else
                {
                    url = "https://api.findmespot.com/spot-main-web/consumer/rest-api/2.0/public/feed/{0}/latest.xml"; //latest
                    url = string.Format(url, glid);
                }
                HelperWeb.DownloadResult r = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);
                if (r.IsOk)
                {
                    Exception ex;
                    response = HelperX.DeserialiseXmlString<response>(r.ResultAsString, out ex); ;
                    // A failed deserialization produces an error-only response, using the
                    // exception message when one is available.
                    if (response == null) return new response { lasterror = ex?.Message ?? "Invalid server response" };
                    // This is local time, and UpdateWaypoint compares it against DateTime.Now.
                    response.answertime = DateTime.Now;
                    // An errors block becomes lasterror; otherwise the message array is reversed
                    // in place. If there is no feedMessageResponse here, the resulting exception
                    // is caught below and becomes lasterror.
                    if (response.errors != null) response.lasterror = response.errors.error?.text + " " + response.errors.error?.description;
                    else Array.Reverse(response.feedMessageResponse.messages);
                }
                else
                {
                    response = new response { lasterror = r.ErrorMessage };
                }
            }
            catch (Exception er)
            {
                response = new response { lasterror = er.Message };
            }
            return response;
        }


        public static async Task<string> TestConnection(string glid, DateTime from_utc)
        {
            string retval;
            response r = await GlobalstarSpot.GetMessages(glid, from_utc);
            // An empty lasterror is taken as success, and the text reports the message count with
            // the feed name and description on separate lines.
            if (string.IsNullOrEmpty(r.lasterror)) retval = $"{r.feedMessageResponse.count} messages found for \n{r.feedMessageResponse.feed.name}\n{r.feedMessageResponse.feed.description}";
            else retval = r.lasterror;
            return retval;
        }

        /// <summary>
        /// Composes and parses the waypoint Source string "Spot,GLID,messengerId".
        /// </summary>
        class SpotSource
        {
            internal string GLID;
            internal string MessangerID;
            internal SpotSource(string glid, string messangerid)
            {
                GLID = glid;
                MessangerID = messangerid;
            }
            /// <summary>
            /// Only a string with exactly three comma-separated parts whose first part is "Spot"
            /// fills the fields; otherwise GLID and MessangerID stay null. For example,
            /// "Spot,G1,M7" gives GLID "G1" and MessangerID "M7".
            /// </summary>
            internal SpotSource(string mark_source)
            {
                string[] s = mark_source.Split(',');
                if (s.Length == 3)
                {
                    if (s[0] == eLiveLocationServer.Spot.ToString())
                    {
                        GLID = s[1];
                        MessangerID = s[2];
                    }
                }
            }
            internal string Source { get { return eLiveLocationServer.Spot.ToString() + "," + GLID + "," + MessangerID; } }
        }

        // Implementation of ILiveLocation

        public string LastError { get; set; }

        /// <summary>
        /// Takes the GLID and messenger ID from the waypoint's Source, queries the feed unless it
        /// was fetched within the last 180 seconds, then updates the waypoint from the first cached
        /// message with a matching messenger ID. Returns true only when the waypoint actually
        /// changed.
        /// </summary>
        async Task<bool> ILiveLocation.UpdateWaypoint(WaypointEx wp, ReportProgressDelegate reportprogress)
        {
            try
            {
                reportprogress?.Invoke("Updating Spot " + wp.Mark.Name, eReportStatus.Busy, 0);
                SpotSource ss = new SpotSource(wp.Mark.Source);
                int askagainafter = 180; // sec
                // A GLID with no cache entry counts as int.MaxValue seconds old, so the query
                // always proceeds. For example, an entry answered 100 s ago gives "80 sec till
                // next check" and returns false.
                double timesinceladstquery = _latest.ContainsKey(ss.GLID) ? (DateTime.Now - _latest[ss.GLID].answertime).TotalSeconds : int.MaxValue;
                if (timesinceladstquery < askagainafter)
                {
                    reportprogress?.Invoke($"{(askagainafter - timesinceladstquery).ToString("0")} sec till next check", eReportStatus.DoneClear, 0);
                    return false;
                }

                if (!_latest.ContainsKey(ss.GLID) || timesinceladstquery >= askagainafter)
                {
                    // default(DateTime) selects the latest.xml feed.
                    response response = await GlobalstarSpot.GetMessages(ss.GLID, default(DateTime));
                    LastError = response.lasterror;
                    // Only a response with at least one message replaces the cache entry. A failed
                    // or empty query leaves the older entry in place to be searched below, and its
                    // unchanged answertime lets the next call query again.
                    if (HasFeed(response))
                    {
                        _latest.Remove(ss.GLID);
                        _latest.Add(ss.GLID, response);
                    }
                }
                if (_latest.ContainsKey(ss.GLID) && HasFeed(_latest[ss.GLID]))
                {
                    // The first message in the (reversed) array whose messengerId matches wins.
                    foreach (var message in _latest[ss.GLID].feedMessageResponse.messages)
                    {
                        if (message.messengerId == ss.MessangerID)
                        {
                            reportprogress?.Invoke("", eReportStatus.Done, 0);
                            return UpdateWpFromRecord(wp.Mark as Waypoint, message); ;
                        }
                    }
                }
            }
            catch (Exception er) { reportprogress?.Invoke(HelperX.CreateExeptionMessage(er, false), eReportStatus.Error, 0); return false; }
            // Reached when there is no cached feed for the GLID or no message carries the
            // waypoint's messenger ID.
            reportprogress?.Invoke($"ID not found on server", eReportStatus.Done, 0);
            return false;
        }


        bool HasFeed(response response)
        {
            // count is the byte count element of the feed, so a feed reporting zero messages
            // counts as having no feed.
            return response != null && response.feedMessageResponse != null && response.feedMessageResponse.count > 0;
        }

        /// <summary>
        /// key is the GLID. Each message becomes its own waypoint, so a device with several
        /// messages yields several waypoints sharing one Source. A successful call also refreshes
        /// the cache and so restarts the throttle; a failure reports LastError and returns null.
        /// </summary>
        async Task<List<Waypoint>> ILiveLocation.GetAllShared(string key, ReportProgressDelegate reportprogress)
        {
            response response = await GetMessages(key, default(DateTime));
            LastError = response.lasterror;
            if (HasFeed(response))
            {
                List<Waypoint> wplist = new List<Waypoint>();
                foreach (var message in response.feedMessageResponse.messages)
                {
                    wplist.Add(RecordToWp(message, key, 0));
                }
                _latest.Remove(key);
                _latest.Add(key, response);
                return wplist;
            }
            else
            {
                reportprogress?.Invoke(LastError, eReportStatus.Done, 0);
                return null;
            }
        }


        Waypoint RecordToWp(responseFeedMessageResponseMessage message, string key, int idcat)
        {
            // Source records the GLID and messenger ID so that UpdateWaypoint can locate this
            // device later.
            Waypoint ret = new Waypoint { IdCat = idcat, Flags = 6, Symbol = "g16a_arrow2", Source = (new SpotSource(key, message.messengerId)).Source, Color1 = HelperX.Argb2Color(0xff, 0xff, 0, 0) }; // flags show open arrow and visible
            UpdateWpFromRecord(ret, message);
            return ret;
        }

        /// <summary>
        /// Shows the name and age, plus the battery state when it lacks "GOOD" and the message type
        /// when it lacks "TRACK". The message is read from wp.Tag, which UpdateWpFromRecord sets;
        /// other tags add nothing.
        /// </summary>
        public string GetLabel(Waypoint wp)
        {
            string ret = wp.Name + " " + Units.ToStringAge(wp.Datetime);
            responseFeedMessageResponseMessage message = wp.Tag as responseFeedMessageResponseMessage;
            if (message != null)
            {
                string messageType = message.messageType;
                if (!message.batteryState.Contains("GOOD")) ret += " " + message.batteryState;
                if (!messageType.Contains("TRACK")) ret += " " + messageType;
            }
            return ret;
        }

        bool UpdateWpFromRecord(Waypoint existing_wp, responseFeedMessageResponseMessage message)
        {
            DateTime dt = Calculations.ConvertUnixtime((int)message.unixTime).AddSeconds(1); // for some reason, unixtime conversion is 1 sec earlier thann in the Globalstar Spot map
            // A message with the same timestamp as the waypoint leaves it untouched and returns
            // false, which is how UpdateWaypoint reports "no change".
            if (dt != existing_wp.Datetime)
            {
                double lat = (double)message.latitude;
                double lon = (double)message.longitude;
                double alt = (double)message.altitude;
                Coordinate co = new Coordinate(lat, lon, alt);
                // An invalid coordinate keeps the previous position, but the name, info, time and
                // tag are still updated.
                if (co.IsOk) existing_wp.Coordinate = co;
                existing_wp.Name = message.messengerName;
                existing_wp.Info = GetInfo(message);
                existing_wp.Datetime = dt;
                existing_wp.Tag = message;
                return true;
            }
            else return false;
        }

        private string GetInfo(responseFeedMessageResponseMessage message)
        {
            // For example, type "X", battery "LOW" and content "hi" give "X, LOW, hi". A battery
            // state containing "GOOD" and empty content are both omitted.
            return message.messageType + (!message.batteryState.Contains("GOOD") ? ", " + message.batteryState : "") + (!string.IsNullOrEmpty(message.messageContent) ? ", " + message.messageContent : "");
        }



    }
}
