/*
 * Builds a Xamarin.Forms tabbed page for browsing databases and their tracks, routes, waypoints
 * and maps, plus the list cells that show database entries, table rows and single marks.
 * DatabasePage keeps one lazily created instance. Its first tab lists databases, and picking one
 * sets App.AllMyData.SelectedDb and adds or removes the four type tabs to match what that database
 * holds. Each tab change points _currentlist at the DbTableRecord of the shown tab, or null on the
 * database tab, loads the selected database into it and rebuilds the toolbar. RecordListviewItem
 * needs its two static fields assigned before any of its checkboxes are clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using LanraVia.Db;
using LanraVia.Tiles;
using BraroTec.Helper;
using LanraVia;
using Image = Xamarin.Forms.Image;
using BraroTec.Maps;
using LanraVia.Localization;
using static LanraVia.Db.EnumsConsts;

namespace BraroTec.Db
{
    /// <summary>
    /// Row for one mark: a selection checkbox, name and second line, and a visibility checkbox. The
    /// click handlers cast the bound item to IMark, so the row's binding context must implement it.
    /// </summary>
    class RecordListviewItem : ViewCell // RecordListviewItem
    {
        /// <summary>
        /// Shared by every row. The visibility handler uses it both to save the mark and to build
        /// the wrapper passed to the map, so it must be set before such a click.
        /// </summary>
        public static ViewModel Viewmodel;
        /// <summary>
        /// Called with the new selection state after each click on the selection checkbox.
        /// </summary>
        public static SelectCheckChangedDelegate SelectCheckChangedProc;

        /// <summary>
        /// Override to choose what the second label shows. The base constructor calls it, so an
        /// override runs before a subclass constructor body and can't rely on fields that body
        /// sets.
        /// </summary>
        public virtual Binding BindingSecondLine()
        {
            return new Binding();
        }

        public RecordListviewItem()
        {
            Label lblName = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextNormalStyle,
            };
            lblName.SetBinding(Label.TextProperty, "Name");
            Label lblInfo = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = Styles.QvmTextLabelStyle,
            };
            lblInfo.SetBinding(Label.TextProperty, BindingSecondLine());

            // "checked" CheckBox
            var chkChecked = new ImageCheckbox("checked_");
            chkChecked.SetBinding(ImageCheckbox.CheckedProperty, "Selected");
            // Binding to "." hands the row's own item to the click handler as CommandParameter.
            chkChecked.SetBinding(ImageCheckbox.CommandParameterProperty, new Binding ("."));
            chkChecked.Clicked += (sender, e) =>
                {
                    var cb = (ImageCheckbox) sender;
                    var mark = (IMark) cb.CommandParameter;
                    // Copies the checkbox state back into the mark first, so the callback below
                    // sees the updated value.
                    mark.Selected = cb.Checked.Value;
                    SelectCheckChangedProc(mark.Selected);
                    return;
                };

            // "visible" CheckBox
            var chkVisible = new ImageCheckbox("visible_");
            chkVisible.SetBinding(ImageCheckbox.CheckedProperty, "Visible");
            chkVisible.SetBinding(ImageCheckbox.CommandParameterProperty, new Binding("."));
            // The mark is saved through the shared Viewmodel before the map is refreshed, so the
            // map gets the state that was just stored.
            chkVisible.Clicked += async (sender, e) =>
            {
                var cb = (ImageCheckbox)sender;
                var mark = (IMark)cb.CommandParameter;
                mark.Visible = cb.Checked.Value;
                Viewmodel.SaveMark(mark);
                await MapPage.UpdateMark(DbHelper.NewMarkEx(mark, Viewmodel));
            };

            var infoStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 3,
                Children = { lblName, lblInfo }
            };
            
            // Layout
            Grid layout = new Grid ();
            // Auto, star, auto: the checkboxes keep their natural width and the text stack takes
            // whatever is left in the middle.
            layout.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Auto});
            layout.ColumnDefinitions.Add (new ColumnDefinition());
            layout.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Auto});

            layout.Children.Add(chkChecked, 0, 0);
            layout.Children.Add(infoStack, 1, 0);
            layout.Children.Add(chkVisible, 2, 0);

            View = layout;
        }
    }

    /// <summary>
    /// Row showing a bound Name with a Summary line below it, indented 10 units from the left.
    /// </summary>
    class TableListviewItem: ViewCell
    {
        public TableListviewItem()
        {
            Label lblName = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = Styles.QvmTextNormalStyle,
            };
            lblName.SetBinding(Label.TextProperty, "Name");

            Label lblInfo = new Label()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = Styles.QvmTextLabelStyle,
            };
            lblInfo.SetBinding(Label.TextProperty, "Summary");

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(10, 0, 0, 0),
                Children = { lblName, lblInfo }
            };
            View = layout;
        }
    }

    /// <summary>
    /// Row template for lstDatabases. Each database item shows its DisplayName and DisplayInfo.
    /// </summary>
    class DatabaseListviewItem : ViewCell
    {
        public DatabaseListviewItem()
        {
            var lblName = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = Styles.QvmTextNormalStyle,
                };
            lblName.SetBinding(Label.TextProperty, "DisplayName");

            var lblInfo = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = Styles.QvmTextLabelStyle,
                };
            lblInfo.SetBinding(Label.TextProperty, "DisplayInfo");

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(10, 0, 0, 0),
                Children = { lblName, lblInfo }
            };
            View = layout;
        }
    }

    public class DatabasePage : TabbedPage // DatabasePage 
    {
        // Odb selection (aka database tab)
        private ListView lstDatabases;

        /// <summary>
        /// Created once in the constructor and kept in fields, so SetPviVisible can remove a tab
        /// from Children and add the same page back later.
        /// </summary>
        private ContentPage pviTracks, pviRoutes, pviWps, pviMaps;
        /// <summary>
        /// List of the tab currently shown. It is null while the database tab is shown, and
        /// CreateAppBar and the static helpers use that to tell the two cases apart.
        /// </summary>
        private DbTableRecord _currentlist;

        static private Page _instance;
        /// <summary>
        /// Creates the page on first use and returns the same object afterwards, so the static
        /// helpers below work on the page the user sees.
        /// </summary>
        static internal Page Instance()
        {
            if (_instance == null)
            {
                _instance = new DatabasePage();
            }
            return _instance;
        }

        /// <summary>
        /// Does nothing until the page exists and a type tab (not the database tab) is current.
        /// </summary>
        static internal void UpdateListsIfChanges(IMarkEx markex)
        {
            if (_instance != null && (_instance as DatabasePage)._currentlist != null)
            {
                (_instance as DatabasePage)._currentlist.UpdateListsIfChanges(markex);
            }
        }

        internal static void ShowDbPageAndSelectMark(IMarkEx markex)
            // push on navigation stack, animated
        {
            // Waits 10 ms, then pushes on the main thread. The mark is stored first and applied in
            // OnAppearing, after the page is on screen.
            Task.Delay(10).ContinueWith(t => Device.BeginInvokeOnMainThread(async () =>
            {
                var dbpage = Instance() as DatabasePage;
                dbpage._selectMarkex = markex;
                await HelperXF.CurrentPage.Navigation.PushAsync(dbpage,App.Animate);
            }));
        }

        public DatabasePage()
        {
            Title = AppResources.DatabasesText;
            Icon = (FileImageSource)ImageSource.FromFile("qvmicon.png");
            NavigationPage.SetBackButtonTitle(this, AppResources.DialogCancel);

            lstDatabases = new ListView();
            lstDatabases.ItemTemplate = new DataTemplate(typeof(DatabaseListviewItem));
            lstDatabases.ItemSelected += lstDatabases_ItemSelected;

            // database tab
            Children.Add(new ContentPage
                {
                    Title = AppResources.DatabasesText,
                    Icon = HelperXF.IconFileName("db"),
                    Padding = (Thickness)6,
                    Content = lstDatabases,
                });

            pviTracks = new ContentPage
                {
                    Title = "Tracks",
                    Icon = HelperXF.IconFileName("tracks"),
                    Content = new DbTableRecord(eDatatypes.Track, this),
                };

            pviRoutes = new ContentPage
                {
                    Title = AppResources.TextDbRoutes,
                    Icon = HelperXF.IconFileName("route"),
                    Content = new DbTableRecord(eDatatypes.Route, this),
                };

            pviWps = new ContentPage
                {
                    Title = AppResources.TextDbWps,
                    Icon = HelperXF.IconFileName("wps"),
                    Content = new DbTableRecord(eDatatypes.Waypoint, this),
                };

            pviMaps = new ContentPage
                {
                    Title = AppResources.TextDbMaps,
                    Icon = HelperXF.IconFileName("maps"),
                    Content = new DbTableRecord(eDatatypes.Map, this),
                };

            CurrentPageChanged += DatabasePage_CurrentPageChanged;
            UpdateDbList();
            CreateAppBar();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Reference comparison: a mismatch makes the page rebuild the list and reload the
            // current tab.
            if (lstDatabases.SelectedItem != App.AllMyData.SelectedDb) // the shown database was deleted elsewhere, e.g. with its package
            {
                UpdateDbList();
                DatabasePage_CurrentPageChanged(this, EventArgs.Empty);
            }

            if (_selectMarkex != null)
            {
                SelectMarkex(_selectMarkex);
                // Cleared after use so later appearances don't jump to the same mark again.
                _selectMarkex = null;
            }
        }

        IMarkEx _selectMarkex = null;

        /// <summary>
        /// Setting SelectedItem to null first makes the next assignment raise ItemSelected even
        /// when the same database was already selected. That refreshes SelectedDb and the set of
        /// type tabs before a tab is chosen.
        /// </summary>
        private void SelectMarkex(IMarkEx markex)
        {
            lstDatabases.SelectedItem = null;
            lstDatabases.SelectedItem = markex.Viewmodel;

            // Going to the first tab and then to the target makes CurrentPageChanged fire even
            // when the target tab was already current, so _currentlist is set and reloaded before
            // the call below.
            CurrentPage = Children.FirstOrDefault();
            switch (markex.Datatype)
            {
            case eDatatypes.Waypoint: CurrentPage = pviWps; break;
            case eDatatypes.Track: CurrentPage = pviTracks; break;
            case eDatatypes.Route: CurrentPage = pviRoutes; break;
            case eDatatypes.Map: CurrentPage = pviMaps; break;
            }

            _currentlist.SelectMarkex(markex);
        }

        void DatabasePage_CurrentPageChanged(object sender, EventArgs e)
                // set detail list to new selection, but keep master page
        {
            // The database tab's Content is a ListView, so this cast yields null there and the
            // generic title is used.
            _currentlist = (CurrentPage as ContentPage).Content as DbTableRecord;
            if (_currentlist != null)
            {
                _currentlist.SetSource(App.AllMyData.SelectedDb);
                Title = App.AllMyData.SelectedDb.Name;
            }
            else
                Title = AppResources.DatabasesText;
            // The toolbar is rebuilt on every tab change because its items depend on whether
            // _currentlist is null.
            CreateAppBar();
        }

        internal void UpdateDbList()
        {
            // Clearing ItemsSource first makes the ListView reload even when AllDBs is still the
            // same collection object.
            lstDatabases.ItemsSource = null;
            App.AllMyData.UpdateDBsInfo();
            lstDatabases.ItemsSource = App.AllMyData.AllDBs;

            // Falls back to the active database. If there is still none, the first database in the
            // list is selected instead.
            if (App.AllMyData.SelectedDb == null)
            {
                App.AllMyData.SelectedDb = App.AllMyData.ActiveDb;
            }

            if (App.AllMyData.SelectedDb != null)
            {
                lstDatabases.SelectedItem = App.AllMyData.SelectedDb;
            }
            else
                lstDatabases.SelectedItem = App.AllMyData.AllDBs.FirstOrDefault();
        }

        private void lstDatabases_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Null arrives when the selection is cleared, as SelectMarkex does, and is ignored.
            if (e.SelectedItem == null)
                return;

            App.AllMyData.SelectedDb = e.SelectedItem as ViewModel;

            SetPviVisible(pviTracks, App.AllMyData.SelectedDb.HasTracks);
            SetPviVisible(pviRoutes, App.AllMyData.SelectedDb.HasRoutes);
            SetPviVisible(pviWps, App.AllMyData.SelectedDb.HasWps);
            SetPviVisible(pviMaps, App.AllMyData.SelectedDb.HasMaps);
        }

        /// <summary>
        /// Adds or removes the tab only when its presence differs from the requested state, so
        /// repeated calls do nothing. Added tabs go to the end, so order depends on history:
        /// showing a waypoints-only database and then one that also has tracks gives Databases,
        /// Waypoints, Tracks.
        /// </summary>
        private void SetPviVisible(ContentPage pvi, bool visible)
        {
            if (visible && !Children.Contains(pvi))
                Children.Add(pvi);
            else
            if (!visible && Children.Contains(pvi))
                Children.Remove(pvi);
        }

        /// <summary>
        /// Builds database-level actions when the database tab is shown, otherwise lets the current
        /// record list set up its own toolbar.
        /// </summary>
        private void CreateAppBar()
        {
            if (_currentlist == null)
            {
                ToolbarItems.Clear();

                var muNewDatabase = new ToolbarItem
                    {
                        Icon = HelperXF.IconFileName("add_db"),
                        Text = AppResources.DbNew,
                        Order = ToolbarItemOrder.Primary
                    };
                muNewDatabase.Clicked += async (s, e) =>
                    {
                        // The existing database names are passed along with the prompt. An empty
                        // or null result creates nothing.
                        var s2 = await AskInputPage.EnterName("", AppResources.MessageNewDatabase, "", App.AllMyData.AllDBsNames());
                        if (!string.IsNullOrEmpty(s2))
                        {
                            // A null result leaves the current selection unchanged.
                            var db = App.AllMyData.CreateStandardDb(s2, eDatatypes.All);
                            if (db != null)
                            {
                                App.AllMyData.SelectedDb = db;
                                lstDatabases.SelectedItem = App.AllMyData.SelectedDb;
                            }
                        }
                    };
                ToolbarItems.Add(muNewDatabase);

                var muDatabaseMenu = new ToolbarItem
                    {
                        Icon = HelperXF.IconFileName("more"),
                        Text = "Menu",
                        Order = ToolbarItemOrder.Primary
                    };
                muDatabaseMenu.Clicked += async (s, e) =>
                    {
                        var db = App.AllMyData.SelectedDb;
                        if (db == null)
                            return;

                        string ss = null;
                        var list = new List<string>();
                        // Activate is offered only for a database that is not the active one, the
                        // GPS online logs or the shared locations. Rename and delete are offered
                        // for any database except the active one.
                        if (db != App.AllMyData.ActiveDb && db != App.AllMyData.GpsOnlineLogs && db != App.AllMyData.SharedLocations)
                            list.Add(AppResources.DbActivate);
                        if (db != App.AllMyData.ActiveDb)
                        {
                            list.Add(AppResources.RenameText);
                            ss = AppResources.DatabaseDelete;
                        }
                        list.Add(AppResources.TextImExport);
                        // ss is null for the active database, so the sheet shows no delete button
                        // for it.
                        var s2 = await DisplayActionSheet(db.Name, AppResources.DialogCancel, ss, list.ToArray());
                        if (s2 == AppResources.DbActivate)
                        {
                            App.AllMyData.ActiveDb = db; // use new selection
                        }
                        else
                        if (s2 == AppResources.TextImExport)
                        {
                            // The field is read at click time, not when the toolbar was built.
                            if (_currentlist == null)
                                await Navigation.PushAsync(new FilesPage(App.AllMyData.SelectedDb, null, null, null), App.Animate);
                            else
                                await _currentlist.OpenFilesPage();
                        }
                        else
                        if (s2 == AppResources.RenameText)
                        {
                            var s3 = await AskInputPage.EnterName("", AppResources.RenameText, db.Name, App.AllMyData.AllDBsNames());
                            if (!string.IsNullOrEmpty(s3))
                            {
                                var newDB = App.AllMyData.RenameDb(db, s3);
                                if (newDB != null)
                                    App.AllMyData.SelectedDb = newDB;
                            }
                        }
                        else
                        if (s2 == AppResources.DatabaseDelete)
                        {
                            var s3 = await DisplayAlert("", string.Format(AppResources.DatabaseDeleteMessage, db.Name), AppResources.DialogYes, AppResources.DialogCancel);
                            if (s3)
                            {
                                // The index is taken before deletion and then clipped to the
                                // shrunken list. Deleting the fourth of four databases (index 3)
                                // leaves three, so the index clips to 2 and the new last one is
                                // selected. If no databases remain, the selection is left as it
                                // is.
                                var ix = App.AllMyData.AllDBs.IndexOf(db);
                                if (App.AllMyData.Delete(db))
                                {
                                    if (App.AllMyData.AllDBs.Count > 0)
                                    {
                                        HelperX.Clip(ref ix, 0, App.AllMyData.AllDBs.Count - 1);
                                        App.AllMyData.SelectedDb = App.AllMyData.AllDBs[ix];
                                        lstDatabases.SelectedItem = App.AllMyData.SelectedDb;
                                    }
                                }
                            }
                        }
                        return;
                    };
                ToolbarItems.Add(muDatabaseMenu);
            }
            else
                _currentlist.ChangeToolbar();
        }
    }
}
