/*
 * Fetches and lists a weather forecast, today or five days ahead, for either the device's location
 * or the map cursor. InitView builds a mode picker, a refresh button with a busy spinner and
 * message label, and a ListView whose rows are WeatherListviewItem cells. Changing the mode stores
 * it in App.Settings and, like the button, calls UpdateWeather. UpdateWeather resolves a
 * coordinate, awaits OpenWeathermapOrg.GetWeather and binds the returned forecasts. ShowMessage
 * reports progress and errors on the main thread and starts or stops the spinner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using LanraVia;
using LanraVia.Localization;
using LanraVia.Geo;
using static LanraVia.WeatherOnline;
using LanraVia.Db;

using BraroTec.Helper;
using BraroTec.Db;



namespace BraroTec.GPS
{
    /// <summary>
    /// One list row: the bound item's ImageUrl becomes an icon through UriIconValueConverter, and
    /// its Full text wraps beside it.
    /// </summary>
    class WeatherListviewItem : ViewCell
    {
        public WeatherListviewItem()
        {
            Label lblFull = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = Styles.QvmTextNormalStyle
            };
            lblFull.SetBinding(Label.TextProperty, "Full");

            // icon from URI
            Image imgUri = new Image { VerticalOptions = LayoutOptions.Center, WidthRequest = 55, HeightRequest = 55 };
            imgUri.SetBinding(Image.SourceProperty, new Binding { Path = "ImageUrl", Converter = new UriIconValueConverter() });

            // Two columns: an auto column sized to the 55-unit icon, and a star column that takes
            // the remaining width for the text.
            Grid grid = new Grid { Padding = 5, ColumnSpacing = 10 };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            grid.Children.Add(imgUri, 0, 0);
            grid.Children.Add(lblFull, 1, 0);

            View = grid;
        }
    }




    public class WeatherControl : ContentPage, ITabbedPageControl
    {
        Page _page;

        ActivityIndicatorEx _busyIndicator;

        public WeatherControl()
        {

            this.Title = AppResources.TextWeather;
            this.Icon = (FileImageSource)HelperXF.IconFileName("wetter");
        }

        public void InitView()
        {
            if (Content == null)
            {
                StackLayout sl = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 12 };

                int lbl = 90;
                int wid = 0;
                pickWhen = new OptionPicker<eMode>(AppResources.Weather1, lbl, wid);
                pickWhen.ValueLabels = new List<string> { AppResources.Weather2, AppResources.Weather4, AppResources.Weather3, AppResources.Weather5 };
                pickWhen.Values = new List<eMode> { eMode.Today_at_my_location, eMode.Five_days_at_my_location, eMode.Today_at_mapcursor, eMode.Five_days_at_mapcorsor };

                // The picker opens on the mode last stored in settings, so the page returns to the
                // previous choice.
                pickWhen.SelectedItem = App.Settings.WeatherMode;
                pickWhen.OnNewValue += (eMode v) => { 
                    // The setting must be written before UpdateWeather runs, because UpdateWeather
                    // reads the mode from App.Settings, not from the picker.
                    App.Settings.WeatherMode = pickWhen.SelectedItem;
                    UpdateWeather();
                };
                sl.Children.Add(pickWhen);

                btnRefresh = new Button() { Text = AppResources.TextRefreshWeather, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Center };
                btnRefresh.Clicked += (s, e) => { UpdateWeather(); };

                lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent, Text = "", HorizontalOptions = LayoutOptions.EndAndExpand, VerticalOptions = LayoutOptions.Center };
                _busyIndicator = new ActivityIndicatorEx();

                StackLayout sl2 = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 10 };
                sl2.Children.Add(btnRefresh);
                sl2.Children.Add(_busyIndicator);
                sl2.Children.Add(lblMessage);
                sl.Children.Add(sl2);

                lstWeather = new ListView();
                lstWeather.VerticalOptions = LayoutOptions.FillAndExpand;
                lstWeather.ItemTemplate = new DataTemplate(typeof(WeatherListviewItem));
                lstWeather.HasUnevenRows = true;
                // Clearing the selection at once keeps tapped rows from staying highlighted.
                lstWeather.ItemSelected += (s, e) => { lstWeather.SelectedItem = null; };


                sl.Children.Add(lstWeather);

                this.Content = sl;
                // Called last, after lstWeather, lblMessage and _busyIndicator exist, since
                // UpdateWeather and ShowMessage use them.
                UpdateWeather();
            }
        }

        /// <summary>
        /// As async void, callers such as the refresh button do not wait for it, and each call
        /// starts its own request.
        /// </summary>
        async void UpdateWeather()
        {
            Coordinate coo = new Coordinate();
            eMode place = App.Settings.WeatherMode;
            // Both map cursor modes use the cursor; without it, the set-cursor message is shown
            // and no request is made.
            if (place == eMode.Five_days_at_mapcorsor || place == eMode.Today_at_mapcursor)
            {
                if (App.Settings.CursorLocation.IsOk)
                    coo = App.Settings.CursorLocation;
                else
                    ShowMessage(AppResources.MessageSetCursor, eReportStatus.Done);
            }
            else if (place == eMode.Five_days_at_my_location || place == eMode.Today_at_my_location)
            {
                if (App.GpsListener.MyLocation.IsOk)
                    coo = App.GpsListener.MyLocation.Location;
                else
                {
                    // Without a current fix the last stored location is used; the no-position
                    // message appears only if that is also unusable.
                    coo = App.Settings.MyLastLocation;
                    if (coo.IsOk == false)
                        ShowMessage(AppResources.TextNoGpsPosition, eReportStatus.Done);
                }
            }

            if (coo.IsOk)
            {
                ShowMessage("requesting weather", eReportStatus.Busy);
                // The list is emptied before the await, so old forecasts are not shown while the
                // new request runs.
                lstWeather.ItemsSource = null;
                var wev = await OpenWeathermapOrg.GetWeather(coo, place);
                // An empty error string means success; otherwise the error text is shown with
                // Error status, which also stops the spinner.
                if (string.IsNullOrEmpty(wev.error))
                {
                    lstWeather.ItemsSource = wev.forecasts;
                    ShowMessage(Coordinatesystems.ToStringCoo(coo), eReportStatus.Done);
                }
                else
                    ShowMessage(wev.error, eReportStatus.Error);
            }
        }

        bool ShowMessage(string message, eReportStatus status)
        {
            // Controls are changed on the main thread; Busy starts the spinner and appends three
            // dots, e.g. "requesting weather...", and any other status stops it.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (status == eReportStatus.Busy)
                {
                    _busyIndicator.SetRunning(true);
                    message += "...";
                }
                else
                {
                    _busyIndicator.SetRunning(false);
                }

                lblMessage.Text = message;
            });

            return true;
        }


        Label lblMessage;
        ListView lstWeather;
        Button btnRefresh;
        OptionPicker<eMode> pickWhen = null;



        #region -------------- ITabbedPageControl ----------------

        public void Show()
        {
        }

        public void Help()
        {
        }

        public IMarkEx Markex { get; set; }

        /// <summary>
        /// Save does no work and reports success; DoCommand handles no command and returns false.
        /// </summary>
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
        #endregion
    }
}
