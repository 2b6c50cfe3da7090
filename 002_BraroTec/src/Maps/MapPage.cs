/*
 * Runs a single full-screen map page that shows database maps, tracks, routes and waypoints, a tap
 * cursor, the GPS location and one of three info panels. Other code reaches it through static
 * methods: these act on the lone _instance when it exists, or store a request in static fields
 * (_showThisMark, _zoomOnShow, _setCursorAndCenter) and call ShowMapWindow. Each OnAppearing runs
 * InitMap and then RestoreMapStatus, which applies and clears those stored requests, then hooks
 * map, cursor and GPS events. OnDisappearing unhooks those handlers again. Buttons sit in top and
 * bottom rows in portrait and in left and right columns in landscape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Geo;
using LanraVia.Db;
using LanraVia.Maps;
using Xamarin.Forms;
using BraroTec.Db;
using System.Threading.Tasks;
using LanraVia;
using BraroTec.Navi;
using BraroTec.GPS;
using BraroTec.Helper;
using LanraVia.Portal;
using LanraVia.Cyterix;

namespace BraroTec.Maps
{
    /// <summary>
    /// ShowMapWindow pushes the same instance each time the map is shown, so controls, cursor and
    /// loaded marks persist between visits; anything that must be reapplied per visit is done in
    /// OnAppearing.
    /// </summary>
    public class MapPage : ContentPage
    {
        #region Initialization

        /// <summary>
        /// Hosts the map control; the _map property reads the control from this view.
        /// </summary>
        private MapControlView _mapControlView;
        /// <summary>
        /// Time the user last moved the map away from the GPS position. Resetting it to new
        /// DateTime() makes the elapsed time larger than any auto-center delay, so auto-centering
        /// resumes on the next fix.
        /// </summary>
        private DateTime _lastLocationUnCenterd;
        /// <summary>
        /// Created in InitMap; setting it back to null (see ReLoadAll) makes the next InitMap
        /// rebuild cursor, center, zoom and marks.
        /// </summary>
        private MapCursor _cursor;
        private CompassControl _compass;
        /// <summary>
        /// Icon file name last assigned to btnMyLocation; compared so the image is replaced only
        /// when the icon actually changes.
        /// </summary>
        private string _lastIconId;
        /// <summary>
        /// Marks waiting to be added to the map at the next RestoreMapStatus; null when nothing is
        /// pending. Static so it can be filled before the page exists or while another page is on
        /// top.
        /// </summary>
        private static List<IMarkEx> _showThisMark;
        /// <summary>
        /// The one MapPage, created lazily by ShowMapWindow. Static members that check it for null
        /// do nothing, or queue the request, until the page has been shown once.
        /// </summary>
        private static MapPage _instance;
        /// <summary>
        /// Pause saves center and zoom into settings before pausing the map, so the view is
        /// restored from settings later; Resume only resumes the map.
        /// </summary>
        internal static void Pause() { if (_instance != null) { App.Settings.MapCenter = _instance._map.Center; App.Settings.MapZoomlevel = _instance._map.Zoom; _instance._map.Pause(); } }
        internal static void Resume() { if (_instance != null) { _instance._map.Resume(); } }
        /// <summary>
        /// Only marks that are IMarkPoint become route waypoints (coordinate and name copied); any
        /// other mark is ignored.
        /// </summary>
        internal static void AddToCursorRoute(IMark mark) { var p = mark as IMarkPoint; if (p != null) { var rwp = new RouteWaypoint() { Coordinate = p.Coordinate, Name = mark.Name }; _instance.AddToCursorRoute(rwp); } }
        /// <summary>
        /// With the page present, the cursor moves at once and the map recenters only if the point
        /// lies outside the visible area or centeralways is set. Without a page, the point is
        /// stored and the window shown; InitMap uses it as the first center and RestoreMapStatus
        /// then moves cursor and center there.
        /// </summary>
        internal static void SetCursorAndCenter(Coordinate cursor, bool centeralways = false)
        {
            if (_instance != null)
            {
                _instance._cursor.SetLocation(cursor);
                if (centeralways || !_instance._map.CurrentVisibleMapDetail.IsPointIn(cursor)) { _instance._map.Center = cursor; }
            }
            else
            {
                _setCursorAndCenter = cursor;
                ShowMapWindow();
            }
        }
        /// <summary>
        /// Pending cursor and center point; null when none is pending.
        /// </summary>
        private static Coordinate _setCursorAndCenter;
        /// <summary>
        /// Zoom in effect before auto-zoom took over; 0 means auto-zoom is not active.
        /// </summary>
        private static float _normalZoom;
        /// <summary>
        /// A non-zero autozoom switches to that zoom centered on the GPS position; 0 returns to the
        /// stored zoom. Example: at zoom 12, calling with 16 stores 12 and zooms to 16; a later
        /// call with 17 keeps 12 stored; calling with 0 sets zoom 12 and clears the store.
        /// </summary>
        internal static void SetAutoZoomAndCenterLocation(float autozoom)
        {
            if (_instance != null)
            {
                if (autozoom != 0)
                {
                    // Only the first non-zero call records the zoom, so repeated auto-zoom calls
                    // do not overwrite the user's own level.
                    if (_normalZoom == 0) { _normalZoom = _instance._map.Zoom; }
                    _instance._map.Zoom = autozoom;
                    _instance._map.Center = App.GpsListener.MyLocation.Location;
                }
                else
                {
                    // Restores only if a zoom was recorded; the store is cleared either way.
                    if (_normalZoom != 0) { _instance._map.Zoom = _normalZoom; }
                    _normalZoom = 0;
                }
            }
        }
        /// <summary>
        /// Forwarded only when the changed route is the active navigation route and the navi panel
        /// has been created.
        /// </summary>
        public static void NotifyNaviRouteChanges(RouteEx routeex) { if (_instance != null && App.NaviHelper.ActiveRoute.Equals(routeex) && _instance._naviInfo != null) { _instance._naviInfo.NotifyNaviRouteChanges(); } }


        private Label lblMapStatusbar;
        private Label lblZoom;
        private Button btnBack;
        private Button btnCursorInfo;
        private Button btnNaviInfo;
        private Button btnFindInfo;
        private Button btnDatabase;
        private Button btnZoomIn;
        private Button btnZoomOut;
        private Button btnSaveLoc;
        private Button btnMyLocation;
        private Button btnMapContent;
        private Grid gridTop;
        private Grid gridLeft;
        private Grid gridRight;
        private Grid gridBottom;
        private Grid gridMap;
        private ActivityIndicatorEx _busyIndicator;
        private bool? _orientationPortrait = null;
        private CursorInfoControl _cursorInfo;
        private FindInfoControl _findInfo;
        private NaviInfoControl _naviInfo;
        private ContentView _infoView;

        /// <summary>
        /// Shortcut used everywhere in the page; it goes through _mapControlView, so it needs
        /// InitUI to have run.
        /// </summary>
        private IMapControlQvm3 _map { get { return _mapControlView.MapControl; } }

        /// <summary>
        /// Area to fit into view at the next RestoreMapStatus; null or invalid when nothing is
        /// pending.
        /// </summary>
        private static LocationArea _zoomOnShow { get; set; }


        internal static void ShowMark(IMarkEx markex, Coordinate cursor)
        {
            // Because ShowMark is then called with zoom false, _zoomOnShow is not set here;
            // RestoreMapStatus applies the cursor only when no valid zoom area is pending.
            _setCursorAndCenter = cursor;
            // cursor will be shown later by ckecking _setCursorAndCenter
            ShowMark(markex, false);
        }
        /// <summary>
        /// Shows mark and zooms to it if zoom is true
        /// </summary>
        /// <param name="markex"></param>
        /// <param name="zoom"></param>
        internal static void ShowMark(IMarkEx markex, bool zoom)
        {
            ShowMarks(new List<IMarkEx>() { markex }, zoom);
        }
        /// <summary>
        /// With zoom, the union of all bounding boxes becomes _zoomOnShow; if the union is invalid
        /// a toast is shown and nothing else happens. Otherwise every mark is flagged visible, the
        /// list replaces any earlier pending list, and the page is shown.
        /// </summary>
        internal static void ShowMarks(List<IMarkEx> markex, bool zoom)
        {
            if (zoom)
            {
                _zoomOnShow = new LocationArea();
                foreach (var m in markex) { _zoomOnShow.Join(m.BoundingBox); }
                if (!LocationArea.IsValid(_zoomOnShow)) { HelperXF.ShowToast(LanraVia.Localization.AppResources.MessNoPointsShow); return; }
            }
            foreach (var m in markex) { m.Mark.Visible = true; }
            _showThisMark = markex;
            ShowMapWindow();
        }
        /// <summary>
        /// Same area computation as ShowMarks, but marks are neither flagged visible nor queued;
        /// only the view is changed.
        /// </summary>
        internal static void ZoomMarks(List<IMarkEx> markex)
        {
            _zoomOnShow = new LocationArea();
            foreach (var m in markex) { _zoomOnShow.Join(m.BoundingBox); }
            if (!LocationArea.IsValid(_zoomOnShow)) { HelperXF.ShowToast(LanraVia.Localization.AppResources.MessNoPointsShow); return; }
            ShowMapWindow();
        }
        /// <summary>
        /// Redraws a changed mark by removing it and adding it back if still visible. When the map
        /// is not the current page, the mark is queued once in _showThisMark and added by
        /// RestoreMapStatus on return.
        /// </summary>
        internal static async Task UpdateMark(IMarkEx markex)
        {
            if (_instance == null) { return; }
            // A route waypoint is redrawn through its parent route, so the whole route is replaced
            // on the map.
            if (markex.Datatype == EnumsConsts.eDatatypes.RouteWP) { markex = (markex as RouteWaypointEx).ParentRoute; }
            _instance._map.RemoveMark(markex);
            if (markex.Mark.Visible)
            {
                if (HelperXF.CurrentPage == _instance) { await _instance._map.AddMark(markex); } // else show after back
                else
                {
                    if (_showThisMark == null) { _showThisMark = new List<IMarkEx>(); }
                    if (!_showThisMark.Contains(markex)) { _showThisMark.Add(markex); }
                }
            }
        }
        /// <summary>
        /// removes mark from map
        /// </summary>
        /// <param name="markex"></param>
        internal static void RemoveMark(IMarkEx markex)
        {
            // Delegates to RemoveMarkex, which treats the cursor route differently from other
            // marks.
            if (_instance != null) { _instance.RemoveMarkex(markex); }
        }
        /// <summary>
        /// for onlinelog
        /// </summary>
        /// <param name="markex"></param>
        internal static void AddMark(IMarkEx markex)
        {
            if (_instance != null)
            {
                // Dropping it from the pending list keeps RestoreMapStatus from adding it a second
                // time; the add itself is not awaited.
                if (_showThisMark != null) { _showThisMark.Remove(markex); }
                _instance._map.AddMark(markex);
            }
        }

        /// <summary>
        /// Reapplies the panel choice stored in settings.
        /// </summary>
        internal static void SetInfoVisible() { if (_instance != null) { _instance.InfoVisible(); } }
        /// <summary>
        /// hides mark from map without changing Visible-Property, e.g. for list in maps pages
        /// </summary>
        /// <param name="markex"></param>
        internal static void HideMark(IMarkEx markex) { if (_instance != null) { _instance._map.HideMark(markex); } }




        /// <summary>
        /// Reads the marks of one datatype from the existing page's map and optionally sorts them
        /// by mark name.
        /// </summary>
        internal static List<IMarkEx> GetLoadedMarks(EnumsConsts.eDatatypes datatype, bool orderbyname = false)
        {
            List<IMarkEx> mark = null;
            mark = _instance._map.GetLoadedMarks(datatype);
            if (orderbyname) { mark = mark.OrderBy(m => m.Mark.Name).ToList(); }
            return mark;
        }
        /// <summary>
        /// Scale bar shown under the zoom label; its text and width are set in UpdateStatusbar and
        /// its size factor in UpdateNaviInfoSizeFactor.
        /// </summary>
        private MapScaleBar _scaleBar = new MapScaleBar();
        /// <summary>
        /// Last NaviInfoSizeFactor applied; the scale bar factor is scaled relative to this value.
        /// </summary>
        private float _oldFactor = 1f;
        /// <summary>
        /// Compared with NaviMyLocationSymbol to decide whether UpdateNaviInfoSizeFactor must
        /// reapply settings.
        /// </summary>
        private string _oldSym = string.Empty;

        /// <summary>
        /// Builds only the controls; cursor, center, zoom and marks are loaded in InitMap on the
        /// first OnAppearing.
        /// </summary>
        public MapPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            Title = LanraVia.Localization.AppResources.MapPageTitle;
            InitUI();
        }
        /// <summary>
        /// Creates the page on first use. If the map is not the current page, the stack is cleared
        /// to the root and the map pushed on top, which triggers OnAppearing; exceptions are shown
        /// as a message instead of propagating from this async void.
        /// </summary>
        public static async void ShowMapWindow()
        {
            try
            {
                if (HelperXF.CurrentPage != _instance)
                {
                    if (_instance == null) { _instance = new MapPage(); }
                    var pagenav = Xamarin.Forms.Application.Current.MainPage.Navigation;
                    await pagenav.PopToRootAsync(false);
                    await pagenav.PushAsync(_instance, App.Animate);
                }
                else
                {
                    // Already on top, so OnAppearing will not run; pending marks, zoom area and
                    // cursor are applied directly.
                    _instance.RestoreMapStatus();
                }
            }
            catch (Exception ex)
            {
                HelperXF.ShowExceptionMessage(ex);
            }
        }
        /// <summary>
        /// On iOS, closing the map and clearing _cursor makes the next InitMap reload everything;
        /// on other platforms the user is told to restart the app.
        /// </summary>
        public static void ReLoadAll()
        {
            if (_instance != null)
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    _instance._map.Close();
                    _instance._cursor = null;
                }
                else { HelperXF.Message(LanraVia.Localization.AppResources.SettingsRestartApp, ""); }
            }
        }
        /// <summary>
        /// Area of the map currently on screen, read from the existing page.
        /// </summary>
        public static LocationArea CurrentVisibleMapDetail { get { return _instance._map.CurrentVisibleMapDetail; } }

        /// <summary>
        /// InitMap must run before RestoreMapStatus: the first sets center and zoom from settings,
        /// the second overrides them with any pending request.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            InitMap();
            RestoreMapStatus();

            UpdateNaviInfoSizeFactor(); // falls geaendert
            // Every handler added here is removed in OnDisappearing, so repeated appearances do
            // not stack duplicate handlers.
            _cursor.OnCursorChanged += Cursor_OnCursorChanged;

            _map.OnMapClicked += _map_OnMapClicked;
            _map.OnMarkClicked += _map_OnMarkClicked;

            _map.OnMapCenterChanged += _map_OnMapCenterChanged;
            _map.OnMapHeadingChanged += _map_OnMapHeadingChanged;
            _map.UpdateMapParams();

            // Balances the Pause in OnDisappearing.
            _map.Resume();
            // Done after Resume so location updates reach a running map.
            InstallGpsListeners();

            // Screen and status bar settings apply only while the map is visible; OnDisappearing
            // turns both back off.
            App.HelperOS.KeepScreenOn = App.Settings.NoPowerSave;
            App.HelperOS.StatusBarHidden = !App.Settings.StatusBarVisible;
            // compass
            if (App.Settings.MapSettingCompass)
            {
                // The compass is created and placed in the map grid's center cell only when the
                // setting is on and none exists; turning the setting off detaches and drops it.
                if (_compass == null)
                {
                    _compass = new CompassControl(true);
                    gridMap.Children.Add(_compass.Rose, 1, 2);
                    _compass.Active = true;
                }
            }
            else if (_compass != null)
            {
                _compass.Active = false;
                gridMap.Children.Remove(_compass.Rose);
                _compass = null;
            }

            // Refreshes the cursor only once the cursor panel has been created.
            if (_cursorInfo != null) { _cursor.Refresh(); }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning false leaves back navigation to the default handling.
            return false;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Center and zoom go to settings so InitMap and the app lifecycle can restore them
            // later.
            App.Settings.MapCenter = _map.Center;
            App.Settings.MapZoomlevel = _map.Zoom;
            _map.Pause();
            _map.OnMapClicked -= _map_OnMapClicked;
            _map.OnMarkClicked -= _map_OnMarkClicked;
            _map.OnMapCenterChanged -= _map_OnMapCenterChanged;
            _map.OnMapHeadingChanged -= _map_OnMapHeadingChanged;
            _cursor.OnCursorChanged -= Cursor_OnCursorChanged;
            // Undoes the screen flags set in OnAppearing so other pages keep normal power and
            // status bar behavior.
            App.HelperOS.KeepScreenOn = false;
            App.HelperOS.StatusBarHidden = false;
        }

        /// <summary>
        /// Creates all buttons and the five layout grids once; which grids hold the buttons is
        /// decided later by SetPortrait or SetLandscape.
        /// </summary>
        private void InitUI()
        {
            btnBack = new Button(){ Image=(FileImageSource)HelperXF.IconFileName("back"), Style = Styles.QvmButtonMapPage };
            btnBack.Clicked += (btnBack_Clicked);
            btnCursorInfo = new Button(){ Image=(FileImageSource)HelperXF.IconFileName("mapcursor"), Style = Styles.QvmButtonMapPage };
            // Each of the three panel buttons toggles its own panel and switches the other two
            // off, so at most one flag is set by a click.
            btnCursorInfo.Clicked += ((s, e) => InfoVisible(!App.Settings.CursorInfoVisible, false, false));
            btnNaviInfo=new Button(){ Image=(FileImageSource)HelperXF.IconFileName("mapnavi"), Style = Styles.QvmButtonMapPage };
            btnNaviInfo.Clicked += ((s, e) => InfoVisible(false, !App.Settings.NaviInfoVisible, false));
            btnFindInfo=new Button(){ Image=(FileImageSource)HelperXF.IconFileName("mapfind"), Style = Styles.QvmButtonMapPage };
            btnFindInfo.Clicked += ((s, e) => InfoVisible(false, false, !App.Settings.SearchInfoVisible));
            btnDatabase = new Button(){ Image=(FileImageSource)HelperXF.IconFileName("mapdb"), Style = Styles.QvmButtonMapPage };
            btnDatabase.Clicked += (btnDatabase_Clicked);
            btnZoomIn = new Button() { Image = (FileImageSource)HelperXF.IconFileName("zoomin"), Style = Styles.QvmButtonMapPage };
            // Moves up to the next half-level: zoom 3.2 gives floor(6.4)+1 = 7, /2 = 3.5; zoom 3.5
            // gives floor(7)+1 = 8, /2 = 4.0.
            btnZoomIn.Clicked += ((s, e) => { float v = (((float)Math.Floor(_map.Zoom * 2)) + 1) / 2; _map.Zoom = v; });
            btnZoomOut = new Button() { Image = (FileImageSource)HelperXF.IconFileName("zoomout"), Style = Styles.QvmButtonMapPage };
            // Moves down to the previous half-level: zoom 3.2 gives ceil(6.4)-1 = 6, /2 = 3.0;
            // zoom 3.0 gives 5/2 = 2.5.
            btnZoomOut.Clicked += ((s, e) => { float v = (((float)Math.Ceiling(_map.Zoom * 2)) - 1) / 2; _map.Zoom = v; });
            btnSaveLoc = new Button() { Image = (FileImageSource)HelperXF.IconFileName("save_loc"), Style = Styles.QvmButtonMapPage };
            btnSaveLoc.Clicked += (btnSaveLoc_Clicked);
            btnMyLocation = new Button() { Image = (FileImageSource)HelperXF.IconFileName("location_none"), Style = Styles.QvmButtonMapPage };
            btnMyLocation.Clicked += (btnMyLocation_Clicked);
            btnMapContent = new Button() { Image = (FileImageSource)HelperXF.IconFileName("mapcontent"), Style = Styles.QvmButtonMapPage };
            btnMapContent.Clicked += (btnMapContent_Clicked);

            // Top and bottom grids each have five equal columns for the five buttons of a row in
            // portrait.
            gridTop = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0, Padding = 0 };
            gridTop.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridTop.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridTop.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridTop.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridTop.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridTop.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBottom = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0, Padding = 0 };
            gridBottom.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Left and right grids each have five equal rows and one column; the 45 width is
            // replaced by UpdateNaviInfoSizeFactor on appearing.
            gridLeft = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0, Padding = 0 };
            gridLeft.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridLeft.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridLeft.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridLeft.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridLeft.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridLeft.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Absolute) });
            gridRight = new Grid { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0, Padding = 0 };
            gridRight.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridRight.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridRight.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridRight.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridRight.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridRight.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Absolute) });
            // Three columns by four rows: the outer columns and the first and last rows take the
            // button grids, the middle column holds the panel (row 1) and the status overlay (row
            // 2, the filling row).
            gridMap = new Grid() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, ColumnSpacing = 0, RowSpacing = 0 };
            gridMap.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gridMap.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gridMap.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) }); // Fill
            gridMap.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            gridMap.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridMap.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }); // Fill
            gridMap.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // The map control reports status through UpdateProgress.
            _mapControlView = new MapControlView() { ReportProgress = UpdateProgress };
            lblMapStatusbar = new Label() { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center, Style = Styles.QvmTextNormalStyleBlack, BackgroundColor = Color.FromHex("DFffffff") };
            _busyIndicator = new ActivityIndicatorEx();

            var st1 = new StackLayout() { Orientation = StackOrientation.Horizontal, Children = { lblMapStatusbar, _busyIndicator } };
            lblZoom = new Label() { HorizontalOptions = LayoutOptions.Start, Style = Styles.QvmTextLabelStyleBlack, BackgroundColor = Color.FromHex("BFffffff") };
            // InputTransparent lets taps on the status, zoom and scale labels reach the map
            // underneath.
            var st = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Padding = 3, InputTransparent = true, Children = { st1, lblZoom, _scaleBar } };
            _infoView = new ContentView() { WidthRequest = 550, HorizontalOptions = LayoutOptions.Start };

            // The map spans all three columns and four rows, so every other child is drawn over
            // it.
            gridMap.Children.Add(_mapControlView, 0, 3, 0, 4);
            gridMap.Children.Add(_infoView, 1, 1);
            gridMap.Children.Add(st, 1, 2);
        }
        /// <summary>
        /// Buttons are removed from the side grids first so each button sits in only one grid
        /// before being placed in the top and bottom rows.
        /// </summary>
        private void SetPortrait()
        {
            gridLeft.Children.Clear();
            gridRight.Children.Clear();
            gridTop.Children.Add(btnBack, 0, 0);
            gridTop.Children.Add(btnCursorInfo, 1, 0);
            gridTop.Children.Add(btnNaviInfo, 2, 0);
            gridTop.Children.Add(btnFindInfo, 3, 0);
            gridTop.Children.Add(btnDatabase, 4, 0);
            gridBottom.Children.Add(btnZoomIn, 0, 0);
            gridBottom.Children.Add(btnZoomOut, 1, 0);
            gridBottom.Children.Add(btnSaveLoc, 2, 0);
            gridBottom.Children.Add(btnMyLocation, 3, 0);
            gridBottom.Children.Add(btnMapContent, 4, 0);
            // The first OnPlatform value is for iOS, so only there the grid gets a top padding of
            // 20 when the status bar is shown.
            gridMap.Padding = Device.OnPlatform(App.Settings.StatusBarVisible ? new Thickness(0, 20, 0, 0) : new Thickness(0), new Thickness(0), new Thickness(0));
            gridMap.Children.Remove(gridLeft);
            gridMap.Children.Remove(gridRight);
            gridMap.Children.Add(gridTop, 0, 3, 0, 1);
            gridMap.Children.Add(gridBottom, 0, 3, 3, 4);
            Content = gridMap;
        }
        /// <summary>
        /// Mirror of SetPortrait: buttons leave the top and bottom rows and go into the left and
        /// right columns, which span all four map rows.
        /// </summary>
        private void SetLandscape()
        {
            gridTop.Children.Clear();
            gridBottom.Children.Clear();
            gridLeft.Children.Add(btnBack, 0, 0);
            gridLeft.Children.Add(btnCursorInfo, 0, 1);
            gridLeft.Children.Add(btnNaviInfo, 0, 2);
            gridLeft.Children.Add(btnFindInfo, 0, 3);
            gridLeft.Children.Add(btnDatabase, 0, 4);
            gridRight.Children.Add(btnZoomIn, 0, 0);
            gridRight.Children.Add(btnZoomOut, 0, 1);
            gridRight.Children.Add(btnSaveLoc, 0, 2);
            gridRight.Children.Add(btnMyLocation, 0, 3);
            gridRight.Children.Add(btnMapContent, 0, 4);
            gridMap.Padding = Device.OnPlatform(App.Settings.StatusBarVisible ? new Thickness(0, 20, 0, 0) : new Thickness(0), new Thickness(0), new Thickness(0));
            gridMap.Children.Remove(gridTop);
            gridMap.Children.Remove(gridBottom);
            gridMap.Children.Add(gridLeft, 0, 1, 0, 4);
            gridMap.Children.Add(gridRight, 2, 3, 0, 4);
            Content = gridMap;
        }
        /// <summary>
        /// Switches layout only when the orientation actually flips; the first call always lays out
        /// because _orientationPortrait starts as null.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            {
                // While the search field has focus the orientation is not recorded either, so the
                // layout catches up on the next size change after focus is lost.
                if (BraroTec.Find.FindControl.IsSearchFieldFocussed) { return; } // keyboard focussed soll nicht weggehen
                // A square size counts as landscape.
                bool newporrait = height > width;
                if (!_orientationPortrait.HasValue || _orientationPortrait.Value != newporrait)
                {
                    _orientationPortrait = newporrait;
                    if (_orientationPortrait.Value) { SetPortrait(); } else { SetLandscape(); }
                }
            }
        }
        /// <summary>
        /// The block guarded by _cursor == null runs on the first appearance and after ReLoadAll;
        /// the two cursor request flags are reread from settings on every appearance.
        /// </summary>
        private void InitMap()
        {
            if (_cursor == null)
            {
                _cursor = new MapCursor() { RequestCursorAddressSearchEngine = LanraVia.PlatformDependant.IsUWP ? eSearchWhere.NominatimReverse : eSearchWhere.NominatimReverse };
                _cursor.SetLocation(App.Settings.CursorLocation);
                // A stored cursor/center request takes precedence over the saved map center.
                _map.Center = _setCursorAndCenter ?? App.Settings.MapCenter; // MapCenter manchmal Fehler wenn mit Trackinspector zu fernen Strecken gezoomt wurde
                _map.Zoom = App.Settings.MapZoomlevel;
                _map.CursorLocation = _cursor.Location;
                LoadMarks();
                InfoVisible();
            }
            _cursor.RequestCursorAddress = App.Settings.MapSettingsCursorAddress;
            _cursor.RequestCursorElevation = App.Settings.MapSettingsCursorElevation;
        }
        /// <summary>
        /// Adds map layers first, sorted ascending by Layer, then each database's visible tracks,
        /// routes and waypoints in database order.
        /// </summary>
        private void LoadMarks()
        {
            // load cyterix last so they are on top
            var qmvs = new List<MapEx>();
            foreach (var vm in App.AllMyData.AllDBs) { foreach (var map in vm.VisibleMaps()) { qmvs.Add(new MapEx(map, vm)); } }
            foreach (var map in qmvs.OrderBy(x => x.Mark.Layer)) { _map.AddMap(map); }
            for (int i = 0; i < App.AllMyData.AllDBs.Count; i++)
            {
                var vm = App.AllMyData.AllDBs[i];
                foreach (var track in vm.VisibleTracks()) { _map.AddTrack(new TrackEx(track, vm)); }
                foreach (var route in vm.VisibleRoutes()) { _map.AddRoute(new RouteEx(route, vm)); }
                foreach (var wp in vm.VisibleWaypoints()) { _map.AddWaypoint(new WaypointEx(wp, vm)); }
            }
            // The GPS marker is set only when the current fix is OK.
            if (App.GpsListener.MyLocation.IsOk) { _map.MyLocation = App.GpsListener.MyLocation.Location; }
        }
        internal void RemoveMarkex(IMarkEx markex)
        {
            // The cursor route is not removed from the map; turning route mode off on the cursor
            // panel is used for it instead.
            if (IsCursorRoute(markex)) { _cursorInfo.SetRoutemode(false); }
            else { _map.RemoveMark(markex); }
        }

        /// <summary>
        /// Applies and clears the pending requests: queued marks not already on the map are added,
        /// then either the zoom area is fitted or, if none is valid, the stored cursor point is
        /// applied.
        /// </summary>
        internal async void RestoreMapStatus()
        {
            try
            {
                if (_showThisMark != null)
                {
                    foreach (var m in _showThisMark)
                    {
                        if (!_map.ContainsMark(m))
                        {
                            await _map.AddMark(m);
                        }
                    }
                    _showThisMark = null;
                }
                if (LocationArea.IsValid(_zoomOnShow))
                {
                    // A zero width or height means only the center is moved and the current zoom
                    // is kept.
                    if (_zoomOnShow.WidthInDegree == 0 || _zoomOnShow.HeightInDegree == 0) { _map.Center = _zoomOnShow.Center; } // one point only or same line
                    else { _map.CurrentVisibleMapDetail = _zoomOnShow; }
                    _zoomOnShow = null;
                }
                else if (_setCursorAndCenter != null) { _cursor.SetLocation(_setCursorAndCenter); _map.Center = _setCursorAndCenter; _setCursorAndCenter = null; }
                // Resetting the time lets auto-centering resume right away after the page is
                // shown.
                _lastLocationUnCenterd = new DateTime();
                UpdateStatusbar();
            }
            catch (Exception ex) { HelperXF.ShowExceptionMessage(ex); }
        }
        /// <summary>
        /// Handlers are removed first because this runs on every appearance; they are added back
        /// only while GPS is active, otherwise the location marker is cleared.
        /// </summary>
        internal void InstallGpsListeners()
        {
            App.GpsListener.MyLocation.OnNewLocation -= LocationHelper_OnNewLocation;
            App.GpsListener.MyLocation.OnNewStatus -= LocationHelper_OnNewStatus;
            if (App.GpsListener.GpsActive)
            {
                App.GpsListener.MyLocation.OnNewLocation += LocationHelper_OnNewLocation;
                App.GpsListener.MyLocation.OnNewStatus += LocationHelper_OnNewStatus;
            }
            else { _map.MyLocation = null; }
        }
        /// <summary>
        /// In cursor route mode each tap moves the cursor and appends a waypoint there to the
        /// cursor route; otherwise the cursor moves and the vector maps are searched for POIs at
        /// the tap.
        /// </summary>
        private async void _map_OnMapClicked(Coordinate coo)
        {
            if (IsCursorRouteMode)
            {
                _cursor.SetLocation(coo);
                AddToCursorRoute(new RouteWaypoint() { Coordinate = coo });
                return;
            }
            _cursor.SetLocation(coo);
            await CheckPoisAtPoint(coo);
        }
        
        /// <summary>
        /// Same condition CheckPoisAtPoint uses to pick which maps to query.
        /// </summary>
        private bool HasVisibleCyterix()
        {
            foreach (MapEx m in MapPage.GetLoadedMarks(EnumsConsts.eDatatypes.Map))
            {
                if (!m.Hidden && m.VectorMap != null) { return true; }
            }
            return false;
        }
        /// <summary>
        /// Queries each visible vector map in turn. The first map that yields POIs shows a pick
        /// list; choosing one opens it as a waypoint and ends the search. Maps without POIs may
        /// instead set the cursor's line info.
        /// </summary>
        private async Task CheckPoisAtPoint(LanraVia.Geo.Coordinate coo)
        {
            // Search radius in degrees equal to 20 units of page height: a visible height of 0.1°
            // on an 800-high page gives 0.1/800*20 = 0.0025°.
            double offset = MapPage._instance._map.CurrentVisibleMapDetail.HeightInDegree / Height * 20;
            foreach (MapEx qmvmark in MapPage.GetLoadedMarks(EnumsConsts.eDatatypes.Map))
            {
                if (qmvmark.Hidden) { continue; }
                if (qmvmark.VectorMap == null) { continue; }
                var currentpois = qmvmark.VectorMap.CurrentPoiFilter;
                var pois = await qmvmark.VectorMap.GetClosestPoisAsync(coo.Latitude, coo.Longitude, currentpois.QueryZoom, offset);
                // The map's POI filter is applied only when it has one; a null result skips
                // straight to the line check.
                if (pois != null) { if (currentpois.HasPoiFilter) { pois = pois.Where(poi => LanraVia.Cyterix.Pois.UsePoi(poi, currentpois)).ToList(); } }
                if (pois != null && pois.Count > 0)
                {
                    // Each entry is the POI label (or "No Name") plus its style tags when those
                    // are marked for popups.
                    string[] allpois = new string[pois.Count];
                    for (int i = 0; i < pois.Count; i++)
                    {
                        allpois[i] = CyterixHelper.BuildNameFromLabel(pois[i], "No Name");
                        var styletags = qmvmark.VectorMap.GetStyle(pois[i].StyleId).Tags;
                        if (TagMappingEx.CheckTagShowInPopup(styletags)) { allpois[i] += ", " + styletags; }
                    }
                    string action = await DisplayActionSheet(DbHelper.CountRecords(EnumsConsts.eDatatypes.Poi, pois.Count), LanraVia.Localization.AppResources.DialogCancel, null, allpois);
                    // The choice is matched back by text, so with duplicate entries the first
                    // equal POI is opened; Cancel matches nothing.
                    for (int i = 0; i < pois.Count; i++)
                    {
                        if (allpois[i] == action)
                        {
                            var wp = pois[i].ToWP(qmvmark.VectorMap.GetUrlItem(pois[i]));
                            wp.Visible = true;
                            await MarkInfo.EditMark(wp, null);
                            // Returning here stops the loop, so later maps are not queried after a
                            // POI has been opened.
                            return;
                        }
                    }
                    continue; // pois und lines schliessen gegenseitig aus
                }
                if(App.Settings.MapSettingCyterixLineinfo)
                {
                    // Uses the current zoom plus the map's own zoom offset and the same search
                    // radius as for POIs.
                    var line = await qmvmark.VectorMap.GetClosestLineAsync(coo.Latitude, coo.Longitude, _map.Zoom + qmvmark.VectorMap.Map.Vecmapsettings.ZoomOffset, offset);
                    if (line != null)
                    {
                        string linetext = CyterixHelper.BuildNameFromLabel(line);
                        string linetag = qmvmark.VectorMap.GetStyle(line.StyleId).Tags.Trim(',');
                        if (TagMappingEx.CheckTagShowInPopup(linetag)) { HelperX.AddToString(ref linetext, ", ", linetag); }
                        _cursor.LineInfo = linetext;
                    }
                    else { _cursor.LineInfo = ""; } // sonst bleibt er an einer Stelle haengen wenns auf Landarea geht
                }
            }
        }
        /// <summary>
        /// Builds an action sheet whose buttons depend on the clicked mark's type and state, then
        /// dispatches on the returned text.
        /// </summary>
        private async void _map_OnMarkClicked(IMarkEx markex, Coordinate coo, int segment_index, double px, double py, object marker)
        {
            if (markex == null) { return; }
            bool isrouteline = markex.Datatype == EnumsConsts.eDatatypes.Route;
            bool istrackline = markex.Datatype == EnumsConsts.eDatatypes.Track;
            bool issharedLocation = markex.Datatype == EnumsConsts.eDatatypes.Waypoint && (markex as WaypointEx).IsSharedLocation;
            bool isrwp = markex.Datatype == EnumsConsts.eDatatypes.RouteWP;
            // True for every waypoint, shared locations included, so those also get Zoom and
            // navigation buttons.
            bool ispoi = markex.Datatype == EnumsConsts.eDatatypes.Waypoint;
            bool maphasdbdata = markex.Viewmodel != null;
            RouteEx routeex = isrwp ? (markex as RouteWaypointEx).ParentRoute : null;
            RouteWaypoint rwp = isrwp ? (RouteWaypoint)markex.Mark : null;
            Trackpoint trp = null;
            string destructive = null;
            // Route waypoints are titled "route/waypoint"; track lines get the clicked point's
            // info on a second line.
            string mark_name = isrwp ? (markex as RouteWaypointEx).ParentRoute.Mark.Name + "/" + markex.Mark.Name : markex.Mark.Name;
            if (istrackline)
            {
                trp = (markex as TrackEx).Track.GetPoint(segment_index) as Trackpoint;
                mark_name += "\n" + trp.ListInfo2;
            }
            var buttons = new List<string>();
            string nav = "Start " + LanraVia.Localization.AppResources.NaviPageTitle;
            // The cursor route itself gets no info buttons.
            if (!IsCursorRoute(markex))
            {
                if (isrwp) { buttons.Add("Info"); buttons.Add("Info List"); }
                else if (istrackline) { buttons.Add("Info"); buttons.Add("Info List"); buttons.Add("Info XY"); if (IsCursorRouteMode) { buttons.Add(LanraVia.Localization.AppResources.AddToRoute); } }
                else { buttons.Add("Info"); }
            }
            if (ispoi) { buttons.Add("Zoom"); }
            // Marks from a database (non-null Viewmodel), other than route waypoints, can be
            // hidden; the button text includes the datatype name.
            if (!isrwp & maphasdbdata) { destructive = string.Format(LanraVia.Localization.AppResources.HideMark, DbHelper.DatatypeToString(markex.Datatype)); }
            if (ispoi) { buttons.Add(nav); }
            if (issharedLocation)
            {
                if (IsCursorRouteMode) { buttons.Add(LanraVia.Localization.AppResources.AddToRoute); }
                // Offers to set a destination when none is stored, otherwise a submenu to delete
                // or show it.
                if ((markex as WaypointEx).SharedLocationDest == null) { buttons.Add(LanraVia.Localization.AppResources.CursorDest); } else { buttons.Add(LanraVia.Localization.AppResources.CursorDestInfo); }
            }
            else if (ispoi | isrwp)
            {
                if (maphasdbdata) { buttons.Add(LanraVia.Localization.AppResources.TextMove); }
                if (IsCursorRouteMode) { buttons.Add(LanraVia.Localization.AppResources.AddToRoute); }
            }
            if (isrouteline)
            {
                routeex = markex as RouteEx;
                buttons.Add(LanraVia.Localization.AppResources.InsertRwp);
                // A route with undo history offers Undo and drops the hide button.
                if (routeex.CanUndo) { buttons.Add("Undo"); destructive = null; }
                // Navigation is offered only for routes whose Id is not 0.
                if (markex.Mark.Id != 0) { buttons.Add(nav); }
            }
            if (isrwp)
            {
                // For route waypoints the destructive button is delete, replacing the hide text.
                destructive = LanraVia.Localization.AppResources.AppBarDeleteButtonText;
                if (!IsCursorRouteMode)
                {
                    // Only the first and the last waypoint offer adding a new waypoint beyond
                    // them, and not while the cursor route is edited.
                    if (rwp.Pos == 1) { buttons.Add(LanraVia.Localization.AppResources.AddNewRwpFirst); }
                    else if (rwp.Pos == routeex.PointsCount) { buttons.Add(LanraVia.Localization.AppResources.AddNewRwpEnd); }
                }
            }

            string qmvtext = "Cyterix pois...";
            if (HasVisibleCyterix()) { buttons.Add(qmvtext); }
            string action = await DisplayActionSheet(mark_name, LanraVia.Localization.AppResources.DialogCancel, destructive, buttons.ToArray());
            // Checks run in order; the delete branch comes before the generic destructive branch,
            // so a route waypoint's delete is handled as delete rather than hide.
            if (action == qmvtext)
            {
                await CheckPoisAtPoint(coo);
            }
            else if (action == "Info")
            {
                if (isrwp) { await MarkInfo.EditMark(new RouteWaypointEx(rwp, routeex)); }
                else { await MarkInfo.EditMark(markex); }
            }
            else if (action == LanraVia.Localization.AppResources.CursorDest)
            {
                // The current cursor location becomes the shared location's destination after
                // confirmation, and the mark is refreshed on the map.
                var ask = await DisplayAlert(LanraVia.Localization.AppResources.TextShared, string.Format(LanraVia.Localization.AppResources.CursorDestAsk, _cursor.LocationText, markex.Mark.Name), LanraVia.Localization.AppResources.DialogYes, LanraVia.Localization.AppResources.DialogCancel);
                if (ask)
                {
                    (markex as WaypointEx).SharedLocationDest = _cursor.Location;
                    _map.UpdateMark(markex, WhatsChanging.EditInfo);
                }
            }
            else if (action == LanraVia.Localization.AppResources.CursorDestInfo)
            {
                var action2 = await DisplayActionSheet(mark_name, LanraVia.Localization.AppResources.DialogCancel, LanraVia.Localization.AppResources.AppBarDeleteButtonText, LanraVia.Localization.AppResources.AppBarShowInMap);
                if (action2 == LanraVia.Localization.AppResources.AppBarDeleteButtonText)
                {
                    var ask2 = await DisplayAlert(LanraVia.Localization.AppResources.TextShared, string.Format(LanraVia.Localization.AppResources.CursorDestClearAsk, _cursor.LocationText, markex.Mark.Name), LanraVia.Localization.AppResources.DialogYes, LanraVia.Localization.AppResources.DialogCancel);
                    if (ask2)
                    {
                        (markex as WaypointEx).SharedLocationDest = null;
                        _map.UpdateMark(markex, WhatsChanging.EditInfo);
                    }
                }
                else if (action2 == LanraVia.Localization.AppResources.AppBarShowInMap)
                {
                    // Moves the cursor to the stored destination, recentering only if it is off
                    // screen.
                    MapPage.SetCursorAndCenter((markex as WaypointEx).SharedLocationDest, false);
                }
            }
            else if (action == "Zoom")
            {
                // Centers on the point with the cursor and then zooms in by one level.
                MapPage.SetCursorAndCenter((markex.Mark as IMarkPoint).Coordinate, true);
                _map.Zoom += 1;
            }
            else if (action == "Info List")
            {
                // Opens the list view positioned at the route waypoint's Id or the clicked
                // trackpoint's position.
                if (isrwp) { await MarkInfo.EditMark(routeex.Mark, routeex.Viewmodel, rwp.Id); }
                else if (istrackline) { await MarkInfo.EditMark(markex.Mark, markex.Viewmodel, trp.Pos); }
            }
            else if (action == "Info XY")
            {
                await MarkInfo.EditMark(markex.Mark, markex.Viewmodel, segment_index, 4);
            }
            else if (action == LanraVia.Localization.AppResources.AppBarDeleteButtonText)
            {
                routeex.DeleteRouteWp(rwp);
                _map.UpdateRoute(routeex);
            }
            else if (destructive != null && action == destructive)
            {
                _map.RemoveMark(markex);
                // Hiding removes it from the map, clears Visible, saves the mark and refreshes
                // database lists.
                markex.Mark.Visible = false;
                markex.Save(false);
                DatabasePage.UpdateListsIfChanges(markex);
            }
            else if (action == LanraVia.Localization.AppResources.AddToRoute)
            {
                // Waypoints are converted via ToRwp, track points by their coordinate; route
                // waypoints are added as they are.
                if (isrwp) { AddToCursorRoute(rwp); }
                else if (istrackline) { AddToCursorRoute(new RouteWaypoint() { Coordinate = trp.Coordinate }); }
                else { AddToCursorRoute((markex.Mark as Waypoint).ToRwp); }
            }
            else if (action == LanraVia.Localization.AppResources.InsertRwp)
            {
                // Passes segment_index + 1 as the insert position and lets the user drag the new
                // waypoint.
                _map.AddRouteWpDrag(routeex, coo, segment_index + 1, false);
            }
            else if (action == "Undo")
            {
                routeex.UndoLast();
                _map.UpdateRoute(routeex);
            }
            else if (action == LanraVia.Localization.AppResources.RouteRecalc)
            {
                routeex.NeedRecalc = true;
                _map.UpdateRoute(routeex);
            }
            else if (action == LanraVia.Localization.AppResources.AddNewRwpFirst)
            {
                // The first and end variants differ only in the position passed to AddRouteWpDrag.
                _map.AddRouteWpDrag(routeex, rwp.Coordinate, 0, false);
            }
            else if (action == LanraVia.Localization.AppResources.AddNewRwpEnd)
            {
                _map.AddRouteWpDrag(routeex, rwp.Coordinate, 9999, false);
            }
            else if (action == LanraVia.Localization.AppResources.TextMove)
            {
                // Runs when the drag reports a position; only the final call (done true) changes
                // data. Route waypoints move through the route and the route is redrawn; other
                // points get the new coordinate and are saved.
                Action<double, double, bool> localmove_action = (newlat, newlon, done) =>
                {
                    if (done)
                    {
                        Coordinate c = (markex.Mark as IMarkPoint).Coordinate;
                        c.Latitude = newlat;
                        c.Longitude = newlon;
                        if (isrwp) { routeex.MoveRouteWp(rwp, c); _map.UpdateRoute(routeex); }
                        else
                        {
                            (markex.Mark as IMarkPoint).Coordinate = c;
                            markex.Save(false);
                        }
                    }
                };
                // The marker object is used dynamically, so StartDrag is resolved at run time on
                // the platform marker.
                dynamic localmove_jo = marker;
                localmove_jo.StartDrag(localmove_action);
            }
            else if (action == nav)
            {
                // Starts navigation to a new route built from the mark; when it reports Saved for
                // a route line, the clicked route mark is removed from the map.
                var done = await NaviStarter.Goto(new RouteEx(markex.Mark, markex.Viewmodel, App.Settings.NaviOptions), true);
                if(done==eMarkInfoResult.Saved) { if (isrouteline) { RemoveMark(markex); } } // on selftouch asked for go there and selected, otherwise remove single waypoint
            }
        }
        /// <summary>
        /// True only when the cursor panel exists and is in route mode.
        /// </summary>
        internal bool IsCursorRouteMode { get { return _cursorInfo != null && _cursorInfo.Routemode; } }
        private bool IsCursorRoute(IMarkEx markex) { return IsCursorRouteMode && markex.Equals(_cursorInfo.CursorRoute); }
        /// <summary>
        /// Creates the cursor panel if needed without showing it, switches it to route mode,
        /// appends the waypoint and redraws the cursor route.
        /// </summary>
        internal void AddToCursorRoute(RouteWaypoint rwp)
        {
            if (_cursorInfo == null) { _cursorInfo = new CursorInfoControl(_cursor); }
            _cursorInfo.SetRoutemode(true);
            _cursorInfo.CursorRoute.AddRouteWp(rwp);
            _map.UpdateRoute(_cursorInfo.CursorRoute);
        }
        /// <summary>
        /// Keeps the saved cursor location and the map's cursor in step with every cursor change.
        /// </summary>
        private void Cursor_OnCursorChanged()
        {
            App.Settings.CursorLocation = _cursor.Location;
            _map.CursorLocation = _cursor.Location;
        }
        internal void CenterCursor() { _map.Center = _cursor.Location; }
        /// <summary>
        /// GPS fixes arrive off the UI thread, so all map changes are marshalled. With auto-center
        /// on, the map follows the fix only once the user's last pan is older than
        /// AutoCenterLocationSeconds; e.g. with 10 seconds, fixes within 10 s of a pan do not
        /// recenter.
        /// </summary>
        private void LocationHelper_OnNewLocation(Coordinate newlocation)
        {
            Device.BeginInvokeOnMainThread(() => // sonst kommt Fehler das ein Fremdthread Aenderungen macht
            {
                // Appends the fix to the online track only while track logging is on.
                if (App.Settings.TracklogActive) { _map.AddOnlineTrackPoint(newlocation); }
                _map.MyLocation = App.GpsListener.MyLocation.Location;
                if (App.Settings.AutoCenterLocation) // e.g. on Navi
                {
                    // After recentering, the method returns without running CheckLocationCenterd.
                    if ((DateTime.Now - _lastLocationUnCenterd).TotalSeconds > App.Settings.AutoCenterLocationSeconds) { _map.Center = newlocation; return; }
                }
                CheckLocationCenterd(); // evtl. aendert sich metric
            });
        }
        /// <summary>
        /// Last reported GPS status; starts at the enum's default value.
        /// </summary>
        private LanraVia.Geo.CurrentLocation.eStatus last_status;
        private void LocationHelper_OnNewStatus(LanraVia.Geo.CurrentLocation.eStatus newstatus)
        {
            // Only an actual status change is acted on, so repeated identical statuses do not
            // queue UI work.
            if (last_status != newstatus)
            {
                last_status = newstatus;
                Device.BeginInvokeOnMainThread(() => // sonst kommt Fehler das ein Fremdthread Aenderungen macht
                {
                    CheckLocationCenterd(); // im Navi immer centern falls Gps zu kurz weg
                });
            }
        }
        /// <summary>
        /// Keeps the compass rose aligned with the map's rotation when a compass is shown.
        /// </summary>
        private void _map_OnMapHeadingChanged(double heading) { if (_compass != null) { _compass.MapHeading = heading; } }

        /// <summary>
        /// Picks the location button icon: lock when a fix exists and is close to the map center,
        /// plain location when off center, none without a fix. Only center changes pass true,
        /// recording when the user moved the view away.
        /// </summary>
        private void CheckLocationCenterd(bool reset_uncenteredtime = false)
        {
            string icon;
            if (App.GpsListener.MyLocation.IsOk)
            {
                if (LanraVia.Geo.Coordinate.IsCoordinatesClose(App.GpsListener.MyLocation.Location, _map.Center, 0.0001, 1)) { icon = HelperXF.IconFileName("location_lock"); }
                else { icon = HelperXF.IconFileName("location"); if (reset_uncenteredtime) { _lastLocationUnCenterd = DateTime.Now; } }
            }
            else { icon = HelperXF.IconFileName("location_none"); }
            if (icon != _lastIconId)
            {
                _lastIconId = icon;
                btnMyLocation.Image = (FileImageSource)icon;
            }
            // Runs on every call, so zoom label and scale bar follow location and center changes.
            UpdateStatusbar();
        }
        /// <summary>
        /// A center change marks the time of leaving the GPS position, which delays auto-centering.
        /// </summary>
        private void _map_OnMapCenterChanged() { CheckLocationCenterd(true); }

        #endregion Initialization

        #region buttons
        private async void btnBack_Clicked(object sender, EventArgs e)
        {
            // On UWP pages are popped one at a time until only the root remains.
            if (LanraVia.PlatformDependant.IsUWP) { while (Navigation.NavigationStack.Count > 1) { await Navigation.PopAsync(); } }
            else { await Navigation.PopToRootAsync(App.Animate); } // sonst bei Android bei Navi immer InfoPage anzeigen
        }
        private async void btnDatabase_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(DatabasePage.Instance(), App.Animate);
        }
        private async void btnMapContent_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new MapContentPage(), App.Animate); // geht nicht mit static, icons wird die Hoehe dann zu Gross wenn bei 2. Aufruf lblMapInfo sichtbar wird
        }
        /// <summary>
        /// Centers on the current fix and resets the uncentered time so auto-centering resumes;
        /// without a fix a toast says whether GPS is off or just has no position.
        /// </summary>
        private void btnMyLocation_Clicked(object sender, EventArgs e)
        {
            if (App.GpsListener.MyLocation.IsOk)
            {
                _map.MyLocation = App.GpsListener.MyLocation.Location; // falls Timer nicht zeitig newLocation geloest hat
                _lastLocationUnCenterd = new DateTime();
                _map.Center = App.GpsListener.MyLocation.Location;
            }
            else if (App.Settings.GpsActive) { HelperXF.ShowToast(LanraVia.Localization.AppResources.TextNoGpsPosition); }
            else { HelperXF.ShowToast(LanraVia.Localization.AppResources.TextGpsIsOff); }
        }
        /// <summary>
        /// Opens the editor for a new visible waypoint at the current fix, named from ShareMyID and
        /// the current time; without a fix the same toasts as the location button are shown.
        /// </summary>
        private void btnSaveLoc_Clicked(object sender, EventArgs e)
        {
            if (App.GpsListener.MyLocation.IsOk)
            {
                var wp = new Waypoint()
                {
                    Name = App.Settings.ShareMyID+"_"+HelperX.NowToString(),
                    Coordinate = App.GpsListener.MyLocation.Location,
                    Datetime = DateTime.UtcNow, Visible = true
                };
                // With MobNameMode 1 the name comes from the numbering settings and the waypoint
                // is flagged to increment the counter on save.
                if (App.Settings.MobNameMode == 1) { wp.Name = HelperX.NewWpName(App.Settings.MobNameNextNumber, App.Settings.MobNameFormat); wp.MobSaveAutoIncrement = true; }
                MarkInfo.EditMark(wp, App.AllMyData.GpsOnlineLogs); 
            }
            else if (App.Settings.GpsActive) { HelperXF.ShowToast(LanraVia.Localization.AppResources.TextNoGpsPosition); }
            else { HelperXF.ShowToast(LanraVia.Localization.AppResources.TextGpsIsOff); }
        }
        #endregion buttons
        #region infoview
        /// <summary>
        /// Restores the panel combination stored in settings.
        /// </summary>
        private void InfoVisible() { InfoVisible(App.Settings.CursorInfoVisible, App.Settings.NaviInfoVisible, App.Settings.SearchInfoVisible); }
        /// <summary>
        /// Stores all three flags, detaches events from panels being hidden, then shows one panel
        /// with priority cursor, search, navi, or an empty view when none is set; panels are
        /// created on first use.
        /// </summary>
        private void InfoVisible(bool cursor, bool navi, bool search)
        {
            App.Settings.CursorInfoVisible = cursor;
            App.Settings.SearchInfoVisible = search;
            App.Settings.NaviInfoVisible = navi;

            // Detaching before the panel is replaced stops hidden panels from receiving events.
            if (!cursor && _cursorInfo != null) { _cursorInfo.AttachEvents(false); }
            if (!navi && _naviInfo != null) { _naviInfo.AttachEvents(false); }

            if (cursor)
            {
                if (_cursorInfo == null) { _cursorInfo = new CursorInfoControl(_cursor); }
                _cursorInfo.AttachEvents(true);
                _infoView.Content = _cursorInfo;
                return;
            }
            if (search)
            {
                if (_findInfo == null) { _findInfo = new FindInfoControl(); }
                _infoView.Content = _findInfo;
                return;
            }
            if (navi)
            {
                if (_naviInfo == null) { _naviInfo = new NaviInfoControl(); }
                _naviInfo.AttachEvents(true);
                _infoView.Content = _naviInfo;
                return;
            }
            _infoView.Content = new ContentView();
        }
        #endregion infoview
        /// <summary>
        /// Map progress callback. Debug messages are blanked unless debug info is enabled; the
        /// label update runs on the UI thread. Busy starts the indicator and any other status stops
        /// it; pinch zoom text goes to the zoom label, everything else to the status bar.
        /// </summary>
        private bool UpdateProgress(string message, eReportStatus status, int percent = 0)
        {
            if (status == eReportStatus.DebugInfo && !App.Settings.MapSettingDebugInfo) { message = string.Empty; }
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                bool bBusy = status == eReportStatus.Busy;
                _busyIndicator.SetRunning(bBusy);
                // The no-internet message depends on whether tile downloads require Wi-Fi.
                if (status == eReportStatus.NoInternetForTiles) { message = App.Settings.TileDownloadNeedWifi ? LanraVia.Localization.AppResources.TextNoInternetWifi : LanraVia.Localization.AppResources.TextNoInternet; }
                if (status == eReportStatus.PinchZoom) { lblZoom.Text = message; } else { lblMapStatusbar.Text = message; }
            });
            return true;
        }
        /// <summary>
        /// Zoom and latitude the scale bar was last computed for.
        /// </summary>
        private float _oldZoom;
        private double _oldLat;
        /// <summary>
        /// Recomputes the scale bar only when the zoom changed or the center latitude moved by more
        /// than 1 degree; the zoom label (and center coordinates, if enabled) is rewritten on every
        /// call.
        /// </summary>
        private void UpdateStatusbar()
        {
            if (_oldZoom != _map.Zoom || Math.Abs(_oldLat - _map.Center.Latitude) > 1) // mind 1 metrische Breite
            {
                double p = _map.ResolutionMeterPixel;
                // With a zero resolution the bar is hidden and the remembered zoom and latitude
                // stay unchanged, so the next call recomputes it.
                if (p == 0) { _scaleBar.IsVisible = false; } // beim start von Navi noch alle auf null
                else
                {
                    _oldLat = _map.Center.Latitude;
                    _oldZoom = _map.Zoom;
                    // Targets about a sixth of the page width: width 360 gives 60 units; at 2 m
                    // per pixel that is 120 m, rounded by RoundScaleValue, and the bar width is
                    // the rounded value divided by 2.
                    double screenwidthmeter = Width / 6;
                    double mapscalevalue = Units.RoundScaleValue(p * screenwidthmeter);
                    _scaleBar.SetText(mapscalevalue.ToStringDist(false, true,false,false));
                    _scaleBar.WidthRequest = mapscalevalue / p;
                    // Hidden at zoom 3 or lower and beyond 80 degrees of latitude.
                    _scaleBar.IsVisible = _map.Zoom > 3 && Math.Abs(_oldLat) < 80;
                }
            }
            string center = "";
            if (App.Settings.MapSettingsDisplayCenterCoords) { center = Environment.NewLine + "Center " + Coordinatesystems.ToStringCoo(new Coordinate(_map.Center.Latitude, _map.Center.Longitude, Units.eUnits.latlon)); }
            lblZoom.Text = string.Format("Zoom {0}", _map.Zoom.ToString("0.0")) + center;
        }
        /// <summary>
        /// Reapplies size dependent settings when NaviInfoSizeFactor or NaviMyLocationSymbol
        /// differs from the stored values; called from OnAppearing.
        /// </summary>
        private void UpdateNaviInfoSizeFactor()
        {
            if (_oldFactor != App.Settings.NaviInfoSizeFactor || _oldSym != App.Settings.NaviMyLocationSymbol)
            {
                // The scale bar factor is relative to the last applied one: going from 1.5 to 2
                // passes 2/1.5 ≈ 1.33.
                float factor = App.Settings.NaviInfoSizeFactor / _oldFactor;
                _scaleBar.SetFactor(factor);
                UpdateStatusbar(); // sonst kommt das erst wenn moved
                if (_naviInfo != null) { _naviInfo.UpdateNaviSettings(); }
                // Clears MyLocation and sets it again from the current fix, only if the fix is OK.
                _map.MyLocation = null;
                if (App.GpsListener.MyLocation.IsOk) { _map.MyLocation = App.GpsListener.MyLocation.Location; }

                // Button size is ButtonSize × factor × 0.7 but never below ButtonSize: with
                // ButtonSize 40, factor 2 gives 56 and factor 1 gives 28, raised to 40.
                double buttonsize = HelperXF.ButtonSize * App.Settings.NaviInfoSizeFactor * 0.7;
                if (buttonsize < HelperXF.ButtonSize) { buttonsize = HelperXF.ButtonSize; } // ButtonSize oder GPS Symbol wird sonst zu klein
                gridLeft.ColumnDefinitions[0].Width = buttonsize;
                gridRight.ColumnDefinitions[0].Width = buttonsize;
                gridTop.RowDefinitions[0].Height = buttonsize;
                gridBottom.RowDefinitions[0].Height = buttonsize;
                _oldFactor = App.Settings.NaviInfoSizeFactor;
            }
        }
    }
}
