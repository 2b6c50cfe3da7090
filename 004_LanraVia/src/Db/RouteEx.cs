/*
 * Wraps a route mark with its route waypoints, the routing engine its profile asks for and the
 * track that engine computed. The waypoints load lazily through RWPs, and setting RWPs to null
 * makes the next read load them again. Every edit of the waypoints keeps a copy for UndoLast and
 * asks for a new calculation. A full Save stores the mark first, then rewrites all of its
 * waypoints with new numbers. For navigation a wrapper is built around any mark (a waypoint gives
 * a one-point route, a track its points) and PrepareNavi puts the start in front of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Navi;
using LanraVia.Navi.Profiles;
using LanraVia.Localization;

namespace LanraVia.Db
{
    public class RouteEx : IMarkWithPointsEx
    {
        /// <summary>
        /// Backing list for RWPs, where null means not loaded yet.
        /// </summary>
        private List<RouteWaypoint> _rwps;
        private Segments _track;
        private INavi _navi;
        private UndoEdit _undo;

        public IMark Mark { get; set; } = new Route();
        public ViewModel Viewmodel { get; set; }
        public bool IsReadOnly { get { if (Viewmodel == null) return false; else return Viewmodel.IsReadOnly; } }
        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.Route; } }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public long ID { get; set; }
        public MouseHit MouseHit { get; set; }
        public ITourPlanner TourPlanner { get; set; }
        public LocationVector Vector { get; set; }

        /// <summary>
        /// Text of the destination, shown above the result of a calculation.
        /// </summary>
        public string Destination { get; set; }

        /// <summary>
        /// Called after every calculation, next to the action given to Calculate.
        /// </summary>
        public Action<NaviStatus> ResultAction2 { get; set; }

        /// <summary>
        /// Makes the next Save rewrite the waypoints even when it is not a full save.
        /// </summary>
        public bool NeedFullsave { get; set; }

        public override string ToString()
        {
            return $"RouteEx: {Mark?.Name}";
        }

        public RouteEx()
        {
            _undo = new UndoEdit(this);
            ID = DbExtensions.NewRandomID;
        }

        public RouteEx(Route route, ViewModel viewmodel)
        {
            _undo = new UndoEdit(this);
            Viewmodel = viewmodel;
            Mark = route;
            Destination = route.Name;
            // An unsaved mark gets a random temporary ID, and Save clears it once the view model
            // has stored the mark.
            if (Mark.Id == 0) ID = DbExtensions.NewRandomID;
        }

        /// <summary>
        /// A route to navigate along any mark: a route keeps its own profile and a copy of its
        /// waypoints, a track gives its points, any other mark gives its position. The new route
        /// is not stored yet; naviflags gives the profile of the routes made from other marks.
        /// </summary>
        public RouteEx(IMark mark, ViewModel viewmodel, int naviflags)
        {
            _undo = new UndoEdit(this);
            Viewmodel = viewmodel;
            ID = DbExtensions.NewRandomID;
            Destination = mark.Name;
            if (mark is Route)
            {
                var route = mark as Route;
                var rwps = (viewmodel != null && route.Id > 0) ? viewmodel.GetRouteWaypoints(route).ToList() : new List<RouteWaypoint>();
                Mark = route.Clone;
                _rwps = rwps.Select(r => r.Clone as RouteWaypoint).ToList();
            }
            else
            {
                Mark = new Route { Name = mark.Name, Visible = true };
                Profile = new Profile(naviflags);
                _rwps = new List<RouteWaypoint>();
                if (mark is Track)
                {
                    var points = viewmodel != null && mark.Id > 0 ? viewmodel.GetSegments(mark) : new Segments();
                    foreach (var seg in points)
                        foreach (var trp in seg)
                            _rwps.Add(new RouteWaypoint { Coordinate = trp.Coordinate });
                }
                else if (mark is Waypoint)
                    _rwps.Add((mark as Waypoint).ToRwp);
                else if (mark is IMarkPoint)
                    _rwps.Add(new RouteWaypoint { Coordinate = (mark as IMarkPoint).Coordinate, Name = mark.Name });
                Renumber();
            }
        }

        /// <summary>
        /// The stations of a route: the waypoints the user set, without shaping points and
        /// without the points an engine generated for its directions.
        /// </summary>
        public static List<RouteWaypoint> JustStations(List<RouteWaypoint> rwps)
        {
            return rwps.JustStations();
        }

        public List<RouteWaypoint> RWPs
        {
            get
            {
                if (_rwps == null)
                {
                    // Only a saved mark with a view model has stored waypoints, and anything else
                    // starts with an empty list.
                    if (Viewmodel != null && Mark.Id > 0)
                        _rwps = Viewmodel.GetRouteWaypoints(Mark).ToList();
                    else
                        _rwps = new List<RouteWaypoint>();
                }
                return _rwps;
            }
            set
            {
                _rwps = value;
                _track = null;
            }
        }

        public int PointsCount
        {
            get { return RWPs.Count; }
        }

        public Profile Profile
        {
            get { return (Mark as Route).Profile; }
            set
            {
                (Mark as Route).Profile = value;
                Navi = null;
                NeedRecalc = true;
            }
        }

        /// <summary>
        /// The engine the profile asks for, created on first read; setting null makes the next
        /// read create it anew for the current profile.
        /// </summary>
        public INavi Navi
        {
            get
            {
                if (_navi == null) _navi = CreateNavi();
                return _navi;
            }
            set
            {
                _navi?.Dispose();
                _navi = value;
            }
        }

        private INavi CreateNavi()
        {
            var route = Mark as Route;
            var profile = Profile;
            INavi navi = null;
            if (profile.IsOffroad || profile.IsRoadbook)
                navi = new NaviOffroad(route, RWPs);
            else if (profile.HasFlag(OptionFlags.EngineOnroadGoogle))
                navi = new NaviGoogle(route, RWPs);
            else if (profile.HasFlag(OptionFlags.EngineGraphhopper))
                navi = new NaviGraphhopper(route, RWPs);
            else if (profile.HasFlag(OptionFlags.EngineOSRM))
                navi = new NaviOsrm(route, RWPs);
            else if (profile.IsQmr && PlatformDependant.CreateQmrNavi != null)
                navi = PlatformDependant.CreateQmrNavi(profile.RouterDb, route, RWPs);
            else if (profile.IsTelogis && PlatformDependant.CreateTelogisNavi != null)
                navi = PlatformDependant.CreateTelogisNavi(route, RWPs);
            return navi ?? new NaviNone();
        }

        /// <summary>
        /// Asks the engine for the route through the waypoints. With async the engine reports
        /// through its StatusAction (a busy status first for the online engines); without it the
        /// calculation is waited for. A result that is not busy is taken over: track, summary and
        /// statistic of the mark.
        /// </summary>
        public void Calculate(Action<NaviStatus> resultaction, bool async)
        {
            var navi = Navi;
            var profile = Profile;
            Action<NaviStatus> done = status =>
            {
                if (status != null && !status.IsBusy) ApplyResult(navi, status);
                resultaction?.Invoke(status);
                ResultAction2?.Invoke(status);
            };
            if (async)
            {
                navi.StatusAction = done;
                navi.CalcRoute(RWPs, profile);
            }
            else
            {
                navi.StatusAction = null;
                // on the thread pool: the engine's awaits must not wait for the thread blocked here
                done(System.Threading.Tasks.Task.Run(() => navi.CalcRouteAsync(RWPs, profile, (m, s, p) => true)).GetAwaiter().GetResult());
            }
        }

        private void ApplyResult(INavi navi, NaviStatus status)
        {
            if (!status.ResultOk) return;
            var route = Mark as Route;
            var seg = navi.ResultTrack;
            route.Navitrack = seg?.ToBlob();
            route.Summary = status.ResultSummary;
            route.LengthMeters = status.LengthMeters;
            route.DurationSeconds = status.DurationSeconds;
            route.CountPoints = status.CountPoints;
            _track = null;
            NeedRecalc = false;
        }

        public void ApplyAndCalcOffroadProfile()
        {
            Profile = Profile.CreateOffroadProfile;
            Calculate(null, false);
        }

        bool _needrecalc;
        public bool NeedRecalc
        {
            get { return _needrecalc; }
            set
            {
                _needrecalc = value;
                if (value)
                {
                    // The stored result no longer fits the waypoints.
                    (Mark as Route).Navitrack = null;
                    Mark.Summary = null;
                    _track = null;
                }
            }
        }

        /// <summary>
        /// The computed track; without one the straight lines between the waypoints.
        /// </summary>
        public Segments Track
        {
            get
            {
                if (_track == null)
                {
                    _track = new Segments();
                    var navitrack = (Mark as Route).Navitrack;
                    Segment seg;
                    if (navitrack != null)
                        seg = new Segment(navitrack);
                    else
                    {
                        seg = new Segment();
                        foreach (var rwp in RWPs)
                            seg.AddOrthodrome(rwp);
                    }
                    _track.Add(seg);
                }
                return _track;
            }
            set { _track = value; }
        }

        public LocationArea BoundingBox { get { return Track.BoundingBox; } }
        public Coordinate Startpoint { get { return RWPs.FirstOrDefault()?.Coordinate; } }

        public void SetVectorStart(Coordinate coo)
        {
            if (Viewmodel != null)
                this.Vector = new LocationVector(coo, Startpoint);
        }

        public void Save(bool full_save)
        {
            if (Viewmodel == null || Mark.IdCat == 0) return;
            Mark.Id = this.Viewmodel.SaveMark(Mark);
            // Waypoints can only be keyed to the route after SaveMark has returned a non-zero id.
            if ((full_save || NeedFullsave) && Mark.Id != 0)
            {
                // All stored waypoints of the route are removed before the renumbered list is
                // added, otherwise the old rows would remain next to the new ones.
                this.Viewmodel.DeleteRouteWaypoints(Mark.Id, DeleteMode.Delete);
                Renumber();
                foreach (var rwp in RWPs)
                {
                    rwp.Id = 0;
                    rwp.IdParent = Mark.Id;
                }
                this.Viewmodel.SavePointsAdd(RWPs);
                NeedFullsave = false;
            }
            if (this.ID != 0) this.ID = 0;
        }

        public IMarkEx Clone
        {
            get
            {
                return new RouteEx(Mark.Clone as Route, Viewmodel)
                {
                    RWPs = RWPs.Select(r => r.Clone as RouteWaypoint).ToList(),
                    Destination = Destination,
                    Hidden = Hidden,
                    Name2 = Name2,
                };
            }
        }

        #region edit the waypoints
        private void Renumber()
        {
            for (int i = 0; i < RWPs.Count; i++)
                RWPs[i].Pos = i + 1;
        }

        /// <summary>
        /// Keeps the current waypoints for UndoLast and marks the route for a new calculation.
        /// </summary>
        private void BeginEdit()
        {
            _undo.SaveState(this);
        }

        private void EndEdit()
        {
            Renumber();
            NeedRecalc = true;
            NeedFullsave = true;
        }

        public void AddRouteWp(RouteWaypoint rwp, bool calculate = true)
        {
            BeginEdit();
            RWPs.Add(rwp);
            EndEdit();
            if (calculate) Calculate(null, true);
        }

        /// <summary>
        /// Inserts before the waypoint at index; an index past the end appends.
        /// </summary>
        public void InsertRouteWp(RouteWaypoint rwp, int index)
        {
            BeginEdit();
            RWPs.Insert(Math.Max(0, Math.Min(index, RWPs.Count)), rwp);
            EndEdit();
        }

        public void DeleteRouteWp(RouteWaypoint rwp)
        {
            BeginEdit();
            RWPs.Remove(rwp);
            EndEdit();
        }

        public void MoveRouteWp(RouteWaypoint rwp, Coordinate coordinate)
        {
            BeginEdit();
            rwp.Lat = coordinate.Latitude;
            rwp.Lon = coordinate.Longitude;
            EndEdit();
        }

        /// <summary>
        /// Moves the waypoint by delta places in the list, as far as the list reaches.
        /// </summary>
        public void MovePosition(RouteWaypoint rwp, int delta)
        {
            int idx = RWPs.IndexOf(rwp);
            if (idx < 0) return;
            int newidx = Math.Max(0, Math.Min(idx + delta, RWPs.Count - 1));
            if (newidx == idx) return;
            BeginEdit();
            RWPs.RemoveAt(idx);
            RWPs.Insert(newidx, rwp);
            EndEdit();
        }

        public void RevertPoints()
        {
            BeginEdit();
            RWPs.Reverse();
            EndEdit();
        }

        public bool CanUndo
        {
            get { return _undo.CanUndo; }
        }

        public void UndoLast()
        {
            if (_undo.UndoLast()) EndEdit();
        }

        public bool ContainsRwp(RouteWaypoint rwp)
        {
            return RWPs.Any(r => r == rwp || (r.Id != 0 && r.Id == rwp.Id));
        }

        public void AddPoint(IMarkPoint point)
        {
            AddRouteWp(new RouteWaypoint { Coordinate = point.Coordinate }, false);
        }

        public void ClearPoints()
        {
            BeginEdit();
            RWPs.Clear();
            EndEdit();
        }
        #endregion

        #region navigation
        /// <summary>
        /// Makes this route the one to navigate: it becomes a new route of the view model (the
        /// active routes table) and the start goes in front of the waypoints. A restart (a route
        /// from GetRecalcRoute) already has its old start in front, which the new start replaces.
        /// </summary>
        public void PrepareNavi(Waypoint start, ViewModel viewmodel, bool restart)
        {
            Viewmodel = viewmodel;
            Mark.Id = 0;
            Mark.Visible = true;
            Mark.IdCat = viewmodel != null ? viewmodel.ActiveRoutesCategorieId : 0;
            if (ID == 0) ID = DbExtensions.NewRandomID;
            var startrwp = start.ToRwp;
            if (restart && RWPs.Count > 0)
                RWPs[0] = startrwp;
            else
                RWPs.Insert(0, startrwp);
            foreach (var rwp in RWPs)
                rwp.Id = 0;
            EndEdit();
        }

        /// <summary>
        /// A new route for a recalculation: the old start and the stations not passed yet, with
        /// the same profile and destination.
        /// </summary>
        public RouteEx GetRecalcRoute()
        {
            int passed = Navi.Status?.LastRwpPosPassed ?? 0;
            var rwps = new List<RouteWaypoint>();
            var stations = RWPs.JustStations();
            if (stations.Count > 0)
                rwps.Add(stations[0].Clone as RouteWaypoint);
            rwps.AddRange(stations.Skip(1).Where(r => r.Pos > passed).Select(r => r.Clone as RouteWaypoint));
            var recalc = new RouteEx(Mark.Clone as Route, Viewmodel) { RWPs = rwps, Destination = Destination };
            recalc.Renumber();
            return recalc;
        }

        /// <summary>
        /// A new route back to the start: the waypoints passed so far (all of them for a route
        /// not navigated yet) in reverse order. justStraight follows them in straight lines instead
        /// of asking the engine of the profile.
        /// </summary>
        public RouteEx GetBackRoute(bool justStraight)
        {
            // While navigating, the start counts as passed.
            int passed = _navi != null ? Math.Max(_navi.Status?.LastRwpPosPassed ?? 0, 1) : int.MaxValue;
            var source = justStraight ? RWPs : RWPs.JustStations();
            var rwps = source.Where(r => r.Pos <= passed).Select(r => r.Clone as RouteWaypoint).ToList();
            rwps.Reverse();
            var back = new RouteEx(new Route { Name = AppResources.NaviRouteBack, Visible = true }, Viewmodel)
            {
                RWPs = rwps,
                Destination = AppResources.NaviRouteBack,
            };
            if (justStraight)
            {
                var profile = Profile.CreateOffroadProfile;
                profile.MoreOptions = MoreOptionFlags.TempFollowTrack | MoreOptionFlags.TempTrackbackRoute;
                back.Profile = profile;
            }
            else
                back.Profile = Profile;
            back.Renumber();
            return back;
        }
        #endregion
    }
}
