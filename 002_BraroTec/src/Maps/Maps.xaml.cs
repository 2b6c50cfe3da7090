/*
 * Shows a map overlay with the map cursor's location, the distance and course to it from the
 * current GPS fix, and buttons to save the cursor as a mark, navigate to it, or build a cursor
 * route. CursorInfoControl subscribes to cursor changes in its constructor and to GPS fixes
 * through AttachEvents, and both handlers post label updates to the main thread. Route mode lives
 * in _routemode and CursorRoute and changes only through SetRoutemode, while Goto and Save branch
 * on that mode. Dispose removes both handlers, and MapControlView just holds a map control and a
 * progress callback.
 */
using System;

using Xamarin.Forms;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Db;
using BraroTec.Db;



namespace BraroTec.Maps
{
    public class CursorInfoControl : ContentView
    {
        Label txtLocation; // top info: location
        Label txtDist; // top info: distance
        /// <summary>
        /// The single cursor source that supplies the location text, the distance target and the
        /// waypoint for Save and Goto.
        /// </summary>
        LanraVia.Geo.MapCursor _cursor;

        Button btnSave;   // bottom button: save
        Button btnGoto;   // bottom button: goto

        Button btnRoutemode, btnRouteUndo;
        /// <summary>
        /// Guards against a double subscription, so repeated AttachEvents(true) calls add the GPS
        /// handler only once.
        /// </summary>
        bool _attached = false;
        bool _routemode = false;

        /// <summary>
        /// Null until route mode is first entered, and leaving route mode does not clear it, so it
        /// still holds the last route afterwards.
        /// </summary>
        internal RouteEx CursorRoute = null;

        /// <summary>
        /// InitUI runs before _cursor is assigned, but the tap handler reads _cursor only when
        /// tapped. A null cursor throws at the subscription.
        /// </summary>
        public CursorInfoControl(LanraVia.Geo.MapCursor cursor)
        {
            InitUI();
            _cursor = cursor;
            _cursor.OnCursorChanged += Cursor_OnCursorChanged;
        }

        void InitUI()
        {
            // LEFT
            var lefttop = new Grid
            {
                BackgroundColor = Color.FromHex("#bFDE6EDE"),
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = { // top, bottom
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto },
                            },
                RowSpacing = 0,
                Padding = 4,
            };
            // Tapping the info panel centres the map on the cursor location as it is at tap time.
            var tapCenter = new TapGestureRecognizer(); tapCenter.Tapped += (s, e) => { MapPage.SetCursorAndCenter(_cursor.Location, false); }; lefttop.GestureRecognizers.Add(tapCenter); // click to center
            lefttop.Children.Add(txtLocation = new Label { Text = " ", Style = Styles.QvmTextNormalStyleBlack, }, 0, 0);
            lefttop.Children.Add(txtDist = new Label { Text = " ", Style = Styles.QvmTextNormalStyleBlack, }, 0, 1);

            // BOTTOM
            var bottom = new Grid
            {
                BackgroundColor = Color.FromHex("#bFDE6EDE"),
                VerticalOptions = LayoutOptions.Start,
                ColumnDefinitions = { // left, right
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Auto },
                            },
                ColumnSpacing = 0,
            };
            bottom.Children.Add(btnSave = new Button { Image = HelperXF.IconFileName("save_cursor"), WidthRequest = HelperXF.ButtonSize }, 0, 0);
            btnSave.Clicked += btnSave_Clicked;
            bottom.Children.Add(btnGoto = new Button { Image = HelperXF.IconFileName("dest"), WidthRequest = HelperXF.ButtonSize }, 1, 0);
            btnGoto.Clicked += btnGoto_Clicked;

