/*
 * Builds the start screen: a grid of buttons that open the app's other pages, with three small
 * status labels laid over some of those buttons. Both a portrait grid and a landscape grid are
 * defined up front. OnSizeAllocated watches the orientation and moves the same controls into
 * whichever grid fits, making that grid the page content. Which download buttons exist depends on
 * PlatformDependant.IsEasyRoutes, and both the constructor and the layout methods branch on that
 * same flag. The status texts come from App.Settings each time the page appears.
 */
using LanraVia;
using Localization = LanraVia.Localization;
using System;
using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;

namespace BraroTec
{
    public class MainPage : ContentPage
    {
        /// <summary>
        /// These labels show GPS/tracklog state, the active database and location sharing.
        /// UpdateStatus replaces the constructor's placeholder texts.
        /// </summary>
        Label txtStatusGps, lblDatabaseState, lblLiveState;
        Image imgBack;
        /// <summary>
        /// Only one grid is the page content at a time; the controls are moved between them rather
        /// than duplicated.
        /// </summary>
        Grid grdLandscape, grdPortrait;
        /// <summary>
        /// The download-maps and download-tours pair is created only when IsEasyRoutes is set, and
        /// the downloads and home pair only when it is not; the other pair stays null, so layout
        /// code must check the same flag before using them.
        /// </summary>
        Button btnMap, btnFind, btnDb, btnLive, btnHelp, btnGps, btnDownloadMaps, btnDownloadTours, btnDownloads, btnHome;
        ToolbarItem mnuMainOptions;

