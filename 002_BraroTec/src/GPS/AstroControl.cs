/*
 * Computes and lists dawn, moon and sun rise/set results for one place, one date and one
 * whole-hour UTC offset. InitView builds the controls once and then runs UpdateAstro. After that,
 * every change of the place picker, the offset picker or the date reruns UpdateAstro. UpdateAstro
 * resolves a coordinate, asks SunMonnRiseSet.CalcAstro for three results and writes the coordinate
 * text into the message label.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Db;
using BraroTec.Helper;

namespace BraroTec.GPS
{
    public class AstroControl : ContentPage, ITabbedPageControl
    {
        /// <summary>
        /// Receives either a hint that no position is available or the formatted coordinate the
        /// list was computed for; it is written only through ShowMessage.
        /// </summary>
        Label lblMessage;

        ListView lstAstro;
        OptionPicker<int> pickWhere;
        OptionPicker<double> pickTZ;
        DatePicker dateAstro;


        /// <summary>
        /// Only title and icon are set here; pickers, date picker and list stay null until InitView
        /// builds them.
        /// </summary>
        public AstroControl()
        {
            Title = "Astro";
            Icon = (FileImageSource)HelperXF.IconFileName("astro");
        }

        public void InitView()
        {
            // Content is null only before the first call, so later calls keep the existing
            // controls and their selections.
            if (Content == null)
            {
                StackLayout sl = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 12 };

                int labelwidth = 70;
                int pickwidth = 220;

                pickWhere = new OptionPicker<int>(LanraVia.Localization.AppResources.TextLocation, labelwidth, pickwidth );
                pickWhere.ValueLabels = new System.Collections.Generic.List<string>() 
                {
                    LanraVia.Localization.AppResources.SaveWpCursor, 
                    LanraVia.Localization.AppResources.AppBarLocationButtonText, 
                };
                // Value 1 selects the stored cursor location and 2 the device position, matching
                // the two labels in order; UpdateAstro branches on these numbers.
                pickWhere.Values = new System.Collections.Generic.List<int>() { 1, 2 };
                // The default is set before the handler is attached, so setting it cannot start
                // UpdateAstro while pickTZ, dateAstro and lstAstro are still unassigned.
                pickWhere.SelectedItem = 2;
                pickWhere.OnNewValue += (v) => {UpdateAstro(); };

                sl.Children.Add(pickWhere);

                pickTZ = new OptionPicker<double>(LanraVia.Localization.AppResources.TextTimezone, labelwidth, pickwidth);
                System.Collections.Generic.List<string> tzlist = new System.Collections.Generic.List<string>
                    {"UTC -12","UTC -11","UTC -10","UTC -9","UTC -8","UTC -7","UTC -6","UTC -5","UTC -4","UTC -3","UTC -2","UTC -1",
                            "UTC","UTC +1","UTC +2","UTC +3","UTC +4","UTC +5","UTC +6","UTC +7","UTC +8","UTC +9","UTC +10","UTC +11","UTC +12","UTC +13"
                    };

                // Only the whole-hour part of the standard offset is kept: the cast truncates, so
                // +5:30 becomes 5, and BaseUtcOffset leaves daylight saving out.
                int mytimezone = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours;
                // Offsets -12 to +13 map to list indexes 0 to 25, e.g. +2 marks tzlist[14] as
                // local; any offset outside that range falls back to UTC without a local mark.
                if (mytimezone < -12 || mytimezone > 13)
                    mytimezone = 0;
                else
                    tzlist[12 + mytimezone] += " (local)";

                pickTZ.ValueLabels = tzlist;
                // Values line up index by index with tzlist, so each label yields its offset in
                // hours.
                pickTZ.Values = new System.Collections.Generic.List<double>() 
                    { -12,-11,-10,-9,-8,-7,-6,-5,-4,-3,-2,-1,0,1,2,3,4,5,6,7,8,9,10,11,12,13};
                // As with pickWhere, the selection is given as a value from Values, here the
                // offset in hours.
                pickTZ.SelectedItem = mytimezone;
                pickTZ.OnNewValue += (v) => { UpdateAstro(); };

                dateAstro = new DatePicker
                {
                    Date = DateTime.Today,
                    HorizontalOptions = LayoutOptions.Start,
                    WidthRequest = pickwidth
                };
                dateAstro.DateSelected += (s, e) => { UpdateAstro(); };

                StackLayout sls = new StackLayout { Orientation = StackOrientation.Horizontal };
                sls.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ParameterDate, WidthRequest = labelwidth });
                sls.Children.Add(dateAstro);
                sl.Children.Add(sls);
                sl.Children.Add(pickTZ);

                sl.Children.Add(lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent });

                sl.Children.Add(lstAstro = new ListView { VerticalOptions = LayoutOptions.FillAndExpand});
                lstAstro.ItemTemplate = new DataTemplate(typeof(WeatherListviewItem));

                // Clearing the selection at once keeps rows from staying highlighted, so the list
                // only displays results.
                lstAstro.ItemSelected += (s, e) => { ((ListView)s).SelectedItem = null; };
                lstAstro.HasUnevenRows = true;
                lstAstro.SeparatorVisibility = SeparatorVisibility.None;

                Content = sl;

                // Fills the list for the default place, today and the local offset once every
                // control exists.
                UpdateAstro();
            }
        }

        void UpdateAstro()
        {
            // The default Coordinate remains when no source yields a usable position; the IsOk
            // check below then skips the calculation and the list keeps whatever rows it already
            // shows.
            Coordinate position = new Coordinate();
            if (pickWhere.SelectedItem == 1)
            {
                if (App.Settings.CursorLocation.IsOk)
                    position = App.Settings.CursorLocation;
                else
                    ShowMessage(LanraVia.Localization.AppResources.MessageSetCursor, eReportStatus.Done);
            }
            else if (pickWhere.SelectedItem == 2)
            {
                if (App.GpsListener.MyLocation.IsOk)
                {
                    position = App.GpsListener.MyLocation.Location;
                }
                else 
                {
                    // Without a current GPS fix the last saved location is used, so results can
                    // still appear while GPS has no position.
                    position = App.Settings.MyLastLocation;
                    if (!position.IsOk)
                        ShowMessage(LanraVia.Localization.AppResources.TextNoGpsPosition, eReportStatus.Done);
                }
            }
            if (position.IsOk)
            {
                lstAstro.ItemsSource = null;
                System.Collections.Generic.List<SunMonnRiseSet.RiseSetResult> layer = new System.Collections.Generic.List<SunMonnRiseSet.RiseSetResult>();          
                double timezone = pickTZ.SelectedItem;

                // All three results use the same position, the selected date with its time part
                // dropped, and the selected offset; the list shows them in dawn, moon, sun order.
                layer.Add(SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Dawn, position.Latitude, position.Longitude, dateAstro.Date.Date, timezone));

                layer.Add(SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Moon, position.Latitude, position.Longitude, dateAstro.Date.Date, timezone));

                layer.Add(SunMonnRiseSet.CalcAstro(SunMonnRiseSet.SolarObject.Sun, position.Latitude, position.Longitude, dateAstro.Date.Date, timezone));

                lstAstro.ItemsSource = layer;

                ShowMessage(Coordinatesystems.ToStringCoo(position), eReportStatus.Done);
            }
        }

        /// <summary>
        /// The label is written on the UI thread; status is ignored and the result is always true.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                lblMessage.Text = message;
            });
            return true;
        }

        /// <summary>
        /// Show and Help are empty, Save returns true and DoCommand returns false for every
        /// command, so the page meets ITabbedPageControl without saving or handling commands.
        /// </summary>
        public void Show()
        {
        }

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