            // RIGHT
            var right = new Grid
            {
                BackgroundColor = Color.FromHex("#bFDE6EDE"),
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = { // top, bottom
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto },
                            },
                RowSpacing = 0,
            };
            right.Children.Add(btnRoutemode = new Button { Image = HelperXF.IconFileName("route"), WidthRequest = HelperXF.ButtonSize }, 0, 0);
            btnRoutemode.Clicked += btnRoutemode_Clicked;
            // Undo starts hidden, and SetRoutemode shows it only while route mode is on.
            right.Children.Add(btnRouteUndo = new Button { Image = HelperXF.IconFileName("undo"), WidthRequest = HelperXF.ButtonSize, IsVisible = false }, 0, 1);
            btnRouteUndo.Clicked += btnRouteUndo_Clicked;

            // main grid
            var Grid = new Grid
            {
                ColumnDefinitions = { // left, middle, right
                                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Auto },
                            },
                ColumnSpacing = 0,
            };
            Grid.Children.Add(lefttop, 0, 0);
            Grid.Children.Add(bottom, 1, 0);
            Grid.Children.Add(right, 2, 0);

            Content = Grid;
        }

        /// <summary>
        /// Calling this twice with the same value does nothing more to the subscription. The
        /// location label is refreshed on every call, either way.
        /// </summary>
        internal void AttachEvents(bool attach)
        {
            if (attach && !_attached)
            {
                _attached = true;
                App.GpsListener.MyLocation.OnNewLocation += MyLocation_OnNewLocation;
            }
            else if (!attach && _attached)
            {
                _attached = false;
                App.GpsListener.MyLocation.OnNewLocation -= MyLocation_OnNewLocation;

            }
            if (_cursor != null)
                txtLocation.Text = _cursor.LocationText;
        }

        // goto mark
        void btnGoto_Clicked(object sender, EventArgs e)
        {
            // Route mode is left first, which removes the route's mark, and then the built
            // CursorRoute goes to navigation.
            if (Routemode)
            {
                SetRoutemode(false);
                BraroTec.Navi.NaviStarter.Goto(CursorRoute, true, false);
            }
            else
            {
                // Outside route mode, a hidden waypoint at the cursor is wrapped in a one-point
                // RouteEx with the active database and the saved navigation options.
                Waypoint wp = _cursor.ToWaypoint;
                wp.Visible = false;
                BraroTec.Navi.NaviStarter.Goto(new RouteEx(wp, App.AllMyData.ActiveDb, App.Settings.NaviOptions), true, false);
            }
        }

        async void btnSave_Clicked(object sender, EventArgs e)
        {
            // SaveCursorRoute is async void, so this branch does not wait for the editor to close.
            if (Routemode)
                SaveCursorRoute();
            else
                await MarkInfo.EditMark(_cursor.ToWaypoint, App.AllMyData.ActiveDb, -1, -1);
        }



        // event receiver
        private void MyLocation_OnNewLocation(LanraVia.Geo.Coordinate newlocation)
        {
            // GPS fixes may arrive off the UI thread, so the label work is posted to the main
            // thread.
            Device.BeginInvokeOnMainThread(() => UpdateLocation());
        }

        // event receiver
        private void Cursor_OnCursorChanged()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                txtLocation.Text = _cursor.LocationText;
                UpdateLocation();
            });
        }

        void UpdateLocation()
        {
            // In route mode txtDist shows the route's ResultAction2 summary, so distance updates
            // are skipped rather than overwriting it.
            if (!Routemode) // info about distance to cursor
            {
                // Both the GPS fix and the cursor must be valid. If either one fails, the label is
                // blanked.
                if (App.GpsListener.MyLocation.IsOk && _cursor.Location.IsOk)
                {
                    double dist = Calculations.CalcDistanceMeter(App.GpsListener.MyLocation.Location, _cursor.Location);
                    double deg = Calculations.CalcCourse(App.GpsListener.MyLocation.Location, _cursor.Location);

                    txtDist.Text =
                        LanraVia.Localization.AppResources.NaviDistance + ": " + Units.ToStringDist(dist, false, false, false, false) +
                        " " + Units.ToStringCourse(deg);
                }
                else
                    txtDist.Text = " ";
            }
        }



        // ROUTE mode

        internal bool Routemode
        {
            get { return _routemode; }
        }
        async void btnRoutemode_Clicked(object sender, EventArgs e)
        {
            if (Routemode)
            {
                // click while in Routemode: exit - with options: save or delete route
                string result;
                // Save is offered only when the route has more than one point. For example, two
                // points give Save and Options, while zero or one point gives only Options,
                // besides Delete and Cancel.
                if (CursorRoute.PointsCount > 1)
                    result = await HelperXF.CurrentPage.DisplayActionSheet("Cursorroute", LanraVia.Localization.AppResources.DialogCancel,
                        LanraVia.Localization.AppResources.AppBarDeleteButtonText, new String[] { LanraVia.Localization.AppResources.AppBarSaveText, LanraVia.Localization.AppResources.NaviRoutingOptions });
                else
                    result = await HelperXF.CurrentPage.DisplayActionSheet("Cursorroute", LanraVia.Localization.AppResources.DialogCancel,
                        LanraVia.Localization.AppResources.AppBarDeleteButtonText, new String[] { LanraVia.Localization.AppResources.NaviRoutingOptions });

                // Cancel or a dismissed sheet matches none of the branches, so route mode
                // continues unchanged.
                if (result == LanraVia.Localization.AppResources.AppBarDeleteButtonText)
                    SetRoutemode(false);

                else if (result == LanraVia.Localization.AppResources.AppBarSaveText)
                {
                    SaveCursorRoute();
                }

                else if (result == LanraVia.Localization.AppResources.NaviRoutingOptions)
                {
                    // When the options dialog is accepted, the route's profile flags become the
                    // default for later routes, and its mark is redrawn.
                    bool ok = await Navi.NaviOptions.Choose(CursorRoute);
                    if (ok)
                    {
                        App.Settings.NaviOptions = (int)CursorRoute.Profile.Flags;
                        MapPage.UpdateMark(CursorRoute);
                    }
                }

            }
            else
                SetRoutemode(!Routemode);
        }
        void btnRouteUndo_Clicked(object sender, EventArgs e)
        {
            // Drops the last point and redraws the mark so the map matches the shortened route.
            CursorRoute.UndoLast();
            MapPage.UpdateMark(CursorRoute);
        }

        async void SaveCursorRoute()
        {
            var mi = await MarkInfo.EditMark(CursorRoute);
            // Route mode ends only if the editor reports a change. An Unchanged result keeps the
            // route open for more points.
            if (mi != eMarkInfoResult.Unchanged)
                SetRoutemode(false);
        }

        internal async void SetRoutemode(bool value)
        {
            // The early return stops a repeated true from replacing the route being built.
            if (_routemode == value)
                return;
            _routemode = value;

            // Clears the cursor distance so it does not linger beside the route info.
            txtDist.Text = "";
            btnRoutemode.Image = HelperXF.IconFileName(_routemode ? "route_yellow" : "route");
            btnRouteUndo.IsVisible = _routemode;
            if (Routemode)
            {
                // Each entry into route mode builds a fresh route, with a new category id from the
                // active database and the saved navigation options as flags, and discards any
                // previous CursorRoute.
                Route newRoute = new Route { Name = "Cursor Route", Visible = true, IdCat = App.AllMyData.ActiveDb.NewItemCategorieId(LanraVia.Db.EnumsConsts.eDatatypes.Route), Flags = App.Settings.NaviOptions };
                CursorRoute = new RouteEx(newRoute, App.AllMyData.ActiveDb);
                // Runs with each navigation status. With zero points it shows the new-route
                // prompt, otherwise the status summary, and the update is posted to the main
                // thread.
                CursorRoute.ResultAction2 = (LanraVia.Navi.NaviStatus result) => // display info 
                {
                    Device.BeginInvokeOnMainThread(() => txtDist.Text =
                        CursorRoute.PointsCount == 0 ? LanraVia.Localization.AppResources.MessageNewCursorroute : result.ResultSummary);
                };

                txtDist.Text = String.Format("{0} {1} {2}", LanraVia.Localization.AppResources.MessageNewCursorroute, LanraVia.Localization.AppResources.TextWith, CursorRoute.Profile.ToString());
            }
            else
                MapPage.RemoveMark(CursorRoute);
        }

        public void Dispose()
        {
            // Removing a delegate that is not subscribed is a no-op for C# events, so this is fine
            // even if AttachEvents(true) never ran.
            _cursor.OnCursorChanged -= Cursor_OnCursorChanged;
            App.GpsListener.MyLocation.OnNewLocation -= MyLocation_OnNewLocation;
        }
    }







    /// <summary>
    /// Holds only a map control and a progress callback as settable properties, with no behaviour
    /// of its own.
    /// </summary>
    public class MapControlView : ContentView
    {
        public LanraVia.Maps.IMapControlQvm3 MapControl { get; set; }
        public ReportProgressDelegate ReportProgress { get; set; }
    }
}
