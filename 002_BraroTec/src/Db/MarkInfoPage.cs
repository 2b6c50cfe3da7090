/*
 * Tabbed editor for one mark. InfoCommon is tab 0, a style tab follows for every type except maps,
 * and then type-specific tabs. Every tab is used as an ITabbedPageControl: selecting it calls
 * InitView, and saving asks each tab in turn. Toolbar handlers set _result, and the value is
 * handed to the caller's TaskCompletionSource when the page disappears.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using BraroTec.Helper;
using BraroTec.Maps;
using BraroTec.Navi;

using LanraVia.Localization;
using LanraVia.Db;
using static LanraVia.Db.EnumsConsts;

namespace BraroTec.Db
{
    public class MarkInfoPage : TabbedPage
    {
        IMarkEx _markex;
        TaskCompletionSource<eMarkInfoResult> _tcs;

        /// <summary>
        /// Holds the enum's default value until a handler sets it, and is passed to _tcs in
        /// OnDisappearing.
        /// </summary>
        eMarkInfoResult _result;
        /// <summary>
        /// Set only by CurrentPageChanged; show-in-map and delete send their commands to this tab.
        /// </summary>
        ITabbedPageControl _currentTab;
        InfoCommon _infoCommon;

        public MarkInfoPage(IMarkEx markex, TaskCompletionSource<eMarkInfoResult> tcs, int pointidx = -1, int tab_idx = -1)
        {
            _markex = markex;
            _tcs = tcs;

            Title = markex.Datatype.ToString();

            CurrentPageChanged += MarkInfoPage_CurrentPageChanged;

            // 0 Info
            Button x = new Button() 
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Text = DbHelper.GetDatabaseName(markex),
            };
            x.Clicked += BtnDbTable_Clicked;
            // Enabled only when the editor was not opened from DatabasePage and the mark is
            // already stored (Id greater than 0).
            x.IsEnabled = (HelperXF.CurrentPage != DatabasePage.Instance() && _markex.Mark.Id > 0);

            _infoCommon = new InfoCommon() { Markex = _markex, BtnDbTable = x };
            this.Children.Add(_infoCommon);

            // 1 Style
            if (_markex.Datatype != eDatatypes.Map)
            {
                this.Children.Add(new StyleControl(_markex));
            }

            if (_markex.Datatype == eDatatypes.Waypoint)
            {
                if ((_markex as WaypointEx).IsSharedLocation)
                {
                    // 2 Shared Info
                    this.Children.Add(new SharedInfoControl() { Markex = _markex });
                }
                else
                {
                    // 2 Sketch
                    this.Children.Add(new SketchControl() { Markex = _markex });
                }
            }
            else if (_markex.Datatype == eDatatypes.Track)
            {
                // 2 TrackPoints
                TrackPointsControl k = new TrackPointsControl(pointidx) { Markex = _markex };
                this.Children.Add(k);

                // 3 XyDiagram
                XyDiagramControl xy = new XyDiagramControl(pointidx) { Markex = _markex };
                this.Children.Add(xy);

                // With a point index, a track opens on the diagram when tab_idx is 4 and on the
                // point list otherwise.
                if (pointidx >= 0)
                {
                    if (tab_idx == 4)
                        this.CurrentPage = xy;
                    else
                        this.CurrentPage = k;
                }
            }
            else if (_markex.Datatype == eDatatypes.Route)
            {
                // 2 RouteWPs
                RouteWPsControl rwp = new RouteWPsControl(pointidx) { Markex = _markex };
                this.Children.Add(rwp);

                if (pointidx >= 0)
                    this.CurrentPage = rwp;
            }
            else if (_markex.Datatype == eDatatypes.Map)
            {
                // 2 MapCacheControl
                this.Children.Add(new MapCacheControl() { Markex = _markex });
            }

            // Toolbar
            ToolbarItem bar01 = new ToolbarItem()
            {
                Icon = (FileImageSource)HelperXF.IconFileName("save"),
                Text = AppResources.SaveAndExit
            };
            bar01.Clicked += btnSave_Clicked;
            this.ToolbarItems.Add(bar01);

            // RouteWP marks get only the save button.
            if (_markex.Datatype != eDatatypes.RouteWP)
            {
                ToolbarItem bar02 = new ToolbarItem()
                {
                    Icon = (FileImageSource)HelperXF.IconFileName("showinmap"),
                    Text = AppResources.TextShowInMap
                };
                bar02.Clicked += btnShow_Clicked;
                this.ToolbarItems.Add(bar02);

                ToolbarItem bar03 = new ToolbarItem()
                {
                    Icon = (FileImageSource)HelperXF.IconFileName("delete"),
                    Text = AppResources.AppBarDeleteButtonText
                };
                bar03.Clicked += btnDelete_Clicked;
                this.ToolbarItems.Add(bar03);

                if (_markex.Datatype != eDatatypes.Map)
                {
                    ToolbarItem bar04 = new ToolbarItem()
                    {
                        Icon = (FileImageSource)HelperXF.IconFileName("dest"),
                        Text = AppResources.NaviTextDest
                    };
                    bar04.Clicked += btnNavi_Clicked;
                    this.ToolbarItems.Add(bar04);
                }
            }
        }

        /// <summary>
        /// Tabs build their views when they are first selected.
        /// </summary>
        void MarkInfoPage_CurrentPageChanged(object sender, EventArgs e)
        {
            _currentTab = this.CurrentPage as ITabbedPageControl;
            _currentTab.InitView();
        }

        /// <summary>
        /// Static flag. When it is set, disappearing, such as when another page is pushed on top,
        /// does not complete the task; SetResult would throw if the task were completed twice.
        /// </summary>
        public static bool AnotherPageIsOpen { get; set; }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            var isClosing = HelperXF.CurrentPage.Navigation.NavigationStack.Last().Equals(this);
            if (!AnotherPageIsOpen)
                _tcs.SetResult(_result);
        }

        /// <summary>
        /// Leaves the editor as Unchanged and then shows the mark selected on the database page.
        /// </summary>
        async void BtnDbTable_Clicked(object sender, EventArgs e)
        {
            _result = eMarkInfoResult.Unchanged;
            await Navigation.PopAsync(App.Animate);
            DatabasePage.ShowDbPageAndSelectMark(_markex);
        }

        /// <summary>
        /// Tabs save in their order, and the first one returning false stops everything, with the
        /// page left open and nothing stored. After storing, lists and map are refreshed, and
        /// popping the page then delivers Saved through OnDisappearing.
        /// </summary>
        async void btnSave_Clicked(object sender, EventArgs e)
        {
            foreach (var item in this.Children)
            {
                if (!await (item as ITabbedPageControl).Save())
                {
                    return;
                }
            }
            
            _markex.Save(false);
            DatabasePage.UpdateListsIfChanges(_markex);
            await MapPage.UpdateMark(_markex);
            _result = eMarkInfoResult.Saved;

            await Navigation.PopAsync(App.Animate);
        }

        async void btnNavi_Clicked(object sender, EventArgs e)
        {
            // When navigation reports Saved, the mark is removed from the map.
            var rslt = await NaviStarter.Goto(new RouteEx(_markex.Mark, _markex.Viewmodel, App.Settings.NaviOptions), true, false);
            if (rslt == eMarkInfoResult.Saved)
            {
                MapPage.RemoveMark(_markex);
            }
        }

        /// <summary>
        /// Saves like the save button, but first forces Visible to true and keeps the page open.
        /// The current tab may handle Showinmap itself; if it returns false, the whole mark is
        /// shown on the map.
        /// </summary>
        async void btnShow_Clicked(object sender, EventArgs e)
        {
            foreach (var item in this.Children)
            {
                if (!await (item as ITabbedPageControl).Save())
                {
                    return;
                }
            }

            _markex.Mark.Visible = true;
            _markex.Save(false);
            _result = eMarkInfoResult.Saved;

            DatabasePage.UpdateListsIfChanges(_markex);

            if (!await _currentTab.DoCommand(eTabbedPageCommand.Showinmap))
            {
                MapPage.ShowMark(_markex, true);
            }
        }

        async void btnDelete_Clicked(object sender, EventArgs e)
        {
            // The current tab gets the first chance to handle Delete; if it does, only
            // InfoCommon's summary is refreshed.
            if (await _currentTab.DoCommand(eTabbedPageCommand.Delete))
            {
                _infoCommon.DoCommand(eTabbedPageCommand.UpdateSummary);
            }
            else
            {
                if (await this.DisplayAlert("", string.Format(AppResources.MessageDeleteItems, _markex.Mark.Name), AppResources.DialogYes, AppResources.DialogCancel))
                {
                    MapPage.RemoveMark(_markex);
                    var d = new DeleteMarkFiles();
                    d.DeleteMark(_markex);
                    await d.DeleteFiles(true, this);
                    // Mark is cleared after its files are deleted and before the lists update, and
                    // the page closes with the Deleted result.
                    _markex.Mark = null;
                    DatabasePage.UpdateListsIfChanges(_markex);
                    _result = eMarkInfoResult.Deleted;
                    await Navigation.PopAsync(App.Animate);
                }
            }
        }
    }
}
