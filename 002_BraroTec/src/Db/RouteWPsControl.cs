/*
 * Shows a route's waypoints in a list tab and edits them through an action sheet: paste clipboard
 * waypoints, move one, reverse the order, recalculate, delete, or open a waypoint's info page. The
 * list binds renumbered copies taken from a clone of the route, and each copy's Pos is used to
 * find its stored waypoint in RWPs. Edits go through the RouteEx and then Recalc, whose callback
 * saves the route, rebuilds the list and redraws the map mark once the calculation is no longer
 * busy. OnAppearing builds the view once and reselects the constructor's waypoint Id every time
 * the page appears.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Navi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BraroTec.Db
{
    public class RouteWPsControl : ContentPage, ITabbedPageControl
    {
        public IMarkEx Markex { get; set; }
        bool Dirty { get; set; }

        RouteWpsListView lstPoints;
        RouteEx _routeEx { get { return Markex as RouteEx; } }
        /// <summary>
        /// Id of the waypoint that Show selects. It is set only in the constructor, so each time
        /// the page appears the selection goes back to it.
        /// </summary>
        int _rwpId;

        public RouteWPsControl(int rwpid)
        {
            Title = AppResources.TextDbRouteWPs;
            Icon = (FileImageSource)HelperXF.IconFileName("points");
            _rwpId = rwpid;
        }

        public void InitView()
        {
            if (Content == null)
            {
                StackLayout stk = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Padding = new Thickness(10)
                };

                var btnOptions = new Button { Text = "Edit RWPs", HorizontalOptions = LayoutOptions.Start };
                btnOptions.Clicked += btnOptions_Clicked;
                stk.Children.Add(btnOptions);

                lstPoints = new RouteWpsListView(_routeEx);
                stk.Children.Add(lstPoints);

                Content = stk;
            }
        }

        /// <summary>
        /// Gathers only the actions that fit the current selection and clipboard and shows them as
        /// an action sheet. If no action fits, no sheet is shown.
        /// </summary>
        async void btnOptions_Clicked(object sender, EventArgs e)
        {
            var rwp = lstPoints.SelectedItem is RouteWaypoint shown ? _routeEx.RWPs[shown.Pos] : null; // the list shows copies numbered from 0
            RouteWaypointEx rwpex = null;
            List<string> buttons = new List<string>();
            string title = string.Empty;

            // With a selection, the title is the waypoint's name, and Info, Up, Down and
            // Paste-before depend on that waypoint. Without a selection, only appending from the
            // clipboard is offered, under the route's name.
            if (rwp != null)
            {
                rwpex = new RouteWaypointEx(rwp, _routeEx);
                buttons.Add("Info");
                title = rwp.Name;

                // These bounds test the stored waypoint's Pos, not the 0-based Pos of the copy
                // shown in the list.
                if (rwp.Pos > 1)
                {
                    buttons.Add(AppResources.RwpUp);
                }

                if (rwp.Pos < _routeEx.PointsCount)
                {
                    buttons.Add(AppResources.RwpDown);
                }
                if (CopyPaste.CanPaste(EnumsConsts.eDatatypes.Route))
                {
                    buttons.Add(AppResources.AppBarPasteBefore);
                }
            }
            else if (CopyPaste.CanPaste(EnumsConsts.eDatatypes.Route))
            {
                buttons.Add(AppResources.AppBarPaste);
                title = _routeEx.Mark.Name;
            }

            if (_routeEx.PointsCount > 0)
            {
                buttons.Add(AppResources.RouteRevert);
                buttons.Add(AppResources.RouteRecalc);
            }

            if (buttons.Count == 0) { return; }
            // The result is the tapped button's text. No case below matches the cancel text, so
            // cancelling changes nothing.
            var action = await DisplayActionSheet(title, AppResources.DialogCancel, null, buttons.ToArray());

            switch (action)
            {
                case "Info":
                    MarkInfoPage.AnotherPageIsOpen = true;
                    await MarkInfo.EditMark(rwpex);
                    break;
                case var asd when (asd == AppResources.AppBarPaste): // Paste after
                    foreach (IMarkEx mark in CopyPaste.MarksInClip)
                    {
                        _routeEx.AddRouteWp(((mark as WaypointEx).Mark as Waypoint).ToRwp);
                    }
                    Recalc();
                    break;
                case var asd when (asd == AppResources.AppBarPasteBefore): // Paste before 
                    // idx++ keeps the clipboard order. For example, with the selected point at
                    // index 3 and two clip marks, they are inserted at 3 and 4 and the selected
                    // point moves to 5.
                    var idx = _routeEx.RWPs.FindIndex(x => x.Equals(rwp));
                    foreach (IMarkEx mark in CopyPaste.MarksInClip)
                    {
                        _routeEx.InsertRouteWp(((mark as WaypointEx).Mark as Waypoint).ToRwp, idx++);
                    }
                    Recalc();
                    break;

                case var asd when (asd == AppResources.RwpUp):
                    _routeEx.MovePosition(rwp, -1);
                    Recalc();
                    break;

                case var asd when (asd == AppResources.RwpDown):
                    _routeEx.MovePosition(rwp, +1);
                    Recalc();
                    break;
                case var asd when (asd == AppResources.RouteRevert):
                    _routeEx.RevertPoints();
                    Recalc();
                    break;
                case var asd when (asd == AppResources.RouteRecalc):
                    Recalc();
                    break;

            }
        }

        // Call the method when the page appears.
        protected override void OnAppearing()
        {
            base.OnAppearing();
            MarkInfoPage.AnotherPageIsOpen = false; // back from a point's page opened over the route's
            InitView();
            Show();
        }

        public void Show()
        {
            lstPoints.Show();
            lstPoints.SelectId(_rwpId, true);
        }
       
        public async Task<bool> Save()
        {
            if (Content == null)
            {
                return true;
            }
            return true;
        }

        public void Help()
        {
        }

        /// <summary>
        /// Acts on the stored original of the selected copy. It returns true only when Showinmap
        /// runs or a delete is confirmed, and false when nothing is selected, on cancel, or for any
        /// other command.
        /// </summary>
        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            if (!(lstPoints.SelectedItem is RouteWaypoint shown)) { return false; }
            var rwp = _routeEx.RWPs[shown.Pos];

            if (cmd == eTabbedPageCommand.Showinmap)
            {
                Maps.MapPage.ShowMark(Markex, rwp.Coordinate);
                return true;
            }
            if (cmd == eTabbedPageCommand.Delete)
            {
                var ok = await HelperXF.CurrentPage.DisplayAlert("", String.Format(AppResources.MessageDeleteRwp, rwp.Name), AppResources.DialogYes, AppResources.DialogCancel);
                if (ok)
                {
                    _routeEx.DeleteRouteWp(rwp);
                    _routeEx.Save(true); // stored before the page's summary is read from the stored points
                    Recalc();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The callback is passed to the main thread because it touches the list and the map.
        /// Reports whose status is still busy are ignored, so saving and redrawing happen only on a
        /// finished result.
        /// </summary>
        void Recalc()
        {
            var setMah = new Action<NaviStatus>((NaviStatus result) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!result.IsBusy)
                    {
                        _routeEx.Save(true);
                        lstPoints.Show();
                        Maps.MapPage.UpdateMark(Markex);
                    }
                });
            });
            _routeEx.Calculate(setMah, true);
        }
    }

    /// <summary>
    /// List of the route's waypoints. In roadbook mode each row is a roadbook image with no
    /// separators. During navigation, points already passed are removed from the top.
    /// </summary>
    public class RouteWpsListView : ListView
    {
        int _pointIdx;
        RouteEx _routeEx;
        System.Collections.ObjectModel.ObservableCollection<IMarkPoint> _maneuverList;

        public RouteWpsListView(RouteEx routeex)
        {
            _routeEx = routeex;
            HasUnevenRows = true;
            if (_routeEx.Profile.IsRoadbook)
            {
                ItemTemplate = new DataTemplate(typeof(RoadbookRowListviewItem));
                SeparatorVisibility = SeparatorVisibility.None;
            }
            else
            {
                ItemTemplate = new DataTemplate(typeof(RouteWpListviewItem));
            }
        }

        internal void Show()
        {
            if (_routeEx.Profile.IsRoadbook)
            {
                var rwp = _routeEx.RWPs.FirstOrDefault(x => x.RbImage != null);
                if (rwp != null)
                {
                    // Row height keeps the first roadbook image's aspect ratio at the parent's
                    // width, so the parent must already have a width. For example, an 800x400
                    // image in a 400-wide parent gives ratio 2 and RowHeight 200, and every row
                    // gets that height.
                    HelperX.GetPngSize(rwp.RbImage, out int width, out int height);
                    double ratio = width / ParentView.Width;
                    RowHeight = (int)(height / ratio);
                }
            }
            _maneuverList = new System.Collections.ObjectModel.ObservableCollection<IMarkPoint>(( _routeEx.Clone as RouteEx).RWPs);
            //We need to revers possible due to the filtered list _maneuvers.
            for (int i = 0; i < _maneuverList.Count; i++)
            {
                // Each copy's Pos becomes its index in the full route. The RWPs lookups and
                // SelectId still rely on that index after leading copies are removed.
                _maneuverList[i].Pos = i;
            }
            ItemsSource = _maneuverList;
            if (_routeEx.Navi == null) { UpdateList(); }
            else { UpdateList(_routeEx.Navi.Status); }
        }

        internal void UpdateList(NaviStatus status = null)
        {
            if (status != null)
            {
                if (_maneuverList == null || _maneuverList.Count == 0) { return; }
                // posOffset is the Pos of the first copy still shown, so list index i maps to RWPs
                // index i + posOffset.
                var posOffset = _maneuverList[0].Pos;
                for (int i = 0; i < _maneuverList.Count; i++)
                {
                    var rwpManeuverList = (RouteWaypoint)_maneuverList[i];
                    var rwpRouteEx = _routeEx.RWPs[i + posOffset];
                    // This is the distance already travelled. For example, TotalDistMeter 10000
                    // and DestDistMeter 7000 give 3000, so a waypoint stored at 5000 shows 2000.
                    double dist = status.TotalDistMeter - status.DestDistMeter;
                    rwpManeuverList.TotalMeters = rwpRouteEx.TotalMeters - dist;
                }

                // Removes copies that lie before the next maneuver. The first remaining copy
                // becomes the selection, and the list scrolls only when that selection changed.
                while (_maneuverList[0].Pos < status.NextManeuverIndex)
                {
                    _maneuverList.RemoveAt(0);
                }
                if (SelectedItem != _maneuverList[0])
                {
                    SelectedItem = _maneuverList[0];
                    ScrollToSelected();
                }
            }
        }

        internal void SelectId(int rwpid, bool scrollto)
        {
            // Finds the Id in the stored list, then subtracts the Pos of the first shown copy. For
            // example, index 5 with Pos 2 at the top gives SelectedIndex 3. An empty or unbuilt
            // list uses offset 0.
            var rwp = _routeEx.RWPs.Find(x => x.Id == rwpid);
            if (rwp != null)
            {
                SelectedIndex = _routeEx.RWPs.IndexOf(rwp) - (_maneuverList?.FirstOrDefault()?.Pos ?? 0);
                if (scrollto)
                {
                    ScrollToSelected();
                }
            }
        }

        int _selectedIndex = -1;

        /// <summary>
        /// An index outside the list, or one set before Show has built the list, is caught and
        /// clears the selection to -1. Assigning SelectedItem directly, as UpdateList does, leaves
        /// this value as it was.
        /// </summary>
        internal int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                try
                {
                    SelectedItem = _maneuverList[value];
                    _selectedIndex = value;
                }
                catch (Exception)
                {
                    SelectedItem = null;
                    _selectedIndex = -1;
                }
            }
        }

        internal void ScrollToSelected()
        {
            if (SelectedItem != null)
            {
                this.ScrollTo(SelectedItem, ScrollToPosition.MakeVisible, false);
            }
        }
    }
}
