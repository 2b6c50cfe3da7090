/*
 * Shows the live navigation state as a Xamarin.Forms overlay: the next instruction, distances, the
 * destination line and a maneuver symbol. AttachEvents subscribes to GPS fixes, and each fix goes
 * to the active route's Navi.NewLocation together with _updateAction. That action calls
 * UpdateNavi, which drops busy or stale statuses and then updates labels, speech, auto-zoom and
 * the symbol on the main thread. Tapping the text opens an action sheet for recalculation, the
 * waypoint list, going back, adjusting the roadbook distance or stopping, and tapping the symbol
 * repeats the last spoken instruction. The shared Navi.Status.IsBusy flag is set when a
 * recalculation starts, and while it is set, status updates and GoBack are skipped.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Linq;
using LanraVia;
using LanraVia.Localization;
using LanraVia.Geo;
using LanraVia.Navi;
using LanraVia.Db;
using BraroTec.Db;
using BraroTec.Helper;
using BraroTec.Navi;

namespace BraroTec.Maps
{
    public class NaviInfoControl : ContentView
    {
        /// <summary>
        /// Bit set in a route's Mark.Flags once it is a back route; GoBack checks it so that a back
        /// route cannot spawn another back route.
        /// </summary>
        const int FlagGotoBack = 0x2000000;

        bool _attached = false;
        Label txtInfo_1_1;
        Label txtInfo_1_2;
        Label txtInfo_1_3;
        Label txtInfo_2_1;
        Label txtInfo_2_2;
        Image imgNavisym;
        /// <summary>
        /// Integer value of the symbol currently loaded into imgNavisym, so the image source is
        /// only reloaded when the maneuver changes.
        /// </summary>
        int _imgNavisymTag;
        /// <summary>
        /// Delegate handed to Navi.NewLocation on every fix; it stays null until AttachEvents(true)
        /// creates it.
        /// </summary>
        Action<NaviStatus> _updateAction;
        /// <summary>
        /// Cached copies of settings, refreshed by UpdateNaviSettings and read on every status
        /// update.
        /// </summary>
        bool _settingAutoZoom;
        bool _settingSpeech;
        /// <summary>
        /// Null while the waypoint list is hidden; the menu uses this to choose between the show
        /// and hide entries.
        /// </summary>
        RouteWpsListView lstPoints;
        Grid gridInfo2;
        bool _naviWasStopped;
        /// <summary>
        /// Size factor already applied to the label fonts. Fonts are scaled by new/old rather than
        /// by the new factor, so repeated calls do not compound: going from 1 to 1.5 multiplies by
        /// 1.5, then from 1.5 to 1.2 multiplies by 0.8, which leaves 1.2 times the base size.
        /// </summary>
        float _oldFactor = 1f;

        public NaviInfoControl()
        {
            InitUI();
        }

        void InitUI()
        {
            // Outer layout with the info block in a stretching column 0 and the symbol in an
            // auto-sized column 1.
            var stack = new Grid { 
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } ,
                ColumnSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
            };

            // Top info row: left and right labels size to content, and the middle label takes the
            // remaining width.
            var gridAllUp = new Grid 
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = 4,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition(),
                    new ColumnDefinition { Width = GridLength.Auto } },
                ColumnSpacing = 5,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                RowSpacing=0
            };
            // Row 0 holds the top row, row 1 the direction text, row 2 the destination distance,
            // and row 3 is left free for the waypoint list added by ShowStations.
            gridInfo2 = new Grid
            {
                BackgroundColor = Color.FromHex("#BFF3F376"),
                VerticalOptions = LayoutOptions.Start,
                Padding = 4,
                ColumnDefinitions = { new ColumnDefinition { } },
                ColumnSpacing = 5,
                RowDefinitions = { 
                    new RowDefinition { Height = GridLength.Auto }, 
                    new RowDefinition { Height = GridLength.Auto }, 
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto } },
                RowSpacing = 0
            };
            var gridSym = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.FromHex("#BFF3F376"),
            };

            txtInfo_1_1 = new Label
            {
                Style = Styles.QvmTextMediumStyleBold,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,

            };
            txtInfo_1_2 = new Label
            {
                Style = Styles.QvmTextMediumStyleBold,
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
            };
            txtInfo_1_3 = new Label
            {
                Style = Styles.QvmTextMediumStyleBold,
                HorizontalOptions = LayoutOptions.End,
                LineBreakMode = LineBreakMode.NoWrap,

            };

            txtInfo_2_1 = new Label
            {
                Style = Styles.QvmTextNormalStyleBlack,
                VerticalOptions = LayoutOptions.Start,

            };
            txtInfo_2_2 = new Label
            {
                Style = Styles.QvmTextNormalStyleBlack,
                VerticalOptions = LayoutOptions.Start,
                LineBreakMode=LineBreakMode.TailTruncation

            };
            // Must run after the labels exist, because it scales their FontSize and sets a
            // LineBreakMode.
            UpdateNaviSettings();
            imgNavisym = new Image
            {
                Source = HelperXF.IconFileName("navi/navdir_grey"),
                Rotation = 0,
                WidthRequest = 75,
                HeightRequest = 75,
            };

            // add some events
            var click = new TapGestureRecognizer();
            // One recognizer is shared by the top row and both lower labels, so tapping any of
            // them opens the menu.
            click.Tapped += (s, e) =>
            {
                NaviPopup();
            };
            gridAllUp.GestureRecognizers.Add(click);
            txtInfo_2_1.GestureRecognizers.Add(click);
            txtInfo_2_2.GestureRecognizers.Add(click);

            var click2 = new TapGestureRecognizer();
            click2.Tapped += (s, e) =>
            {
                RepeatSpeech();
            };
            imgNavisym.GestureRecognizers.Add(click2);

            gridAllUp.Children.Add(txtInfo_1_1, 0, 0);
            gridAllUp.Children.Add(txtInfo_1_2, 1, 0);
            gridAllUp.Children.Add(txtInfo_1_3, 2, 0);

            gridInfo2.Children.Add(gridAllUp, 0, 0);
            gridInfo2.Children.Add(txtInfo_2_1, 0, 1);
            gridInfo2.Children.Add(txtInfo_2_2, 0, 2);

            gridSym.Children.Add(imgNavisym, 0, 0);

            stack.Children.Add(gridInfo2, 0, 0);
            stack.Children.Add(gridSym, 1, 0);

            Content = stack;
        }

        /// <summary>
        /// Guarded by _attached so repeated calls neither double-subscribe nor double-detach.
        /// Attaching also pushes the current location at once, so the display fills without waiting
        /// for the next fix; detaching clears the route's StatusAction.
        /// </summary>
        internal void AttachEvents(bool attach)
        {
            if (attach && !_attached)
            {
                _attached = true;
                App.GpsListener.MyLocation.OnNewLocation += LocationHelper_OnNewLocation;
                _updateAction = (status) =>
                {
                    UpdateNavi(status);
                };
                InstallStatusUpdate();
            }
            else if (!attach && _attached)
            {
                _attached = false;
                App.GpsListener.MyLocation.OnNewLocation -= LocationHelper_OnNewLocation;
                App.NaviHelper.ActiveRoute.Navi.StatusAction = null;
            }
        }

        /// <summary>
        /// Applies the size factor, the full-instruction wrap mode and the auto-zoom and voice
        /// flags.
        /// </summary>
        internal void UpdateNaviSettings()
        {
            float newfactor = App.Settings.NaviInfoSizeFactor;
            if (_oldFactor != newfactor)
            {
                var relfactor = newfactor / _oldFactor;

                txtInfo_1_1.FontSize *= relfactor;
                txtInfo_1_2.FontSize *= relfactor;
                txtInfo_1_3.FontSize *= relfactor;
                txtInfo_2_1.FontSize *= relfactor;
                txtInfo_2_2.FontSize *= relfactor;

                _oldFactor = newfactor;
            }
            txtInfo_2_1.LineBreakMode = (App.Settings.NaviShowFullInstructions)
                ? LineBreakMode.WordWrap
                : LineBreakMode.TailTruncation;
            // An auto-zoom factor of 0 means auto-zoom is off.
            _settingAutoZoom = (App.Settings.NaviAutoZoomFactor != 0);
            _settingSpeech = App.Settings.NaviVoice;
        }

        /// <summary>
        /// Rebuilds an open waypoint list for the changed route, then resends the current location
        /// so a fresh status is computed and shown.
        /// </summary>
        public void NotifyNaviRouteChanges()
        {
            if (lstPoints != null)
            {
                HideStations();
                ShowStations();
            }

            App.GpsListener.MyLocation.ResendCurrentLocation();
        }

        void LocationHelper_OnNewLocation(Coordinate newlocation)
        {
            App.NaviHelper.ActiveRoute.Navi.NewLocation(newlocation, _updateAction);
        }

        /// <summary>
        /// Only computes a status when the current location is valid.
        /// </summary>
        void InstallStatusUpdate()
        {
            if (App.GpsListener.MyLocation.IsOk)
            {
                App.NaviHelper.ActiveRoute.Navi.NewLocation(App.GpsListener.MyLocation.Location, _updateAction);
            }
        }

        void UpdateNavi(NaviStatus status)
        {
            // lost route autorecalc      
            if (App.NaviHelper.ActiveRoute.Navi.Status.IsBusy) return;

            // A status that no longer equals the route's current Navi.Status has been superseded,
            // so it is dropped rather than drawn over newer data.
            if (!status.Equals(App.NaviHelper.ActiveRoute.Navi.Status)) return;

            // Label, image and map changes are applied through BeginInvokeOnMainThread, so they
            // run on the UI thread.
            Device.BeginInvokeOnMainThread(() =>
                {
                    // When the route is lost, the status object itself is rewritten, with the red
                    // compass and blanked distance fields, before the common display code below
                    // runs.
                    if (status.LostRoute)
                    {
                        status.Symbol = eManeuver.CompassRed;

                        imgNavisym.Rotation = App.GpsListener.MyLocation.Location.Course;
                        status.NextInfo1 = AppResources.NaviMessRouteLost;
                        status.NextInfo2 = string.Empty;
                        status.NextInfo3 = string.Empty;
                        status.DestDistanceText = string.Empty;
                        status.DestArrivalText = string.Empty/* calculations relative to the wrong location  */;

                        // info
                        if (App.Settings.NaviAutoRecalc && status.ResultOk)
                        {
                            status.NextDirectionText = AppResources.NaviMessRecalc;
                            ReCalcRoute(false);
                        }
                        else
                        {
                            status.NextDirectionText = AppResources.NaviMessRouteNeedRecalc;
                        }
                        status.SpeechText = status.NextDirectionText;
                        // The open list shows waypoints of the lost route, so it is removed.
                        if (lstPoints != null)
                        {
                            gridInfo2.Children.Remove(lstPoints);
                            lstPoints = null;
                        }
                    }

                    // SayitNow is cleared after speaking so only this one announcement interrupts.
                    // When voice is off or navigation is not running, DontTalk is set for the
                    // following updates.
                    if (_settingSpeech && App.NaviHelper.IsNavigating)
                    {
                        App.HelperOS.Speak(status.SpeechText, status.SayitNow);
                        status.SayitNow = false;
                    }
                    else
                    {
                        status.DontTalk = true; // for next calls
                    }

                    if (_settingAutoZoom)
                    {
                        MapPage.SetAutoZoomAndCenterLocation(status.Autozoom);
                    }
                    txtInfo_1_1.Text = status.NextInfo1;
                    txtInfo_1_2.Text = status.NextInfo2;
                    txtInfo_1_3.Text = status.NextInfo3;

                    txtInfo_2_1.Text = status.NextDirectionText;
                    // The bottom line stays empty when there is no distance, so an arrival text is
                    // never shown on its own.
                    txtInfo_2_2.Text = string.IsNullOrEmpty(status.DestDistanceText)
                        ? ""
                        : status.DestDistanceText + " " + status.DestArrivalText;

                    // Empty labels are hidden so their grid rows collapse.
                    txtInfo_2_1.IsVisible = !string.IsNullOrEmpty(txtInfo_2_1.Text);
                    txtInfo_2_2.IsVisible = !string.IsNullOrEmpty(txtInfo_2_2.Text);

                    if (_imgNavisymTag != (int)status.Symbol)
                    {
                        _imgNavisymTag = (int)status.Symbol;
                        var symname = ManeuverSymbols.GetSymbol(status.Symbol);
                        imgNavisym.Source = HelperXF.IconFileName("navi/" + symname);
                    }
                    imgNavisym.Rotation = status.SymbolRotation;

                    if (lstPoints != null) lstPoints.UpdateList(status);
                });
        }

        /// <summary>
        /// Reads the live settings rather than the cached _settingSpeech and speaks the current
        /// status text immediately.
        /// </summary>
        void RepeatSpeech()
        {
            if (App.Settings.NaviVoice && App.NaviHelper.IsNavigating)
            {
                App.HelperOS.Speak(App.NaviHelper.ActiveRoute.Navi.Status.SpeechText, true);
            }
        }

        /// <summary>
        /// Sets IsBusy before awaiting Goto so that UpdateNavi, GoBack and further recalcs bail out
        /// meanwhile. Here IsBusy is only cleared again when the user was offered options and the
        /// result is Unchanged.
        /// </summary>
        async void ReCalcRoute(bool choose_options)
        {
            if (!App.NaviHelper.ActiveRoute.Navi.Status.IsBusy)
            {
                App.NaviHelper.ActiveRoute.Navi.Status.IsBusy = true;

                var result = await NaviStarter.Goto(App.NaviHelper.ActiveRoute.GetRecalcRoute(), choose_options, true);
                if (choose_options && result == eMarkInfoResult.Unchanged) App.NaviHelper.ActiveRoute.Navi.Status.IsBusy = false;
            }
        }



        /// <summary>
        /// Builds the menu from the current state. While navigating, Stop is the destructive button
        /// and the list entry toggles between show and hide. Without navigation but with an online
        /// track, only the go-back-on-tracklog entry is offered. With neither, no menu is shown.
        /// </summary>
        async void NaviPopup()
        {

            List<string> action_list = new List<string>();

            string backup = null;
            if (App.NaviHelper.IsNavigating)
            {
                backup = AppResources.NaviStop;
                action_list.Add(AppResources.NaviRecalc);
                action_list.Add((lstPoints == null) ? AppResources.NaviList : AppResources.NaviListHide);
                action_list.Add(AppResources.NaviGoBack);
                if (App.NaviHelper.ActiveRoute.Profile.IsRoadbook)
                {
                    action_list.Add(AppResources.NaviAdjustRbDist);
                }
            }
            else if (App.AllMyData.GpsOnlineLogs.GetOnlineTrack(null, false) != null)
            {
                action_list.Add(AppResources.NaviGoBack + " on my active Tracklog");
            }
            else
            {
                return; // no route 
            }
            var action = await HelperXF.CurrentPage.DisplayActionSheet(
                null,
                 AppResources.DialogCancel,
                backup,
                action_list.ToArray());


            // The chosen entry is identified by comparing the returned string with the localized
            // labels.
            if (action == AppResources.NaviRecalc)
            {
                ReCalcRoute(true);
            }
            else if (action == AppResources.NaviAdjustRbDist)
            {
                // The roadbook distance is shown in km to two decimals: 12345 m becomes 12.35. If
                // the user enters 13, 13000 m is stored and the label shows "13.00 km"; an
                // unchanged value writes nothing.
                double d0 = Math.Round(App.NaviHelper.ActiveRoute.Navi.Status.DistanceTravelledRoadbookMeter / 1000.0, 2);
                double d1 = await AskInputPage.EnterValue(AppResources.NaviAdjustRbDist, AppResources.NaviAdjustRbMessage, d0);
                if (d1 != d0)
                {
                    App.NaviHelper.ActiveRoute.Navi.Status.DistanceTravelledRoadbookMeter = d1 * 1000f;
                    txtInfo_1_3.Text = d1.ToString("0.00 km");
                }
            }
            else if (action == AppResources.NaviSkipRwp)
            {
                HelperXF.Todo(action);
            }
            else if (action == AppResources.NaviList)
            {
                ShowStations();
            }
            else if (action == AppResources.NaviListHide)
            {
                HideStations();
            }
            else if (action == AppResources.NaviGoBack || action == AppResources.NaviGoBack + " on my active Tracklog")
            {
                GoBack();
            }
            else if (action == AppResources.NaviStop)
            {
                // After confirmation, any running recalc is cancelled, the list and the route mark
                // are removed and the active route is cleared before the info display is
                // refreshed.
                var okStop = await HelperXF.CurrentPage.DisplayAlert("", AppResources.NaviStop, AppResources.DialogYes, AppResources.DialogCancel);
                if (okStop)
                {
                    NaviStarter.CancelRunningRecalc();
                    HideStations();
                    MapPage.RemoveMark(App.NaviHelper.ActiveRoute);
                    App.NaviHelper.ActiveRoute = null;

                    _naviWasStopped = true;
                    MapPage.SetInfoVisible();
                    InstallStatusUpdate();
                }
            }
            else
            {
                // Cancel and any other answer resend the location, which refreshes the display.
                App.GpsListener.MyLocation.ResendCurrentLocation();
            }
        }

        /// <summary>
        /// Centers the map on the tapped waypoint.
        /// </summary>
        void LstPoints_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (lstPoints.SelectedItem != null)
            {
                RouteWaypoint wp = lstPoints.SelectedItem as RouteWaypoint;
                if (wp != null)
                {
                    MapPage.SetCursorAndCenter(wp.Coordinate, false);
                }
            }
        }

        void HideStations()
        {
            if (lstPoints != null)
            {
                gridInfo2.Children.Remove(lstPoints);
                lstPoints = null;
            }
        }

        /// <summary>
        /// Adds the list into row 3 of gridInfo2 with a height of at most 280 or a third of the
        /// page height: a 600-high page gives 200, and a 1200-high page gives 280.
        /// </summary>
        private void ShowStations()
        {
            if (lstPoints == null)
            {
                lstPoints = new RouteWpsListView(App.NaviHelper.ActiveRoute);
                lstPoints.ItemTapped += LstPoints_ItemTapped;
                gridInfo2.Children.Add((View)lstPoints, 0, 3);
                lstPoints.HeightRequest = Math.Min(280, HelperXF.CurrentPage.Height / 3);
                lstPoints.Show();
            }
        }

        /// <summary>
        /// Creates a route back: from the active route while navigating, or as a straight line
        /// along the active online tracklog otherwise. It is refused while busy or when the active
        /// route is already a back route.
        /// </summary>
        async void GoBack()
        {
            if (App.NaviHelper.ActiveRoute.Navi.Status.IsBusy) return;

            if (HelperX.IsFlagSet(App.NaviHelper.ActiveRoute.Mark.Flags, FlagGotoBack))
            {
                HelperXF.ShowToast(AppResources.NaviBackAlready);
                return;
            }

            RouteEx routeback = null;

            if (App.NaviHelper.IsNavigating)
            {
                routeback = App.NaviHelper.ActiveRoute.GetBackRoute(false);
            }
            else if (App.AllMyData.GpsOnlineLogs.GetOnlineTrack(null, false) != null)
            {
                var routeex = new RouteEx(App.AllMyData.GpsOnlineLogs.GetOnlineTrack(null, false), App.AllMyData.GpsOnlineLogs, 0);
                routeback = routeex.GetBackRoute(justStraight: true);
                routeback.Destination = AppResources.NaviTrackBack;
            }

            // currently close? (regardles of destination, some points may be before)
            if (routeback.RWPs.Count == 0 || Calculations.CalcDistanceMeter(routeback.RWPs.Last().Coordinate, App.GpsListener.MyLocation.Location) < 100)
            {
                HelperXF.ShowToast(AppResources.NaviBackStillAtStart);
                return;
            }

            var okBack = await HelperXF.CurrentPage.DisplayAlert("", routeback.Destination + "?", AppResources.DialogYes, AppResources.DialogCancel);
            if (okBack)
            {
                // mark this route as "Back". Otherwise we'll have an endless loop here
                routeback.Mark.Flags |= FlagGotoBack;

                var result = await NaviStarter.Goto(routeback, true, false);
            }
        }

    }
}
