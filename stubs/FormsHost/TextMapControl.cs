// Stands in for the native map renderer behind MapControlView (IMapControlQvm3): keeps centre, zoom,
// cursor, my location and the loaded marks, shows them as text, and raises the map's tap, mark and
// move events from the 'map' command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Maps;
using Xamarin.Forms;

namespace FormsHost
{
    public class TextMapControl : IMapControlQvm3
    {
        /// <summary>
        /// what the map hands out as the marker of a mark: a move is a drag started on it and ended by 'map drop'
        /// </summary>
        public class Marker
        {
            readonly TextMapControl _map;

            public Marker(TextMapControl map)
            {
                _map = map;
            }

            public void StartDrag(Action<double, double, bool> action)
            {
                _map._drop = action;
            }
        }

        readonly List<IMarkEx> _marks = new List<IMarkEx>();
        readonly Dictionary<IMarkEx, Marker> _markers = new Dictionary<IMarkEx, Marker>();
        readonly List<Coordinate> _onlineTrack = new List<Coordinate>();
        readonly Size _screen;
        Action<double, double, bool> _drop;
        Coordinate _myLocation;
        float _zoom = 2;
        bool _paused;

        public event MapHeadingChangedDelegate OnMapHeadingChanged;
        public event MapCenterChangedDelegate OnMapCenterChanged;
        public event MapClickedDelegate OnMapClicked;
        public event MarkClickedDelegate OnMarkClicked;

        public TextMapControl(ReportProgressDelegate reportprogress, Size screen)
        {
            ReportProgress = reportprogress;
            _screen = screen;
        }

        public float Zoom
        {
            get { return _zoom; }
            // The zoom is clamped to 0..22, so 25 becomes 22 and -1 becomes 0.
            set { _zoom = Math.Max(0, Math.Min(22, value)); }
        }

        public float ViewDirection { get; set; }

        Coordinate _center = new Coordinate(0, 0);
        public Coordinate Center
        {
            get { return _center; }
            set { _center = value; OnMapCenterChanged?.Invoke(); }   // the map view reports every move of its centre
        }

        public Coordinate MyLocation { set { _myLocation = value; } }

        public Coordinate CursorLocation { get; set; }

        public Worldmodes Worldmode { get; set; }

        public ReportProgressDelegate ReportProgress { get; private set; }

        public List<IMarkEx> GetLoadedMarks(EnumsConsts.eDatatypes datatype)
        {
            return _marks.Where(m => m.Datatype == datatype).ToList();
        }

        IMarkEx Loaded(IMarkEx markex)
        {
            // A mark counts as loaded if it is the same object, or if it has the same datatype,
            // viewmodel and a matching Id. An Id of 0 never matches another object.
            return _marks.FirstOrDefault(m => m == markex
                || (m.Datatype == markex.Datatype && m.Viewmodel == markex.Viewmodel && m.Mark != null && markex.Mark != null && m.Mark.Id != 0 && m.Mark.Id == markex.Mark.Id));
        }

        Marker Add(IMarkEx markex)
        {
            var old = Loaded(markex);
            if (old != null)
            {
                // A reload replaces the old entry in place, so the mark keeps its position in the
                // list and in ToString.
                _marks[_marks.IndexOf(old)] = markex;
                _markers.Remove(old);
            }
            else
            {
                _marks.Add(markex);
            }
            markex.Hidden = false;
            var marker = new Marker(this);
            _markers[markex] = marker;
            return marker;
        }

        public void AddWaypoint(WaypointEx wpex)
        {
            Add(wpex);
        }

        public object AddTrack(TrackEx trackex)
        {
            return Add(trackex);
        }

        public void AddOnlineTrackPoint(Coordinate newpoint)
        {
            _onlineTrack.Add(newpoint);
        }

        public object AddRoute(RouteEx routeex)
        {
            return Add(routeex);
        }

        /// <summary>
        /// a new route point hangs at the finger from start_coo until 'map drop' puts it down
        /// </summary>
        public void AddRouteWpDrag(RouteEx routeex, Coordinate start_coo, int insert_at, bool isvia)
        {
            _drop = (lat, lon, done) =>
            {
                if (!done) return;
                routeex.InsertRouteWp(new RouteWaypoint { Coordinate = new Coordinate(lat, lon) }, insert_at);
                UpdateRoute(routeex);
            };
        }

