/*
 * Polls a share feed for live positions and turns the newest reported point into a waypoint. A key
 * is parsed into a source holding a password and a share id. ReadData downloads the KML feed, at
 * most once per 120 seconds per source object, and returns the data list of the last placemark
 * that has any. UpdateWpFromRecord copies that list's fields onto a waypoint and keeps the list in
 * its Tag, where GetLabel reads it again. Failures are caught, stored in LastError and reported
 * through the progress callback rather than thrown.
 */
using LanraVia.Db;
using LanraVia.Live.InReach.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static System.Net.Mime.MediaTypeNames;

namespace LanraVia.Live.InReach
{
    public class InReach : ILiveLocation
    {
        /// <summary>
        /// Set after every finished read: cleared after a successful parse, otherwise set to the
        /// download error or exception message.
        /// </summary>
        public string LastError { get; private set; }
        /// <summary>
        /// Holds one source per raw key string, so each source's LastCheck carries over between
        /// UpdateWaypoint calls. Two- and three-part keys for the same feed get separate entries.
        /// </summary>
        Dictionary<string, InReachSource> _allSources = new();

        public InReach()
        {
        }

        private async Task<kmlDocumentFolderPlacemarkData[]?> ReadData(DateTime fromdate, InReachSource conn, ReportProgressDelegate? reportprogress)
        {
            try
            {

                // A source checked less than 120 seconds ago is skipped, the remaining seconds are
                // reported, and null is returned. LastCheck starts at the default DateTime, so the
                // first call always passes. Example: checked 45 s ago gives "75 sec till next
                // check".
                int sec = 120;
                var x = DateTime.UtcNow - conn.LastCheck;
                var secs = x.TotalSeconds;
                if (secs < sec) { reportprogress?.Invoke($"{(sec - secs).ToString("0")} sec till next check", eReportStatus.DoneClear); return null; }
                // Stamped before the download, so a failed request still starts a new wait.
                conn.LastCheck = DateTime.UtcNow;
                string url;
                // Only dates after 2010 add the d1 start filter; the callers here pass a default
                // DateTime, so they read the unfiltered feed.
                if (fromdate.Year > 2010)
                {
                    // The "u" pattern puts a space between date and time and ends with Z; the
                    // space becomes T in the query value.
                    var _fromdate = fromdate.ToString("u").Replace(" ", "T");
                    url = "https://inreach.garmin.com/feed/share/{0}?d1=" + _fromdate;
                }
                else
                {
                    url = "https://inreach.garmin.com/feed/Share/{0}";
                }
                var surl = System.Uri.EscapeUriString(string.Format(url, conn.MapshareId));

                // The credential string pairs a fixed user part with the source's password.
                var up = "user:" + conn.Password;
                var z = await HelperWeb.DownloadAsyncResult(surl, HelperWeb.eWhat.text, up);
                if (z.IsOk)
                {
                    var kml = HelperX.DeserialiseXmlString<kml>(z.ResultAsString, out var ex);
                    if (kml == null) { throw new Exception("Error: no kml returned."); }
                    // Keeps only the data list of the last placemark that has extended data. With
                    // no placemarks the null-conditional chain yields null, which is returned and
                    // reported as Done. If placemarks exist but none has data, Last throws and
                    // control goes to the catch.
                    var record = kml.Document.Folder.Placemark?.Where(pm => pm.ExtendedData != null).Last().ExtendedData;
                    LastError = ""; reportprogress?.Invoke(LastError, eReportStatus.Done);
                    return record;
                }
                else { LastError = z.ErrorMessage; reportprogress?.Invoke(LastError, eReportStatus.Error); }
            }
            catch (Exception ex) { LastError = ex.Message; reportprogress?.Invoke(LastError, eReportStatus.Error); }
            return null;
        }

        /// <summary>
        /// Returns the stored source for the key, creating and storing it on first use; an invalid
        /// key is stored as well.
        /// </summary>
        private InReachSource GetInReachSource(string key) { if (!_allSources.ContainsKey(key)) { _allSources.Add(key, new InReachSource(key)); } return _allSources[key]; }

        public async Task<bool> UpdateWaypoint(LanraVia.Db.WaypointEx wpex, ReportProgressDelegate? reportprogress)
        {
            try
            {
                reportprogress?.Invoke($"Updating InReach {wpex.Mark.Name}", eReportStatus.Busy);

                // A mark that is not a Waypoint leaves wp null; the next line then throws into the
                // catch and the method returns false.
                var wp = wpex.Mark as Waypoint;
                var conn = GetInReachSource(wp.Source);
                // A throttled or failed read gives null, and UpdateWpFromRecord then returns
                // false, as it also does when the record's time matches the stored one.
                var record = await ReadData(new DateTime(), conn, reportprogress);
                var ok = UpdateWpFromRecord(wp, record);
                return ok;
            }
            catch (Exception ex) { LastError = HelperX.CreateExeptionMessage(ex, false, null); reportprogress?.Invoke(LastError, eReportStatus.Error); }
            return false;
        }

