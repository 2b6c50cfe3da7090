/*
 * Builds a settings tab for a shared waypoint whose location comes from a live location server.
 * InitView creates the UI only once, setting four checkboxes from bits in the mark's Flags. Save
 * writes those bits back to the mark. The update button fetches fresh data from the server named
 * by the waypoint's Source, saves it, and redraws the map mark. Progress and status text reach the
 * label through ShowMessage, which marshals to the main thread. Markex must be assigned before
 * InitView, and InitView must run before Show or the update button.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Live;
using BraroTec.Helper;
using Xamarin.Forms;
using System.Threading.Tasks;
using LanraVia.Localization;
using BraroTec.Maps;

namespace BraroTec.Db
{
	/// <summary>
	/// Tab page control for the sharing options of a mark. Its state is tied to the Markex it is
	/// given.
	/// </summary>
	public class SharedInfoControl : ContentPage, ITabbedPageControl
	{
        private ImageTextCheckbox chkSavetracklog;
        private ImageTextCheckbox chkCenter;
        private ImageTextCheckbox chkSayName;
        private ImageTextCheckbox chkSpeed;
        ActivityIndicatorEx _busyIndicator;
        Label lblMessage;
        /// <summary>
        /// Waypoint view of Markex.Mark. It is assigned only in InitView, so Show, the update
        /// handler and the speak handler need InitView to have run first.
        /// </summary>
        Waypoint _wp;
        
        public IMarkEx Markex { get; set; }

        public SharedInfoControl()
        {
            Title = AppResources.TextShared;
            Icon = HelperXF.IconFileName ("geteilt");
        }
        public void InitView()
        {
            // Content doubles as a built flag, so repeated calls keep the existing controls and
            // their unsaved checkbox states.
            if (Content == null)
            {
                _wp = Markex.Mark as Waypoint;
                StackLayout slScroll = new StackLayout{ Orientation = StackOrientation.Vertical, };
                slScroll.Padding = new Thickness(10);

                chkSavetracklog = new ImageTextCheckbox(AppResources.SaveTracklog, "checked_");
                chkSavetracklog.Checked = HelperX.IsFlagSet(Markex.Mark.Flags, (int)EnumsConsts.eFlags.SaveTracklog);
                chkCenter = new ImageTextCheckbox(AppResources.CenterOnNewLocation, "checked_");
                chkCenter.Checked = HelperX.IsFlagSet(Markex.Mark.Flags, (int)EnumsConsts.eFlags.CenterLocation);
                chkSpeed = new ImageTextCheckbox(AppResources.ParameterSpeed, "checked_");
                chkSpeed.Checked = HelperX.IsFlagSet(Markex.Mark.Flags, (int)EnumsConsts.eFlags.SharedShowSpeed);
                chkSayName = new ImageTextCheckbox(AppResources.SharedNewLocationSayName, "checked_");
                chkSayName.Checked = HelperX.IsFlagSet(Markex.Mark.Flags, (int)EnumsConsts.eFlags.SharedNewLocationSayName);
                // Only this checkbox reacts as soon as it changes. The other three take effect
                // only through Save.
                chkSayName.OnCheckedChanged += ChkSayName_OnCheckedChanged;
                slScroll.Children.Add(chkSavetracklog);
                slScroll.Children.Add(chkCenter);
                slScroll.Children.Add(chkSayName);
                slScroll.Children.Add(chkSpeed);
                Button btUpdate = new Button { Text = AppResources.TextUpdate, };
                btUpdate.Clicked += btnUpdate_Clicked;
                _busyIndicator = new ActivityIndicatorEx();
                lblMessage = new Label { HorizontalOptions = LayoutOptions.Start, Style = Styles.QvmTextLabelStyleAccent, VerticalOptions = LayoutOptions.Center };

                StackLayout slUpdate = new StackLayout{ Orientation = StackOrientation.Horizontal, Spacing = 10 };
                slUpdate.Children.Add(btUpdate);
                slUpdate.Children.Add(_busyIndicator);
                slScroll.Children.Add(slUpdate);
                slScroll.Children.Add(lblMessage);

			    Content = new ScrollView{ Content = slScroll};
                Show();
            }
        }
        private void ChkSayName_OnCheckedChanged(bool value)
        {
            // Turning the box on speaks the waypoint's name right away. Turning it off does
            // nothing.
            if (value)
                App.HelperOS.Speak (_wp.Name, true);
        }

        /// <summary>
        /// Runs the server update, passing ShowMessage as the progress callback so the server can
        /// report status into the label.
        /// </summary>
        async void btnUpdate_Clicked(object sender, System.EventArgs e)
        {
            ShowMessage (string.Format (AppResources.ShareUpdating, _wp.Name), eReportStatus.Busy);
            ILiveLocation server = LiveLocation.GetServer (_wp.Source);
            WaypointEx wpex = Markex as WaypointEx;
            bool ok = await server.UpdateWaypoint (wpex, ShowMessage);
            // On failure nothing is saved or redrawn, but Show still runs below and replaces the
            // server's last message with the stored waypoint details.
            if (ok) 
            {
                wpex.Save (true);
                // The map mark is refreshed only for waypoints flagged visible. Hidden ones are
                // just saved.
                if (_wp.Visible)
                {
                    await MapPage.UpdateMark (wpex);
                }
            }

            Show ();
        }
        public void Show()
        {
            // Three lines of text: the source, the last position time with its age, and the
            // waypoint's info text.
            ShowMessage (_wp.Source + "\n" + string.Format (AppResources.TextLastPosition, _wp.DatetimeLocal, Units.ToStringAge (_wp.Datetime)) + "\n" + _wp.Info, eReportStatus.Done);
        }

        public async Task<bool> Save ()
        {
            // The checkboxes exist only after InitView, so if the tab was never opened the mark's
            // flags stay as they were.
            if (Content != null)
            {
                int flags = Markex.Mark.Flags;
                HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.SaveTracklog, chkSavetracklog.Checked);
                HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.CenterLocation, chkCenter.Checked);
                HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.SharedNewLocationSayName, chkSayName.Checked);
                HelperX.FlagSet(ref flags, (int)EnumsConsts.eFlags.SharedShowSpeed, chkSpeed.Checked);
                Markex.Mark.Flags = flags;
            }
            return true;
        }

        /// <summary>
        /// Matches the callback shape expected by UpdateWaypoint. It always returns true, and
        /// percent is ignored.
        /// </summary>
        bool ShowMessage(string message, eReportStatus status, int percent = 0)
        {
            // UI changes are queued to the main thread because this can be called from the server
            // update's callback.
            Device.BeginInvokeOnMainThread(() =>
                {
                    if (status == eReportStatus.Busy) 
                    {
                        _busyIndicator.SetRunning (true);
                        // Busy messages get "..." appended and start the spinner. Any other status
                        // stops it.
                        message += "...";
                    }
                    else
                    {
                        _busyIndicator.SetRunning (false);
                    }
                    lblMessage.Text = message;
                });
            return true;
        }
        public void Help()
        {
        }
		public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
    }
}