        /// <summary>
        /// draws the route again; one whose points changed is calculated anew first
        /// </summary>
        public void UpdateRoute(RouteEx routeex)
        {
            if (Loaded(routeex) == null)
            {
                Add(routeex);
            }
            if (routeex.NeedRecalc && routeex.PointsCount > 1)
            {
                routeex.Calculate(null, true);
            }
        }

        public Task<bool> AddSelection(Selection selection)
        {
            foreach (var m in selection) Add(m);
            return Task.FromResult(true);
        }

        public Task RemoveSelection(Selection selection)
        {
            foreach (var m in selection) RemoveMark(m);
            return Task.CompletedTask;
        }

        /// <summary>
        /// a .cyterix map is opened, as the map view that draws it does: the map tap, FindControl and MultiSearch read MapEx.VectorMap
        /// </summary>
        public Task<bool> AddMap(MapEx mapex)
        {
            // Loaded returns null for a map that is not loaded, and RemoveMark does nothing with
            // one that is not found.
            if (Loaded(mapex) != mapex) RemoveMark(mapex); // the same map loaded before as another object: its vector map is closed
            var map = mapex.Mark as MapItem;
            if (mapex.VectorMap == null && map?.Url != null && map.Url.EndsWith(".cyterix", StringComparison.OrdinalIgnoreCase))
            {
                mapex.VectorMap = new LanraVia.Cyterix.VectorMap(BraroTec.App.AllMyData.OpenNewSqliteDb(BraroTec.App.AllMyData.FilenameInData(map.Url), true));
                mapex.VectorMap.OpenForRead(map);
                mapex.VectorMap.CurrentPoiFilter = new LanraVia.Cyterix.Pois.CurrentlyVisiblePois { QueryZoom = Zoom + map.Vecmapsettings.ZoomOffsetPois, DisplayZoom = Zoom };
            }
            Add(mapex);
            return Task.FromResult(true);
        }

        public Task AddMark(IMarkEx markex)
        {
            if (markex is RouteEx routeex) UpdateRoute(routeex); // a route whose points changed (undo) is calculated anew
            else Add(markex);
            return Task.CompletedTask;
        }

        public void UpdateMark(IMarkEx markex, WhatsChanging whatschanging)
        {
            switch (whatschanging)
            {
                case WhatsChanging.Delete:
                case WhatsChanging.DeleteFromMap:
                case WhatsChanging.MarkDeleted:
                    RemoveMark(markex);
                    break;
                case WhatsChanging.HideMarkInMap:
                    markex.Hidden = true;
                    HideMark(markex);
                    break;
                default:
                    Add(markex);
                    break;
            }
        }

        public void RemoveMark(IMarkEx markex)
        {
            var old = Loaded(markex);
            if (old != null)
            {
                _marks.Remove(old);
                _markers.Remove(old);
                if (old is MapEx map && map.VectorMap != null)
                {
                    map.VectorMap.Dispose(); // a vector map is closed with its map
                    map.VectorMap = null;
                }
            }
        }

        public void HideMark(IMarkEx markex)
        {
            var old = Loaded(markex);
            if (old != null) old.Hidden = markex.Hidden;   // hides or shows the mark as it says
        }

        public bool ContainsMark(IMarkEx markex)
        {
            return Loaded(markex) != null;
        }

        /// <summary>
        /// metres per pixel of the web-mercator tiles at the centre's latitude
        /// </summary>
        public double ResolutionMeterPixel
        {
            // At the equator and zoom 2, this gives 156543.034 / 4 ≈ 39135.76 metres per pixel.
            get { return 156543.034 * Math.Cos(Center.Latitude * Math.PI / 180) / Math.Pow(2, Zoom); }
        }

        public LocationArea CurrentVisibleMapDetail
        {
            get
            {
                // 111320 is taken as metres per degree of latitude. A screen 1000 px high at zoom
                // 10 on the equator gives about 152.87 m/px, so h ≈ 1000 × 152.87 / 111320 / 2 ≈
                // 0.687 degrees.
                double h = _screen.Height * ResolutionMeterPixel / 111320 / 2;
                double w = _screen.Width * ResolutionMeterPixel / 111320 / Math.Max(0.01, Math.Cos(Center.Latitude * Math.PI / 180)) / 2;
                return new LocationArea(Center.Latitude + h, Center.Longitude - w, Center.Latitude - h, Center.Longitude + w);
            }
            set
            {
                Center = new Coordinate((value.North + value.South) / 2, (value.East + value.West) / 2);
                double meters = Math.Max(value.HeightInDegree * 111320 / _screen.Height, 0.01);
                // This inverts the getter. The area's height in degrees becomes metres per pixel,
                // and log2 of the zoom-0 resolution divided by that value becomes the zoom. Metres
                // per pixel is kept at 0.01 or more.
                Zoom = (float)Math.Log(156543.034 * Math.Cos(Center.Latitude * Math.PI / 180) / meters, 2);
            }
        }

