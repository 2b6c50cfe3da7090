/*
 * Shows sun and moon rise/set text for a chosen date, at either the map cursor or the device's
 * location. InitView builds a region picker, a date picker and a label once, and both pickers
 * re-run UpdateAstro on every change. UpdateAstro resolves a coordinate and passes it, with the
 * date and the local UTC offset, to SunMonnRiseSet.CalcSunMoon. ShowMessage then sets the label on
 * the main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using LanraVia;
using LanraVia.Localization;
using LanraVia.Geo;
using LanraVia.Db;

using BraroTec.Helper;

namespace BraroTec.GPS
{
    public class AstroSimpleControl : ContentPage, ITabbedPageControl
    {
        public AstroSimpleControl()
        {
            Title = "Astro";
        }

        public void InitView()
        {
            // The Content check means the layout is built only on the first call; later calls
            // leave the existing controls and handlers alone.
            if (this.Content == null)
            {
                StackLayout sl = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 6 };

                int lbl = 80;
                int wid = 220;
                pickWhere = new OptionPicker<int>("Region", lbl, wid);
                pickWhere.ValueLabels = new List<string> { AppResources.FindAreaCursor, AppResources.FindAreaLocation };
                // Value 1 selects the map cursor and 2 the device location, matching the branches
                // in UpdateAstro; 2 is preselected.
                pickWhere.Values = new List<int> { 1, 2 };
                pickWhere.SelectedItem = 2;
                pickWhere.OnNewValue += (int v) => { UpdateAstro(); };
                sl.Children.Add(pickWhere);

                dateAstro = new DatePicker
                {
                    Date = DateTime.Today,
                    HorizontalOptions = LayoutOptions.Start
                };
                dateAstro.DateSelected += (s, e) => { UpdateAstro(); };
                sl.Children.Add(dateAstro);

                lblMessage = new Label { Style = Styles.QvmTextLabelStyle };
                sl.Children.Add(lblMessage);


                this.Content = sl;
                // Called last because UpdateAstro reads pickWhere and dateAstro and writes
                // lblMessage, so all three must already exist.
                UpdateAstro();
            }
        }

        void UpdateAstro()
        {
            // get location
            Coordinate coo = new Coordinate();
            // cursor
            if (pickWhere.SelectedItem == 1)
            {
                // Without a cursor, coo stays a default Coordinate and the set-cursor message is
                // shown, so no calculation follows.
                if (App.Settings.CursorLocation.IsOk)
                    coo = App.Settings.CursorLocation;
                else
                    ShowMessage(AppResources.MessageSetCursor, eReportStatus.Done);
            }
            else if (pickWhere.SelectedItem == 2)
            {
                if (App.GpsListener.MyLocation.IsOk)
                    coo = App.GpsListener.MyLocation.Location;
                else
                {
                    // Without a current GPS fix the last stored location is used; the no-position
                    // message appears only if that is also unusable.
                    coo = App.Settings.MyLastLocation;
                    if (coo.IsOk == false)
                        ShowMessage(AppResources.TextNoGpsPosition, eReportStatus.Done);
                }
            }

            // location ok?
            if (coo.IsOk)
            {
                // The offset is local time minus UTC in hours, e.g. 2.0 in a zone two hours ahead;
                // dateAstro.Date.Date passes midnight of the chosen day.
                string aa = LanraVia.Geo.SunMonnRiseSet.CalcSunMoon(coo.Latitude, coo.Longitude, dateAstro.Date.Date, (DateTime.Now - DateTime.UtcNow).TotalHours);
                string message = LanraVia.Geo.Coordinatesystems.ToStringCoo(coo) + "\n\n" + aa;
                ShowMessage(message, eReportStatus.Done);
            }
        }

        bool ShowMessage(string message, eReportStatus status)
        {
            // Label text is changed on the main thread; the call only queues the update and
            // returns at once.
            Device.BeginInvokeOnMainThread(() =>
            {
                lblMessage.Text = message;
            });

            return true;
        }

        #region -------- Buttons --------------

        Label lblMessage;
        OptionPicker<int> pickWhere = null;
        DatePicker dateAstro;
        ListView lstAstro;

        #endregion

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
