/*
 * Shows the categories of one datatype in one list and the records of the selected category in
 * another, inside a layout that stacks them vertically in portrait and side by side in landscape.
 * SetSource binds a viewmodel and fills both lists. Picking a category reloads its records, and
 * for tracks and routes it also fetches their summaries in the background. Checking a record calls
 * back into ChangeToolbar, which swaps the page toolbar between a set for no selection and a set
 * for checked records. The selected category and database are shared through App.AllMyData.
 */
using LanraVia.Db;
using static LanraVia.Db.EnumsConsts;
using LanraVia.Localization;
using BraroTec.Helper;
using BraroTec.Maps;
using Xamarin.Forms;

namespace BraroTec.Db
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Threading.Tasks;

  public class DbTableRecord : StackLayout
  {
    private eDatatypes _datatype;
    private ViewModel _viewmodel;
    private Categorie _cat;
    private ListView lstTables;
    private ListView lstRecords;
    private Page _page;
    /// <summary>
    /// Name of the toolbar set currently built on the page; null forces the next toolbar call to
    /// rebuild.
    /// </summary>
    private string _currentAppbar;
    private bool _hasSelection;
    /// <summary>
    /// Stays null until the first size allocation, so TableHeight collapses the table list until
    /// the orientation is known.
    /// </summary>
    private bool? _orientationPortrait;

    public DbTableRecord(eDatatypes datatype, Page page)
    {
      _datatype = datatype;
      _page = page;

      lstTables = new ListView();
      Padding = 6;
      lstTables.ItemTemplate = new DataTemplate(typeof(TableListviewItem));
      lstTables.ItemSelected +=lstTables_ItemSelected;

      lstRecords = new ListView();
      // Tracks and routes get a row template showing sums; every other datatype gets the info
      // template.
      if (_datatype == eDatatypes.Track || _datatype == eDatatypes.Route)
        lstRecords.ItemTemplate = new DataTemplate(typeof(RecordListviewItemSum));
      else
        lstRecords.ItemTemplate = new DataTemplate(typeof(RecordListviewItemInfo));
      lstRecords.ItemTapped += lstRecords_ItemTapped;

      var stackTables = new StackLayout() { Orientation = StackOrientation.Vertical };
      stackTables.Children.Add(Styles.HeaderBar(AppResources.TextDbTables));
      stackTables.Children.Add(lstTables);

      var stackRecords = new StackLayout() { Orientation = StackOrientation.Vertical };
      stackRecords.Children.Add(Styles.HeaderBar(DbHelper.DatatypesToString(datatype)));
      stackRecords.Children.Add(lstRecords);

      Children.Add(stackTables);
      Children.Add(stackRecords);
    }


    /// <summary>
    /// Binds the viewmodel and reloads both lists only when it differs from the current one;
    /// otherwise it just resets the toolbar marker and resyncs the selected category.
    /// </summary>
    public void SetSource(ViewModel viewmodel)
    {
      _currentAppbar = null;
      // The record rows report check changes through this static callback, so the instance that
      // called SetSource last receives them.
      RecordListviewItem.SelectCheckChangedProc = SelectCheckChanged;

      if (_viewmodel != viewmodel)
      {
        _viewmodel = viewmodel;
        // Clearing _cat lets the selection made inside UpdateTables count as a change in
        // lstTables_ItemSelected.
        _cat = null;
        RecordListviewItem.Viewmodel = _viewmodel;
        UpdateTables();
        UpdateRecords();
      }
      // Read back from the list so the field and App.AllMyData agree with what is actually
      // selected, including on calls that skip the reload.
      _cat = lstTables.SelectedItem as Categorie;
      App.AllMyData.SelectedCat = _cat;
    }

    /// <summary>
    /// Selects the mark's category, reloads that category's records and then scrolls to the mark.
    /// </summary>
    internal void SelectMarkex(IMarkEx markex)
    {
      UpdateTables(markex.Mark.IdCat);
      UpdateRecords();
      MakeRecordVisible(markex.Mark.Id);
    }

    internal void UpdateListsIfChanges(IMarkEx markex)
    {
      // Only marks from this control's viewmodel trigger a refresh. The refresh is posted to the
      // main thread and keeps the current category selected, or the first one when none is set.
      if (markex != null && _viewmodel.Equals(markex.Viewmodel))
       Device.BeginInvokeOnMainThread(() => { UpdateTables(_cat?.Id ?? 0); UpdateRecords(); });
    }

    /// <summary>
    /// In portrait the table list gets 50 units per category plus two extra rows, capped at half
    /// the control height. For example, 5 categories give 350, which drops to 300 on a 600-high
    /// control. In landscape, or when no source is set, the height request is 0.
    /// </summary>
    private void TableHeight()
    {
      if (_orientationPortrait == true && lstTables.ItemsSource!=null)
      {
        double size = ((lstTables.ItemsSource as ObservableCollection<Categorie>).Count+2) * 50;
        var half = this.Height/2;
        if (size > half)
          size = half;
        lstTables.HeightRequest = size;
      }
      else
      {
        lstTables.HeightRequest = 0;
      }
    }


    /// <summary>
    /// Rebuilds the category list and selects the category with select_catid, or else the first
    /// one. A nonzero id must belong to the loaded categories, because First throws otherwise.
    /// </summary>
    private void UpdateTables(int select_catid=0)
    {
      var cats = _viewmodel.GetCategories(_datatype);
      // The selection and source are cleared before the new collection is assigned, so the null
      // check below only sees a selection made in this call.
      lstTables.SelectedItem = null;
      lstTables.ItemsSource = null;
      lstTables.ItemsSource = new ObservableCollection<Categorie>(cats);

      if (select_catid > 0)
        lstTables.SelectedItem = cats.First(cat => cat.Id == select_catid);
      if (lstTables.SelectedItem == null)
        lstTables.SelectedItem = cats.FirstOrDefault();
      if (lstTables.SelectedItem!=null)
        lstTables.ScrollTo(lstTables.SelectedItem, ScrollToPosition.Start, false);
      // Recomputed here because the number of categories drives the portrait height.
      TableHeight();
    }



    private void lstTables_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
      Categorie cat = lstTables.SelectedItem as Categorie;
      if (cat == null)
        return;

      // Reselecting the same category id does nothing, so refreshing the list with an unchanged
      // selection does not reload the records twice.
      if (_cat == null || _cat.Id != cat.Id)
      {
        _cat = cat;
        App.AllMyData.SelectedCat = cat;
        UpdateRecords();
        ToolbarNothingSelected();
        UpdateSummary();
      }
    }

    private void UpdateSummary()
    {
      // Summaries are computed on a background task for tracks and routes only. Any exception,
      // such as the record list changing during the loop, is swallowed.
      if (_datatype == eDatatypes.Route || _datatype == eDatatypes.Track)
      {
        Task.Run(() =>
        {
          try
          {
            foreach (IMark markex in lstRecords.ItemsSource)
              _viewmodel.GetSummary(markex);
          }
          catch (Exception)
          {
          }
        });
      }
    }

    /// <summary>
    /// Loads the selected category's records in the sort order stored in settings. With no
    /// category, the list stays empty.
    /// </summary>
    private void UpdateRecords()
    {
      lstRecords.ItemsSource = null;
      if (_cat != null)
      {
        ObservableCollection<IMark> records = new ObservableCollection<IMark>(_viewmodel.GetCategorieRecords(_datatype, _cat.Id, Sorting.OrderBy(App.Settings.TableOrderBy)));
        lstRecords.ItemsSource = records;
      }
    }


    private void SelectCheckChanged(bool selected)
    {
      ChangeToolbar();
    }

    private async void lstRecords_ItemTapped(object sender, ItemTappedEventArgs e)
    {
      if (lstRecords.SelectedItem != null)
      {
        await MarkInfo.EditMark(lstRecords.SelectedItem as IMark, App.AllMyData.SelectedDb, -1, -1);
      }
    }


    /// <summary>
    /// First throws when no record has the id, and the catch turns that into doing nothing. The
    /// same applies to an id of 0 from an empty paste result.
    /// </summary>
    private void MakeRecordVisible(int id)
    {
      try
      {
        IMark mark = (lstRecords.ItemsSource as ObservableCollection<IMark>)?.First(m => m.Id == id);
        if (mark != null)
        {
          lstRecords.SelectedItem = mark;
          lstRecords.ScrollTo(lstRecords.SelectedItem, ScrollToPosition.MakeVisible, false);
        }
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Returns the checked records in list order, or an empty list when no source is set.
    /// </summary>
    private List<IMark> GetSelected()
    {
      var list = new List<IMark>();
      if (lstRecords.ItemsSource != null)
      {
        foreach (IMark record in lstRecords.ItemsSource)
        {
          if (record.Selected)
            list.Add(record);
        }
      }
      return list;
    }


    /// <summary>
    /// Scans until the first checked record and picks the matching toolbar set. That set's own
    /// guard skips the rebuild when it is already shown.
    /// </summary>
    internal void ChangeToolbar()
    {
      _hasSelection = false;
      if (lstRecords.ItemsSource != null)
        foreach (IMark record in lstRecords.ItemsSource)
          if (record.Selected)
          {
            _hasSelection = true;
            break;
          }
      if (_hasSelection)
        ToolbarSelectedItems(); else
         ToolbarNothingSelected();
    }


    /// <summary>
    /// Read-only viewmodels get only the overflow menu. Otherwise the toolbar offers new table,
    /// paste and, for waypoints, tracks and routes, a new record button.
    /// </summary>
    private void ToolbarNothingSelected()
    {
      if (_currentAppbar == "ToolbarNothingSelected")
        return;

      _currentAppbar = "ToolbarNothingSelected";
      var items = _page.ToolbarItems;
      items.Clear();
      
      if (!_viewmodel.IsReadOnly)
      {
        var addtable = new ToolbarItem()
        {
          Icon = HelperXF.IconFileName("add_table"),
          Text = AppResources.TextNewTable,
        };
        addtable.Clicked += OnAddTableClicked;
        items.Add(addtable);


        if (_datatype == eDatatypes.Waypoint || _datatype == eDatatypes.Track || _datatype == eDatatypes.Route)
        {
          var addrecord = new ToolbarItem()
          {
            Icon = HelperXF.IconFileName("add"),
            Text = DbHelper.NewRecord(_datatype),
          };
          addrecord.Clicked += OnAddRecordClicked;
          items.Add(addrecord);
        }


        var paste = new ToolbarItem()
        {
          Icon = HelperXF.IconFileName("paste"),
          Text = AppResources.AppBarPaste,
        };
        paste.Clicked += OnPasteClicked;
        items.Add(paste);
      }

      var generic = new ToolbarItem()
      {
        Icon = HelperXF.IconFileName("more"),
        Text = "Menu",
        Order = ToolbarItemOrder.Secondary
      };

      generic.Clicked += async (s, e) =>
      {
        string action;
        // Read-only sources get no destructive button and only the select-all and sort choices.
        if (_viewmodel.IsReadOnly)
          action = await _page.DisplayActionSheet(_cat?.Name, AppResources.DialogCancel, null, AppResources.SelectAll, AppResources.Sort);
        else
          action = await _page.DisplayActionSheet(_cat?.Name, AppResources.DialogCancel, AppResources.TableDelete, AppResources.SelectAll, AppResources.Sort, AppResources.RenameText, "Import");

        // Checks every record and then switches to the selection toolbar through ChangeToolbar.
        if (action == AppResources.SelectAll)
        {
          if (lstRecords.ItemsSource != null)
            foreach (IMark record in lstRecords.ItemsSource)
              record.Selected = true;
          ChangeToolbar();
        }
        else if (action == AppResources.Sort)
        {
          var ordervalue = App.Settings.TableOrderBy;
          string sort = await _page.DisplayActionSheet(AppResources.Sort, AppResources.DialogCancel, null,
            Sorting.ModeLabel(Sorting.Mode.NameAZ, ordervalue), 
            Sorting.ModeLabel(Sorting.Mode.NameZA, ordervalue), 
            Sorting.ModeLabel(Sorting.Mode.TimerOldest, ordervalue),
            Sorting.ModeLabel(Sorting.Mode.TimeNewest, ordervalue));
          Sorting.Mode mode;
          // Cancelling or any label that does not parse leaves the order unchanged. A parsed mode
          // is stored in settings, so later record loads reuse it.
          if (Sorting.TryParse(sort, out mode))
          {
            App.Settings.TableOrderBy = mode;
            UpdateRecords();
          }
        }
        else if (action == AppResources.TableDelete && _cat != null)
        {
          var del = await _page.DisplayAlert("", string.Format(AppResources.TableDeleteMessage, _cat.Name), AppResources.DialogYes, AppResources.DialogCancel);
          if (del)
          {
            // After the category is deleted, _cat is cleared so UpdateTables falls back to the
            // first remaining category and the selection handler treats it as new.
            App.AllMyData.SelectedDb.DeleteCategorie(_cat, DeleteMode.Delete);
            _cat = null;
            UpdateTables();
            ChangeToolbar();
          }
        }
        else if (action == AppResources.RenameText && _cat != null)
        {
          // The existing category names are passed along with the current name to the input
          // dialog. An empty result cancels the rename.
          var name = await AskInputPage.EnterName("", AppResources.RenameText, _cat.Name, _viewmodel.GetCategoriesNames(_datatype));
          if (!string.IsNullOrEmpty(name))
          {
            _cat.Name = name;
            App.AllMyData.SelectedDb.SaveCategorie(_cat);
            // Reselects the renamed category by id after the list is rebuilt.
            UpdateTables(_cat.Id);
          }
        }
        else if (action == "Import")
        {
          await OpenFilesPage();
        }
      };
      items.Add(generic);
    }

    /// <summary>
    /// Pastes the clipboard into the current category. Paste returns the new ids, or null with the
    /// reason in whynot, which is shown to the user.
    /// </summary>
    private void PasteSelection()
    {
      if (_cat != null)
      {
        string whynot = "";
        var ids = CopyPaste.Paste(App.AllMyData.SelectedDb, _cat, out whynot);
        if (ids != null)
        {
          UpdateTables();
          UpdateRecords();
          // Scrolls to the first pasted record. An empty id list yields 0, which matches nothing.
          MakeRecordVisible(ids.FirstOrDefault());
        }
        else
        {
          HelperXF.Message(whynot, "");
        }
      }
    }


    /// <summary>
    /// The toolbar for checked records: delete (when writable), show in map, copy and an overflow
    /// menu.
    /// </summary>
    private void ToolbarSelectedItems()
    {
      if (_currentAppbar == "ToolbarSelectedItems")
        return;

      _currentAppbar = "ToolbarSelectedItems";
      var items = _page.ToolbarItems;
      items.Clear();

      if (!_viewmodel.IsReadOnly)
      {
        var delete = new ToolbarItem()
        {
          Icon = HelperXF.IconFileName("delete"),
          Text = AppResources.AppBarDeleteButtonText,
        };
        delete.Clicked += async(s, e) =>
        {
          var selectedItems = GetSelected();
          // The confirmation text shows the count of checked records, taken before the dialog
          // opens.
          bool doit = await this._page.DisplayAlert("",string.Format(AppResources.MessageDeleteItems, DbHelper.CountRecords(_datatype, selectedItems.Count)), AppResources.DialogYes, AppResources.DialogCancel);

          if (doit)
          {
            var deleter = new DeleteMarkFiles();
            // Each mark leaves the map and is queued on the same deleter, so the file deletion
            // below runs once for the whole batch.
            foreach (var mark in selectedItems)
            {
              var markex = DbHelper.NewMarkEx(mark, App.AllMyData.SelectedDb);
              MapPage.RemoveMark(markex);
              deleter.DeleteMark(markex);
            }
            await deleter.DeleteFiles(true, _page);
            // The current category stays selected after the deleted records disappear.
            UpdateTables(_cat.Id);
            UpdateRecords();
            ChangeToolbar();
          }
        };
        items.Add(delete);
      }
      var add2map = new ToolbarItem()
      {
        Icon = HelperXF.IconFileName("showinmap"),
        Text = AppResources.TextShowInMap,
      };
      add2map.Clicked += (s, e) =>
      {
        var selectedMarkexs = new List<IMarkEx>();
        // Each record is unchecked and made visible, with visibility saved only when it changed,
        // before all of them are shown on the map together.
        foreach (IMark record in this.GetSelected())
        {
          record.Selected = false;
          if (!record.Visible)
          {
            record.Visible = true;
            App.AllMyData.SelectedDb.SaveMark(record);
          }
          selectedMarkexs.Add(DbHelper.NewMarkEx(record, App.AllMyData.SelectedDb));
        }
        MapPage.ShowMarks(selectedMarkexs, true);
        // Called directly because the records were unchecked above without going through
        // ChangeToolbar.
        ToolbarNothingSelected();
      };
      items.Add(add2map);


      var copy = new ToolbarItem()
      {
        Icon = HelperXF.IconFileName("copy"),
        Text = AppResources.AppBarCopy,
      };
      copy.Clicked += (s, e) =>
      {
        // Starts a new clipboard for this category with the flag false. Cut below passes true.
        CopyPaste.InitCopy(App.AllMyData.SelectedDb, _cat, false);
        foreach (IMark record in this.GetSelected())
        {
          CopyPaste.AddToClip(record);
        }
      };
      items.Add(copy);

      var generic = new ToolbarItem()
      {
        Icon = HelperXF.IconFileName("more"),
        Text = "Menu",
        Order = ToolbarItemOrder.Secondary
      };

      generic.Clicked += async (s, e) =>
      {
        var selectedItems = GetSelected();

        string action;
        if (_viewmodel.IsReadOnly)
          action = await _page.DisplayActionSheet(DbHelper.CountRecords(_datatype, selectedItems.Count), AppResources.DialogCancel, null,
                                                    AppResources.ShowAll, AppResources.HideAll, AppResources.UnSelectAll, "Export");
        else
          action = await _page.DisplayActionSheet(DbHelper.CountRecords(_datatype, selectedItems.Count), AppResources.DialogCancel, null,
                                                              AppResources.ShowAll, AppResources.HideAll, AppResources.AppBarCut, AppResources.AppBarDuplicate, AppResources.UnSelectAll, "Export");

        if (action == AppResources.UnSelectAll)
        {
          // Unchecks every record in the list, not just those collected above.
          foreach (IMark record in lstRecords.ItemsSource)
            record.Selected = false;
          ToolbarNothingSelected();
        }
        else if (action == AppResources.AppBarCut)
        {
          CopyPaste.InitCopy(App.AllMyData.SelectedDb, _cat, true);
          foreach (IMark record in selectedItems)
          {
            CopyPaste.AddToClip(record);
          }
        }
        else if (action == AppResources.AppBarDuplicate)
        {
          // Duplicating copies the checked records and pastes them straight back into the same
          // category.
          CopyPaste.InitCopy(App.AllMyData.SelectedDb, _cat, false);
          foreach (var record in selectedItems)
          {
            CopyPaste.AddToClip(record);
          }
          PasteSelection();
          ChangeToolbar();
        }
        else if (action == AppResources.HideAll)
        {
          // Only marks whose visibility actually changes are saved and updated on the map.
          foreach (var mark in selectedItems)
          {
            if (mark.Visible)
            {
              mark.Visible = false;
              App.AllMyData.SelectedDb.SaveMark(mark);
              MapPage.RemoveMark(DbHelper.NewMarkEx(mark, App.AllMyData.SelectedDb));
            }
          }
        }
        else if (action == AppResources.ShowAll)
        {
          foreach (var mark in selectedItems)
          {
            if (!mark.Visible)
            {
              mark.Visible = true;
              App.AllMyData.SelectedDb.SaveMark(mark);
              await MapPage.UpdateMark(DbHelper.NewMarkEx(mark, App.AllMyData.SelectedDb));
            }
          }
        }
        else if (action == "Export")
        {
          await OpenFilesPage();
        }
      };
      items.Add(generic);
    }

    private string ImOrExport { get { return _hasSelection ? "Export" : "Import";} }

    /// <summary>
    /// Passes the checked records (an empty list when none) and the shared selected category to the
    /// files page, then pushes it on this view's navigation stack.
    /// </summary>
    internal async Task OpenFilesPage()
    {
      var selectedItems = GetSelected();
      FilesPage page = new FilesPage(App.AllMyData.SelectedDb, App.AllMyData.SelectedCat, selectedItems, null);
      await this.Navigation.PushAsync(page);
    }

    protected override void OnSizeAllocated(double width, double height)
    {
      base.OnSizeAllocated(width, height);

      // The orientation is derived from the allocated size; equal sides count as landscape.
      var orientationPortrait = (height > width);
      // Layout is rebuilt only on the first allocation or when the orientation flips, not on every
      // resize.
      if (!_orientationPortrait.HasValue || _orientationPortrait.Value != orientationPortrait)
      {
        _orientationPortrait = orientationPortrait;
        Orientation = _orientationPortrait.Value ? StackOrientation.Vertical : StackOrientation.Horizontal;
        TableHeight();
      }
    }

    private async void OnAddTableClicked(object s, EventArgs e)
    {
      string name = await AskInputPage.EnterName("", AppResources.TextNewTable + " " + _datatype, "", _viewmodel.GetCategoriesNames(_datatype));
      if (!string.IsNullOrEmpty(name))
      {
        // SaveCategorie returns the new id, which is used to select the new table right away.
        var id = App.AllMyData.SelectedDb.SaveCategorie(new Categorie() { Name = name, Datatype = _datatype });
        UpdateTables(id);
      }
    }

    private async void OnAddRecordClicked(object s, EventArgs e)
    {
      if (_cat != null)
      {
        var markid = await MarkInfo.NewMark(_cat, _datatype, App.AllMyData.SelectedDb);
        // A positive id means a record was created. The lists are then reloaded and scrolled to
        // that record.
        if (markid > 0)
        {
          UpdateTables();
          UpdateRecords();
          MakeRecordVisible(markid);
        }
      }
    }

    private void OnPasteClicked(object s, EventArgs e)
    {
      PasteSelection();
    }
  }
}