        /// <summary>
        /// Used to import all location from Live to Navigo
        /// </summary>
        public async Task<List<Waypoint>> GetAllShared(string key, ReportProgressDelegate? reportprogress)
        {
            // The list holds at most one waypoint, built from the newest record. It is empty when
            // the key is malformed or no data came back.
            var wps = new List<Waypoint>();
            // A fresh source is built here instead of the stored one, so this import is never held
            // back by the 120-second wait left by earlier updates.
            var conn = new InReachSource(key);
            if (!conn.Valid) { LastError = "Username, password wrong syntax"; reportprogress?.Invoke(LastError, eReportStatus.Error); }
            else
            {
                var record = await ReadData(new DateTime(), conn, reportprogress);
                var wp = RecordToWp(record, key, 0);
                if (wp != null) { wps.Add(wp); }
            }
            return wps;
        }
        public string GetLabel(Waypoint wp)
        {
            var s = wp.Name + " " + LanraVia.Geo.Units.ToStringAge(wp.Datetime);
            // Tag holds the data list stored by UpdateWpFromRecord; any other Tag leaves the label
            // as name and age only.
            var record = wp.Tag as kmlDocumentFolderPlacemarkData[];
            if (record != null)
            {
                // The suffix is added only when the value is exactly the string "True".
                var emergency = record.First(e => e.name == "In Emergency");
                if (emergency?.value == "True") { s += " EMERGENCY"; }
            }
            return s;
        }
        private Waypoint? RecordToWp(kmlDocumentFolderPlacemarkData[]? data, string key, int idcat)
        {
            if (data == null) { return null; }
            // Fixed display defaults, with position, name and time filled in below. Source is the
            // three-part form of the key: for example, key "pw,abc" gives "InReach,pw,abc".
            var t = new Waypoint()
            {
                IdCat = idcat,
                Flags = 6,
                Symbol = "g16a_arrow2",
                Source = GetInReachSource(key).Source,
                Color1 = HelperX.Argb2Color(255, 255, 0, 0),
            };
            UpdateWpFromRecord(t, data);
            return t;

        }

        private bool UpdateWpFromRecord(Waypoint existing_wp, kmlDocumentFolderPlacemarkData[]? data)
        {
            if (data is null) { return false; }
            // The parsed time plus one second is both compared and stored. Feeding the same record
            // again therefore finds an equal Datetime, changes nothing and returns false.
            var utc = data.First(e => e.name == "Time UTC");
            var dt = Geo.Units.StringToDateTime(utc?.value)
                .AddSeconds(1);
            if (dt != existing_wp.Datetime)
            {
                var mapdisplayname = data.First(e => e.name == "Map Display Name")?.value;
                var name = data.First(e => e.name == "Name")?.value;

                // A non-empty map display name wins; otherwise the plain Name entry is used.
                existing_wp.Name = (string.IsNullOrEmpty(mapdisplayname) ? name : mapdisplayname).Trim();
                existing_wp.Info = GetInfo(data);
                var dblat = data.First(e => e.name == "Latitude");
                var dblon = data.First(e => e.name == "Longitude");
                var dbalt = data.First(e => e.name == "Elevation");
                var dbspeed = data.First(e => e.name == "Velocity");
                var dbcourse = data.First(e => e.name == "Course");
                existing_wp.Lat = Geo.Units.StringToDouble(dblat?.value);
                existing_wp.Lon = Geo.Units.StringToDouble(dblon?.value);
                existing_wp.Alt = Geo.Units.StringToDouble(dbalt?.value);
                existing_wp.Speed = Geo.Units.StringToDouble(dbspeed?.value);
                existing_wp.Course = Geo.Units.StringToDouble(dbcourse?.value);
                existing_wp.Datetime = dt;
                // Kept so GetLabel can read the emergency flag later without a new download.
                existing_wp.Tag = data;
                return true;
            }
            return false;
        }
        private string GetInfo(kmlDocumentFolderPlacemarkData[] data)
        {

            // Joins event and text, with EMERGENCY in front when the flag is "True". Example: flag
            // "True", event "Msg", text "Hi" gives "EMERGENCY Msg Hi". With flag "False" and both
            // empty, the result " " trims to an empty string.
            var emytxt = data.First(e => e.name == "In Emergency")?.value;
            var info = data.First(e => e.name == "Text")?.value;
            var it = data.First(e => e.name == "Event")?.value;
            var s = (emytxt == "True" ? "EMERGENCY " : "") + it + " " + info;
            return s.Trim();

        }

        /// <summary>
        /// Parsed from a comma-separated key: either server name, password and share id, or just
        /// password and share id.
        /// </summary>
        class InReachSource
        {
            internal DateTime LastCheck;
            internal string Password;
            internal string MapshareId;
            internal bool Valid;
            internal InReachSource(string key)
            {
                // Example: "InReach,pw,abc" and "pw,abc" both give password pw and id abc. Three
                // parts with a different first part, or any other count, set Valid to false and
                // leave both fields null.
                var v = key.Split(',');
                if (v.Length == 3)
                {
                    if (v[0] == eLiveLocationServer.InReach.ToString())
                    {
                        MapshareId = v[2];
                        Password = v[1];
                        Valid = true;
                        return;
                    }
                }
                if (v.Length == 2)
                {
                    MapshareId = v[1];
                    Password = v[0];
                    Valid = true;
                    return;
                }
                Valid = false;
            }
            /// <summary>
            /// Rebuilds the three-part key, so a two-part key comes back with the server name in
            /// front.
            /// </summary>
            internal string Source { get { return eLiveLocationServer.InReach.ToString() + "," + Password + "," + MapshareId; } }

        }

    }

}
