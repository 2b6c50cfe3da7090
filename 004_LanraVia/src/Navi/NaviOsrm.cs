/*
 * Routes between stations by querying an OSRM-style HTTP route service and turning the JSON reply
 * into a track and a list of turn-by-turn waypoints. CalcRoute and CalcRouteAsync clear all cached
 * results and cut the input down to stations. They answer zero stations, or one station that is
 * not a roundtrip start, locally, and reject more than MAXSTATIONS; otherwise DoCalcRoute fills
 * _routingResult and _status. ResultTrack and ResultDirectons are built from _routingResult on
 * first access and stay cached until the next calculation. In quick-calc mode the straight-line
 * NaviOffroad calculation supplies the status, waypoints and track instead. NewLocation passes
 * fixes to a DirectionsOnroad built from those results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Geo;
using LanraVia.Navi.Profiles;

namespace LanraVia.Navi
{
    public class NaviOsrm : INavi
    {
        public Action<NaviStatus> StatusAction { get; set; }
        public NaviStatus Status { get { return _status; } }
        public OptionFlags Engine { get { return OptionFlags.EngineOSRM; } }

        /// <summary>
        /// Each calculation replaces this object, and the DirectionsOnroad built in NewLocation
        /// holds a reference to the instance current at that time.
        /// </summary>
        NaviStatus _status = new NaviStatus();
        /// <summary>
        /// Deserialised service reply. It stays null until a download succeeds, and the lazy
        /// ResultTrack and ResultDirectons getters build from it.
        /// </summary>
        private OsrmRoutingResult _routingResult;
        /// <summary>
        /// Stations of the last calculation. ResultDirectons maps depart and arrive steps back to
        /// these objects by index.
        /// </summary>
        private List<RouteWaypoint> _stations;
        private List<RouteWaypoint> _resultDirectons;
        private Segment _resultTrack;
        private IDirections _directions;
        /// <summary>
        /// Number of stations sent in the request; the summary shows it.
        /// </summary>
        private int _rwpCount;

        public NaviOsrm(Db.Route route, List<RouteWaypoint> rwps)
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
        /// DoCalcRoute turns these three options into the exclude classes toll, ferry and motorway.
        /// </summary>
        public List<MoreOptionFlags> GetSupportedOptions(Profile profile)
        {
            return new List<MoreOptionFlags>()
            {
                MoreOptionFlags.OptionAvoidFerries,
                MoreOptionFlags.OptionAvoidToll,
                MoreOptionFlags.OptionAvoidHighway,
            };
        }

        public List<Profile> GetSupportedProfiles()
        {
            return new List<Profile>()
            {
                new Profile(Engine | OptionFlags.VehicleCar | OptionFlags.VehicleFastest),
                new Profile(Engine | OptionFlags.VehicleCar | OptionFlags.VehicleShortest),
                new Profile(Engine | OptionFlags.VehicleWalking),
                new Profile(Engine | OptionFlags.VehicleBicycle),
            };
        }

        public void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction)
        {
            // Guidance runs only after a successful result. Building DirectionsOnroad reads
            // ResultTrack and ResultDirectons, which triggers their lazy construction on the first
            // fix.
            if (_status.ResultOk)
            {
                if (_directions == null)
                    _directions = new DirectionsOnroad(this.ResultTrack, this.ResultDirectons, _status);
                _directions.NewLocation(newlocation);
            }
            locationaction.Invoke(_status);
        }
        /// <summary>
        /// StatusAction is invoked without a null check in each branch, so it must be assigned
        /// before this method is called.
        /// </summary>
        public void CalcRoute(List<RouteWaypoint> rwps, Profile profile)
        {
            this._resultDirectons = null;
            this._resultTrack = null;
            this._directions = null;
            _routingResult = null;
            _status = new NaviStatus() { ResultOk = false };
            _stations = rwps.JustStations();
            // A single station marked as a roundtrip start is still sent to the service instead of
            // being answered locally.
            var isroundtrip = _stations.Count == 1 && _stations[0].IsStartpointRoundtrip;

            if (_stations.Count == 0)
            {
                _status.ResultSummary = AppResources.TextEmpty;
                _status.ResultOk = true;
                StatusAction.Invoke(_status);
                return;
            }
            else if (_stations.Count == 1 && !isroundtrip)
            {
                _status.ResultSummary = DbHelper.CountRecords(EnumsConsts.eDatatypes.RouteWP, _stations.Count);
                _status.CountPoints = 1;
                _status.ResultOk = true;
                StatusAction.Invoke(_status);
                return;
            }

            else if (_stations.Count <= MAXSTATIONS)
            {
                _status.IsBusy = true;
                _status.ResultSummary = string.Format(AppResources.NaviCalculating,
                    _stations.Count.ToString(), "Graphhopper");
                StatusAction.Invoke(_status);

                // DoCalcRoute is started but not awaited, so CalcRoute returns while the download
                // runs; the result arrives through StatusAction in DoCalcRoute's finally block.
                DoCalcRoute(_stations, profile);
            }
            else
            {
                _status.ResultSummary = $"not more then {MAXSTATIONS} stations.";
                StatusAction.Invoke(_status);
            }
        }
        /// <summary>
        /// Works like CalcRoute, but it reports through progress and the returned status; the local
        /// branches do not invoke StatusAction.
        /// </summary>
        public async Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress)
        {
            this._resultDirectons = null;
            this._resultTrack = null;
            this._directions = null;
            _routingResult = null;
            _status = new NaviStatus() { ResultOk = false };
            _stations = rwps.JustStations();
            var isroundtrip = _stations.Count == 1 && _stations[0].IsStartpointRoundtrip;

            if (_stations.Count == 0)
            {
                _status.ResultSummary = AppResources.TextEmpty;
                _status.ResultOk = true;
            }
            else if (_stations.Count == 1 && !isroundtrip)
            {
                _status.ResultSummary = DbHelper.CountRecords(EnumsConsts.eDatatypes.RouteWP, _stations.Count);
                _status.CountPoints = 1;
                _status.ResultOk = true;
            }
            else if (_stations.Count <= MAXSTATIONS)
            {
                _status.IsBusy = true;
                progress?.Invoke(string.Format(AppResources.NaviCalculating, _stations.Count.ToString(), "OSRM"), 
                    eReportStatus.Busy, 0);
                if (profile.QuickCalc)
                {
                    // The ref arguments let NaviOffroad overwrite _status, _resultDirectons and
                    // _resultTrack directly, using all rwps rather than only the stations.
                    // _routingResult stays null, so the lazy getters return these values
                    // unchanged. The new status replaces the one marked IsBusy above.
                    NaviOffroad.QuickCalc(rwps, profile, progress, ref _status, ref _resultDirectons, ref _resultTrack);
                }
                else
                {
                    await DoCalcRoute(_stations, profile);
                }
            }
            else
            {
                // ResultOk stays false for an oversized request.
                _status.ResultSummary = string.Format(AppResources.RtTooMuchStations, MAXSTATIONS);
            }
            return _status;
        }

        /// <summary>
        /// Upper limit on stations per request; both calculation methods check it before any
        /// download.
        /// </summary>
        static int MAXSTATIONS = 100;

        static string SERVER0 = "http://router.project-osrm.org";

		static string SERVER = "http://localhost:5000";

        /// <summary>
        /// Builds a request of the form /route/v1/{profile}/{lon,lat;lon,lat...}. It asks for
        /// steps, GeoJSON step geometry and per-segment duration and distance annotations.
        /// overview=false means the track is assembled from step geometries in ResultTrack.
        /// Coordinates are written longitude first, formatted by Units.FormatDouble5US and joined
        /// with ';'.
        /// </summary>
        private async Task DoCalcRoute(List<RouteWaypoint> rwps, Profile profile)
        {
            try
            {
                _rwpCount = rwps.Count;

                string qv_vehicle = "";

                // A profile with none of these vehicle flags leaves the profile part of the path
                // empty.
                if (profile.HasFlag(OptionFlags.VehicleCar)) qv_vehicle = "driving";
                else if (profile.HasFlag(OptionFlags.VehicleWalking)) qv_vehicle = "foot";
                else if (profile.HasFlag(OptionFlags.VehicleBicycle)) qv_vehicle = "bike";

                var server = SERVER;
                string weighting = "";
                if (profile.HasFlag(OptionFlags.VehicleShortest))
                {
                    weighting = "&weighting=shortest";
                }

                // Each selected avoid option adds one exclude class, separated by ';'. The
                // parameter is appended only when at least one option is set, for example
                // "&exclude=toll;ferry".
                string exclude = "";
                if (profile.HasOption(MoreOptionFlags.OptionAvoidToll))
                    HelperX.AddToString(ref exclude, ";", "toll");
                if (profile.HasOption(MoreOptionFlags.OptionAvoidFerries))
                    HelperX.AddToString(ref exclude, ";", "ferry");
                if (profile.HasOption(MoreOptionFlags.OptionAvoidHighway))
                    HelperX.AddToString(ref exclude, ";", "motorway");
                if (exclude != "")
                    exclude = "&exclude=" + exclude;

                var points = rwps.Select(r => $"{Units.FormatDouble5US(r.Lon)},{Units.FormatDouble5US(r.Lat)}");

                HelperWeb.DownloadResult downloadResult;
                string url;

                url = string.Format(server + "/route/v1/{0}/{1}?overview=false&steps=true&geometries=geojson&annotations=duration,distance" + exclude + weighting,
                            qv_vehicle, string.Join(";", points));
                downloadResult = await HelperWeb.DownloadAsyncResult(url, HelperWeb.eWhat.text);

                if (downloadResult.IsOk)
                {
                    // Exceptions are handled via Status! (ResultOk, resultsummary, error)
                    _routingResult = HelperX.DeserialiseJsonString<OsrmRoutingResult>(downloadResult.ResultAsString);

                    // A reply without a routes array makes this comparison false, so it is
                    // reported as no route found.
                    if (_routingResult.routes?.Count() > 0)
                    {
                        _status.ResultOk = true;
                        _status.ResultSummary = Summary;
                    }
                    else
                        _status.ResultSummary = "no route found";
                }
                else
                {
                    // On a failed download the response body is still parsed in case it carries a
                    // service result, whose text is added to the error message; if parsing yields
                    // null, only the error message remains.
                    var other = HelperX.DeserialiseJsonString<OsrmRoutingResult>(downloadResult.ResultAsString)?.ToString();
                    var summary = downloadResult.ErrorMessage + ", " + other;
                    _status.ResultSummary = summary.Trim();
                }
            }
            catch (Exception ex)
            {
                // An exception leaves ResultOk false and is exposed through Error.
                _status.Error = ex;
            }
            finally
            {
                // Runs on every path, so listeners are always told when the calculation has ended;
                // the null check makes StatusAction optional here.
                _status.IsBusy = false;
                StatusAction?.Invoke(_status);
            }
        }
        /// <summary>
        /// Reading this property also fills LengthMeters (truncated to whole meters),
        /// DurationSeconds and CountPoints on the status, so it needs a _routingResult with at
        /// least one route. CountPoints is legs plus one; for example, three stations give two legs
        /// and three points. The format appends a fourth placeholder for that count after the
        /// resource text's own placeholders.
        /// </summary>
        private string Summary
        {
            get
            {
                var r = _routingResult.routes[0];
                _status.LengthMeters = (int)(r.distance);
                _status.DurationSeconds = (r.duration);
                _status.CountPoints = r.legs.Length + 1;
                var sum = string.Format(AppResources.TextRouteSummary + " ({3})",
                    Units.ToStringDist(_status.LengthMeters, false, false, false, false),
                    Units.ToStringDuration(TimeSpan.FromSeconds(_status.DurationSeconds)),
                    _rwpCount,
                    _status.CountPoints);
                return sum;
            }
        }

        public Segment ResultTrack
        {
            get
            {
                // Builds the track from every step's geometry, leg by leg, with running meters and
                // seconds taken from the leg annotations.
                if (_resultTrack == null && _routingResult != null)
                {
                    _resultTrack = new Segment();
                    double meters = 0, seconds = 0;

                    foreach (Leg leg in _routingResult.routes[0].legs)
                    {
                        // Add to track; the annotation holds one value per segment of the leg, none for the arrival's repeated point
                        int s = 0, t = 0;
                        foreach (Step step in leg.steps)
                        {
                            int ic = 0;
                            foreach (float[] coords in step.geometry.coordinates)
                            {
                                Trackpoint tp = new Trackpoint()
                                {
                                    Lon = (double)coords[0],
                                    Lat = (double)coords[1],
                                    Alt = coords.Length == 3 ? coords[2] : 0,
                                };
                                // The first step of a leg contributes all of its points, while
                                // later steps skip their first coordinate, which repeats the
                                // previous step's last one. Take step 1 with points A, B, C and
                                // step 2 with C, D: the track gets A, B and C, then D, and uses
                                // three annotation entries. The first point of each later leg is
                                // added with the totals unchanged.
                                if (s == 0 || ic > 0)
                                {
                                    // The length check stops reading annotations once they run
                                    // out; any further points keep the last totals.
                                    if (ic > 0 && t < leg.annotation.distance.Length)
                                    {
                                        meters += leg.annotation.distance[t];
                                        seconds += leg.annotation.duration[t];
                                        t++;
                                    }
                                    tp.TotalMeters = meters;
                                    tp.TotalSeconds = seconds;
                                    _resultTrack.Add(tp);
                                }
                                ic++;
                            }
                            s++;
                        }
                    }
                }
                // Without a result, an empty segment is returned but not cached, so a later result
                // can still build the track.
                return _resultTrack ?? new Segment();
            }
            set
            {
                _resultTrack = value;
            }
        }
        public List<RouteWaypoint> ResultDirectons
        {
            get
            {
                // Produces one waypoint per step across all legs. The first leg's depart step maps
                // to station 0 with the Start symbol. The last leg's arrive step maps to the last
                // station as Destination, and earlier arrivals map to the next station as an
                // intermediate destination. Depart steps of later legs and all other steps become
                // new automatic waypoints at the step's first coordinate. Station objects are
                // reused, so their totals, Info and Maneuver are overwritten in place.
                if (_resultDirectons == null)
                {
                    double total_meters = 0;
                    _resultDirectons = new List<RouteWaypoint>();
                    RouteWaypoint rwp = null;
                    // For a roundtrip the only station is not reused for arrivals. A waypoint is
                    // made from the arrive step's name and first coordinate instead, which is
                    // stored longitude first.
                    Func<int, Step, RouteWaypoint> getStationOrFromStep = (z, step) =>
                    {
                        if (_stations.Count == 1) // Roundtrip
                            return new RouteWaypoint()
                            {
                                Name = step.name,
                                Lat = step.geometry.coordinates[0][1],
                                Lon = step.geometry.coordinates[0][0],
                            };
                        else
                            return _stations[z];
                    };
                    if (_routingResult != null)
                    {
                        int s = 0, t = 0, z = 0;
                        Leg[] legs = _routingResult.routes[0].legs;
                        // The name t counts steps from 1 across all legs, so an automatic waypoint
                        // in the second step is named rwp_2.
                        for (int l = legs.Count() - 1, i = 0; i <= l; i++)
                            foreach (Step step in legs[i].steps)
                            {
                                eManeuver symb = GetManeuverSymbol(step);
                                t++;
                                if (step.maneuver.type == "depart" && i == 0)
                                {
                                    rwp = _stations[0];
                                    symb = eManeuver.Start;
                                }
                                else if (step.maneuver.type == "arrive")
                                {
                                    if (i == l)
                                    {
                                        s = _stations.Count - 1;
                                        rwp = getStationOrFromStep(s, step);
                                        symb = eManeuver.Destination;
                                    }
                                    else
                                    {
                                        // The name s starts at 0, so the k-th intermediate arrival
                                        // maps to station k.
                                        s++;
                                        rwp = getStationOrFromStep(s, step);
                                        symb = eManeuver.IntermidiateDest;
                                    }
                                }
                                else
                                {
                                    rwp = new RouteWaypoint()
                                    {
                                        Name = "rwp_" + t,
                                        Lat = step.geometry.coordinates[0][1],
                                        Lon = step.geometry.coordinates[0][0],
                                        Flags = (int)EnumsConsts.eFlags.IsAuto,
                                    };
                                }
                                // The totals are the values before this step: the step's distance
                                // and duration are added only after the waypoint is stored.
                                rwp.TotalMeters = total_meters;
                                rwp.TotalSeconds = z;
                                rwp.Info = GetInstruction(step);
                                rwp.Maneuver = (int)symb;
                                _resultDirectons.Add(rwp);
                                total_meters += step.distance;
                                // Durations are truncated before summing, so steps of 10.7 s and
                                // 5.6 s give totals of 0, 10 and 15.
                                z += (int)step.duration;
                            }
                    }
                    else if (_stations?.Count == 1)
                    {
                        _resultDirectons.Add(_stations[0]);
                    }
                }
                return _resultDirectons;
            }
            set { _resultDirectons = value; }
        }
        /// <summary>
        /// Joins the proper-cased maneuver type and modifier, the street name and the destinations
        /// with single spaces; a null name or destinations becomes an empty part.
        /// </summary>
        private string GetInstruction(Step step)
        {
            Maneuver m = step.maneuver;
            var loc = m.type.ToProperCase(true) + " " + m.modifier.ToProperCase(true) + " " + step.name + " " + step.destinations;
            return loc;
        }
        /// <summary>
        /// Returns Straight for every step; ResultDirectons then replaces the symbol for start,
        /// intermediate and destination waypoints.
        /// </summary>
        eManeuver GetManeuverSymbol(Step step)
        {
            string inst = step.maneuver.type;
            return eManeuver.Straight;
        }

        public void Dispose()
        {
        }

        #region Data Deserialisation

        /// <summary>
        /// The returned result
        /// </summary>
        public class OsrmRoutingResult
        {
            public Waypoint[] waypoints { get; set; }
            public Route[] routes { get; set; }
            public string code { get; set; }
        }
        public class Waypoint
        {
            public float[] location { get; set; }
            public string name { get; set; }
            public string hint { get; set; }
        }
        /// <summary>
        /// A route between stations
        /// </summary>
        public class Route
        {
            public float distance { get; set; }
            public float duration { get; set; }
            public float weight { get; set; }
            public string weight_name { get; set; }

            public Leg[] legs { get; set; }
        }
        public class Leg
        {
            public float distance { get; set; }
            public float duration { get; set; }
            public float weight { get; set; }
            public string summary { get; set; }

            public Step[] steps { get; set; }
            public Annotation annotation { get; set; }
        }
        public class Annotation
        {
            public float[] speed { get; set; }
            public float[] duration { get; set; }
            public long[] nodes { get; set; }
            /// <summary>
            /// Distance per segment between consecutive points of the leg; ResultTrack reads these
            /// entries in order, alongside duration.
            /// </summary>
            public float[] distance { get; set; }
            public int[] datasources { get; set; }
            public float[] weight { get; set; }
        }
        public class Step
        {
            public string mode { get; set; }
            public float distance { get; set; }
            public float duration { get; set; }
            public Intersection[] intersections { get; set; }
            public Geometry geometry { get; set; }
            public float weight { get; set; }
            public string driving_side { get; set; }
            public Maneuver maneuver { get; set; }
            public string name { get; set; }
            public string _ref { get; set; }
            public string destinations { get; set; }
        }
        public class Geometry
        {
            public string type { get; set; }
            /// <summary>
            /// Each entry is longitude then latitude; ResultTrack reads a third value, when
            /// present, as altitude.
            /// </summary>
            public float[][] coordinates { get; set; }
        }
        public class Maneuver
        {
            public string type { get; set; }
            public string modifier { get; set; }
            public float[] location { get; set; }
            public float bearing_before { get; set; }
            public float bearing_after { get; set; }
            public int exit { get; set; }
        }
        public class Intersection
        {
            public float[] location { get; set; }
            public float[] bearings { get; set; }
            public bool[] entry { get; set; }
            public int _out { get; set; }
            public int _in { get; set; }
            public Lane[] lanes { get; set; }
            public string[] classes { get; set; }
        }
        public class Lane
        {
            public string[] indications { get; set; }
            public bool valid { get; set; }
        }
        #endregion
    }
}
