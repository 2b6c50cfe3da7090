/*
 * Computes an on-road route between a list of stations: it fills a request URL template, downloads
 * the XML reply and deserializes it into the nested response classes at the end of the file.
 * CalcRoute or CalcRouteAsync first reset all cached results, then check the station count and
 * start the download. The outcome goes into one shared NaviStatus, which is either returned or
 * pushed through StatusAction. ResultTrack and ResultDirectons are built lazily from the stored
 * reply and cached until the next calculation. NewLocation hands both to an on-road guidance
 * object, so a route must first be calculated or restored through the constructor.
 */
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using LanraVia.Navi.Profiles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using static LanraVia.Db.EnumsConsts;

namespace LanraVia.Navi
{
    /// <summary>
    /// State is kept per calculation: every calculate call clears the reply, both cached results
    /// and the guidance object, so ResultTrack and ResultDirectons only ever reflect the latest
    /// request.
    /// </summary>
    public class NaviGoogle : INavi, IDisposable
    {
        /// <summary>
        /// Deserialized reply of the last request; it stays null until a download succeeds and is
        /// parsed, and it is the source for both lazy results.
        /// </summary>
        private DirectionsResponse _googleResult;
        /// <summary>
        /// Stations of the current request, taken from the input waypoints; ResultDirectons indexes
        /// these same objects per leg and writes instructions and totals into them.
        /// </summary>
        private List<RouteWaypoint> _stations;                      // in
        /// <summary>
        /// Cached instruction list; null means the next read of ResultDirectons rebuilds it.
        /// </summary>
        private List<RouteWaypoint> _resultDirectons;               // out
        /// <summary>
        /// Cached track; null means the next read of ResultTrack rebuilds it from _googleResult.
        /// </summary>
        private Segment _resultTrack;                               // out
        /// <summary>
        /// Guidance object created on the first NewLocation after a successful result and discarded
        /// by each new calculation.
        /// </summary>
        private IDirections _directions;

        /// <summary>
        /// Receives the status from CalcRoute and, once a download ends, from the finally block of
        /// DoCalcRoute; CalcRoute invokes it directly, so it must be set before CalcRoute is
        /// called.
        /// </summary>
        public Action<NaviStatus> StatusAction { get; set; }
 
        public NaviStatus Status => _status;

        /// <summary>
        /// Each calculation replaces this with a fresh instance, so a reference obtained earlier
        /// keeps the older values.
        /// </summary>
        private NaviStatus _status = new NaviStatus();

        public OptionFlags Engine => OptionFlags.EngineOnroadGoogle;
        /// <summary>
        /// Restores a stored route without any request: a non-null route with a Navitrack is marked
        /// successful, and the given waypoints and the track become the cached results. Otherwise
        /// nothing is set and the status stays a new default NaviStatus.
        /// </summary>
        public NaviGoogle(Route route, List<RouteWaypoint> rwps)
        {
            if (route != null && route.Navitrack != null)
            {
                _status.ResultOk = true;
                _status.ResultSummary = route.Summary;
                ResultDirectons = rwps;
                _resultTrack = new Segment(route.Navitrack);
            }
        }

        /// <summary>
        /// The car profile also carries the fastest flag; DoCalcRoute maps the walking and bicycle
        /// flags to the walking and bicycling modes.
        /// </summary>
        public List<Profile> GetSupportedProfiles()
        {
            return new List<Profile>
            {
                new Profile(Engine | OptionFlags.VehicleCar | OptionFlags.VehicleFastest),
                new Profile(Engine | OptionFlags.VehicleWalking),
                new Profile(Engine | OptionFlags.VehicleBicycle),
            };
        }

        /// <summary>
        /// The same three avoid options apply to every profile, and the argument is not looked at;
        /// DoCalcRoute turns each chosen option into an entry of the avoid parameter.
        /// </summary>
        public List<MoreOptionFlags> GetSupportedOptions(Profile profile)
        {
            return new List<MoreOptionFlags>
            {
                MoreOptionFlags.OptionAvoidFerries,
                MoreOptionFlags.OptionAvoidToll,
                MoreOptionFlags.OptionAvoidHighway,
            };
        }

