/*
 * Shows a waypoint's coordinate, altitude, speed, course and time as editable fields. It also
 * shows a live distance and course from the device's GPS position. Show fills the fields from the
 * waypoint behind Markex. Save parses the coordinate, altitude and time back into it. The Init and
 * UnInit commands subscribe and unsubscribe the GPS handler that refreshes the distance label.
 * Markex must be a WaypointEx whose Mark is a Waypoint before Show, Save or Init run.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using BraroTec.Helper;

namespace BraroTec.Db
{
	public class InfoWaypoint : StackLayout, ITabbedPageControl
	{
		private EntryEx txtDateTime;
		private EntryEx txtCoordinate;
        private EntryEx txtAlt;
		private EntryEx txtCourse;
		private EntryEx txtSpeed;
		/// <summary>
		/// Rewritten from GPS events between Init and UnInit; it shows either distance and course,
		/// or a no-position text.
		/// </summary>
		private Label lblDistFromMe;

        public IMarkEx Markex { get; set; }

		public InfoWaypoint()
        {
            // The first column is auto-sized to fit the parameter labels, and the second takes the
            // remaining width.
            var grid = new Grid()
            {
                ColumnDefinitions =
	        {
		        new ColumnDefinition { Width = GridLength.Auto },
		        new ColumnDefinition{ }
	        },
                RowDefinitions =
		        {
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
			        new RowDefinition { Height = GridLength.Auto },
		        }
            };

            // Starts at -1 so that each ++row gives the next row. The coordinate caption and the
            // distance label share row 0.
            var row = -1;
            grid.Children.Add(new Label { Text = AppResources.TextCoordinate, Style = Styles.QvmTextLabelStyle }, 0, ++row);
            lblDistFromMe = new Label { Text = "Dist from me", Style = Styles.QvmTextLabelStyleAccent, HorizontalOptions=LayoutOptions.EndAndExpand };
            grid.Children.Add(lblDistFromMe, 1, row);
            txtCoordinate = new EntryEx();
            // The coordinate entry spans columns 0 to 2 on row 1, so it gets the full width.
            grid.Children.Add(txtCoordinate, 0, 2, ++row, row+1);
            
            txtAlt = new EntryEx();
            grid.Children.Add(txtAlt, 1, ++row);
            grid.Children.Add(new Label { Text = AppResources.ParameterAlt, Style = Styles.QvmTextLabelStyle }, 0, row);

            txtSpeed = new EntryEx();
            grid.Children.Add(txtSpeed, 1, ++row);
            grid.Children.Add(new Label { Text = AppResources.ParameterSpeed, Style = Styles.QvmTextLabelStyle }, 0, row);

            txtCourse = new EntryEx();
            grid.Children.Add(txtCourse, 1, ++row);
            grid.Children.Add(new Label { Text = AppResources.ParameterCourse, Style = Styles.QvmTextLabelStyle }, 0, row);

            txtDateTime = new EntryEx();
            grid.Children.Add(txtDateTime, 1, ++row);
            grid.Children.Add(new Label { Text = AppResources.ParameterTime, Style = Styles.QvmTextLabelStyle }, 0, row);

            Children.Add(grid);
        }

        /// <summary>
        /// The passed location is handed on, but UpdateDistFromMe reads the current position from
        /// the GPS listener itself.
        /// </summary>
        private void MyLocation_OnNewLocation(Coordinate newlocation)
        {
            UpdateDistFromMe(newlocation);
        }
        private void UpdateDistFromMe(Coordinate location)
        {
            // The label is changed from a GPS event, so the update is posted to the UI thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (App.GpsListener.MyLocation.IsOk)
                {
                    // Distance and course go from the device's position to the waypoint and are
                    // formatted together by Units.
                    var wp = (this.Markex as WaypointEx).Mark as Waypoint;
                    var dist = Calculations.CalcDistanceMeter(App.GpsListener.MyLocation.Location, wp.Coordinate);
                    var course = Calculations.CalcCourse(App.GpsListener.MyLocation.Location, wp.Coordinate);
                    string s = Units.ToStringDistCourse(dist, course);
                    lblDistFromMe.Text = s;
                }
                else
                    lblDistFromMe.Text = AppResources.TextNoGpsPosition;
            });
        }

        public void InitView()
		{
		}
		public void Show()
		{
            var wp = (this.Markex as WaypointEx).Mark as Waypoint;
			// A time is shown only when the year is after 2000. Otherwise the field keeps its
			// previous content, which starts empty.
			if (wp.Datetime.Year > 2000)
				txtDateTime.Text = wp.DatetimeLocal.ToString();

			txtCoordinate.Text = Coordinatesystems.ToStringCoo(wp.Coordinate);
            
            txtAlt.Text = Units.ToStringAlt(wp.Coordinate.Altitude, false);
			txtSpeed.Text = Units.ToStringSpeed(wp.Coordinate.Speed, false, false);
			txtCourse.Text = Units.ToStringCourse(wp.Coordinate.Course);
            // A shared location is shown read-only, with every field disabled.
            if ((this.Markex as WaypointEx).IsSharedLocation)
            {
                txtCoordinate.IsEnabled = false;
                txtAlt.IsEnabled = false;
                txtSpeed.IsEnabled = false;
                txtCourse.IsEnabled = false;
                txtDateTime.IsEnabled = false;
            }
        }
		/// <summary>
		/// The coordinate is checked first; an unparsable one returns false before anything is
		/// written. Empty altitude or time text is accepted and keeps the stored value. Non-empty
		/// text that fails to parse returns false, but by then lat and lon are already written.
		/// </summary>
		public async Task<bool> Save()
        {
            var wp = (this.Markex as WaypointEx).Mark as Waypoint;
            Coordinate newp = null;
            if (Coordinatesystems.TryParse(txtCoordinate.Text, out newp))
            {
                wp.Lat = newp.Latitude;
                wp.Lon = newp.Longitude;
            }
            else
                return false;

            double alt = 0;
            if (Units.ParseAlt(txtAlt.Text, out alt))
                wp.Alt = alt;
            else if (!string.IsNullOrEmpty(txtAlt.Text))
                return false;

            DateTime t;
            // The entered text is read as local time and stored in UTC, matching Show, which
            // displays DatetimeLocal.
            if (DateTime.TryParse(txtDateTime.Text, out t))
                wp.Datetime = t.ToUniversalTime();
            else if (!string.IsNullOrEmpty(txtDateTime.Text))
                return false;

            // The counter advances once for each successful save of such a waypoint.
            if (wp.MobSaveAutoIncrement)
                App.Settings.MobNameNextNumber++;
            return true;
		}

		public void Help()
		{
		}

		/// <summary>
		/// Init subscribes and fills the label right away, without waiting for the first fix.
		/// UnInit can remove a new delegate instance, because delegates compare equal by target and
		/// method. Every command returns false.
		/// </summary>
		public async Task<bool> DoCommand(eTabbedPageCommand cmd)
		{
			switch (cmd)
			{
				case eTabbedPageCommand.Init:
                    App.GpsListener.MyLocation.OnNewLocation += new CurrentLocation.NewLocationDelegate(MyLocation_OnNewLocation);
                    UpdateDistFromMe(App.GpsListener.MyLocation.Location);
                    break;

                case eTabbedPageCommand.UnInit:
                    App.GpsListener.MyLocation.OnNewLocation -= new CurrentLocation.NewLocationDelegate(MyLocation_OnNewLocation);
                    break;
            }
			return false;
		}
	}
}