        public MainPage()
        {
            Title = "Start";
            BackgroundColor = Color.FromHex(PlatformDependant.BackcolorHex);

            // Moves each status label 2 units right and 2 units up, so it sits just inside the
            // bottom-left corner of the button cell it overlays.
            int Offset = 2;

            Style butStyle = PlatformDependant.IsUWPMobile ? Styles.QvmButtonMainPageBlack : Styles.QvmButtonMainPage;

            // Portrait layout has 2 columns and 5 rows. Row 0 gets 1.5 of 5.5 stars (about 27% of
            // the height) and holds no buttons, leaving the top of the background image clear.
            grdPortrait = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 10,
                RowSpacing = 10,
                Padding = 12,
                RowDefinitions =
                {
                    new RowDefinition { Height =  new GridLength(1.5, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };

            // Landscape layout has 4 columns and 3 rows. Row 0 gets 0.7 of 2.7 stars (about 26%)
            // and likewise holds no buttons.
            grdLandscape = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 10,
                RowSpacing = 10,
                Padding = 12,
                RowDefinitions =
                {
                    new RowDefinition { Height =  new GridLength(0.7, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height =  new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Its source is set per orientation in SetPortrait and SetLandscape, and it is never
            // shown on Android.
            imgBack = new Image { VerticalOptions = LayoutOptions.Start, Aspect = Aspect.AspectFit };

            btnMap = new Button { Text = Localization.AppResources.MapPageTitle, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("maps") };
            // The map opens through MapPage's static ShowMapWindow instead of a push on this
            // page's navigation stack.
            btnMap.Clicked += (s, e) => Maps.MapPage.ShowMapWindow();

            btnGps = new Button { Text = "GPS", Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("gps") };
            btnGps.Clicked += async (s, e) => await Navigation.PushAsync(GPS.GpsPage.Create(), App.Animate);

            btnFind = new Button { Text = Localization.AppResources.TextFind, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("find") };
            btnFind.Clicked += async (s, e) => await Navigation.PushAsync(Find.FindPage.Instance(), App.Animate);

            btnDb = new Button { Text = Localization.AppResources.DatabaseText, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("db") };
            btnDb.Clicked += async (s, e) => await Navigation.PushAsync(Db.DatabasePage.Instance(), App.Animate);

            btnLive = new Button { Text = Localization.AppResources.LivePageTitle, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("live") };
            btnLive.Clicked += async (s, e) => await Navigation.PushAsync(Live.LivePage.Instance(), App.Animate);

            btnHelp = new Button { Text = Localization.AppResources.HelpPageTitle, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("help") };
            btnHelp.Clicked += async (s, e) => await HelperXF.Help(Localization.AppResources.HelpPageTitle, Localization.AppResources.TextWikiBrowser, "start");

            if (PlatformDependant.IsEasyRoutes)
            {
                btnDownloadMaps = new Button { Text = "Download " + Localization.AppResources.TextDbMaps, Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("mapsdownload") };
                btnDownloadMaps.Clicked += async (s, e) => await Navigation.PushAsync(Find.DownloadMapsPage.Instance(), App.Animate);

                btnDownloadTours = new Button { Text = "Download POIs/Tours", Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("poitours") };
                btnDownloadTours.Clicked += async (s, e) => await Navigation.PushAsync(Find.DownloadToursPage.Instance(), App.Animate);
            }
            else
            {
                btnDownloads = new Button { Text = "Downloads", Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("download") };
                btnDownloads.Clicked += async (s, e) =>
                {
                    // The action sheet returns the text of the chosen entry, so the comparisons
                    // below must use exactly the strings passed here; Cancel or a dismissal
                    // matches neither branch and does nothing.
                    var selected = await DisplayActionSheet("Download", Localization.AppResources.DialogCancel, null, new[] { "Download POIs/Tours", "Download " + Localization.AppResources.TextDbMaps });
                    if (selected == "Download POIs/Tours")
                    {
                        await Navigation.PushAsync(Find.DownloadToursPage.Instance(), App.Animate);
                    }
                    else if (selected == "Download " + Localization.AppResources.TextDbMaps)
                    {
                        await Navigation.PushAsync(Find.DownloadMapsPage.Instance(), App.Animate);
                    }
                };

                btnHome = new Button { Text = "Home", Style = butStyle, Image = (FileImageSource)HelperXF.IconFileName("home") };
                btnHome.Clicked += async (s, e) =>
                {
                    await Navigation.PushAsync(Navi.HomePage.Instance(), App.Animate);
                };
            }

            // Placeholder texts only, overwritten by UpdateStatus before the page is shown.
            txtStatusGps = new Label() { Text = "Off - Off", TextColor = Styles.AccentColor, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, TranslationX = Offset, TranslationY = -Offset, FontSize = 12 };
            lblDatabaseState = new Label() { Text = "My Data", TextColor = Styles.AccentColor, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, TranslationX = Offset, TranslationY = -Offset, FontSize = 12 };
            lblLiveState = new Label() { Text = "Off 1 min", TextColor = Color.Black, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, TranslationX = Offset, TranslationY = -Offset, FontSize = 12 };

            mnuMainOptions = new ToolbarItem() { Text = "Menu", Icon = (FileImageSource)HelperXF.IconFileName("more") };
            mnuMainOptions.Clicked += mnuMainOptions_Clicked;
            ToolbarItems.Add(mnuMainOptions);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, so changes made on another page, such as the settings
            // page, show up on return.
            UpdateStatus();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press on Windows, so closing the app is left to
            // AskExit instead of the default handling.
            if (Device.OS == TargetPlatform.Windows)
            {
                // When start-window is visible and back-button is pressed again (twice -> app can close, but maybe wanted to pop current navilist)
                App.HelperOS.AskExit();
                return true;
            }

            return base.OnBackButtonPressed();
        }

        void UpdateStatus()
        {
            lblDatabaseState.Text = System.IO.Path.GetFileNameWithoutExtension(App.Settings.ActiveDatabaseName);
            // Shows the sharing state plus the interval in minutes, for example 300 seconds gives
            // "On 5 min" when sharing is on.
            lblLiveState.Text = (App.Settings.ShareMyLocation ? Localization.AppResources.TextOn : Localization.AppResources.TextOff) + string.Format(" {0} min", App.Settings.ShareIntervallSeconds / 60);
            // GPS counts as on only when both GpsActive and AllowLocation are set; the part after
            // the dash is the tracklog state. For example, GPS active without location permission
            // and tracklog on gives "Off - On".
            txtStatusGps.Text = ((App.Settings.GpsActive && App.Settings.AllowLocation) ? Localization.AppResources.TextOn : Localization.AppResources.TextOff) + " - " + (App.Settings.TracklogActive ? Localization.AppResources.TextOn : Localization.AppResources.TextOff);
        }

        async void mnuMainOptions_Clicked(object sender, EventArgs e)
        {
            // Held in one constant because the same text serves both as the menu entry and as the
            // value the result is compared with.
            const string feedback = "Feedback QVM-Forum";

            var menuitems = new List<string>();
            menuitems.Add(Localization.AppResources.MainSettingsPageTitle);
            menuitems.Add("Info");
            menuitems.Add(feedback);
            // The privacy entry is offered only on Windows.
            if (PlatformDependant.OS_Platform == PlatformDependant.OS.Windows) menuitems.Add(Localization.AppResources.AllowPrivacy);

            var selected = await DisplayActionSheet("Main Menu", Localization.AppResources.DialogCancel, null, menuitems.ToArray());
            if (selected == Localization.AppResources.MainSettingsPageTitle) await Navigation.PushAsync(new MainSettingsPage());
            else if (selected == Localization.AppResources.AllowPrivacy) HelperXF.Message(Localization.AppResources.AllowLocationQuestion, Localization.AppResources.AllowPrivacy);
            else if (selected == feedback) Device.OpenUri(new Uri(Device.OnPlatform("http://forum.navapp.example/mobile-app-ios.html", "http://forum.navapp.example/mobile-app-android.html", "http://forum.navapp.example/mobile-app-windows-phone.html")));
            else if (selected == "Info")
            {
                var asm = typeof(MainPage).GetTypeInfo().Assembly;

                // The embedded resource name is the assembly's root namespace plus the
                // platform-specific readme file name.
                var aboutContent = HelperX.ReadTextFromResource("BraroTec." + PlatformDependant.Readme, asm);
                var info = App.HelperOS.AssemblyVersions;
                // Builds the info text in place: the assembly versions, then the readme cut to 20
                // lines, then "...", then the storage details, joined with the given line breaks.
                HelperX.AddToString(ref info, Environment.NewLine + Environment.NewLine, HelperX.TruncMaxLines(aboutContent, 20));
                HelperX.AddToString(ref info, Environment.NewLine, "...");
                HelperX.AddToString(ref info, Environment.NewLine + Environment.NewLine, App.HelperOS.StorageInfo);
                // The combined text is used as a format string, so {0} anywhere in it becomes the
                // application title, and any other braces are parsed as format items too.
                HelperXF.Message(string.Format(info, PlatformDependant.ApplicationTitle), "Info");
            }
        }

        /// <summary>
        /// Null until the first size allocation, so the first call always builds a layout.
        /// </summary>
        bool? _orientationPortrait;
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            bool orientationPortrait = (height > width);
            // OnSizeAllocated fires often, so the grid is rebuilt only when the orientation flips.
            // For example, 400x700 is portrait; a square size counts as landscape because height
            // must be strictly greater.
            if (!_orientationPortrait.HasValue || _orientationPortrait.Value != orientationPortrait)
            {
                _orientationPortrait = orientationPortrait;

                if (_orientationPortrait.Value)
                {
                    SetPortrait();
                }
                else
                {
                    SetLandscape();
                }
            }
        }

        void SetPortrait()
        {
            // Both grids are cleared because a view can have only one parent, so each control must
            // leave the other grid before it is added here.
            grdLandscape.Children.Clear();
            grdPortrait.Children.Clear();

            if (Device.OS != TargetPlatform.Android)
            {
                imgBack.Source = (ImageSource)HelperXF.IconFileName(string.Format("images/{0}_main_portrait.jpg", PlatformDependant.FileSuffix));
                // Add(view, left, right, top, bottom) spans columns 0–1 and rows 0–4, the whole
                // grid. Being added first, the image draws behind the buttons.
                grdPortrait.Children.Add(imgBack, 0, 2, 0, 5);
            }
            // Add(view, column, row) places the buttons in pairs from row 1 down; row 0 stays free
            // for the image.
            grdPortrait.Children.Add(btnMap, 0, 1); grdPortrait.Children.Add(btnGps, 1, 1);
            grdPortrait.Children.Add(btnFind, 0, 2); grdPortrait.Children.Add(btnDb, 1, 2);
            grdPortrait.Children.Add(btnLive, 0, 3); grdPortrait.Children.Add(btnHelp, 1, 3);
            if (PlatformDependant.IsEasyRoutes)
            {
                grdPortrait.Children.Add(btnDownloadMaps, 0, 4); grdPortrait.Children.Add(btnDownloadTours, 1, 4);
            }
            else
            {
                grdPortrait.Children.Add(btnDownloads, 0, 4); grdPortrait.Children.Add(btnHome, 1, 4);
            }
            // The labels share cells with btnGps, btnDb and btnLive and are added after them, so
            // they draw on top of those buttons.
            grdPortrait.Children.Add(txtStatusGps, 1, 1);
            grdPortrait.Children.Add(lblDatabaseState, 1, 2);
            grdPortrait.Children.Add(lblLiveState, 0, 3);

            Content = grdPortrait;
        }

        void SetLandscape()
        {
            grdLandscape.Children.Clear();
            grdPortrait.Children.Clear();

            if (Device.OS != TargetPlatform.Android)
            {
                imgBack.Source = (ImageSource)HelperXF.IconFileName(string.Format("images/{0}_main_land.jpg", PlatformDependant.FileSuffix));
                // Spans all 4 columns and 3 rows behind the buttons.
                grdLandscape.Children.Add(imgBack, 0, 4, 0, 3);
            }
            // Each column holds a pair of buttons stacked in rows 1 and 2.
            grdLandscape.Children.Add(btnMap, 0, 1); grdLandscape.Children.Add(btnGps, 0, 2);
            grdLandscape.Children.Add(btnFind, 1, 1); grdLandscape.Children.Add(btnDb, 1, 2);
            grdLandscape.Children.Add(btnLive, 2, 1); grdLandscape.Children.Add(btnHelp, 2, 2);
            if (PlatformDependant.IsEasyRoutes)
            {
                grdLandscape.Children.Add(btnDownloadMaps, 3, 1); grdLandscape.Children.Add(btnDownloadTours, 3, 2);
            }
            else
            {
                grdLandscape.Children.Add(btnDownloads, 3, 1); grdLandscape.Children.Add(btnHome, 3, 2);
            }

            // The same overlay as in portrait: the labels sit over btnGps (0,2), btnDb (1,2) and
            // btnLive (2,1).
            grdLandscape.Children.Add(txtStatusGps, 0, 2);
            grdLandscape.Children.Add(lblDatabaseState, 1, 2);
            grdLandscape.Children.Add(lblLiveState, 2, 1);

            Content = grdLandscape;
        }
    }
}
