/*
 * Works out straight-line routes with no road network. CalcRoute uses every waypoint for
 * follow-track or roadbook profiles and only the stations otherwise. It stamps each waypoint with
 * its position, its course to the next point and its running distance from the first point.
 * ResultTrack is built from those waypoints on first access, unless the constructor loaded a
 * stored track. NewLocation hands each fix to a DirectionsOffroad that shares this instance's
 * status object, and in roadbook mode it then adds travelled distance and speed and course texts
 * to that same status.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Geo;
using LanraVia.Navi.Profiles;

namespace LanraVia.Navi
{
    public class NaviOffroad : INavi
    {
        public Action<NaviStatus> StatusAction { get; set; }
        public NaviStatus Status { get { return _status; } }
        public OptionFlags Engine { get { return OptionFlags.EngineOffroad; } }

        /// <summary>
        /// RoadbookNewLocation treats a latitude of 0 as "no previous fix", so the first roadbook
        /// fix only stores itself here and adds no distance.
        /// </summary>
        private Coordinate _prevLocation = new Coordinate();
        private NaviStatus _status = new NaviStatus();
        private List<RouteWaypoint> _resultDirectons;
        private Segment _resultTrack;
        private IDirections _directions;
        private IDirections _dirsRb;
        private bool _followtrack;
        private bool _roadbook;
        /// <summary>
        /// Total route length handed to DirectionsOffroad when it is created; it is set by the
        /// constructor or by CalcRoute.
        /// </summary>
        private double _totaldistmeter;

        public NaviOffroad(Db.Route route, List<RouteWaypoint> rwps)
        {
            // A missing route or profile leaves both modes off.
            _followtrack = route?.Profile?.HasOption(MoreOptionFlags.TempFollowTrack) ?? false;
            _roadbook = route?.Profile?.IsRoadbook ?? false;

            // Only a stored route that already has a Navitrack counts as calculated; otherwise the
            // status stays as constructed until CalcRoute runs.
            if (route != null && route.Navitrack != null)
            {
                _status.ResultOk = true;
                _status.ResultSummary = route.Summary;
                ResultDirectons = rwps;
                _resultTrack = new Segment(route.Navitrack);
                _totaldistmeter = rwps.Count > 0 ? rwps[rwps.Count - 1].TotalMeters : 0; // the running total of the destination, as the points' own totals count
            }
        }

        /// <summary>
        /// Calculates the route with a temporary instance and returns its results.
        /// </summary>
        public static void QuickCalc(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress, ref NaviStatus status, ref List<RouteWaypoint> resultdirectons, ref Segment resulttrack)
        {
            // CalcRouteAsync contains no await, so it finishes synchronously and .Result returns
            // at once without blocking on other work.
            var offroad = new NaviOffroad(new Db.Route(), rwps);
            status = offroad.CalcRouteAsync(rwps, profile, progress).Result;
            resultdirectons = offroad.ResultDirectons;
            resulttrack = offroad.ResultTrack;
            status.ResultSummary = "";
            // The profile belongs to the caller, so switching QuickCalc off here is visible to the
            // caller as well.
            profile.QuickCalc = false;
        }

        public List<Profile> GetSupportedProfiles()
        {
            return new List<Profile>()
            {
                new Profile(Engine | OptionFlags.EngineOffroad | OptionFlags.VehicleShortest)
            };
        }
        public List<MoreOptionFlags> GetSupportedOptions(Profile profile)
        {
            return new List<MoreOptionFlags>()
            {
            };
        }

        public async Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress)
        {
            CalcRoute(rwps, profile);
            return _status;
        }


        public void CalcRoute(List<RouteWaypoint> rwps, Profile profile)
        {
            // A fresh status object is created rather than reused, which is why _directions is
            // cleared too: a DirectionsOffroad built earlier still points at the old status.
            _status = new NaviStatus() { ResultOk = false, ResultSummary = "" };
            _resultTrack = null;
            _directions = null;
            _followtrack = profile.HasOption(MoreOptionFlags.TempFollowTrack);
            _roadbook = profile.IsRoadbook;

            // In the follow-track and roadbook cases the list is rwps itself, so the loop below
            // writes Pos, Info, Course and TotalMeters into the caller's waypoints.
            if (_followtrack || _roadbook)
                _resultDirectons = rwps;
            else
                _resultDirectons = rwps.JustStations();

            if (_resultDirectons.Count == 0)
            {
                _status.ResultSummary = AppResources.TextEmpty;
            }
            else
            {
                double totaldistmeter = 0;
                // Each point gets the course to the next point (the last keeps 0) and the distance
                // from the previous point (the first gets 0). For example, legs of 1000 m and 1500
                // m give TotalMeters 0, 1000 and 2500, and Pos 1, 2 and 3.
                for (int i = 0; i < _resultDirectons.Count; i++)
                {
                    string info = null;
                    double currcourse = 0;
                    double distmeter = 0;
                    if (i < _resultDirectons.Count - 1)
                        currcourse = Calculations.CalcCourse(
                            _resultDirectons[i].Coordinate,
                            _resultDirectons[i + 1].Coordinate);
                    if (i > 0)
                        distmeter = Calculations.CalcDistanceMeter(
                            _resultDirectons[i - 1].Coordinate,
                            _resultDirectons[i].Coordinate);
                    totaldistmeter += distmeter;
                    _resultDirectons[i].Pos = i + 1;
                    _resultDirectons[i].Info = info;
                    _resultDirectons[i].Course = currcourse;
                    _resultDirectons[i].TotalMeters = totaldistmeter;
                }
                _totaldistmeter = totaldistmeter;
                _status.LengthMeters = totaldistmeter;
                _status.CountPoints = _resultDirectons.Count;
                // No speed is modelled, so a straight-line route carries no duration.
                _status.DurationSeconds = 0;

                if (_resultDirectons.Count == 1)
                    _status.ResultSummary = DbHelper.CountRecords(EnumsConsts.eDatatypes.RouteWP, _resultDirectons.Count);
                else
                    _status.ResultSummary = AppResources.TextLength + " " + Units.ToStringDist(_status.LengthMeters, false, false, false, false) +
                        ",  RWPs " + _status.CountPoints.ToString();
            }
            // ResultOk is set even for an empty waypoint list; the summary then holds TextEmpty.
            _status.ResultOk = true;
            StatusAction?.Invoke(_status);
        }


        public List<RouteWaypoint> ResultDirectons
        {
            get { return _resultDirectons; }
            set { _resultDirectons = value; }
        }
        public Segment ResultTrack
        {
            get
            {
                // A track built here joins the waypoints one after another with AddOrthodrome.
                // With no waypoints the result is an empty segment, and it is cached as well.
                // CalcRoute sets the field to null so the track is rebuilt from the new waypoints.
                if (_resultTrack == null)
                {
                    _resultTrack = new Segment();
                    if (_resultDirectons != null)
                        foreach (var w in _resultDirectons)
                            _resultTrack.AddOrthodrome(w);
                }
                return _resultTrack;
            }
        }

        public void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction)
        {
            // The directions object is created on the first fix after each calculation, from the
            // waypoints, follow-track flag and total distance current at that moment.
            if (_directions == null)
                _directions = new DirectionsOffroad(this.ResultDirectons, _followtrack, _totaldistmeter, _status);

            _directions.NewLocation(newlocation);

            if (_roadbook)
                RoadbookNewLocation(newlocation);

            // The callback receives the status after both the directions update and any roadbook
            // update.
            locationaction.Invoke(_status);
        }

        public void Dispose()
        {
        }

        private void RoadbookNewLocation(Coordinate newlocation)
        {
            // Adds the distance between consecutive fixes to the roadbook odometer.
            if (_prevLocation.Latitude != 0)
            {
                var distance = Calculations.CalcDistanceMeter(_prevLocation, newlocation);
                _status.DistanceTravelledRoadbookMeter += distance;
            }
            _prevLocation = newlocation;

            _status.SymbolRotation = newlocation.Course;
            _status.Symbol = eManeuver.CompassGrey;
            _status.NextInfo1 = Units.ToStringSpeed(newlocation.Speed, false, false);
            _status.NextInfo2 = $"{Units.ToStringDist00(_status.DistanceTravelledRoadbookMeter)}km";
            _status.NextInfo3 = Units.ToStringCourse(newlocation.Course);
            // This wraps whatever NextDirectionText holds rather than replacing it. Because
            // _directions.NewLocation runs first on the same status object, any text it left there
            // is what gets wrapped.
            _status.NextDirectionText = "next " + _status.NextDirectionText + ",  alt " + Units.ToStringAlt(newlocation.Altitude, false);
        }
    }
}
