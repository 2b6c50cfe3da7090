/*
 * Implements a Xamarin.Forms page that runs a text search in one of four modes: online addresses,
 * local databases, online POI/tour portals, or a compact search embedded in the map. The
 * constructor sets the title and toolbar for the tabbed modes and builds the layout at once only
 * for Map mode. InitView builds the search entry, the option pickers and the hit list, and every
 * picker writes its choice straight into App.Settings. Search reads _searchText and those
 * settings, awaits the SearchTools call for the mode, keeps the result in _results and binds its
 * Marks to the list. Toolbar and menu actions work on the selected hit (or all hits), first
 * awaiting OnlinePortal.DownloadFullData with ShowMessage as the shared progress callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BraroTec.Db;
using BraroTec.Helper;
using BraroTec.Maps;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using LanraVia.Portal;
using Xamarin.Forms;
using static LanraVia.Portal.OnlinePortal;
using static LanraVia.Portal.SearchTools;
using Device = Xamarin.Forms.Device;
using static LanraVia.Db.EnumsConsts;

namespace BraroTec.Find
{
    public class FindControl : ContentPage, ITabbedPageControl
    {
        /// <summary>
        /// Chooses the title, the pickers built, the search backend and whether toolbar items are
        /// used; Map mode has no toolbar.
        /// </summary>
        private eSearchMode _mode;

        Label lblMessage;
        ActivityIndicatorEx _busyIndicator;
        Button btnFind, btnRadius, btnLogin;

        IOnlinePortal _server;
        string _categorie;
        eSearchWhere _searchWhere;
        SearchResults _results;
        /// <summary>
        /// Parts of AppResources.FindHits split on '|'; only the first part is used, as the
        /// progress text when a search starts.
        /// </summary>
        string[] _mess;

        ListView lstHits;
        /// <summary>
        /// Owner of the toolbar items and action sheets; falls back to this page when the
        /// constructor gets null, so a host page can carry the toolbar instead.
        /// </summary>
        Page _page;

        /// <summary>
        /// Reads the static entry, so it reflects whichever instance last ran InitView, not
        /// necessarily this one.
        /// </summary>
        public static bool IsSearchFieldFocussed { get { return txtSearch != null && txtSearch.IsFocused; } }
        private string _searchText = string.Empty;
        /// <summary>
        /// True only between MorePoisCyterix and the next edit or clear; in Map mode it forces the
        /// search into the current map and the Style field.
        /// </summary>
        private bool _searchPois;
        ToolbarItem btnInfo, btnShowInMap, btnNavi, btnMore;

        /// <summary>
        /// Static and replaced by each InitView call, so all instances share the most recently
        /// built entry.
        /// </summary>
        static EntryEx txtSearch;

        public FindControl(eSearchMode mode, Page page)
        {
            _mess = AppResources.FindHits.Split('|');
            _mode = mode;
            // A null page means this control is its own toolbar host.
            _page = page != null ? page : this;

            // Map mode builds its content immediately and has no title or toolbar; the other modes
            // only set title, icon and toolbar items and leave Content empty until InitView is
            // called.
            switch (_mode)
            {
                case eSearchMode.Address:
                    Title = AppResources.TextAddress;
                    base.Icon = (FileImageSource)HelperXF.IconFileName("adresse");
                    InitToolbar();
                    break;
                case eSearchMode.Database:
                    Title = AppResources.DatabasesText;
                    base.Icon = (FileImageSource)HelperXF.IconFileName("db");
                    InitToolbar();
                    break;
                case eSearchMode.Portal:
                    Title = "Pois/Tours";
                    base.Icon = (FileImageSource)HelperXF.IconFileName("poitours");
                    InitToolbar();
                    break;
                case eSearchMode.Map:
                    Title = null;
                    InitView();
                    break;
            }
        }

        /// <summary>
        /// The toolbar lives on _page and may be shared, so it is rebuilt from the current
        /// selection every time this page shows.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            UpdateToolbar();
        }

        /// <summary>
        /// Height and width passed to every OptionPicker built below.
        /// </summary>
        const int p_height = 70, p_width = 230;

        public void InitView()
        {
            // Content is built only once; later calls do nothing.
            if (Content == null)
            {
                var stackPicker = new StackLayout() { Orientation = StackOrientation.Vertical, Padding = 6 };
                StackLayout stackOptions = new StackLayout() { Orientation = StackOrientation.Vertical };
                OptionPicker<eSearchInWhichDbs> pickDb = null;
                OptionPicker<Category> pickCategory = null;

                lblMessage = new Label() { Style = Styles.QvmTextLabelStyleAccent, Text = "", HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.StartAndExpand, LineBreakMode = LineBreakMode.WordWrap };
                _busyIndicator = new ActivityIndicatorEx();

                txtSearch = new EntryEx() { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center };
                txtSearch.TextChanged += txtSearch_TextChanged;
                txtSearch.Completed += TxtSearch_Completed;

                btnFind = new Button() { Text = AppResources.TextFind };
                // Button clicks and the entry's Completed event both lead to the same Search call.
                btnFind.Clicked += (s, e) => Search();

                // Toggles the options panel; the arrow points up while the options are shown and
                // down while they are hidden.
                Button btnHide = new Button() { Image = (FileImageSource)HelperXF.IconFileName("pfeilup" + PlatformDependant.Theme), WidthRequest = 60 };
                btnHide.Clicked += (s, e) =>
                {
                    bool vis = !stackOptions.IsVisible;
                    btnHide.Image = (FileImageSource)(vis ? HelperXF.IconFileName("pfeilup" + PlatformDependant.Theme) : HelperXF.IconFileName("pfeildown" + PlatformDependant.Theme));

                    // Children are hidden together with their container, not just the container
                    // itself.
                    foreach (var v in stackOptions.Children)
                        v.IsVisible = vis;
                    stackOptions.IsVisible = vis;
                };

                // Column 0 takes the remaining width for the entry; the two auto columns hold the
                // Find button and, except in Map mode, the hide button.
                Grid gridSearch = new Grid() { ColumnSpacing = 5 };
                gridSearch.ColumnDefinitions.Add(new ColumnDefinition());
                gridSearch.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                gridSearch.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

                gridSearch.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                gridSearch.Children.Add(txtSearch, 0, 0);
                gridSearch.Children.Add(btnFind, 1, 0);
                lstHits = new ListView() { VerticalOptions = LayoutOptions.FillAndExpand };
                lstHits.ItemTemplate = new DataTemplate(typeof(HitsListviewItem));
                lstHits.ItemTapped += lstHits_ItemTapped;

                switch (_mode)
                {
                    case eSearchMode.Address:
                        // The chosen region goes straight to App.Settings.FindRegionFilter, which
                        // Search reads; there is no local copy.
                        var pickRegion = new OptionPicker<eSearchRegion>("Region", p_height, p_width);
                        pickRegion.ValueLabels = new List<string> { AppResources.FindAreaWorld, AppResources.FindAreaCursor, AppResources.FindAreaLocation };
                        pickRegion.Values = new List<eSearchRegion> { eSearchRegion.World, eSearchRegion.RadiusAroundMapCursor, eSearchRegion.RadiusAroundMyLocation };
                        pickRegion.SelectedItem = App.Settings.FindRegionFilter;
                        pickRegion.OnNewValue += newvalue => App.Settings.FindRegionFilter = newvalue;

                        txtSearch.Placeholder = AppResources.FindAddressHint;
                        stackOptions.Children.Add(pickRegion);
                        stackPicker.Children.Add(stackOptions);
                        gridSearch.Children.Add(btnHide, 2, 0);
                        // The address provider's own description is shown as the initial hint
                        // text.
                        lblMessage.Text = new Nominatim(false).Description;
                        break;

                    case eSearchMode.Database:
                        var pickRegion2 = new OptionPicker<eSearchRegion>("Region", p_height, p_width);
                        pickRegion2.ValueLabels = new List<string> { AppResources.FindAreaWorld, AppResources.FindAreaCursor, AppResources.FindAreaLocation };
                        pickRegion2.Values = new List<eSearchRegion> { eSearchRegion.World, eSearchRegion.RadiusAroundMapCursor, eSearchRegion.RadiusAroundMyLocation };
                        pickRegion2.SelectedItem = App.Settings.FindRegionFilter;
                        // The closure uses pickDb, which is assigned further down; the initial
                        // SelectedItem is set before this handler is attached.
                        pickRegion2.OnNewValue += (newvalue) =>
                        {
                            App.Settings.FindRegionFilter = newvalue;
                            // a local search only works in waypoints or cyterix's
                            if (newvalue != eSearchRegion.World && pickDb.SelectedItem != eSearchInWhichDbs.Wps && pickDb.SelectedItem != eSearchInWhichDbs.Qmvs)
                                pickDb.SelectedItem = eSearchInWhichDbs.Wps;
                        };

                        pickDb = new OptionPicker<eSearchInWhichDbs>(AppResources.FindWhere, p_height, p_width);
                        // The trailing numbers are the flag values beside each label; All is the
                        // sum 4+8+16+32+64 = 124.
                        pickDb.ValueLabels = new List<string> { AppResources.TextAll /* 124 */, AppResources.NaviTextDests /* 1 */, AppResources.TextFavourites /* 2 */ , AppResources.TextDbWps /* 4  */, AppResources.TextDbTracks /* 8  */ , AppResources.TextDbRoutes /* 16 */, AppResources.TextDbMaps /* 32 */, "My QMVs" /* 64 */};
                        pickDb.Values = new List<eSearchInWhichDbs> { eSearchInWhichDbs.All, eSearchInWhichDbs.Destinations, eSearchInWhichDbs.Favourites, eSearchInWhichDbs.Wps, eSearchInWhichDbs.Tracks, eSearchInWhichDbs.Routes, eSearchInWhichDbs.Maps, eSearchInWhichDbs.Qmvs};
                        pickDb.SelectedItem = App.Settings.FindDbFilter;
                        pickDb.OnNewValue += (newvalue) => { App.Settings.FindDbFilter = newvalue; };

                        txtSearch.Placeholder = AppResources.FindDbHint;
                        stackOptions.Children.Add(pickRegion2);
                        stackOptions.Children.Add(pickDb);
                        stackPicker.Children.Add(stackOptions);
                        gridSearch.Children.Add(btnHide, 2, 0);
                        lblMessage.Text = "Offline in meinen qvmdb's und cyterix's nach Namen und Infos suchen";
                        break;

                    case eSearchMode.Portal:
                        var pickRegion3 = new OptionPicker<eSearchRegion>("Region", p_height, p_width);
                        // Portal searches have no World option, only a radius around the cursor or
                        // the own location.
                        pickRegion3.ValueLabels = new List<string> { AppResources.FindAreaCursor, AppResources.FindAreaLocation };
                        pickRegion3.Values = new List<eSearchRegion> { eSearchRegion.RadiusAroundMapCursor, eSearchRegion.RadiusAroundMyLocation };
                        pickRegion3.SelectedItem = App.Settings.FindRegionFilter;
                        pickRegion3.OnNewValue += (newvalue) => { App.Settings.FindRegionFilter = newvalue; };

                        StackLayout sl2 = new StackLayout() { Orientation = StackOrientation.Horizontal };
                        pickCategory = new OptionPicker<Category>("Categorie", p_height, p_width);
                        // OnlineSearchPortalCategories holds one category key per server,
                        // ';'-separated and indexed by the server number. Example: "a;b;c" with
                        // server 1 and key x becomes "a;x;c".
                        pickCategory.OnNewValue += newvalue =>
                        {
                            if (newvalue != null)
                            {
                                _categorie = newvalue.Key;
                                string[] cats = App.Settings.OnlineSearchPortalCategories.Split(new char[] { ';' });
                                cats[App.Settings.OnlineSearchPortalServer] = _categorie;
                                App.Settings.OnlineSearchPortalCategories = string.Join(";", cats);
                            }
                        };
                        btnLogin = new Button() { Text = "Login", VerticalOptions = LayoutOptions.Center, IsVisible = false };
                        btnLogin.Clicked += async (s, e) => { await MainSettingsPage.LoginTF(); };

                        var pickServer = new OptionPicker<eServer>("Server", p_height, p_width);
                        pickServer.Values = new List<eServer> { eServer.easyROUTES, eServer.OSM_Pois, eServer.GPSies, eServer.GeoNamesOrg, eServer.Google, eServer.GooglePois, eServer.Wikidata };
                        // Changing the server recreates _server, which also sets _searchWhere for
                        // Search, refills the categories and restores the key saved for this
                        // server.
                        pickServer.OnNewValue += newvalue =>
                        {
                            int i = (int)newvalue;
                            App.Settings.OnlineSearchPortalServer = i;
                            // CreateInstance returns the backend and, through the out parameter,
                            // the search target Search passes on.
                            _server = CreateInstance(newvalue, out _searchWhere);
                            pickCategory.Values = _server.Categories;
                            lblMessage.Text = _server.Description;
                            // Login is offered only for the server whose enum value is 0.
                            btnLogin.IsVisible = i == 0; // button for the easyROUTES server

                            // Falls back to the first category when no key matches the saved one;
                            // if several match, the last one wins.
                            int sel = 0;
                            string[] catsel = App.Settings.OnlineSearchPortalCategories.Split(new char[] { ';' });
                            for (int j = 0; j < pickCategory.Values.Count; j++)
                            {
                                if (pickCategory.Values[j].Key == catsel[i])
                                {
                                    sel = j;
                                }
                            }
                            pickCategory.SelectedItem = pickCategory.Values.ElementAtOrDefault(sel);
                        };
                        pickServer.SelectedItem = (eServer)App.Settings.OnlineSearchPortalServer;
                        sl2.Children.Add(pickServer);
                        sl2.Children.Add(btnLogin);

                        txtSearch.Placeholder = AppResources.FindPoiHint;
                        stackOptions.Children.Add(pickRegion3);
                        stackOptions.Children.Add(sl2);
                        stackOptions.Children.Add(pickCategory);
                        stackPicker.Children.Add(stackOptions);
                        gridSearch.Children.Add(btnHide, 2, 0);
                        break;

                    // Map mode has no pickers, so the search settings come from the
                    // MainSettingsPage opened via the menu.
                    case eSearchMode.Map:
                        // no pickers -> no search settings-page.
                        txtSearch.Placeholder = AppResources.FindAddressHint1;

                        // The list starts collapsed and only gets a height once Search returns
                        // hits.
                        lstHits.BackgroundColor = Color.Transparent;
                        lstHits.HeightRequest = 0;

                        // On UWP mobile the hit rows and the Find button use black text.
                        if (PlatformDependant.IsUWPMobile)
                        {
                            lstHits.ItemTemplate = new DataTemplate(typeof(HitsListviewItemBlack));
                            btnFind.TextColor = Color.Black;
                        }
                        break;
                }

                // Message row shared by ShowMessage: status text beside the busy indicator.
                StackLayout sl = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 5 };
                sl.Children.Add(lblMessage);
                sl.Children.Add(_busyIndicator);

                stackPicker.Children.Add(gridSearch);
                stackPicker.Children.Add(sl);
                stackPicker.Children.Add(lstHits);

                this.Content = stackPicker;
            }
        }

        /// <summary>
        /// Only creates the items; UpdateToolbar decides which of them appear on _page.
        /// </summary>
        private void InitToolbar()
        {
            btnInfo = new ToolbarItem() { Icon = (FileImageSource)HelperXF.IconFileName("info"), Text = "Info" };
            btnInfo.Clicked += async (s, ev) => await Info();

            btnShowInMap = new ToolbarItem() { Icon = (FileImageSource)HelperXF.IconFileName("showinmap"), Text = AppResources.TextShowInMap };
            btnShowInMap.Clicked += async (s, ev) => await ShowInMap();

            btnNavi = new ToolbarItem() { Icon = (FileImageSource)HelperXF.IconFileName("dest"), Text = AppResources.NaviTextDest };
            btnNavi.Clicked += async (s, ev) => await Goto();

            btnMore = new ToolbarItem() { Icon = (FileImageSource)HelperXF.IconFileName("more"), Text = AppResources.More };
            btnMore.Clicked += async (s, ev) => await More();
        }

        /// <summary>
        /// Opens the search settings for the current mode on the navigation stack of the current
        /// page.
        /// </summary>
        private async Task ChooseOptions()
        {
            await HelperXF.CurrentPage.Navigation.PushAsync(new MainSettingsPage(_mode));
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Emptying the entry also empties the hit list and message.
            if (String.IsNullOrEmpty(e.NewTextValue))
            {
                ClearResultList();
            }

            _searchText = e.NewTextValue;
            // Any edit ends a POI search, so the next Search uses the normal settings again.
            _searchPois = false;
        }

        private void TxtSearch_Completed(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Null when the list is not built yet or the selected row is not an IMarkEx.
        /// </summary>
        IMarkEx SelectedItem { get { return lstHits?.SelectedItem as IMarkEx; } }

        private void lstHits_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // In Map mode a tap only centres the map on a waypoint hit; hits of other types are
            // ignored.
            if (_mode == eSearchMode.Map)
            {
                // zoom to _waypoint
                if (SelectedItem != null)
                {
                    var wp = SelectedItem.Mark as Waypoint;
                    if (wp != null)
                    {
                        MapPage.SetCursorAndCenter(wp.Coordinate, false);
                    }
                }
            }
            else
            {
                // Elsewhere a tap just changes which toolbar items are offered.
                UpdateToolbar();
            }
        }

        /// <summary>
        /// Rebuilds from scratch: Info and ShowInMap need a selection, Navi is left out for map
        /// hits, More is always present.
        /// </summary>
        private void UpdateToolbar()
        {
            if (_mode == eSearchMode.Map) return;

            var tbi = _page.ToolbarItems;
            tbi.Clear();
            if (SelectedItem != null)
            {
                tbi.Add(btnInfo);
                tbi.Add(btnShowInMap);
                if (SelectedItem.Datatype != eDatatypes.Map)
                    tbi.Add(btnNavi);
            }
            tbi.Add(btnMore);
        }

        /// <summary>
        /// Shows the result menu; the chosen label is compared with the strings built here, so the
        /// menu texts also serve as command keys.
        /// </summary>
        private async Task More()
        {
            string saveall = "";
            string showall = "";
            string findoptions = AppResources.FindOptions + "...";

            string findings = "";
            string newsrch = null;
            List<string> commands = new List<string>();

            // New search, show all and save all are offered only when the last search returned
            // hits; Database mode gets no save-all entry.
            if (_results != null && _results.Marks.Count > 0)
            {
                newsrch = AppResources.AppBarNewText;
                findings = _results.Status;

                saveall = AppResources.SaveAll + " in " + App.AllMyData.ActiveDb.Name;
                showall = String.Format(AppResources.MenuShowAllMap, _results.Marks.Count);
                commands.Add(showall);
                if (_mode != eSearchMode.Database) commands.Add(saveall);
            }

            commands.Add(findoptions);
            // The status of the last search is the sheet title and "new" is the destructive
            // button.
            string action = await _page.DisplayActionSheet(findings, AppResources.DialogCancel, newsrch, commands.ToArray());

            if (action == AppResources.AppBarNewText)
            {
                ClearResultList();
                txtSearch.Text = String.Empty;
            }
            else if (action == saveall)
            {
                SaveAll();
            }
            else if (action == showall)
            {
                ShowAll();
            }
            else if (action == findoptions)
            {
                await HelperXF.CurrentPage.Navigation.PushAsync(new MainSettingsPage(_mode));
            }
        }

        /// <summary>
        /// Map-mode version of the menu, which adds navigation, route and POI entries depending on
        /// selection, hits and loaded vector maps.
        /// </summary>
        internal async Task MoreFromMap()
        {
            bool hassearch = _results != null && _results.Marks.Count > 0;
            bool hasitems = SelectedItem != null;
            // True when any loaded map that is not hidden carries a VectorMap; only then is the
            // POI entry offered.
            bool has_qvmaps = MapPage.GetLoadedMarks(eDatatypes.Map, false).Exists(m => !m.Hidden && ((m as MapEx).VectorMap != null));

            string saveall = "";
            string showall = "";
            string findoptions = AppResources.FindOptions + "...";
            string pois = "Pois...";

            string findings = "Options";
            string newsrch = AppResources.AppBarNewText;
            string startnavi = "Start Navi";
            List<string> commands = new List<string>();

            if (hasitems)
            {
                commands.Add(startnavi);
                commands.Add(AppResources.AddToRoute);
            }

            if (hassearch)
            {
                // With a selected hit its name becomes the sheet title, otherwise the search
                // status.
                findings = hasitems ? SelectedItem.Mark.Name : _results.Status;

                saveall = AppResources.SaveAll + " in " + App.AllMyData.ActiveDb.Name;
                showall = String.Format(AppResources.MenuShowAllMap, _results.Marks.Count);
                commands.Add(saveall);
                commands.Add(showall);
            }

            if (has_qvmaps) commands.Add(pois);

            commands.Add(findoptions);
            string action = await _page.DisplayActionSheet(findings, AppResources.DialogCancel, newsrch, commands.ToArray());

            if (action == AppResources.AppBarNewText)
            {
                ClearResultList();
                txtSearch.Text = String.Empty;
            }
            else if (action == saveall)
            {
                SaveAll();
            }
            else if (action == startnavi)
            {
                await Goto();
            }
            else if (action == showall)
            {
                ShowAll();
            }
            else if (action == pois)
            {
                await MorePoisCyterix();
            }
            else if (action == AppResources.AddToRoute)
            {
                MapPage.AddToCursorRoute(SelectedItem.Mark);
            }
            else if (action == findoptions)
            {
                await HelperXF.CurrentPage.Navigation.PushAsync(new MainSettingsPage(_mode));
            }
        }

        /// <summary>
        /// Lets the user pick a POI group from the loaded data and runs a Map search for its keys.
        /// </summary>
        internal async Task MorePoisCyterix()
        {
            string action = "Find Pois";
            var pgs = LanraVia.Cyterix.Pois.GetForSelection(false);
            var cmds = LanraVia.Cyterix.Pois.GetForSelectionString(pgs);

            string doit = await _page.DisplayActionSheet(action, AppResources.DialogCancel, null, cmds.ToArray());

            // Cancel or a dismissed sheet leaves the search untouched.
            if (doit == AppResources.DialogCancel || string.IsNullOrEmpty(doit))
            { return; }

            // The labels and groups are used as parallel lists, so the label index picks the
            // group.
            int i = cmds.IndexOf(doit);
            var pg = pgs[i];
            // Setting Text raises TextChanged, which resets _searchPois; the flag is therefore set
            // afterwards.
            txtSearch.Text = LanraVia.Cyterix.Pois.GetKeys(pg);

            _searchPois = true;
            Search();
        }


        /// <summary>
        /// Downloads full data for each hit one after another and shows only the successful ones on
        /// the map in one call.
        /// </summary>
        async void ShowAll()
        {
            List<IMarkEx> hits = new List<IMarkEx>();
            foreach (var item in lstHits.ItemsSource)
            {
                bool done = await OnlinePortal.DownloadFullData(item as IMarkEx, App.AllMyData.ActiveDb, ShowMessage);

                if (done)
                {
                    (item as IMarkEx).Mark.Visible = true;
                    hits.Add(item as IMarkEx);
                }
            }
            MapPage.ShowMarks(hits, true);
        }

        /// <summary>
        /// Downloads, assigns the active database when a hit has no viewmodel, fills a default
        /// category when IdCat is 0, saves, and refreshes the mark on the map.
        /// </summary>
        async void SaveAll()
        {
            foreach (var item in lstHits.ItemsSource)
            {
                // Progress status disables Find and starts the busy indicator until the final Done
                // message.
                ShowMessage("saving " + ((IMarkEx)item).Mark.Name, eReportStatus.Progress, 0);

                bool done = await OnlinePortal.DownloadFullData(item as IMarkEx, App.AllMyData.ActiveDb, ShowMessage);
                if (done)
                {
                    if ((item as IMarkEx).Viewmodel == null) (item as IMarkEx).Viewmodel = App.AllMyData.ActiveDb;
                    if ((item as IMarkEx).Mark.IdCat == 0) (item as IMarkEx).Viewmodel.SetDefaultCategorieIfNull((item as IMarkEx).Mark);

                    (item as IMarkEx).Save(true);

                    await MapPage.UpdateMark(item as IMarkEx);
                }
            }

            ShowMessage("Done saving", eReportStatus.Done, 0);
        }

        /// <summary>
        /// The full data must be downloaded before the selected hit is shown.
        /// </summary>
        internal async Task ShowInMap()
        {
            if (SelectedItem != null)
            {
                if (await OnlinePortal.DownloadFullData(SelectedItem, App.AllMyData.ActiveDb, ShowMessage))
                {
                    MapPage.ShowMark(SelectedItem, true);
                }
            }
        }

        /// <summary>
        /// Without a selection a message is shown instead.
        /// </summary>
        internal async Task Info()
        {
            if (SelectedItem != null)
            {
                if (await OnlinePortal.DownloadFullData(SelectedItem, App.AllMyData.ActiveDb, ShowMessage))
                {
                    await MarkInfo.EditMark(SelectedItem);
                }
            }
            else
                HelperXF.Message("Select an item from the list first.", "");
        }

        /// <summary>
        /// After download, a mark with Id 0 is saved first, then a RouteEx built from mark,
        /// viewmodel and the navigation options is handed to NaviStarter.
        /// </summary>
        internal async Task Goto()
        {
            if (SelectedItem != null)
            {
                if (await OnlinePortal.DownloadFullData(SelectedItem, App.AllMyData.ActiveDb, ShowMessage))
                {
                    if (SelectedItem.Mark.Id == 0) SelectedItem.Save(true);
                    Navi.NaviStarter.Goto(new RouteEx(SelectedItem.Mark, SelectedItem.Viewmodel, App.Settings.NaviOptions), true, false);
                }
            }
        }

        /// <summary>
        /// Resets list, selection, message and POI flag; in Map mode the list collapses and hides
        /// again.
        /// </summary>
        private void ClearResultList()
        {
            lstHits.SelectedItem = null;
            lstHits.ItemsSource = null;
            lblMessage.Text = "";
            if (_mode == eSearchMode.Map)
            {
                lstHits.HeightRequest = 0;
                lstHits.IsVisible = false;
            }
            _searchPois = false;
        }

        /// <summary>
        /// Dispatches the current text to the backend for the mode, stores the result in _results
        /// and binds its hits to the list.
        /// </summary>
        async void Search()
        {
            // Only non-empty texts are remembered as the last search.
            if (!String.IsNullOrEmpty(_searchText))
            {
                App.Settings.SearchLast = _searchText;
            }
            // Disables Find and starts the busy indicator until a non-progress message arrives.
            ShowMessage(_mess[0], eReportStatus.Progress);
            lstHits.ItemsSource = null;
            // Clearing the selection also makes UpdateToolbar drop the selection-dependent items.
            lstHits.SelectedItem = null; // stop focusing and toolbar
            switch (_mode)
            {
                case eSearchMode.Database:
                    _results = await SeachDatabasesLocal(_searchText, App.Settings.FindRegionFilter, App.Settings.FindRadiusMeter, App.Settings.CursorLocation, App.GpsListener.MyLocation.Location, App.Settings.SearchDbFlags, App.Settings.FindDbFilter, App.AllMyData);

                    break;

                case eSearchMode.Address:
                    _results = await SeachAddressOnline(_searchText, App.Settings.FindRegionFilter, App.Settings.FindRadiusMeter, App.Settings.CursorLocation, App.GpsListener.MyLocation.Location, eSearchWhere.Nominatim);

                    break;

                case eSearchMode.Map:
                    {
                        Coordinate coord = null;
                        // Text that parses as a coordinate centres the map and returns early,
                        // leaving _results and the list untouched.
                        if (Coordinatesystems.TryParse(_searchText, out coord))
                        {
                            MapPage.SetCursorAndCenter(coord, false);
                            ShowMessage(Coordinatesystems.ToStringCoo(coord), eReportStatus.Done);
                            return;
                        }
                        else
                        {
                            // A POI search searches only the current map's loaded overlays on the
                            // Style field, whatever the saved Map filter and field flags are.
                            var mdbs = _searchPois ? eSearchInWhichDbsMappage.CurrentMap : App.Settings.FindDbFilterMappage;
                            var moverlays = mdbs.HasFlag(eSearchInWhichDbsMappage.CurrentMap) ? MapPage.GetLoadedMarks(eDatatypes.Map, false) : null;
                            var flagsDb = _searchPois ? eSearchDbFieldsFlags.Style : App.Settings.SearchDbFlags;

                            _results = await SeachMap(_searchText, App.Settings.FindRegionFilterMap, App.Settings.FindRadiusMeter, App.Settings.CursorLocation, App.GpsListener.MyLocation.Location, mdbs, flagsDb, App.Settings.FindDbFilter, MapPage.CurrentVisibleMapDetail, App.AllMyData.AllDBs.ToList(), moverlays);
                        }
                    }

                    break;

                case eSearchMode.Portal:
                    // Subscriptions are passed only when the easyROUTES target is active;
                    // otherwise null.
                    string tfabo = _searchWhere == eSearchWhere.easyROUTES ? App.Settings.FindEasyroutesAbos : null; /* could be multiple separated by ; */
                    _results = await SeachPortalOnline(_searchText, App.Settings.FindRegionFilter, App.Settings.FindRadiusMeter, App.Settings.CursorLocation, App.GpsListener.MyLocation.Location, tfabo, _categorie, _searchWhere);
                    break;
            }

            // On error the list stays empty and the message shows the error text.
            if (_results.HasError)
            {
                ShowMessage(_results.ErrorMessage, eReportStatus.Error);
            }
            else
            {
                // Binding and toolbar refresh run on the main thread, like every ShowMessage
                // update.
                Device.BeginInvokeOnMainThread(() =>
                {
                    lstHits.ItemsSource = _results.Marks;
                    if (_mode == eSearchMode.Map)
                    {
                        // Each hit gets 50 units of height; example: 4 hits give 200, no result
                        // gives 0.
                        lstHits.HeightRequest = _results.HasResult ? _results.Marks.Count * 50 : 0;
                        lstHits.IsVisible = true;
                    }

                    UpdateToolbar();
                });
                ShowMessage(_results.Status + _results.Suffix, eReportStatus.Done);
            }
        }

        /// <summary>
        /// Has the callback shape expected by DownloadFullData; percent is ignored and the return
        /// value is always true.
        /// </summary>
        bool ShowMessage(string message, eReportStatus status, int percent = 0)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Only Progress keeps Find disabled and adds "..."; every other status stops the
                // indicator and re-enables Find.
                if (status == eReportStatus.Progress)
                {
                    _busyIndicator.SetRunning(true);
                    btnFind.IsEnabled = false;
                    message += "...";
                }
                else
                {
                    _busyIndicator.SetRunning(false);
                    btnFind.IsEnabled = true;
                }
                lblMessage.Text = message;
            });
            return true;
        }

        /// <summary>
        /// ITabbedPageControl member with an empty body.
        /// </summary>
        public void Help()
        {
        }

        public IMarkEx Markex { get; set; }

        /// <summary>
        /// Nothing to save here; always reports success.
        /// </summary>
        public async Task<bool> Save()
        {
            return true;
        }

        bool Dirty { get; set; }

        /// <summary>
        /// ITabbedPageControl member with an empty body.
        /// </summary>
        public void Show()
        {
        }

        /// <summary>
        /// No tab commands are handled; always returns false.
        /// </summary>
        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            return false;
        }
    }
}