        public void UpdateMapParams()
        {
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        public void Close()
        {
            foreach (var map in _marks.OfType<MapEx>()) map.VectorMap?.Dispose();
            _marks.Clear();
            _markers.Clear();
            _onlineTrack.Clear();
        }

        public object PerformCommand(MapHelpers.Commands command, params object[] args)
        {
            switch (command)
            {
                case MapHelpers.Commands.Is3D:
                    return Worldmode == Worldmodes.Globe;
                case MapHelpers.Commands.Toggle2D3D:
                    Worldmode = Worldmode == Worldmodes.Globe ? Worldmodes.Flat : Worldmodes.Globe;
                    return Worldmode;
            }
            return null;
        }

        static string Coo(Coordinate c)
        {
            return c == null || !c.IsOk ? "-" : c.Latitude.ToString("0.000000", CultureInfo.InvariantCulture) + " " + c.Longitude.ToString("0.000000", CultureInfo.InvariantCulture);
        }

        bool Visible(Coordinate c)
        {
            var a = CurrentVisibleMapDetail;
            return c != null && c.Latitude <= a.North && c.Latitude >= a.South && c.Longitude >= a.West && c.Longitude <= a.East;
        }

        /// <summary>
        /// the map as text: centre, zoom, cursor, my location and the marks (those in view marked with *)
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("(map" + (_paused ? ", paused" : "") + ") center " + Coo(Center) + "  zoom " + Zoom.ToString("0.0", CultureInfo.InvariantCulture));
            sb.Append("  cursor " + Coo(CursorLocation) + "  me " + Coo(_myLocation));
            if (_onlineTrack.Count > 0) sb.Append("  tracklog " + _onlineTrack.Count + " points");
            foreach (var m in _marks)
            {
                sb.AppendLine();
                var start = m.Startpoint;
                sb.Append("  " + (Visible(start) ? "* " : "  ") + m.Datatype + " " + m.Mark?.Name + " " + Coo(start) + (m.Hidden ? " (hidden)" : ""));
            }
            if (_drop != null) sb.AppendLine().Append("  (dragging: 'map drop lat lon')");
            return sb.ToString();
        }

        /// <summary>
        /// the 'map' command: tap, mark, center, zoom, heading, drop
        /// </summary>
        public string Command(string[] a)
        {
            Func<int, double> num = i => double.Parse(a[i], CultureInfo.InvariantCulture);
            switch (a.Length == 0 ? "" : a[0])
            {
                case "":
                    return ToString();
                case "tap":
                    OnMapClicked?.Invoke(new Coordinate(num(1), num(2)));
                    return null;
                case "mark":
                    {
                        var name = string.Join(" ", a.Skip(1));
                        var m = Commands.Match(_marks.Where(x => !x.Hidden), name, x => x.Mark?.Name);
                        if (m == null) return "no mark: " + name;
                        Marker marker;
                        _markers.TryGetValue(m, out marker);
                        // The mark is reported as clicked at the centre of the screen. The marker
                        // is null for a mark that has none.
                        OnMarkClicked?.Invoke(m, m.Startpoint, 0, _screen.Width / 2, _screen.Height / 2, marker);
                        return null;
                    }
                case "center":
                    Center = new Coordinate(num(1), num(2));
                    return null;
                case "zoom":
                    Zoom = (float)num(1);
                    OnMapCenterChanged?.Invoke();
                    return null;
                case "heading":
                    ViewDirection = (float)num(1);
                    OnMapHeadingChanged?.Invoke(ViewDirection);
                    return null;
                case "drop":
                    if (_drop == null) return "nothing is dragged";
                    // _drop is cleared before the callback runs, so a callback that starts a new
                    // drag keeps it.
                    var drop = _drop;
                    _drop = null;
                    drop(num(1), num(2), true);
                    return null;
            }
            return "map [tap lat lon | mark name | center lat lon | zoom z | heading deg | drop lat lon]";
        }
    }
}
