/*
 * Provides the tab page where the user turns location sharing on or off, sets the send interval,
 * the display name, the shared keys and a status message, and sends their own position on demand.
 * InitView builds the grid once and binds each input straight to App.Settings through TextChanged
 * or Toggled handlers, so nothing is held back until a save. The share button hands the current
 * location and these settings to the ShareClient of App.GpsListener.MyLocation. It also passes a
 * callback that stores any new record id and refreshes the status label. ShowMessage is the one
 * path that writes to that label.
 */
using BraroTec;
using BraroTec.Helper;
using LanraVia;
using LanraVia.Live.Azure;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BraroTec.Live
{
    public class ShareControl : ContentPage, ITabbedPageControl
    {
        /// <summary>
        /// Page handed in by the host; it is kept here but not read anywhere in this class.
        /// </summary>
        Page _page;
        Label lblMessage;
        Switch tswShare;
        Switch tswShareOnNewPos;
        EntryEx txtIntervall;
        EntryEx txtName;
        EntryEx txtShared;
        EntryEx txtMessage;

        public ShareControl(Page page)
        {
            _page = page;
            // Title and icon are set in the constructor, while the controls wait for InitView, so
            // the host can show the tab header before the content exists.
            Title = LanraVia.Localization.AppResources.TextShare;
            Icon = HelperXF.IconFileName("teilen");
        }

        public void Help()
        {
            HelperXF.Help(this.Title, LanraVia.Localization.AppResources.ShareHint, "20_overview:70_live");
        }

        public void InitView()
        {
            // Builds the layout only on the first call; later calls keep the existing controls and
            // their handlers, so no event is subscribed twice.
            if (this.Content == null)
            {
                Grid layoutMain = new Grid { Padding = new Thickness(10) };
                // Fixed 130-unit first column holds the labels, and the second column takes the
                // remaining width for the inputs.
                layoutMain.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(130, GridUnitType.Absolute) });
                layoutMain.ColumnDefinitions.Add(new ColumnDefinition());
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 0
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 1
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 2
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 3
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 4
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 5
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 6
                layoutMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });  // 7
                //
                // Mein Status senden
                //
                int iRow = -1;
                tswShare = new Switch { IsToggled = App.Settings.ShareMyLocation };
                // Writes the toggle state to settings on every change, with no confirmation step.
                tswShare.Toggled += (s, e) =>
                {
                    App.Settings.ShareMyLocation = tswShare.IsToggled;
                };
                layoutMain.Children.Add(tswShare, 1, ++iRow);
                layoutMain.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ShareMyLocation + "          ", VerticalOptions = LayoutOptions.Center }, 0, iRow);
                //
                // Sendeintervall
                //
                txtIntervall = new EntryEx { Text = (App.Settings.ShareIntervallSeconds / 60).ToString(), Keyboard = Keyboard.Numeric, WidthRequest = 100, HorizontalOptions = LayoutOptions.Start };
                // The setting is held in seconds but edited in minutes: 300 seconds shows as "5",
                // and typing "10" stores 600. Text that does not parse as an int, including an
                // empty field, leaves the stored value as it was.
                txtIntervall.TextChanged += (s, e) =>
                {
                    int value;
                    if (int.TryParse(txtIntervall.Text, out value))
                    {
                        App.Settings.ShareIntervallSeconds = value * 60;
                    }
                };

                layoutMain.Children.Add(txtIntervall, 1, ++iRow);
                layoutMain.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.ShareIntervall, VerticalOptions = LayoutOptions.Center }, 0, iRow);
                //
                // Name vor Positionsmeldung
                //
                txtName = new EntryEx { Text = App.Settings.ShareMyID, HorizontalOptions = LayoutOptions.FillAndExpand };
                // Empty or whitespace-only text is not stored, so clearing the field keeps the
                // previous name in settings.
                txtName.TextChanged += (s, e) =>
                {
                    if (string.IsNullOrWhiteSpace(txtName.Text) == false)
                    {
                        App.Settings.ShareMyID = txtName.Text;
                    }
                };

                layoutMain.Children.Add(txtName, 1, ++iRow);
                layoutMain.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = "Name", VerticalOptions = LayoutOptions.Center }, 0, iRow);
                //
                // Shared Keys
                //
                txtShared = new EntryEx { Text = App.Settings.SharedKeys, HorizontalOptions = LayoutOptions.FillAndExpand };
                // Only text that HelperAzure.IsProperKeyList accepts reaches settings; anything
                // else stays in the entry alone.
                txtShared.TextChanged += (s, e) =>
                {
                    if (HelperAzure.IsProperKeyList(txtShared.Text))
                    {
                        App.Settings.SharedKeys = txtShared.Text;
                    }
                };

                layoutMain.Children.Add(txtShared, 1, ++iRow);
                layoutMain.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.SharedKeys, VerticalOptions = LayoutOptions.Center }, 0, iRow);
                //
                // Message
                //
                txtMessage = new EntryEx { Text = App.Settings.ShareMessage, HorizontalOptions = LayoutOptions.FillAndExpand };
                // As with the name, blank text is ignored and the last non-blank message stays
                // stored.
                txtMessage.TextChanged += (s, e) =>
                {
                    if (string.IsNullOrWhiteSpace(txtMessage.Text) == false)
                    {
                        App.Settings.ShareMessage = txtMessage.Text;
                    }
                };
                layoutMain.Children.Add(txtMessage, 1, ++iRow);
                layoutMain.Children.Add(new Label { Style = Styles.QvmTextLabelStyle, Text = LanraVia.Localization.AppResources.TextSendMyStatus, VerticalOptions = LayoutOptions.Center }, 0, iRow);
                //
                // Button
                //
                Button btnShare = new Button { Text = LanraVia.Localization.AppResources.ShareNow, HorizontalOptions = LayoutOptions.Start };
                btnShare.Clicked += btnShareNow_Clicked;
                layoutMain.Children.Add(btnShare, 0, ++iRow);
                //
                // Status
                //
                lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent };
                // The status label starts at column 0 and ends before column 2, so it spans both
                // columns; its row range runs from 6 up to 7, which is row 6 only.
                layoutMain.Children.Add(lblMessage, 0, 2, ++iRow, ++iRow);
                // With the null-conditional, a missing GpsListener turns the status part into
                // null, so the label shows only a line break and the stored UID.
                ShowMessage(App.GpsListener?.MyLocation.ShareClient.LastResult.Status + "\n" + App.Settings.ShareMyUID, eReportStatus.Info);
                this.Content = layoutMain;
            }
        }

        /// <summary>
        /// Stops with an error message when there is no internet. Otherwise it sends the current
        /// location with the stored UID, name, message and the entry's current shared-key text,
        /// which can differ from App.Settings.SharedKeys if the last edit failed IsProperKeyList.
        /// </summary>
        async private void btnShareNow_Clicked(object sender, EventArgs e)
        {
            if (App.HelperOS.IsConnectedInternet(false) == false)
            {
                ShowMessage(LanraVia.Localization.AppResources.TextNoInternet, eReportStatus.Error);
                return;
            }

            // Runs with the result of the share: a non-null NewRecordId replaces the stored UID,
            // so later shares pass it as their first argument. The label then shows the client's
            // last status and that UID.
            Action<AzureResult> aft = (AzureResult result) =>
            {
                if (result.NewRecordId != null)
                {
                    App.Settings.ShareMyUID = result.NewRecordId;
                }
                ShowMessage(App.GpsListener.MyLocation.ShareClient.LastResult.Status + "\n" + App.Settings.ShareMyUID, eReportStatus.Info);
            };

            string shared = txtShared.Text;
            await App.GpsListener.MyLocation.ShareClient.ShareMyLocation(App.Settings.ShareMyUID, App.GpsListener.MyLocation.Location, App.Settings.ShareMyID, shared, aft, App.Settings.ShareMessage);
        }

        /// <summary>
        /// Routes the label update through the main thread so callers on any thread can use it. The
        /// status value does not change the output, and the method always returns true.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status)
        {
            Device.BeginInvokeOnMainThread(
                () => 
                {
                    lblMessage.Text = message;
                });
            return true;
        }

        #region ITabbedPage

        //
        // ITabbedPageControl 
        //

        public void Show() { }
        public LanraVia.Db.IMarkEx Markex { get; set; }
        /// <summary>
        /// The tab's interface members are stubs: Save always reports true and DoCommand always
        /// returns false.
        /// </summary>
        public async Task<bool> Save() { return true; }
        private bool Dirty { get; set; }
        public async Task<bool> DoCommand(eTabbedPageCommand cmd) { return false; }

        #endregion
    }
}
