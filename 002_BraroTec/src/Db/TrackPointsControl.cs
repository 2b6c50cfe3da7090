/*
 * Lists a track's points in a tab, preselects the point at the position given to the constructor,
 * and offers Show-in-map and delete for the selected point. A stored track loads from the view
 * model starting shortly before that position. An unsaved track uses its in-memory points
 * renumbered from 0. InitView builds the list once and shows it at once, so Markex must already
 * hold a TrackEx.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Localization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BraroTec.Db
{
    public class TrackPointsControl : ContentPage, ITabbedPageControl
    {
        ListView lstPoints;

        public IMarkEx Markex { get; set; }
        bool Dirty { get; set; }
        /// <summary>
        /// Pos of the point to select. A delete moves it to the point just before the deleted one.
        /// </summary>
        int _pos;
        string _orderBy;
        TrackEx _trackEx;
        System.Collections.ObjectModel.ObservableCollection<IMarkPoint> _oc;

        public TrackPointsControl(int pos)
        {
            Title = AppResources.TextDbTrackpoints;
            Icon = (FileImageSource)HelperXF.IconFileName("points");
            _pos = pos;
        }

        // important stuff after the object was created
        public void InitView()
        {
            if (Content == null)
            {
                StackLayout stk = new StackLayout {
                    Orientation = StackOrientation.Vertical,
                    Padding = 10
                };

                lstPoints = new ListView
                {
                    RowHeight = 30,
                    ItemTemplate = new DataTemplate(typeof(TrackpointListviewItem))
                };
                lstPoints.ItemSelected += lstPoints_ItemSelected;
                stk.Children.Add(lstPoints);

                Content = stk;
                Show();
            }
        }

        private void lstPoints_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }

        public void Show()
        {
            _trackEx = (Markex as TrackEx);
            if (_trackEx.Mark.Id > 0)
            {
                // Loads only points after _pos - 5. For _pos 20 the filter is pos > 15, so the
                // list starts at 16, four points before the target.
                var l = Markex.Viewmodel.GetTrackPoints(_trackEx.Mark, _orderBy, "pos > " + (_pos - 5));
                _oc = new System.Collections.ObjectModel.ObservableCollection<IMarkPoint>(l);
            }
            else
            {
                var l = _trackEx.Track.GetRenumberedList(0);
                _oc = new System.Collections.ObjectModel.ObservableCollection<IMarkPoint>(l);
            }
            lstPoints.ItemsSource = _oc;
            SelectPoint();
        }

        private void SelectPoint()
        {
            // If no loaded point has that Pos, the selection is cleared and the list does not
            // scroll.
            var point = _oc.FirstOrDefault(x => x.Pos == _pos);
            lstPoints.SelectedItem = point;
            if (lstPoints.SelectedItem != null)
            {
                lstPoints.ScrollTo(point, ScrollToPosition.MakeVisible, false);
            }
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

        public async Task<bool> DoCommand(eTabbedPageCommand cmd)
        {
            if (!(lstPoints.SelectedItem is Trackpoint trp)) { return false; }

            if (cmd == eTabbedPageCommand.Showinmap)
            {
                Maps.MapPage.ShowMark(Markex, trp.Coordinate);
                return true;
            }
            if (cmd == eTabbedPageCommand.Delete)
            {
                var ok = await HelperXF.CurrentPage.DisplayAlert("", string.Format(AppResources.MessageDeleteItems, "Trackpoint " + trp.Pos), AppResources.DialogYes, AppResources.DialogCancel);
                if (ok)
                {
                    // Deleting Pos 12 selects Pos 11 afterwards. If that point is not loaded, as
                    // when the first loaded point is deleted, nothing stays selected.
                    _pos = trp.Pos - 1;
                    _trackEx.Viewmodel.DeleteTrackpoint(trp.Id, DeleteMode.Delete);
                    _trackEx.Viewmodel.NeedRecalcSummary(_trackEx.Mark);
                    // Removing the point from the bound collection updates the list without
                    // loading it again.
                    _oc.Remove(trp);
                    SelectPoint();
                    Maps.MapPage.UpdateMark(_trackEx);
                    return true;
                }
            }
            return false;
        }

        public void Show_grouped()
        {
            // Uses the Track object itself as the grouped source. Group headers show each group's
            // Summary, and the jump index uses FirstPos.
            lstPoints.IsGroupingEnabled = true;
            lstPoints.GroupDisplayBinding = new Binding("Summary");
            lstPoints.GroupShortNameBinding = new Binding("FirstPos");

            var track = (Markex as TrackEx).Track;
            lstPoints.ItemsSource = track;
        }
    }
}