        /// <summary>
        /// The position reaches the guidance object only when a result exists, but the callback is
        /// called in every case with the current status.
        /// </summary>
        public void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction)
        {
            if (_status.ResultOk)
            {
                if (_directions == null)
                {
                    // Reading ResultTrack and ResultDirectons here triggers their lazy build if
                    // they are not cached yet.
                    _directions = new DirectionsOnroad(ResultTrack, ResultDirectons, _status);
                }
                _directions.NewLocation(newlocation);
            }
            locationaction(_status);
        }
        #region Calculate
        /// <summary>
        /// Awaitable variant: the status is returned once the download has finished, and
        /// DoCalcRoute also pushes it through StatusAction if one is set.
        /// </summary>
        public async Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress)
        {
            // reset results
            _resultDirectons = null;
            _resultTrack = null;
            _directions = null;
            _googleResult = null;
            // Because ResultOk starts as false, every path below that does not set it reports
            // failure.
            _status = new NaviStatus() { ResultOk = false };

            _stations = RouteEx.JustStations(rwps);
            // The limit counts origin and destination, so at most 21 intermediate stations go into
            // the waypoints parameter.
            const int maxstations = 23;
            // No stations is not an error: the result is an empty route that is reported as
            // successful.
            if (_stations.Count == 0)
            {
                _status.ResultSummary = AppResources.TextEmpty;
                _status.ResultOk = true;
            }
            else if (_stations.Count == 1)
            {
                // A single station needs no request; the summary is just a record count, and the
                // point count is 1.
                _status.ResultSummary = DbHelper.CountRecords(eDatatypes.RouteWP, _stations.Count); ;
                _status.ResultOk = true;
                _status.CountPoints = 1;
            }
            else if (_stations.Count <= maxstations)
            {
                _status.IsBusy = true;

                progress(string.Format(AppResources.NaviCalculating, _stations.Count.ToString(), "Google"), eReportStatus.Busy, 0);
                // QuickCalc skips the web request. The result fields are passed by ref so
                // NaviOffroad.QuickCalc can fill status, instructions and track directly. It
                // receives the full input list, not the filtered stations.
                if (profile.QuickCalc)
                {
                    NaviOffroad.QuickCalc(rwps, profile, progress, ref _status, ref _resultDirectons, ref _resultTrack);
                }
                else
                {
                    await DoCalcRoute(_stations, profile);
                }
            }
            else
            {
                // With too many stations, ResultOk stays false and this message becomes the
                // summary.
                _status.ResultSummary = string.Format("not more then {0} stations.", maxstations);
            }
            return _status;
        }
        /// <summary>
        /// Non-awaiting variant: every outcome is reported through StatusAction, so that callback
        /// must be set. For a valid station count it reports a busy status at once and returns,
        /// while the download goes on. DoCalcRoute later reports the final status through the same
        /// callback.
        /// </summary>
        public void CalcRoute(List<RouteWaypoint> rwps, Profile profile)
        {
            // reset results
            _resultDirectons = null;
            _resultTrack = null;
            _directions = null;
            _googleResult = null;
            _status = new NaviStatus() { ResultOk = false };

            _stations = RouteEx.JustStations(rwps);
            const int maxstations = 23;
            if (_stations.Count == 0)
            {
                _status.ResultSummary = AppResources.TextEmpty;
                _status.ResultOk = true;
                StatusAction.Invoke(_status);
                return;
            }
            if (_stations.Count == 1)
            {
                _status.ResultSummary = DbHelper.CountRecords(eDatatypes.RouteWP, _stations.Count); ;
                _status.ResultOk = true;
                _status.CountPoints = 1;
                StatusAction.Invoke(_status);
                return;
            }
            if (_stations.Count <= maxstations)
            {
                _status.IsBusy = true;
                _status.ResultSummary = string.Format(AppResources.NaviCalculating, _stations.Count.ToString(), "Google");
                StatusAction.Invoke(_status);
                // The task is not awaited, so the call returns immediately; exceptions are caught
                // inside DoCalcRoute and end up in _status.Error.
                _ = DoCalcRoute(_stations, profile);
                return;
            }
            _status.ResultSummary = string.Format("not more then {0} stations.", maxstations);
            StatusAction.Invoke(_status);
            return;
        }

        /// <summary>
        /// Fills the request template by replacing its placeholders, downloads and deserializes the
        /// XML reply, and sets ResultOk only when the reply status is OK. Any exception is stored
        /// in _status.Error, and the finally block always clears IsBusy and notifies StatusAction.
        /// Needs at least two stations, which both callers check.
        /// </summary>
        private async Task DoCalcRoute(List<RouteWaypoint> rwps, Profile profile)
        {
            NaviStatus status = _status;
            try
            {
                /*
                https://maps.googleapis.com/maps/api/directions/xml?
                  origin=Toronto&
                  destination=Montreal&
                  key=YOUR_GOOGLE_API_KEY
                 */
                string url = "https://maps.googleapis.com/maps/api/directions/xml?origin=%lat1,%lon1&destination=%lat2,%lon2&%waypoints&%mode&%avoid&language=%lang&key=YOUR_GOOGLE_API_KEY";
                // The reply's instruction texts come in this language, and GetInstruction and
                // GetManeuverSymbol work on those words.
                url = url.Replace("%lang", AppResources.ResourceLanguage);
                // The first station is the origin and the last one the destination; the stations
                // in between become waypoints below.
                int n = rwps.Count - 1;
                url = url.Replace("%lat1", rwps[0].Lat.FormatDouble5US());
                url = url.Replace("%lon1", rwps[0].Lon.FormatDouble5US());
                url = url.Replace("%lat2", rwps[n].Lat.FormatDouble5US());
                url = url.Replace("%lon2", rwps[n].Lon.FormatDouble5US());
                // Each placeholder is replaced together with its trailing ampersand, and with no
                // vehicle flag no mode is sent. The checks run in this order, so a profile with
                // several vehicle flags uses the first match.
                if (profile.HasFlag(OptionFlags.VehicleWalking))
                {
                    url = url.Replace("%mode&", "mode=walking&");
                }
                else if (profile.HasFlag(OptionFlags.VehicleCar))
                {
                    url = url.Replace("%mode&", "mode=driving&");
                }
                else if (profile.HasFlag(OptionFlags.VehicleBicycle))
                {
                    url = url.Replace("%mode&", "mode=bicycling&");
                }
                else
                {
                    url = url.Replace("%mode&", "&");
                }
         
                // Example: avoiding tolls and highways gives "avoid=tolls|highways&"; with no
                // option chosen, the whole "%avoid&" placeholder is removed.
                string sAvoid = "";
                if (profile.HasOption(MoreOptionFlags.OptionAvoidToll))
                {
                    HelperX.AddToString(ref sAvoid, "|", "tolls");
                }
                if (profile.HasOption(MoreOptionFlags.OptionAvoidFerries)) 
                {
                    HelperX.AddToString(ref sAvoid, "|", "ferries");
                }
                if (profile.HasOption(MoreOptionFlags.OptionAvoidHighway))
                {
                    HelperX.AddToString(ref sAvoid, "|", "highways");
                }
                if (sAvoid != "")
                {
                    sAvoid = "avoid=" + sAvoid + "&";
                }
                url = url.Replace("%avoid&", sAvoid);

                // Intermediate stations are indexes 1 to n-1. Example: four stations give n = 3
                // and two waypoints joined by '|'. Two stations leave sVia empty, so the
                // placeholder and its leading ampersand disappear.
                string sVia = "";
                for (int i = 1; i <= n-1; i++)
                {
                    string sVia1 = rwps[i].Lat.FormatDouble5US() + "," + rwps[i].Lon.FormatDouble5US();
                    if (string.IsNullOrEmpty(sVia))
                    {
                        sVia = "&waypoints=" + sVia1;
                    }
                    else
                    {
                        sVia += "|" + sVia1;
                    }
                }
                url = url.Replace("&%waypoints", sVia);

                var downloadResult = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);
                if (status != _status)
                {
                    return;
                }
                if (downloadResult.IsOk)
                {
                    // XmlSerializer expects a root element matching the DirectionsResponse class
                    // and maps field names to the reply's element names.
                    XmlSerializer serializer = new XmlSerializer(typeof(DirectionsResponse));
                    StringReader reader = new StringReader(downloadResult.ResultAsString);
                    _googleResult = (DirectionsResponse)serializer.Deserialize(reader);
                    // Any other status, such as ZERO_RESULTS, becomes the summary and ResultOk
                    // stays false.
                    if (_googleResult.status == "OK")
                    {
                        _status.ResultOk = true;
                        // Reading Summary also fills the length, duration and point count of
                        // _status.
                        _status.ResultSummary = Summary;
                    }
                    else
                    {
                        _status.ResultSummary = _googleResult.status;
                    }
                }
                else
                {
                    // On a download failure, ResultOk stays false and the error text becomes the
                    // summary.
                    _status.ResultSummary = downloadResult.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                status.Error = ex;
            }
            finally
            {
                status.IsBusy = false;
                if (status == _status)
                {
                    StatusAction?.Invoke(_status);
                }
            }
        }
        /// <summary>
        /// Uses only the first route. It sums distance, duration and step count over that route's
        /// legs into _status, then formats them. Argument {2} is the number of legs plus one, which
        /// equals the number of stations: two legs mean three stations.
        /// </summary>
        private string Summary
        {
            get
            {
                _status.LengthMeters = _googleResult.routes[0].legs.Sum(l => l.distance.meter);
                _status.DurationSeconds = _googleResult.routes[0].legs.Sum(l => l.duration.seconds);
                _status.CountPoints = _googleResult.routes[0].legs.Sum(l => l.steps.Length);

                return string.Format(AppResources.TextRouteSummary + " ({3})",
                    _status.LengthMeters.ToStringDist(false, false, false, false),
                    TimeSpan.FromSeconds(_status.DurationSeconds).ToStringDuration(),
                    _googleResult.routes[0].legs.Length + 1,
                    _status.CountPoints);
            }
        }
        /// <summary>
        /// Builds the timed track on first read from the first route by decoding each step's
        /// polyline into points. Every kept point gets the step's average speed, the course from
        /// the previous kept point, and running totals of meters and seconds. Without a reply it
        /// returns a new empty Segment and leaves the cache null, so a read after a later
        /// successful download still builds the track.
        /// </summary>
        public Segment ResultTrack
        {
            get
            {
                if (_resultTrack == null)
                {
                    if (_googleResult?.routes != null)
                    {
                        // calc all speeds
                        _resultTrack = new Segment();
                        StringBuilder all = new StringBuilder();
                        double speed = 0;
                        double course = 0;
                        double meters = 0;
                        TimeSpan time = new TimeSpan();
                        IMarkPoint pLast = null;
                        foreach (gmLeg leg in _googleResult.routes[0].legs)
                        {
                            foreach (gmStep step in leg.steps)
                            {
                                // calc speed based of step:
                                if (step.duration.seconds > 0)
                                {
                                    // Example: 1000 m in 120 s is 8.33 m/s, which gives 30 km/h. A
                                    // step with zero duration keeps the previous step's speed.
                                    speed = ((double)step.distance.meter / step.duration.seconds) * 3.6;  // m/s -> km/h
                                }
                                all.Append(step.polyline.points +"\n");
                                var points = GooglePoly.DecodePolyline(step.polyline.points);
                                foreach (IMarkPoint ipoint in points)
                                {
                                    // add speed to but not the first point and not the points that are to close the previous one
                                    bool add = true;
                                    if (pLast != null)
                                    {
                                        // Distance is measured from the last kept point, not from
                                        // the last decoded one.
                                        double dist = Calculations.CalcDistanceMeter(pLast.Coordinate, ipoint.Coordinate);
                                        meters += dist;
                                        
                                        if (step.distance.meter > 0)
                                        {
                                            // The step's duration is shared out by distance.
                                            // Example: 50 m of a 1000 m step that takes 120 s adds
                                            // 6 s.
                                            double seconds = (dist / step.distance.meter) * step.duration.seconds;
                                            time += TimeSpan.FromSeconds(seconds);
                                        }
                                        course = Calculations.CalcCourse(pLast.Coordinate, ipoint.Coordinate);
                                        // Points within 1 m of the last kept point are dropped,
                                        // although their distance and time have already been
                                        // counted. The very first point is always kept, with zero
                                        // totals and course 0.
                                        add = dist > 1;
                                    }
                                    if (add)
                                    {
                                        ipoint.Speed = speed;
                                        ipoint.Course = course;
                                        ipoint.TotalMeters = meters;
                                        ipoint.TotalSeconds = time.TotalSeconds;
                                        _resultTrack.Add(ipoint);
                                        pLast = ipoint;
                                    }
                                }
                            }
                        }
                    }
                }
                return _resultTrack ?? new Segment();
            }
        }

        /// <summary>
        /// Builds the same timed track as ResultTrack, but it creates and caches the Segment before
        /// checking for a reply, so it never returns null. An empty track read before a reply
        /// exists stays cached until the next calculation resets it.
        /// </summary>
        public Segment ResultTrack_0
        {
            get
            {
                if (_resultTrack == null)
                {
                    _resultTrack = new Segment();
                    StringBuilder all = new StringBuilder();
                    if (_googleResult != null && _googleResult.routes != null)
                    {
                        // calc all speeds
                        double speed = 0;
                        double course = 0;
                        double meters = 0;
                        TimeSpan time = new TimeSpan();
                        IMarkPoint pLast = null;
                        foreach (gmLeg leg in _googleResult.routes[0].legs)
                        {
                            foreach (gmStep step in leg.steps)
                            {
                                // calc speed based of step:
                                if (step.duration.seconds>0)
                                {
                                    speed = ((double)step.distance.meter / step.duration.seconds) * 3.6;  // m/s -> km/h
                                }
                                all.Append(step.polyline.points + "\n");
                                var points = GooglePoly.DecodePolyline(step.polyline.points);
                                foreach (IMarkPoint ipoint in points)
                                {
                                    // add speed to but not the first point and not the points that are to close the previous one
                                    bool add = true;
                                    if (pLast != null)
                                    {
                                        double dist = Calculations.CalcDistanceMeter(pLast.Coordinate, ipoint.Coordinate);
                                        meters += dist;
                                        double seconds = (dist / step.distance.meter)* step.duration.seconds;
                                        time += TimeSpan.FromSeconds(seconds);
                                        course = Calculations.CalcCourse(pLast.Coordinate, ipoint.Coordinate);
                                        add = dist > 1;
                                    }
                                    if (add)
                                    {
                                        ipoint.Speed = speed;
                                        ipoint.Course = course;
                                        ipoint.TotalMeters = meters;
                                        ipoint.TotalSeconds = time.TotalSeconds;
                                        _resultTrack.Add(ipoint);
                                        pLast = ipoint;
                                    }
                                }
                            }
                        }
                    }
                }
                return _resultTrack;
            }
        }

        /// <summary>
        /// Builds the turn-by-turn list once from the first route and caches it. Example: two legs
        /// with three and two steps give station 0, rwp_2, rwp_3, station 1 as Via, rwp_5 and
        /// station 2 as Dest, six entries in all. The setter replaces the cache, as the constructor
        /// does for a stored route.
        /// </summary>
        public List<RouteWaypoint> ResultDirectons
        {
            get
            {
                if (_resultDirectons == null)
                {
                    double disttotal = 0;
                    int secondstotal = 0;

                    _resultDirectons = new List<RouteWaypoint>();
                    RouteWaypoint rp = null;

                    if (_googleResult != null && _googleResult.routes != null)
                    {
                        // Leg i runs from station i to station i+1, so the station index advances
                        // at the first step of each leg. This relies on the reply having one leg
                        // per gap between stations.
                        int countLegs = _googleResult.routes[0].legs.Length - 1;
                        int station = 0;
                        for (int legs = 0; legs <= countLegs; legs++)
                        {
                            int countSteps = _googleResult.routes[0].legs[legs].steps.Length - 1;
                            for (int steps = 0; steps <= countSteps; steps++)
                            {
                                gmStep step = _googleResult.routes[0].legs[legs].steps[steps];
                                int count = _resultDirectons.Count + 1;
                                // The start station itself carries the first instruction. Since an
                                // empty text is passed, a missing maneuver code maps to Straight.
                                if (legs == 0 && steps == 0)
                                {
                                    station = 0;
                                    rp = _stations[station];
                                    rp.Info = GetInstruction(step.html_instructions);
                                    rp.Maneuver = (int)GetManeuverSymbol(step.maneuver, "");
                                }
                                else if (steps == 0)
                                {
                                    // The first step of a later leg starts at the next station,
                                    // which is marked Via whatever maneuver the reply gives.
                                    station++;
                                    rp = _stations[station];
                                    rp.Info = GetInstruction(step.html_instructions);
                                    rp.Maneuver = (int)eManeuver.ViaPoint;
                                }
                                else
                                {
                                    // Steps inside a leg become new waypoints at the step's start,
                                    // named by their position in the list and flagged NoGoto.
                                    rp = new RouteWaypoint()
                                    {
                                        Name = "rwp_" + count,
                                        Lat = step.start_location.lat,
                                        Lon = step.start_location.lng,
                                        Flags = (int)eFlags.IsAuto,
                                    };
                                    rp.Info = GetInstruction(step.html_instructions);
                                    rp.Maneuver =(int) GetManeuverSymbol(step.maneuver, rp.Info);
                                }
                                // The totals are set before this step's own distance and time are
                                // added, so each entry holds what has been covered when it is
                                // reached.
                                rp.TotalMeters = disttotal;
                                rp.TotalSeconds = secondstotal;
                                _resultDirectons.Add(rp);

                                disttotal += step.distance.meter;
                                secondstotal += step.duration.seconds;

                                // After the last step, the destination station is appended with
                                // the full totals as a separate entry after the last instruction.
                                if (legs == countLegs && steps == countSteps)
                                {
                                    station = _stations.Count - 1;
                                    rp = _stations[station];
                                    rp.Info = AppResources.NaviTextDest;
                                    rp.TotalMeters = disttotal;
                                    rp.TotalSeconds = secondstotal;
                                    rp.Maneuver = (int)eManeuver.Destination;
                                    _resultDirectons.Add(rp);
                                }
                            }
                        }
                    }
                    else if (_stations?.Count ==1)
                    {
                        _resultDirectons.Add(_stations[0]);
                    }
                }
                return _resultDirectons;
            }
            set
            {
                _resultDirectons = value;
            }
        }
        /// <summary>
        /// Turns an HTML instruction into plain text by dropping every character from '&lt;'
        /// through the next '&gt;'. Before that, each div start gets ", " in front, so a trailing
        /// note stays apart: "Turn left" followed by a div saying "Destination will be on the
        /// right" becomes "Turn left, Destination will be on the right".
        /// </summary>
        private string GetInstruction(string html_instruction)
        {
            // <div style=\"font-size:0.9em\">Destination will be on the right</div>"
            // replace for (left,right)
            if (html_instruction.Contains("<div "))
            {
                html_instruction = html_instruction.Replace("<div ", ", <div ");
            }
            string result = "";
            bool start = true;
            foreach (char ch in html_instruction)
            {
                if (ch == '<' )
                {
                    start = false;
                }
                else if (ch == '>')
                {
                    start = true;
                }
                else if( start)
                {
                    result += ch;
                }
            }
            return result;
        }
        /// <summary>
        /// Maps the reply's maneuver code to a symbol. A null code is guessed from German or
        /// English left and right words in the instruction, with left tested first. Roundabout
        /// exits 1 to 3 are read from ordinal words, and any other roundabout gives RoundAbout.
        /// Unknown codes, or a code still null, give Straight.
        /// </summary>
        private eManeuver GetManeuverSymbol(string maneuver, string instruction)
        {
            if (maneuver == null)
            {
                if (instruction.Contains("links") || instruction.Contains("left"))
                {
                    maneuver = "turn-left";
                }
                else if (instruction.Contains("rechts") || instruction.Contains("right"))
                {
                    maneuver = "turn-right";
                }
            }
            if (maneuver != null)
            {
                switch (maneuver)
                {
                    case "turn-sharp-left":
                        return eManeuver.SharpLeft;
                    case "turn-left":
                        return eManeuver.Left;
                    case "turn-sharp-right":
                        return eManeuver.SharpRight;
                    case "turn-right":
                        return eManeuver.Right;
                    case "uturn-right":
                        return eManeuver.UTurnRight;
                    case "uturn-left":
                        return eManeuver.UTurnLeft;
                    case "turn-slight-right":
                        return eManeuver.HalfRight;
                    case "turn-slight-left":
                        return eManeuver.HalfLeft;
                    case "ramp-right":
                        return eManeuver.RampRight;
                    case "ramp-left":
                        return eManeuver.RampLeft;
                    case "roundabout-left":
                        // Each ordinal must be followed by a space, so longer words that merely
                        // begin with it do not match.
                        if (instruction.Contains("erste ") || instruction.Contains("first "))
                        {
                            return eManeuver.RoundAboutLeft1;
                        }
                        else if (instruction.Contains("zweite ") || instruction.Contains("second "))
                        {
                            return eManeuver.RoundAboutLeft2;
                        }
                        else if (instruction.Contains("dritte ") || instruction.Contains("third "))
                        {
                            return eManeuver.RoundAboutLeft3;
                        }
                        return eManeuver.RoundAbout;
                    case "roundabout-right":
                        if (instruction.Contains("erste ") || instruction.Contains("first "))
                        {
                            return eManeuver.RoundAboutRight1;
                        }
                        else if (instruction.Contains("zweite ") || instruction.Contains("second "))
                        {
                            return eManeuver.RoundAboutRight2;
                        }
                        else if (instruction.Contains("dritte ") || instruction.Contains("third "))
                        {
                            return eManeuver.RoundAboutRight3;
                        }
                        return eManeuver.RoundAbout;
                    case "fork-right":
                        return eManeuver.ForkRight;
                    case "fork-left":
                        return eManeuver.ForkLeft;

                    case "merge":
                        return eManeuver.Merge;

                    case "ferry-train":
                        return eManeuver.FerryTrain;
                    case "ferry":
                        return eManeuver.Ferry;

                    case "keep-left":
                        return eManeuver.KeepLeft;
                    case "keep-right":
                        return eManeuver.KeepRight;
                }
            }
            return eManeuver.Straight;
        }
        #endregion Calculate

        public void Dispose()
        {
        }


        /// <summary>
        /// Deserialization targets for the XML reply: XmlSerializer fills public fields from child
        /// elements of the same name. XmlElement on an array field collects repeated elements, such
        /// as every route element, without a wrapper element.
        /// </summary>
        [XmlTypeAttribute(AnonymousType = true)]
        public class DirectionsResponse
        {
            public string status;

            [XmlElementAttribute("route")]
            public gmRoute[] routes;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmRoute
        {
            public string summary;
            public string copyrights;

            /// <summary>
            /// One entry per leg element, that is, one per gap between consecutive stations.
            /// </summary>
            [XmlElementAttribute("leg")]
            public gmLeg[] legs;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmLeg
        {
            public string start_address;
            public string end_address;
            public gmLocation start_location;
            public gmLocation end_location;
            public gmDuration duration;
            public gmDistance distance;

            [XmlElementAttribute("step")]
            public gmStep[] steps;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmStep
        {
            public string travel_mode;

            public gmLocation start_location;

            public gmLocation end_location;

            public gmPolyline polyline;

            public gmDuration duration;

            public gmDistance distance;

            public string html_instructions;

            public string maneuver;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmDistance
        {

            /// <summary>
            /// The element named value holds the distance in whole meters; it is summed for the
            /// route length and used for step speeds.
            /// </summary>
            [XmlElementAttribute("value")]
            public int meter;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmDuration
        {

            /// <summary>
            /// The element named value holds whole seconds; it is summed for the route duration and
            /// used for step speeds and point times.
            /// </summary>
            [XmlElementAttribute("value")]
            public int seconds;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmLocation
        {

            /// <summary>
            /// Degrees; for steps inside a leg, these give the position of the generated
            /// instruction waypoint.
            /// </summary>
            public double lat;

            public double lng;
        }

        [XmlTypeAttribute(AnonymousType = true)]
        public class gmPolyline
        {

            /// <summary>
            /// Encoded polyline of the step, decoded by GooglePoly.DecodePolyline into the track
            /// points.
            /// </summary>
            public string points;

            public string levels;
        }

    }
}
