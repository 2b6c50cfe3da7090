/*
 * Shows the live GPS reading, lets the user switch GPS on or off, and uploads the current position
 * through the location share client. OnAppearing builds the view once, then hooks three location
 * events and the switch. OnDisappearing removes those same handlers, so each appearance holds a
 * single subscription to each. Every event ends in Show, which reads App.Settings and
 * App.GpsListener and writes all labels inside one main-thread callback. The share button posts
 * the position, and a new record id returned in the callback is stored in settings for the next
 * upload.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

using LanraVia;
using LanraVia.Geo;
using LanraVia.Db;
using LanraVia.Live.Azure;
using BraroTec.Helper;

namespace BraroTec.GPS
{
    public class GpsControl : ContentPage, ITabbedPageControl
    {
        Label txtGpsSat;
        Label txtGpsStatus;
        Label txtGpsTime;
        Label txtGpsLocation;
        Label txtGpsSpeed;
        Label txtGpsCourse;
        Label txtGpsAltitude;
        Label txtGpsAccuracy;
        /// <summary>
        /// Shows the last share status; both Show and ShowMessage write it, so a message from the
        /// share button is replaced at the next Show.
        /// </summary>
        Label txtGpsReport;
        Switch tswGPS;
        /// <summary>
        /// Show enables it only while MyLocation.IsOk holds.
        /// </summary>
        Button btnGpsShare;

        Page _page;


        public GpsControl()
        {
            Title = "GPS";
            Icon = (FileImageSource)HelperXF.IconFileName("gps");
        }

        /// <summary>
        /// Handlers are attached on every appearance and detached in OnDisappearing; without that
        /// pairing, handlers would stack up on repeated appearances or keep updating a hidden page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // InitView has to run before the Toggled subscription below, because tswGPS is created
            // there.
            InitView();
            _page = Parent.Parent as Page;

            App.GpsListener.MyLocation.OnNewLocation += LocationHelper_OnNewLocation;
            App.GpsListener.MyLocation.OnNewStatus += LocationHelper_OnNewStatus;
            App.GpsListener.MyLocation.OnLocationShared += LocationHelper_OnLocationShared;

            // The switch already got its initial state from GpsListener.GpsActive in InitView, and
            // the handler is attached only afterwards, so building the view does not call
            // SetGpsActive.
            tswGPS.Toggled += tswGPS_Toggled;
            // Refreshes at once, so values from before the page was hidden do not remain until the
            // next event.
            Show();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            App.GpsListener.MyLocation.OnNewLocation -= LocationHelper_OnNewLocation;
            App.GpsListener.MyLocation.OnNewStatus -= LocationHelper_OnNewStatus;
            App.GpsListener.MyLocation.OnLocationShared -= LocationHelper_OnLocationShared;

            tswGPS.Toggled -= tswGPS_Toggled;
        }

        public void InitView()
        {
            // Built only once; later appearances reuse the grid and the stored control references.
            if (Content == null)
            {
                // Column 0 holds captions at their natural width and column 1 takes the rest for
                // values. Rows 0 to 7 are caption/value pairs, row 8 holds the share status, row 9
                // the button spanning both columns, and row 10 the satellite line.
                Grid grid = new Grid
                {
                    Padding = 10,

                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = GridLength.Auto},
                        new ColumnDefinition {Width = GridLength.Star},
                    },

                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto},  
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }, 
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },  
                        new RowDefinition { Height = GridLength.Auto }, 
                        new RowDefinition { Height = GridLength.Auto }, 
                        new RowDefinition { Height = GridLength.Auto }, 
                    },

                    Children =
                    {
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.AppBarGpsActivate + ":         ", VerticalOptions = LayoutOptions.Center  },
                            0, 0
                        },
                        {   tswGPS = new Switch { IsToggled=App.GpsListener.GpsActive },
                            1, 0
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = "GPS-Status"  },
                            0, 1
                        },
                        {
                            txtGpsStatus = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 1
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ParameterTime  },
                            0, 2
                        },
                        {
                            txtGpsTime = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 2
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.TextCoordinate  },
                            0, 3
                        },
                        {
                            txtGpsLocation = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 3
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ParameterSpeed  },
                            0, 4
                        },
                        {
                            txtGpsSpeed = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 4
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ParameterCourse  },
                            0, 5
                        },
                        {
                            txtGpsCourse = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 5
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ParameterAlt  },
                            0, 6
                        },
                        {
                            txtGpsAltitude = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 6
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = "Accuracy h"  },
                            0, 7
                        },
                        {
                            txtGpsAccuracy = new Label {Style = Styles.QvmTextNormalStyle, Text = "-"},
                            1, 7
                        },
                        {
                            txtGpsReport = new Label { Style = Styles.QvmTextLabelStyleAccent, Text = "-"},
                            1, 8
                        },
                        {
                            new Label  { Style = Styles.QvmTextLabelStyle, Text = "Last upload of\nmy location" },
                            0, 8
                        },
                        {
                            btnGpsShare = new Button { Text = LanraVia.Localization.AppResources.ShareNow, HorizontalOptions = LayoutOptions.Start },
                            0,2,9,10
                        },
                    }
                };

                btnGpsShare.Clicked += btnShareNow_Clicked;

                // Created outside the platform check so that Show can assign its text on iOS too,
                // where the label is never added to the grid.
                txtGpsSat = new Label {Style = Styles.QvmTextLabelStyle, Text = "-"};

                if (Device.OS != TargetPlatform.iOS)
                {
                   grid.Children.Add(txtGpsSat, 1, 10);
                   grid.Children.Add(new Label { Style=Styles.QvmTextLabelStyle, Text="Satellites"}, 0, 10);
                }

                // The grid sits in a ScrollView so all rows stay reachable on short screens.
                Content = new ScrollView { Content = grid };
            }
        }

        async void btnShareNow_Clicked(object sender, EventArgs e)
        {
            // Without a connection no share is attempted and the error text goes to the report
            // label.
            if (!App.HelperOS.IsConnectedInternet(false))
            {
                ShowMessage(LanraVia.Localization.AppResources.TextNoInternet, eReportStatus.Error);
                return;
            }

            // Runs when the share client reports back. A returned NewRecordId replaces the stored
            // ShareMyUID, which the next ShareMyLocation call passes as its first argument. The
            // report label then shows the client's last status followed by that id.
            Action<AzureResult> CheckResult = (AzureResult result) => 
            { 
                    if (result.NewRecordId != null)
                    {
                        App.Settings.ShareMyUID = result.NewRecordId;
                    }
                ShowMessage(App.GpsListener.MyLocation.ShareClient.LastResult.Status + "\n" + App.Settings.ShareMyUID, eReportStatus.Info); 
            };

            string keys = App.Settings.SharedKeys;
            // Sends the stored id, the current location, ShareMyID, the shared keys and the share
            // message; the outcome is handled in CheckResult.
            await App.GpsListener.MyLocation.ShareClient.ShareMyLocation(App.Settings.ShareMyUID, App.GpsListener.MyLocation.Location, App.Settings.ShareMyID, keys, CheckResult, App.Settings.ShareMessage);

        }

        /// <summary>
        /// Writes through the UI thread so callers need not be on it; status is ignored and the
        /// result is always true.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                txtGpsReport.Text=message;
            });
            return true;
        }

        /// <summary>
        /// All three location handlers simply redraw the whole page through Show; their arguments
        /// are not used.
        /// </summary>
        void LocationHelper_OnNewStatus(CurrentLocation.eStatus newstatus)
        {
            Show();
        }

        void LocationHelper_OnNewLocation(Coordinate newlocation)
        {
            Show();
        }

        private void LocationHelper_OnLocationShared()
        {
            Show();
        }

        /// <summary>
        /// The setting is stored before SetGpsActive is awaited, and Show runs only afterwards,
        /// because Show builds the status text from App.Settings.GpsActive.
        /// </summary>
        private async void tswGPS_Toggled(object sender, ToggledEventArgs e)
        {
            App.Settings.GpsActive = e.Value;
            await App.GpsListener.SetGpsActive(e.Value);
            Show();
        }


        public void Show()
        {
            // All reads and label writes happen inside one main-thread callback, so Show can be
            // called from any handler.
            Device.BeginInvokeOnMainThread(() =>
            {

                // Permission is checked first, then the GPS setting. No permission gives
                // TextNotPermitted, permission with GPS off gives TextGpsIsOff, and otherwise the
                // status enum name is shown.
                txtGpsStatus.Text = (App.Settings.AllowLocation ? (App.Settings.GpsActive ? App.GpsListener.MyLocation.Status.ToString() : LanraVia.Localization.AppResources.TextGpsIsOff) :
                    LanraVia.Localization.AppResources.TextNotPermitted);

                // A null status shows as an empty label and replaces any message ShowMessage wrote
                // earlier.
                txtGpsReport.Text = (App.GpsListener.MyLocation.ShareClient.LastResult.Status ?? "");

                if (App.GpsListener.MyLocation.IsOk)
                {
                    Coordinate location = App.GpsListener.MyLocation.Location;
                    // The fix time is converted to the device's local time before formatting.
                    txtGpsTime.Text = location.Datetime.ToLocalTime().ToString();
                    txtGpsLocation.Text = Coordinatesystems.ToStringCoo(location);
                    txtGpsSpeed.Text = Units.ToStringSpeed(location.Speed, false, false);
                    txtGpsCourse.Text = Units.ToStringCourse(location.Course);
                    txtGpsAltitude.Text = Units.ToStringAlt(location.Altitude, false);
                    // The custom format rounds to whole metres and appends a literal m, e.g. 4.6
                    // becomes "5m".
                    txtGpsAccuracy.Text = location.More.HorizontalAccuracy.ToString("0m");
                    // The satellite text is written even on iOS, where the label is not in the
                    // grid.
                    txtGpsSat.Text = App.GpsListener.SatStatus;
                    btnGpsShare.IsEnabled = true;
                }
                else
                {
                    // Without a valid fix every reading resets to a dash and sharing is disabled,
                    // so values from an earlier fix do not stay visible.
                    txtGpsTime.Text = "-";
                    txtGpsSat.Text = "-";
                    txtGpsLocation.Text = "-";
                    txtGpsSpeed.Text = "-";
                    txtGpsCourse.Text = "-";
                    txtGpsAltitude.Text = "-";
                    txtGpsAccuracy.Text = "-";
                    btnGpsShare.IsEnabled = false;

                }
            });
        }

        /// <summary>
        /// Help does nothing, Save returns true and DoCommand returns false for every command.
        /// </summary>
        public void Help()
        {
        }

        public IMarkEx Markex
        {
            get;
            set;
        }

        public async Task<bool> Save()
        {
            return true;
        }

        bool Dirty
        {
            get;
            set;
        }

        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
    }
}
