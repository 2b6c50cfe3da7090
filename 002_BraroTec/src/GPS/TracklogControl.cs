/*
 * Shows and controls the live GPS tracklog inside a tab: a switch turns logging on or off, labels
 * show the current track's name and summary, and buttons delete the track or save a copy into the
 * active database. Controls are built once by InitView. OnAppearing subscribes to new-trackpoint
 * and switch events and OnDisappearing removes them, so the handlers are attached only while the
 * tab is visible. Show refreshes the labels and button states from the online track and is called
 * after each change.
 */
using System.Threading.Tasks;

using Xamarin.Forms;

using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using static LanraVia.Db.EnumsConsts;


namespace BraroTec.GPS
{
    public class TracklogControl : ContentPage, ITabbedPageControl
    {
        Label txtTracklogName;
        Label txtTracklogSummary;
        Label txtTracklogInfo;
        Switch tswTracklog;
        Button btnTracklogDelete;
        Button btnTracklogSave;
        /// <summary>
        /// Page used to show the delete confirmation; it is set on each appearance from two levels
        /// up the parent chain.
        /// </summary>
        Page _page;

        public TracklogControl ()
        {
            Title = "Tracklog";
            Icon = HelperXF.IconFileName("tracks");
        }


        protected override void OnAppearing ()
        {
            base.OnAppearing();

            // InitView must run before the switch handler is attached, since the switch only
            // exists after the first build.
            InitView();

            _page = Parent.Parent as Page;
            App.GpsListener.MyLocation.OnNewTrackpointSaved += LocationHelper_OnNewTrackpointSaved;
            tswTracklog.Toggled += tswTracklog_Toggled;
            
            Show();
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            App.GpsListener.MyLocation.OnNewTrackpointSaved -= LocationHelper_OnNewTrackpointSaved;
            tswTracklog.Toggled -= tswTracklog_Toggled;
        }


        public void InitView ()
        {
            if (Content == null)
            {
                // Two columns: labels sit in an auto-sized left column, and values take the
                // remaining width on the right.
                var mailContent = new Grid { Padding = new Thickness(10) };
                mailContent.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Auto });
                mailContent.ColumnDefinitions.Add (new ColumnDefinition ());

                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                mailContent.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });

                // The row counter starts at -1 and is pre-incremented, so the switch lands in row
                // 0, the name in 1, the start summary in 2, the info in 3, and both buttons share
                // row 4.
                int row = -1;

                // The switch starts at the saved setting before any Toggled handler is attached,
                // so this initial state triggers no change.
                tswTracklog = new Switch { IsToggled = App.Settings.TracklogActive };
                mailContent.Children.Add (tswTracklog, 1, ++row);
                mailContent.Children.Add (new Label {
                    Style = Styles.QvmTextLabelStyle,
                    Text = AppResources.AppBarTracklogActivate + ":   ",
                    VerticalOptions = LayoutOptions.Center,
                }, 0, row);

                
                txtTracklogName = new Label { Style = Styles.QvmTextNormalStyle, Text = "-"  };
                mailContent.Children.Add (txtTracklogName, 1, ++row);
                mailContent.Children.Add (new Label { Style = Styles.QvmTextLabelStyle, Text = "Name" }, 0, row);

                
                txtTracklogSummary = new Label { Style = Styles.QvmTextNormalStyle, Text = "-"  };
                mailContent.Children.Add (txtTracklogSummary, 1, ++row);
                mailContent.Children.Add (new Label { Style = Styles.QvmTextLabelStyle, Text = "Start" }, 0, row);

                txtTracklogInfo = new Label { Style = Styles.QvmTextNormalStyle, Text = "-"  };
                mailContent.Children.Add (txtTracklogInfo, 0, ++row);
                
                btnTracklogDelete = new Button { Text = AppResources.AppBarDeleteButtonText, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
                btnTracklogDelete.Clicked += btnTracklogDelete_Clicked;
                mailContent.Children.Add(btnTracklogDelete, 0, ++row);

                btnTracklogSave = new Button { Text = AppResources.AppBarSaveText, WidthRequest = 120, HorizontalOptions = LayoutOptions.Start };
                btnTracklogSave.Clicked += btnTracklogSave_Clicked;
                mailContent.Children.Add (btnTracklogSave, 1, row);


                Content = new ScrollView {
                    Content = mailContent,
                };
            }
        }


        void LocationHelper_OnNewTrackpointSaved ()
        {
            Show ();
        }


        void tswTracklog_Toggled (object sender, ToggledEventArgs e)
        {
            App.GpsListener.MyLocation.TracklogActive = e.Value;
            Show();
        }




        async void btnTracklogDelete_Clicked (object sender, System.EventArgs e)
        {
            // Only a confirmed dialog deletes anything; the map mark is removed before the track
            // is deleted, and Show then disables both buttons if no track is left.
            var result = await _page.DisplayAlert ("", AppResources.MessageClearActivelog, AppResources.DialogOk, AppResources.DialogCancel);
            if (result)
            {
                BraroTec.Maps.MapPage.RemoveMark(App.AllMyData.GpsOnlineLogs.OnlineTrackEx);
                App.AllMyData.GpsOnlineLogs.DeleteOnlineTrack();
                Show();
            };
        }


        async void btnTracklogSave_Clicked (object sender, System.EventArgs e)
        {
            // Saves a clone of the online track rather than the track itself, attached to the
            // active database under a track category found or created there, and then opens the
            // clone for editing.
            IMarkEx markEx = new TrackEx(App.AllMyData.GpsOnlineLogs.GetOnlineTrack(null, false), App.AllMyData.GpsOnlineLogs).Clone;
            markEx.Viewmodel = App.AllMyData.ActiveDb;
            markEx.Mark.IdCat = App.AllMyData.ActiveDb.GetOrCreateCategorieId(null, EnumsConsts.eDatatypes.Track);
            markEx.Save(true);
            await Db.MarkInfo.EditMark(markEx);
            
        }




        #region ITabbedPageControl

        public void Show ()
        {
            // Runs on the main thread so the same refresh can serve the trackpoint event as well
            // as the switch and button handlers.
            Device.BeginInvokeOnMainThread (() =>
            {
                var track = App.AllMyData.GpsOnlineLogs.GetOnlineTrack(App.Settings.ShareMyID, false);
                // With no online track for this user ID, the fields show a dash and both buttons
                // are disabled, so save and delete need an existing track.
                if (track != null)
                {
                    txtTracklogName.Text    = track.Name;
                    txtTracklogSummary.Text = App.AllMyData.GpsOnlineLogs.GetSummary(track);
                    btnTracklogSave.IsEnabled = true;
                    btnTracklogDelete.IsEnabled = true;
                }
                else
                {
                    txtTracklogName.Text    = "-";
                    txtTracklogSummary.Text = "-";
                    btnTracklogSave.IsEnabled = false;
                    btnTracklogDelete.IsEnabled = false;
                }
            });
        }

        

        /// <summary>
        /// The remaining tab interface members do nothing: Save reports success and DoCommand
        /// reports that no command was handled.
        /// </summary>
        public void Help () {}


        public IMarkEx Markex { get; set; }

        private bool Dirty { get; set; }

        public async Task<bool> Save () { return true; }


        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
        #endregion
    }
}
