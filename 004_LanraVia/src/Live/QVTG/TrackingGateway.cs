/*
 * Keeps a per-user cache of the latest reported tracker positions, filled by downloading text
 * position lines and parsing the NMEA sentences embedded in them. GetInstance hands out one
 * gateway per user name and replaces it when the password changes, which also drops that user's
 * cached positions. ReadAllNewLocations downloads lines from a start time and parses each with
 * ParseLine. Accepted fixes go into the Connection's Latest dictionary, keyed by waypoint name,
 * and advance NewestMessage. GetAllShared and UpdateWaypoint both call ReadAllNewLocations and
 * then answer from that dictionary.
 */
using LanraVia.Db;
using LanraVia.Gps.NMEA;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace LanraVia.Live.QVTG
{
    /// <summary>
    /// Gateway bound to one Connection; all cached state lives in that Connection, not in the
    /// gateway itself.
    /// </summary>
    public class TrackingGateway : ILiveLocation
    {
        public string LastError { get; private set; }
        /// <summary>
        /// Gateways keyed by user name only, so two sources with the same user share one entry;
        /// created lazily on the first GetInstance call.
        /// </summary>
        static Dictionary<string, TrackingGateway> AllSources;

        public static TrackingGateway GetInstance(string source)
        {
            if (AllSources == null)
            {
                AllSources = new Dictionary<string, TrackingGateway>();
            }
            Connection key = new Connection(source);
            string user = key.User ?? string.Empty;
            // A new gateway, and thus an empty cache, is made when the user is unseen or the
            // stored password differs. Calling again with the same user and password returns the
            // existing instance with its positions. A source that fails to parse has a null User
            // and is stored under the empty string.
            if (!AllSources.ContainsKey(user) || AllSources[user]._conn.Password != key.Password)
            {
                AllSources[user] = new TrackingGateway(key);
            }
            return AllSources[user];
        }

        internal TrackingGateway(Connection connection)
        {
            _conn = connection;
        }

        /// <summary>
        /// Parsed credentials plus the position cache and the high-water mark for incremental
        /// downloads.
        /// </summary>
        internal class Connection
        {
            internal Dictionary<string, Waypoint> Latest;
            internal DateTime NewestMessage;

            internal string User;
            internal string Password;
            internal bool Valid;

            internal Connection(string key)
            {
                this.Latest = new Dictionary<string, Waypoint>();
                // One day back, so the first incremental read in UpdateWaypoint starts from
                // yesterday plus one second.
                this.NewestMessage = DateTime.UtcNow.AddDays(-1);
                // Accepts "QV_TrackingGateway,user,password" or "user,password". Three parts with
                // any other prefix fall through: the length is not 2, so Valid ends up false.
                // Example: "a,b" gives User "a", Password "b".
                var glid_messengerid = key.Split(',');
                if (glid_messengerid.Length == 3)
                {
                    if (glid_messengerid[0] == eLiveLocationServer.QV_TrackingGateway.ToString())
                    {
                        this.User = glid_messengerid[1];
                        this.Password = glid_messengerid[2];
                        Valid = true;
                        return;
                    }
                }
                if (glid_messengerid.Length == 2)
                {
                    this.User = glid_messengerid[0];
                    this.Password = glid_messengerid[1];
                    Valid = true;
                    return;
                }
                Valid = false;
            }

            /// <summary>
            /// The download sends this lowercase hex digest instead of the plain password.
            /// </summary>
            internal string PasswordMd5
            {
                get
                {
                    return Crypt.MD5.MD5.GetHashString(this.Password).ToLower();
                }
            }

            /// <summary>
            /// Always rebuilds the three-part form, so a two-part key is written back with the
            /// prefix added.
            /// </summary>
            internal string Source
            {
                get
                {
                    return eLiveLocationServer.QV_TrackingGateway.ToString() + "," + this.User + "," + this.Password;
                }
            }
        }

        Connection _conn = null;

        /// <summary>
        /// The key argument is ignored; the connection fixed at GetInstance decides what is read.
        /// </summary>
        async Task<List<Waypoint>> ILiveLocation.GetAllShared(string key, ReportProgressDelegate reportprogress)
        {
            if (this._conn.Valid)
            {
                // A full one-day window, unlike the incremental read in UpdateWaypoint.
                await ReadAllNewLocations(DateTime.UtcNow.AddDays(-1), reportprogress);
            }
            else
            {
                LastError = "Username, password wrong syntax"; reportprogress?.Invoke(LastError, eReportStatus.Error, 0);
            }
            // Returns a new list of the cached waypoints even after an error, so callers may get
            // stale or empty results rather than an exception.
            return this._conn.Latest.Values.ToList();
        }

        /// <summary>
        /// Returns true only when the cached fix for this waypoint's name has a different time,
        /// after copying its position and time into the mark.
        /// </summary>
        async Task<bool> ILiveLocation.UpdateWaypoint(WaypointEx wp, ReportProgressDelegate reportprogress)
        {
            // Example: a cached fix 30 seconds old skips the download and is served from the
            // cache; a fix 2 minutes old triggers a read.
            if (!this._conn.Latest.ContainsKey(wp.Mark.Name) || (DateTime.UtcNow - this._conn.Latest[wp.Mark.Name].Datetime).TotalMinutes > 1) // instead of a filter on just 1 wp we accept all results younger than 1 minute. This saves connections
            {
                await ReadAllNewLocations(this._conn.NewestMessage.AddSeconds(1), reportprogress); // read from NewestMessage +1 second
            }
            if (this._conn.Latest.ContainsKey(wp.Mark.Name))
            {
                Waypoint me = this._conn.Latest[wp.Mark.Name];
                // Compares timestamps only; a moved position with the same time is not copied.
                if ((wp.Mark as Waypoint).Datetime != me.Datetime)
                { // == skip, no change
                    (wp.Mark as Waypoint).Lat = me.Lat;
                    (wp.Mark as Waypoint).Lon = me.Lon;
                    (wp.Mark as Waypoint).Datetime = me.Datetime;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Merges every parseable line into the cache; lines that fail to parse are dropped
        /// silently.
        /// </summary>
        async Task ReadAllNewLocations(DateTime fromdate, ReportProgressDelegate reportprogress)
        {
            double dt = HelperX.ToOADate(fromdate);
            // The start time sent is 0.5 below the converted fromdate, so the window reaches back
            // before fromdate. Any repeats are harmless because entries are replaced by name.
            var result = await HelperWeb.DownloadAsyncResult(Uri.EscapeUriString("http://www.tracking-gateway.example/receive.php?username=" + _conn.User + "&password=" + this._conn.PasswordMd5 + "&starttime=" + (dt - 0.5).ToString(CultureInfo.InvariantCulture)),
                                                                HelperWeb.eWhat.text);
            // Cleared on success so a previous failure does not linger.
            LastError = result.IsOk ? null : result.ErrorMessage;
            if (result.IsOk)
            {
                var lines = result.ResultAsString.Split('\n');
                foreach (var line in lines)
                {
                    // A fresh waypoint per line with fixed category, flags, symbol and red colour.
                    // Source carries the three-part connection string.
                    Waypoint new_pos = new Waypoint()
                    {
                        IdCat = 0,
                        Flags = 6,
                        Symbol = "g16a_arrow2",
                        Source = this._conn.Source,
                        Color1 = HelperX.Argb2Color(255, 255, 0, 0),
                    };
                    if (ParseLine(new_pos, line) == eStatus.qvpos_ok)
                    {
                        // Remove then Add replaces any older fix under the same name without a
                        // duplicate-key exception.
                        lock (this._conn.Latest)
                        {
                            this._conn.Latest.Remove(new_pos.Name);
                            this._conn.Latest.Add(new_pos.Name, new_pos);
                        }
                        // Tracks the newest fix time so the next incremental read starts just
                        // after it.
                        if (new_pos.Datetime > this._conn.NewestMessage) this._conn.NewestMessage = new_pos.Datetime;
                    }
                }
            }
        }

        string ILiveLocation.GetLabel(Waypoint wp)
        {
            return wp.Name + " " + Geo.Units.ToStringDateShort(wp.DatetimeLocal);
        }

        /// <summary>
        /// Expects ';'-separated fields with at least four. Field 3 must start with "imei=", and
        /// field 2 supplies the name when the sentence gives none. Tries three embedded sentence
        /// forms in turn, each only while the status is still no_fix.
        /// </summary>
        eStatus ParseLine(Waypoint pos, string line)
        {
            eStatus status = eStatus.no_fix;
            var fields = line.Split(';');
            if (fields.Length > 3)
            {
                double dt = Geo.Units.StringToDouble(fields[1]);
                var dtdt = HelperX.FromOADate(dt);
                if (fields[3].IndexOf("imei=", StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    if (status == eStatus.no_fix)
                    {
                        int p = fields[3].IndexOf("&RMC=$GPRMC", StringComparison.CurrentCultureIgnoreCase);
                        if (p > 0)
                        {
                            // p + 5 skips "&RMC=", leaving "$GPRMC...". Example:
                            // "imei=1&RMC=$GPRMC,..." yields "$GPRMC,...".
                            var nmea = fields[3].Substring(p + 5);
                            status = NMEA.ParseWp(pos, nmea, false);
                        }
                    }
                    if (status == eStatus.no_fix)
                    {
                        int p = fields[3].IndexOf("&RMC=GPRMC", StringComparison.CurrentCultureIgnoreCase);
                        if (p > 0)
                        {
                            // The same skip here leaves "GPRMC..." without the leading '$'.
                            var nmea = fields[3].Substring(p + 5);
                            status = NMEA.ParseWp(pos, nmea, false);
                        }
                    }

                    // TG to NMEA via QVPOS
                    if (status == eStatus.no_fix)
                    {
                        int p = fields[3].IndexOf("$QVPOS", StringComparison.CurrentCultureIgnoreCase);
                        if (p > 0)
                        {
                            // Unlike the RMC forms, this keeps the matched "$QVPOS" text.
                            var nmea = fields[3].Substring(p);
                            status = NMEA.ParseWp(pos, nmea, false);
                        }
                    }
                }
            }
            // Only qvpos_ok counts as accepted. The caller also checks for this exact status, so
            // any other result from NMEA.ParseWp is discarded.
            if (status == eStatus.qvpos_ok)
            {
                if (String.IsNullOrEmpty(pos.Name)) pos.Name = fields[2];
                if (String.IsNullOrEmpty(pos.Info)) pos.Info = fields[2];
            }
            return status;
        }
    }

    class old
    {
        #region cloud

        public static async Task<string> GetMessages(string glid, DateTime from_utc) // from now on, only new messages
        {
            return "";
        }

        public static async Task<string> TestConnection(string glid, DateTime from_utc)
        {
            string test = "";
            await GetMessages(glid, from_utc);
            return test;
        }

        #endregion ----------------------------------------------

        static Dictionary<string, string> _latest = new Dictionary<string, string>();

        async Task<bool> UpdateWaypoint(WaypointEx wp, ReportProgressDelegate reportprogress)
        {
            try
            {
                var source = new QVTGSource(wp.Mark.Source);
            }
            catch (Exception ex)
            {
                reportprogress?.Invoke(HelperX.CreateExeptionMessage(ex, false, null), eReportStatus.Error, 0);
            }
            return false;
        }

        bool HasFeed(string response)
        {
            return true;
        }

        async Task<List<Waypoint>> GetAllShared(string key, ReportProgressDelegate reportprogress)
        {
            List<Waypoint> wps = new List<Waypoint>();
            string response = await GetMessages(key, default(DateTime));
            HasFeed(response);
            _latest.Remove(key);
            _latest.Add(key, response);
            return wps;
        }

        Waypoint RecordToWp(string message, string key, int idcat)
        {
            Waypoint wp = new Waypoint()
            {
                IdCat = idcat,
                Flags = 6,
                Symbol = "g16a_arrow2",
                Source = new QVTGSource(key, "").Source,
                Color1 = HelperX.Argb2Color(255, 255, 0, 0),
            };
            UpdateWpFromRecord(wp, message);
            return wp;
        }

        public string GetLabel(Waypoint wp)
        {
            return wp.Name + " " + Geo.Units.ToStringDateShort(wp.DatetimeLocal);
        }

        bool UpdateWpFromRecord(Waypoint existing_wp, string message)
        {
            return false;
        }

        class QVTGSource
        {
            internal string GLID;
            internal string MessangerID;

            internal QVTGSource(string glid, string messangerid)
            {
                GLID = glid;
                MessangerID = messangerid;
            }

            /// <summary>
            /// GLID and MessangerID stay null unless there are exactly three parts and the first
            /// equals the Spot server name.
            /// </summary>
            internal QVTGSource(string mark_source)
            {
                var parts = mark_source.Split(',');
                if (parts.Length == 3)
                {
                    if (parts[0] == eLiveLocationServer.Spot.ToString())
                    {
                        GLID = parts[1];
                        MessangerID = parts[2];
                    }
                }
            }

            internal string Source
            {
                get
                {
                    return "qvtg," + GLID + "," + MessangerID;
                }
            }
        }
    }
}
