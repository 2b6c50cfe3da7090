/*
 * Builds a page where the user picks one main map and one overlay from the maps of every database
 * in App.AllMyData.AllDBs, and sees the marks currently loaded on the map, grouped by datatype.
 * Picking a map updates the Visible flag of each map in that picker, then saves it and passes it
 * to MapPage, and then rebuilds the mark list. The mark list shows one header row for each
 * datatype that has loaded marks. Tapping a header expands or collapses it, tapping a mark opens
 * its editor, and the row buttons remove, show or hide marks through MapPage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using LanraVia.Db;
using static LanraVia.Db.EnumsConsts;
using BraroTec.Helper;
using BraroTec.Db;
using LanraVia.Localization;

namespace BraroTec.Maps
{
    /// <summary>
    /// Overlays and Mainmaps of all ViewModels are listed here, to speed up access to those, that is available. Also the loaded Marks/Routes are shown.
    /// </summary>
    public class MapContentPage : ContentPage
    {
        Button btnMainmapInfo;
        Button btnMainmapCache;
        Button btnOverlayInfo;
        Button btnOverlayCache;
        OptionPicker<MapEx> lstMainmaps;
        OptionPicker<MapEx> lstOverlays;
        ListView lstMarks;

        public MapContentPage()
        {
            Title = LanraVia.Localization.AppResources.MapContentPageTitle;
            var sl = new Grid { Padding = 10 };
            sl.ColumnDefinitions.Add(new ColumnDefinition());
            sl.ColumnDefinitions.Add(new ColumnDefinition { Width=GridLength.Auto });
            sl.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            sl.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sl.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sl.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sl.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            sl.RowDefinitions.Add(new RowDefinition {  });
            // row starts at -1 so each ++row gives the next grid row: labels go to rows 0 and 2,
            // the pickers and their buttons go to rows 1 and 3, and the mark list goes to row 4,
            // the star-sized row that takes the remaining height.
            int row=-1;
            //MainMap
            {
                lstMainmaps = new OptionPicker<MapEx>("", 0, 0);
                btnMainmapInfo = new Button { Text = " Info " };
                btnMainmapInfo.Clicked += btnMainmapInfo_Clicked;
                btnMainmapCache = new Button { Text = "Cache" };
                btnMainmapCache.Clicked += btnMainmapCache_Clicked;
                sl.Children.Add(new Label
                                    {
                                        Style = Styles.QvmTextLabelStyle,
                                        Text= LanraVia.Localization.AppResources.TextMainMap,
                                        HorizontalOptions=LayoutOptions.Start
                                    },
                                    0, ++row);
                sl.Children.Add(lstMainmaps, 0, ++row);
                sl.Children.Add(btnMainmapInfo, 1, row);
                sl.Children.Add(btnMainmapCache, 2, row);
            }
            //SecondMap
            {
                lstOverlays = new OptionPicker<MapEx>("", 0, 0);
                btnOverlayInfo = new Button { Text = " Info " };
                btnOverlayInfo.Clicked += btnOverlayInfo_Clicked;
                btnOverlayCache = new Button { Text = "Cache" };
                btnOverlayCache.Clicked += btnOverlayCache_Clicked;
                sl.Children.Add(new Label
                                    {
                                        Style = Styles.QvmTextLabelStyle,
                                        Text= LanraVia.Localization.AppResources.TextSecondMap,
                                        HorizontalOptions=LayoutOptions.Start
                                    },
                                    0, ++row);
                sl.Children.Add(lstOverlays, 0, ++row);
                sl.Children.Add(btnOverlayInfo, 1, row);
                sl.Children.Add(btnOverlayCache, 2, row);
            }
            //Marks, Tracks, Routes, Waypoints
            {
                lstMarks = new ListView { ItemTemplate = new DataTemplate(typeof(MapContentListviewItem)) };
                lstMarks.ItemTapped += lstMarks_ItemTapped;
                // Spans from column 0 up to column 3 (exclusive), so it covers all three columns,
                // in a single row.
                sl.Children.Add(lstMarks, 0, 3, ++row, row + 1);
            }
            //Content
            MapContentListviewItem.MapContentButtonProc = this.MapContentButtonClicked;
            Content = sl;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handlers are attached only after the pickers are refilled, and they are detached
            // in OnDisappearing, so each picker holds at most one subscription to each handler
            // across repeated appearances.
            InitMainMap();
            InitFirstOverlay();
            InitMarkList();
            lstMainmaps.OnNewValue += lstMainmaps_OnNewValue;
            lstOverlays.OnNewValue += lstOverlays_OnNewValue;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            lstMainmaps.OnNewValue -= lstMainmaps_OnNewValue;
            lstOverlays.OnNewValue -= lstOverlays_OnNewValue;
        }

        #region Maps
        /// <summary>
        /// The first entry is a "none" choice with no viewmodel, followed by each main map of every
        /// database wrapped with its database. The preselection is the first visible map met in
        /// database order: selm moves only while it still points at the none entry, so later
        /// visible maps do not override it. For example, A hidden, B visible, C visible gives B.
        /// Sorting afterwards keeps the reference, so the choice survives reordering.
        /// </summary>
        void InitMainMap()
        {
            var maps = new List<MapEx>();
            maps.Add(new MapEx(new MapItem { Name = "- "+AppResources.TextNone+" -" }, null));
            var selm=maps[0];
            foreach (var vm in App.AllMyData.AllDBs)
            {
                foreach (var m in vm.MainMaps())
                {
                    maps.Add(new MapEx(m, vm));
                    if (m.Visible && selm==maps[0]) selm = maps[maps.Count - 1];
                }
            }
            maps.Sort();
            lstMainmaps.Values = maps;
            lstMainmaps.SelectedItem = selm;
            // The cast to MapItem holds for every entry here, including the none entry. Info needs
            // a viewmodel, so Info is disabled when "none" is selected.
            btnMainmapCache.IsEnabled = selm!=null && (selm.Mark as MapItem).UseCache;
            btnMainmapInfo.IsEnabled=selm!=null && selm.Viewmodel!=null;
        }
        /// <summary>
        /// Makes the picker's SelectedItem the only visible map in this picker. Each entry with a
        /// database whose Visible flag differs from "is the selection" is flipped, saved, and
        /// awaited through MapPage one after another. The none entry is skipped because it has no
        /// viewmodel, so selecting it hides all main maps.
        /// </summary>
        async void lstMainmaps_OnNewValue(MapEx value)
        {
            var selmx = lstMainmaps.SelectedItem;
            foreach (var onemx in lstMainmaps.Values)
            {
                if (onemx.Viewmodel != null && onemx.Mark.Visible != (onemx == selmx))
                {
                    onemx.Mark.Visible = (onemx == selmx);
                    onemx.Save(false);
                    await MapPage.UpdateMark(onemx);
                }
            }
            btnMainmapCache.IsEnabled = selmx != null && (selmx.Mark as MapItem).UseCache;
            btnMainmapInfo.IsEnabled=selmx != null && selmx.Viewmodel!=null;
            // Rebuilds the mark list, which has its own group for loaded maps.
            InitMarkList();
        }
        /// <summary>
        /// Opens the mark editor for the selected main map; the button is enabled only when the
        /// selection has a viewmodel.
        /// </summary>
        async void btnMainmapInfo_Clicked(object sender, EventArgs e)
        {
            var mapex = lstMainmaps.SelectedItem;
            var result = await MarkInfo.EditMark(mapex.Mark, mapex.Viewmodel, -1, -1);
        }
        async void btnMainmapCache_Clicked(object sender, EventArgs e)
        {
            // Pushes a cache-filling page for the selected map; the button is enabled only when
            // that map's UseCache flag is set.
            await Navigation.PushAsync(new CacheFillPage(lstMainmaps.SelectedItem), App.Animate);
        }

        /// <summary>
        /// Same steps as InitMainMap, but over each database's overlays, feeding the second picker
        /// and its buttons.
        /// </summary>
        void InitFirstOverlay()
        {
            var maps = new List<MapEx>();
            maps.Add(new MapEx(new MapItem { Name = "- " + AppResources.TextNone + " -" }, null));
            var selm = maps[0];
            foreach (var vm in App.AllMyData.AllDBs)
            {
                foreach (var m in vm.Overlays())
                {
                    maps.Add(new MapEx(m, vm));
                    if (m.Visible && selm == maps[0]) selm = maps[maps.Count - 1];
                }
            }
            maps.Sort();
            lstOverlays.Values = maps;
            lstOverlays.SelectedItem = selm;
            btnOverlayCache.IsEnabled = selm != null && (selm.Mark as MapItem).UseCache;
            btnOverlayInfo.IsEnabled = selm != null && selm.Viewmodel!=null;
        }
        /// <summary>
        /// Same visibility rule as the main-map handler, applied only to overlays, so one overlay
        /// and one main map can be visible at the same time.
        /// </summary>
        async void lstOverlays_OnNewValue(MapEx value)
        {
            var selmx = lstOverlays.SelectedItem;
            foreach (var onemx in lstOverlays.Values)
            {
                if (onemx.Viewmodel!=null && onemx.Mark.Visible!=(onemx==selmx))
                {
                    onemx.Mark.Visible=(onemx==selmx);
                    onemx.Save(false);
                    await MapPage.UpdateMark(onemx);
                }
            }
            btnOverlayCache.IsEnabled = selmx != null && (selmx.Mark as MapItem).UseCache;
            btnOverlayInfo.IsEnabled=selmx != null && selmx.Viewmodel!=null;
            InitMarkList();
        }
        async void btnOverlayInfo_Clicked(object sender, EventArgs e)
        {
            var mapex=lstOverlays.SelectedItem;
            var result = await MarkInfo.EditMark(mapex.Mark, mapex.Viewmodel, -1, -1);
            // When the editor reports the map as deleted, the entry is dropped from the picker's
            // value list so it can no longer be chosen.
            if (result == eMarkInfoResult.Deleted)
            {
                //remove the map because it is deleted
                lstOverlays.Values.Remove(mapex);
            }
        }
        async void btnOverlayCache_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new CacheFillPage(lstOverlays.SelectedItem), App.Animate);
        }
        #endregion

        #region Marklist
        /// <summary>
        /// Builds _markList from scratch for Map, Track, Route and Waypoint, in that order. A
        /// datatype with at least one loaded mark gets a header: a wrapper around an empty item
        /// with no viewmodel. Its Name2 is DbHelper's count text plus "...", and its Hidden flag is
        /// true only if every loaded mark of that type is hidden. The marks themselves follow their
        /// header only for _expandedDatatype. For example, 3 tracks with Track expanded plus 2
        /// routes gives: header, 3 tracks, header.
        /// </summary>
        void InitMarkList()
        {
            _markList = new List<IMarkEx>();
            List<IMarkEx> list;
            eDatatypes datatype;
            var dots = "...";
            //Maps
            datatype=eDatatypes.Map;
            list = MapPage.GetLoadedMarks(datatype, true);
            if (list.Count > 0)
            {
                // The list is known to be non-empty here, so one visible mark is enough to show
                // the header as not hidden.
                var hide=list.TrueForAll(x=>x.Hidden);
                _markList.Add(new MapEx(new MapItem(), null)
                {
                    Name2 = DbHelper.CountRecords(datatype, list.Count) + dots,
                    Hidden = hide
                });
                if (_expandedDatatype == datatype)
                    _markList.AddRange(list);
            }
            //Tracks
            datatype = eDatatypes.Track;
            list = MapPage.GetLoadedMarks(datatype, true);
            if (list.Count > 0)
            {
                var hide = list.TrueForAll(x => x.Hidden);
                _markList.Add(new TrackEx(new Track(), null)
                {
                    Name2 = DbHelper.CountRecords(datatype, list.Count) + dots,
                    Hidden = hide
                });
                if (_expandedDatatype == datatype)
                    _markList.AddRange(list);
            }
            //Routes
            datatype = eDatatypes.Route;
            list = MapPage.GetLoadedMarks(datatype, true);
            if (list.Count > 0)
            {
                var hide = list.TrueForAll(x => x.Hidden);
                _markList.Add(new RouteEx(new Route(), null)
                {
                    Name2 = DbHelper.CountRecords(datatype, list.Count) + dots,
                    Hidden = hide
                });
                if (_expandedDatatype == datatype)
                    _markList.AddRange(list);
            }
            //Waypoints
            datatype = eDatatypes.Waypoint;
            list = MapPage.GetLoadedMarks(datatype, true);
            if (list.Count > 0)
            {
                var hide = list.TrueForAll(x => x.Hidden);
                _markList.Add(new WaypointEx(new Waypoint(), null)
                {
                    Name2 = DbHelper.CountRecords(datatype, list.Count) + dots,
                    Hidden = hide
                });
                if (_expandedDatatype == datatype)
                    _markList.AddRange(list);
            }
            UpdateMarkList();
        }
        /// <summary>
        /// Clearing ItemsSource first forces the ListView to rebind even when _markList is the same
        /// instance. The "hidden" button changes items in place, and assigning the same reference
        /// to a bindable property raises no change.
        /// </summary>
        void UpdateMarkList()
        {
            lstMarks.ItemsSource = null;
            lstMarks.ItemsSource = _markList;
        }
        /// <summary>
        /// Static, so the expanded group is remembered across page instances; None means every
        /// group is collapsed.
        /// </summary>
        static eDatatypes _expandedDatatype;
        List<IMarkEx> _markList;
        /// <summary>
        /// Header rows are recognized by a null viewmodel. Tapping one makes its datatype the
        /// expanded group, or collapses it if it is already expanded, and then rebuilds the list.
        /// Tapping a real mark opens its editor, and when the result is Saved, the mark is passed
        /// to MapPage.AddMark.
        /// </summary>
        async void lstMarks_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var mapex = lstMarks.SelectedItem as IMarkEx;
            if (mapex != null)
            {
                if (mapex.Viewmodel == null)
                {
                    //display Marks/Tracks/Routes/Waypoint as list
                    var datatype = mapex.Datatype;
                    if (datatype == _expandedDatatype)
                        _expandedDatatype = eDatatypes.None;
                    else
                        _expandedDatatype = datatype;
                    InitMarkList();
                }
                else
                {
                    var result = await MarkInfo.EditMark(mapex.Mark, mapex.Viewmodel, -1, -1);
                    if (result == eMarkInfoResult.Saved)
                    {
                        MapPage.AddMark(mapex);
                    }
                }
            }
        }
        //handle the buttons of the list
        void MapContentButtonClicked(IMarkEx markex, string button)
        {
            var list=new List<IMarkEx>();
            if (markex != null)
            {
                if (markex.Viewmodel == null)
                {
                    list = MapPage.GetLoadedMarks(markex.Datatype, false);
                }
                else
                {
                    list.Add(markex);
                }
            }
            if (list.Count == 0)
                return;
            if (button == "remove")
            {
                // Each mark is removed from the map, its Visible flag is cleared and the mark is
                // saved. The database page is then notified once, using the first mark, and the
                // list is rebuilt because the loaded counts change.
                foreach (var one in list)
                {
                    MapPage.RemoveMark(one);
                    one.Mark.Visible = false;
                    one.Save(false);
                }

                BraroTec.Db.DatabasePage.UpdateListsIfChanges(list.FirstOrDefault());
                InitMarkList();
                return;
            }
            if (button == "showinmap")
            {
                //visible then zoom on it/them
                foreach (var one in list)
                {
                    // Only hidden marks are changed; each gets its new state pushed through
                    // MapPage.HideMark, and then the map zooms to the whole set.
                    if (one.Hidden)
                    {
                        one.Hidden = false;
                        MapPage.HideMark(one);
                    }
                }
                MapPage.ZoomMarks(list);
                return;
            }
            if (button == "hidden")
            {
                //change, copy the hidden state for all
                foreach (var one in list)
                {
                    // The source state is markex.Hidden as it is when the handler runs. For a
                    // header, it is copied to every mark of that type. The rows stay the same, so
                    // only UpdateMarkList runs.
                    one.Hidden = markex.Hidden;
                    MapPage.HideMark(one);
                }
                UpdateMarkList();
                return;
            }
        }
        #endregion
    }
}
