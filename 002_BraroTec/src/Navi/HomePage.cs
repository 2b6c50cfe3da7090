/*
 * Shows a screen where the user stores the current GPS position as a waypoint named "Home" and
 * starts navigation back to it. Each time the page appears, UpdateHome reloads that waypoint from
 * the online GPS log store, compares it with the current position and decides which buttons are
 * enabled. When home and the position are both valid and apart, it rebuilds a two-waypoint route
 * and calculates it in the background. Progress arrives through a callback posted onto the main
 * thread, and only that callback can enable the go-home button. The route object is kept across
 * updates, so it is the same one handed to the routing options dialog and to navigation.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using LanraVia.Portal;
using System;
using Xamarin.Forms;


namespace BraroTec.Navi
{
    public class HomePage : ContentPage
    {
        /// <summary>
        /// Single shared page handed out by Instance().
        /// </summary>
        private static Page _instance;
        Button btnSetHome;
        Button btnGoHome;
        Button btnOptions;
        Label lblCurrentHome;
        Label lblDistTime;

        /// <summary>
        /// Route created once in the constructor and reused for every calculation; UpdateHome
        /// replaces its waypoint list each time.
        /// </summary>
        RouteEx _routeHome;
        /// <summary>
        /// Home waypoint, reloaded by GetHomeWp on every UpdateHome; it may be a new unsaved
        /// waypoint when none is stored yet.
        /// </summary>
        Waypoint _wpHome;

        /// <summary>
        /// Creates the page on the first call and returns that same object afterwards, so its
        /// fields and route survive leaving the page and coming back.
        /// </summary>
        internal static Page Instance()
        {
            if (_instance == null)
                _instance = new HomePage();
            return _instance;
        }
        public HomePage()
        {
            this.Title = "Home";

            var stackLayout = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 10, Spacing = 10 };

            var lblSet1 = new Label
            {
                Style = Styles.QvmTextLabelStyle,
                Text = AppResources.Home1
            };

            // The "{0}" placeholder shows "..." until UpdateHome fills in the home coordinate or a
            // status text.
            lblCurrentHome = new Label
            {
                Style = Styles.QvmTextLabelStyleAccent,
                Text = AppResources.Home2.Replace("{0}", "...")
            };

            btnSetHome = new Button
            {
                Text = AppResources.Home3
            };
            btnSetHome.Clicked += BtnSetHome_Clicked;


            stackLayout.Children.Add(lblSet1);
            stackLayout.Children.Add(lblCurrentHome);
            stackLayout.Children.Add(btnSetHome);


            var lblGoto1 = new Label
            {
                Style = Styles.QvmTextLabelStyle,
                Text = "\n\n" + AppResources.Home4
            };

            lblDistTime = new Label
            {
                Style = Styles.QvmTextLabelStyleAccent,
                Text = AppResources.Home5.Replace("{0}", "...")
            };

            btnGoHome = new Button
            {
                Text = AppResources.Home6
            };
            btnGoHome.Clicked += BtnGoHome_Clicked;

            btnOptions = new Button
            {
                Text = AppResources.NaviRoutingOptions,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            btnOptions.Clicked += BtnOptions_Clicked;

            stackLayout.Children.Add(lblGoto1);
            stackLayout.Children.Add(lblDistTime);
            stackLayout.Children.Add(btnGoHome);
            stackLayout.Children.Add(btnOptions);


            Content = new ScrollView { Content = stackLayout };

            // An empty waypoint list means the route exists before the first UpdateHome. The
            // profile is built from the saved navigation settings.
            _routeHome = new RouteEx() { Profile = new LanraVia.Navi.Profiles.Profile(App.Settings.NaviOptions), RWPs = new System.Collections.Generic.List<RouteWaypoint>() };
        }


        private async void BtnOptions_Clicked(object sender, EventArgs e)
        {
            // The route is rebuilt and recalculated only when the dialog reports a confirmed
            // choice.
            bool ok = await NaviOptions.Choose(_routeHome);
            if (ok) UpdateHome();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Refreshing here picks up a home that was changed elsewhere and a GPS position that
            // moved while the page was hidden.
            UpdateHome();
        }


        private async void BtnGoHome_Clicked(object sender, EventArgs e)
        {
            bool open = await this.DisplayAlert("", btnGoHome.Text + "?", AppResources.DialogYes, AppResources.DialogCancel);
            if (open)
            {
                // Drops the first route waypoint, which is the current-position start added in
                // UpdateHome, so navigation receives the route without it.
                _routeHome.RWPs.RemoveAt(0);

                await NaviStarter.Goto(_routeHome, false, false);
            }
        }

        private async void BtnSetHome_Clicked(object sender, EventArgs e)
        {
            bool open = await this.DisplayAlert("", btnSetHome.Text + "?", AppResources.DialogYes, AppResources.DialogCancel);
            if (open)
            {
                // Overwrites the coordinate and timestamp of the loaded or newly created Home
                // waypoint with the current fix. The button is enabled only while that fix is
                // valid.
                _wpHome.Coordinate = App.GpsListener.MyLocation.Location;
                _wpHome.Datetime = DateTime.UtcNow;

                // Wraps the waypoint with the log store so it can be saved and its map marker
                // updated before the home display is refreshed.
                var wp2 = new WaypointEx(_wpHome, App.AllMyData.GpsOnlineLogs);
                wp2.Save(true);
                await Maps.MapPage.UpdateMark(wp2);

                this.UpdateHome();
            }
        }

        private void GetHomeWp()
        {
            // A null result, or a mark that is not a Waypoint, leads to a fresh Home waypoint in a
            // new category. It is stored only when the user sets home.
            _wpHome = App.AllMyData.GpsOnlineLogs.FindFirstMark("Home", EnumsConsts.eDatatypes.Waypoint) as Waypoint;
            if (_wpHome == null)
            {
                _wpHome = new Waypoint()
                {
                    Name = "Home",
                    IdCat = App.AllMyData.GpsOnlineLogs.NewItemCategorieId(EnumsConsts.eDatatypes.Waypoint),
                    Visible = true,
                    Symbol = "g16a_residence"
                };
            }
        }

        private void UpdateHome()
        {
            this.GetHomeWp();

            Coordinate my = App.GpsListener.MyLocation.Location;

            // Setting home needs a valid current fix, whether or not a home exists.
            btnSetHome.IsEnabled = my.IsOk;
            // Cleared so that a distance from an earlier calculation is not shown while the state
            // is re-evaluated.
            lblDistTime.Text = "";

            // Without a valid home coordinate there is nothing to navigate to, so both route
            // buttons are disabled.
            if (!_wpHome.Coordinate.IsOk)
            {
                lblCurrentHome.Text = AppResources.TextNone;
                btnGoHome.IsEnabled = false;
                btnOptions.IsEnabled = false;
            }
            else if (!my.IsOk)
            {
                lblCurrentHome.Text = AppResources.TextNoGpsPosition;
                btnGoHome.IsEnabled = false;
                btnOptions.IsEnabled = false;
            }
            else if (Coordinate.IsCoordinatesClose(_wpHome.Coordinate, my, 0.0001, Double.MaxValue))
            {
                // Home lies within the 0.0001 tolerance of the current position, so no route is
                // calculated, but the address is still shown.
                InfoHome(_wpHome.Coordinate);
                btnGoHome.IsEnabled = false;
                btnOptions.IsEnabled = false;
            }
            else
            {
                InfoHome(_wpHome.Coordinate);
                // A new list keeps the previous start and end from piling up. The order, start
                // then home, matters because BtnGoHome_Clicked removes index 0.
                _routeHome.RWPs = new System.Collections.Generic.List<RouteWaypoint>();
                _routeHome.AddRouteWp(App.GpsListener.MyLocation.ToWaypointStart.ToRwp);
                _routeHome.AddRouteWp(_wpHome.ToRwp);

                // Stays disabled until the calculation callback reports a usable result.
                btnGoHome.IsEnabled = false;
                btnOptions.IsEnabled = true;

                var onStatus = new Action<LanraVia.Navi.NaviStatus>((result) =>
                    {
                        // Label and button changes are posted to the main thread, where UI updates
                        // must happen.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (!result.IsBusy)
                            {
                                // The summary appears only once the calculation is no longer busy,
                                // and going home is allowed only if it succeeded.
                                lblDistTime.Text = result.ResultSummary + ", " + _routeHome.Profile.ToString();
                                btnGoHome.IsEnabled = result.ResultOk;
                            }
                            else
                            {
                                // While the calculation is busy, the label shows which profile it
                                // is using.
                                lblDistTime.Text = string.Format(AppResources.TextCalculateWith, _routeHome.Profile.ToString());
                            }
                        });
                    });

                _routeHome.Calculate(onStatus, true);
            }
        }

        /// <summary>
        /// Runs as async void, so UpdateHome continues at once. The label first shows the home
        /// coordinate; if a Nominatim reverse search returns a result, the long address is appended
        /// later.
        /// </summary>
        private async void InfoHome(Coordinate home)
        {
            lblCurrentHome.Text = string.Format(AppResources.Home2, home.ToString5s());
            var r = await MultiSearch.AsyncSearchJob(new SearchJob(eSearchWhere.NominatimReverse) { Center = home, Phrase = null });
            if (r.HasResult)
            {
                lblCurrentHome.Text = string.Format(AppResources.Home2, home.ToString5s()) + ", " + r.Address.Long;
            }
        }
    }
}
