/*
 * Lists waypoints that other users share and lets the user add or refresh them from live-location
 * servers. InitView builds the page once. The "+" button switches between an update mode and an
 * add mode that shows the server picker and key entry. Adding fetches every waypoint the chosen
 * server returns for the key and merges them by Source into App.AllMyData.SharedLocations.
 * Updating walks all stored shared waypoints and refreshes each one through the server resolved
 * from its Source. Both handlers pass ShowMessage as the progress callback. They end with
 * FillList, which rebinds the list newest-first, enables or disables the update button and keeps
 * the toolbar info button in step with the selection.
 */
using BraroTec.Db;
using BraroTec.Helper;
using LanraVia;
using LanraVia.Db;
using LanraVia.Live;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BraroTec.Live
{
    public class SharedControl : ContentPage, ITabbedPageControl
    {
        Page _page;
        Label lblMessage;
        EntryEx txtId;
        ListView lstShared;
        ToolbarItem btnInfo;
        OptionPicker<eLiveLocationServer> opickServer;
        ActivityIndicatorEx _busyIndicator;
        Button btnUpdate;

        public SharedControl(Page page)
        {
            _page = page;
            Title = LanraVia.Localization.AppResources.TextShared;
            Icon = HelperXF.IconFileName("geteilt");
        }

        public void Help()
        {
            HelperXF.Help(this.Title, LanraVia.Localization.AppResources.SharedHint1, "20_overview:70_live");
        }




        public void InitView()
        {
            if (this.Content == null)
            {
                // iWidth sets the width of the server picker and of the key label; iWMin is the
                // smallest width the key entry may shrink to.
                int iWidth = 75;
                int iWMin = 150;
                StackLayout layoutMain = new StackLayout { Orientation = StackOrientation.Vertical, Padding = 10 };
                //
                //  Categorie
                //
                Button btnAdd;
                StackLayout layoutPick = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 16 };

                //
                //  Idee
                //
                StackLayout stackIdee =     new StackLayout      { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 6, IsVisible = false };
                StackLayout stackUpd =  new StackLayout      { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = 6 };

                txtId = new EntryEx { Text = "", HorizontalOptions = LayoutOptions.FillAndExpand, MinimumWidthRequest = iWMin };
                opickServer = new OptionPicker<eLiveLocationServer>("Server", iWidth, 0) { IsVisible = false, HorizontalOptions = LayoutOptions.Start };
                opickServer.Values = new List<eLiveLocationServer> { eLiveLocationServer.QVM_Azure, eLiveLocationServer.Spot, eLiveLocationServer.QV_TrackingGateway, eLiveLocationServer.InReach };
                // Choosing another server sets the key hint that LiveLocation.GetKeyHelp gives for
                // it and clears any key already typed.
                opickServer.OnNewValue += (eLiveLocationServer newvalue) =>
                {
                    txtId.Placeholder = LiveLocation.GetKeyHelp(newvalue);
                    txtId.Text = string.Empty;
                };
                opickServer.SelectedItem = eLiveLocationServer.QVM_Azure;

                Button btnPlus = new Button { Text = "+", FontSize = 30, HorizontalOptions = LayoutOptions.EndAndExpand };

                layoutPick.Children.Add(opickServer);
                layoutPick.Children.Add(btnPlus);
                layoutMain.Children.Add(layoutPick);

                //
                //  Id
                //
                 btnAdd = new Button { Text = LanraVia.Localization.AppResources.SharedAddId, IsVisible = false };
                btnAdd.Clicked += btnAdd_Clicked;
                stackIdee.Children.Add(new Label { Text = LanraVia.Localization.AppResources.SharedKey, WidthRequest = iWidth, Style = Styles.QvmTextLabelStyle });
                stackIdee.Children.Add(txtId);
                layoutMain.Children.Add(stackIdee);

                //
                //  Refresh
                //

                btnUpdate = new Button { Text = LanraVia.Localization.AppResources.SharedUpdateAll };
                btnUpdate.Clicked += btnUpdate_Clicked;
                _busyIndicator = new ActivityIndicatorEx { IsVisible = false };
                lblMessage = new Label { VerticalOptions = LayoutOptions.Center,  Text = "Status", HorizontalOptions = LayoutOptions.EndAndExpand, Style = Styles.QvmTextLabelStyleAccent };
                stackUpd.Children.Add(btnUpdate);
                stackUpd.Children.Add(btnAdd);


                // Flips between add mode and update mode. The picker and key row both start hidden
                // and are always flipped together, so they stay in sync; the add and update
                // buttons take the opposite visibility. The status text resets to "Status" on each
                // switch.
                btnPlus.Clicked += (s, e) => 
                    {
                        stackIdee.IsVisible = !stackIdee.IsVisible;
                        opickServer.IsVisible = !opickServer.IsVisible;
                        btnAdd.IsVisible = stackIdee.IsVisible;
                        btnUpdate.IsVisible = !stackIdee.IsVisible;
                        lblMessage.Text = "Status";
                    };
                stackUpd.Children.Add(lblMessage);
                stackUpd.Children.Add(_busyIndicator);
                layoutMain.Children.Add(stackUpd);
                //
                // ToolbarItems
                //
                btnInfo = new ToolbarItem
                {
                    Icon = HelperXF.IconFileName("info"),
                    Text = LanraVia.Localization.AppResources.HelpPageTitle,
                    Order = ToolbarItemOrder.Primary
                };
                btnInfo.Clicked += btnInfo_Clicked;
                //
                //  Liste
                //
                lstShared = new ListView() { VerticalOptions = LayoutOptions.FillAndExpand };
                lstShared.ItemTemplate = new DataTemplate(typeof(SharedListviewItem));
                lstShared.ItemSelected += lstShared_ItemSelected;
                // Has to come after btnUpdate is created, because FillList sets
                // btnUpdate.IsEnabled.
                FillList(App.AllMyData.SharedLocations.SharedWaypoints().ToList());
                layoutMain.Children.Add(lstShared);
                //
                //  Init
                //
                this.Content = layoutMain;
            }
        }

        /// <summary>
        /// Opens the editor for the selected waypoint. The list reloads only when the editor
        /// reports a deletion; other edits leave it as it is.
        /// </summary>
        async private void btnInfo_Clicked(object sender, EventArgs e)
        {
            eMarkInfoResult r = await MarkInfo.EditMark(lstShared.SelectedItem as Waypoint, App.AllMyData.SharedLocations);
            if (r == eMarkInfoResult.Deleted)
            {
                FillList(App.AllMyData.SharedLocations.SharedWaypoints().ToList());
            }
        }

        private void lstShared_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            UpdateToolbar();
        }

        /// <summary>
        /// Stops with an error message when there is no internet. Otherwise it queries the picked
        /// server with the typed key. A null result ends the handler without a summary message.
        /// </summary>
        async private void btnAdd_Clicked(object sender, EventArgs e)
        {
            if (App.HelperOS.IsConnectedInternet(false) == false)
            {
                ShowMessage(LanraVia.Localization.AppResources.TextNoInternet, eReportStatus.Error);
                return;
            }
            try
                {
                string sKey = txtId.Text;
                ILiveLocation server = LiveLocation.GetServer(opickServer.SelectedItem, sKey);
                int iAdded = 0;
                ShowMessage(string.Format(LanraVia.Localization.AppResources.ShareConnecting, opickServer.SelectedItem), eReportStatus.Busy, 0);
                List<Waypoint> sharedwps = await server.GetAllShared(sKey, ShowMessage);
                if (sharedwps == null)
                {                    
                    return;
                }

                List<Waypoint> existingwps = App.AllMyData.SharedLocations.SharedWaypoints().ToList();

                //
                // zu allen shared locations
                //
                foreach (Waypoint newwp in sharedwps)
                {
                    bool bNew = true;
                    foreach (Waypoint existing in existingwps)
                    {
                        if (existing.Source == newwp.Source)                                                                   //  diese Location ist schon da -> update
                        {
                            existing.Coordinate = newwp.Coordinate;
                            existing.Name = newwp.Name;
                            existing.Info = newwp.Info;
                            existing.Datetime = newwp.Datetime;
                            App.AllMyData.SharedLocations.SaveWaypoint(existing);
                            await BraroTec.Maps.MapPage.UpdateMark(new WaypointEx(existing, App.AllMyData.SharedLocations));    //  auch auf der map
                            bNew = false;
                            break;
                        }
                    }
                    if (bNew == true)                                                      //  neue Loacation
                    {
                        newwp.IdCat = App.AllMyData.SharedLocations.GetOrCreateCategorieId(LanraVia.Localization.AppResources.TextShared, LanraVia.Db.EnumsConsts.eDatatypes.SharedLocation);
                        App.AllMyData.SharedLocations.SaveWaypoint(newwp);
                        existingwps.Add(newwp);
                        iAdded++;
                    }
                }

                // A non-empty LastError replaces the added-count message, but the merged waypoints
                // are already saved and the list still reloads.
                if (string.IsNullOrEmpty(server.LastError) == false)
                {
                    ShowMessage(server.LastError, eReportStatus.Error);
                }
                else
                {
                    ShowMessage(string.Format(LanraVia.Localization.AppResources.SharedAdded, iAdded), eReportStatus.Done);
                }
                FillList(existingwps);
            }
            catch (Exception ex)
            {
               HelperXF.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// For each stored shared waypoint, resolves its server from Source and asks that server to
        /// update it. Each success raises the count, saves the waypoint and redraws it on the map
        /// only if it is visible.
        /// </summary>
        async private void btnUpdate_Clicked(object sender, EventArgs e)
        {
            if (App.HelperOS.IsConnectedInternet(false) == false)
            {
                ShowMessage(LanraVia.Localization.AppResources.TextNoInternet, eReportStatus.Error);
                return;
            }
            try
            {
                int iUpdated = 0;
                List<Waypoint> existingwps = App.AllMyData.SharedLocations.SharedWaypoints().ToList();
                foreach (Waypoint wp in existingwps)
                {
                    ShowMessage(string.Format(LanraVia.Localization.AppResources.ShareUpdating,wp.Name), eReportStatus.Busy, 0);
                    ILiveLocation server = LiveLocation.GetServer(wp.Source);
                    WaypointEx wpex = new WaypointEx(wp, App.AllMyData.SharedLocations);
                    if (await server.UpdateWaypoint(wpex, ShowMessage) == true)
                    {
                        // A success that still leaves a LastError puts the error text in front of
                        // the waypoint's Info, and the waypoint is still counted and saved.
                        // Example: with 4 stored and 3 successes, one of them with an error, the
                        // message reports 3.
                        if (string.IsNullOrEmpty(server.LastError) == false)
                        {
                            wpex.Mark.Info = server.LastError + "  " + wpex.Mark.Info;
                        }
                        iUpdated++;
                        wpex.Save(true);
                        if (wp.Visible == true)
                        {
                            await BraroTec.Maps.MapPage.UpdateMark(wpex);
                        }
                    }
                }
                ShowMessage(string.Format(LanraVia.Localization.AppResources.SharedUpdated, iUpdated), eReportStatus.Done);
                FillList(existingwps);
            }
            catch (Exception ex)
            {
                HelperXF.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Inserts the info button at index 0 only when it is missing, so repeated selections don't
        /// add it twice. Without a selection the button is removed.
        /// </summary>
        private void UpdateToolbar()
        {
            Waypoint wp = lstShared.SelectedItem as Waypoint;
            if ((wp != null) && (_page.ToolbarItems.Contains(btnInfo) == false))
            {
                _page.ToolbarItems.Insert(0, btnInfo);
            }
            else if (wp == null)
            {
                _page.ToolbarItems.Remove(btnInfo);
            }
        }

        /// <summary>
        /// refresh the list
        /// </summary>
        private void FillList(List<Waypoint> wps)
        {
            // Sets the static viewmodel that all SharedListviewItem cells share, then clears the
            // selection and the source before rebinding the waypoints by Datetime, newest first.
            SharedListviewItem.Viewmodel = App.AllMyData.SharedLocations;
            lstShared.SelectedItem = null;
            lstShared.ItemsSource = null;
            lstShared.ItemsSource = from x in wps orderby x.Datetime descending select x;
            // Update All is disabled when there are no shared waypoints to refresh.
            btnUpdate.IsEnabled = (wps.Count > 0);
            UpdateToolbar();
        }

        /// <summary>
        /// Runs on the main thread. Busy status starts the activity indicator and adds "..." to the
        /// text, and any other status stops it. The method always returns true, and the percent
        /// value does not affect the output.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status, int percent = 0)
        {
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    if (status == eReportStatus.Busy)
                    {
                        _busyIndicator.SetRunning(true);
                        message = message + "...";
                    }
                    else
                    {
                        _busyIndicator.SetRunning(false);
                    }
                    lblMessage.Text = message;
                });
            return true;
        }

        #region ITabbedPage

        //
        // ITabbedPageControl 
        //

        public IMarkEx Markex { get; set; }
        /// <summary>
        /// Tab interface stubs: Save always reports true and DoCommand always returns false.
        /// </summary>
        public async Task<bool> Save() { return true; }
        private bool Dirty { get; set; }
        public void Show()
        {
        }

        public async Task<bool> DoCommand(eTabbedPageCommand cmd) { return false; }

        #endregion
    }
}
