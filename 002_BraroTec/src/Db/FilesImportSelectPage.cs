/*
 * A page for choosing a file and importing it into a view model, optionally into one category. The
 * constructor chooses the extension filter from the category, builds a four-row layout and, on
 * non-UWP platforms, fills a list of folders and matching files. Tapping a folder changes the
 * current directory and refills the list, and tapping a file sets FileToImport, which enables
 * Start. On UWP the list stays empty, and a system picker copies the chosen file to a temp folder
 * instead. ShowMessage is passed to Import as its status callback, so import progress drives the
 * label, busy indicator and Start button.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Geo;
using LanraVia;
using Xamarin.Forms;
using LanraVia.Db;
using BraroTec.Helper;

namespace BraroTec.Db
{
    public class FilesImportSelectPage : ContentPage
    {
        ViewModel _viewmodel;
        Categorie _cat;
        string _fileToImport;
        string _currentdir;
        List<string> _filter;

        Button btnStart, btnSelectAndImport;
        Label lblMessage, lblInfo;
        ListView lstFiles;
        ActivityIndicatorEx _busyIndicator;

        public FilesImportSelectPage(ViewModel viewmodel, Categorie cat)
        {
            this.Title = "Import";
            this.Icon = HelperXF.IconFileName("importfiles");
            _viewmodel = viewmodel;
            _cat = cat;

            // The filter depends on the category: with none a fixed list of three extensions
            // applies, map categories get map file formats, and any other category gets GPX and
            // KML.
            if (cat == null) _filter = new List<string>() { ".qvmdb", ".qmp", ".qmr" };
            else if (cat.Datatype == EnumsConsts.eDatatypes.Map)
            {
                _filter = new List<string>() { ".qmz", ".cyterix", ".mbtiles", ".qmr", ".qmp" };
            }
            else
            {
                _filter = new List<string>() { ".gpx", ".kml" };
            }

            Grid grid = new Grid { Padding = new Thickness(10) };
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());

            // Row starts at -1 so each ++row puts the next child in rows 0 to 3; only the last row
            // has star height, so the file list takes the remaining space.
            int row = -1;
            lblInfo = new Label { Style = Styles.QvmTextLabelStyleAccent, VerticalOptions = LayoutOptions.Start, MinimumHeightRequest = 30 };
            lblInfo.Text = FilesPage.GetDestInfo(_viewmodel, _cat);
            grid.Children.Add(lblInfo, 0, ++row);

            lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent, Text = "", VerticalOptions = LayoutOptions.Start };
            grid.Children.Add(lblMessage, 0, ++row);

            btnStart = new Button { Text = "Start Import", HorizontalOptions = LayoutOptions.Start };
            btnStart.Clicked += btnStart_Clicked;
            btnSelectAndImport = new Button { Text = "Select and import file", HorizontalOptions = LayoutOptions.Start };
            btnSelectAndImport.Clicked += btnSelectAndImport_Clicked;

            _busyIndicator = new ActivityIndicatorEx();
            var box = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 10 };
            // UWP shows only the picker button and the other platforms show only Start; the busy
            // indicator sits beside whichever one is shown.
            if (PlatformDependant.IsUWP) box.Children.Add(btnSelectAndImport);
            else box.Children.Add(btnStart);
            box.Children.Add(_busyIndicator);

            grid.Children.Add(box, 0, ++row);

            lstFiles = new ListView { ItemTemplate = new DataTemplate(typeof(FileEntryListviewItem)) };
            lstFiles.ItemTapped += lstFiles_ItemTapped;
            grid.Children.Add(lstFiles, 0, ++row);

            // IOS
            if (PlatformDependant.IsIOS) // IOS
            {
                // On iOS browsing starts in the app data root and lists files only, with no folder
                // navigation.
                _currentdir = LanraVia.PlatformDependant.AppDataRootFolder;
                FillList(false);
            }
            else if (!PlatformDependant.IsUWP)
            {
                // Other non-UWP platforms start in the last import folder, falling back to the
                // maps root, and list folders as well.
                _currentdir = App.Settings.LastImportPath;
                if (string.IsNullOrEmpty(_currentdir)) _currentdir = App.AllMyData.RootFolderMaps;
                FillList(true);
            }

            ShowMessage("Select filetype(s) to import: " + string.Join(", ", _filter));
                this.Content = grid;
        }
            
        
        private void lstFiles_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Reads the list's selected item. "/" jumps to the root, ".." goes to the parent
            // through GetDirectoryName (for example "/data/maps" becomes "/data"), and any other
            // folder name is appended to the current path.
            var item = lstFiles.SelectedItem as ListEntry;
            if (item != null)
            {
                if (item.IsDir)
                {
                    if(item.Name=="/") _currentdir = "/";
                    else if (item.Name == "..") _currentdir = System.IO.Path.GetDirectoryName(_currentdir);
                    else _currentdir = System.IO.Path.Combine(_currentdir, item.Name);

                    FillList(true);
                }
                else
                {
                    this.FileToImport = System.IO.Path.Combine(_currentdir, item.Name);
                }
            }
        }

        class ListEntry
        {
            public string Icon { get; set; }
            public string Name { get; set; }
            public bool IsDir { get; set; }
        }

        /// <summary>
        /// Folders come before files, and only files are filtered by extension. Refilling clears
        /// FileToImport, so Start stays disabled until a file is tapped again.
        /// </summary>
        async Task FillList(bool include_folders)
        {
            var listentries = new List<ListEntry>();
            if (include_folders)
            {
                var folders = await App.HelperOS.GetFileList(_currentdir, true, null);
                foreach (var f in folders) listentries.Add(new ListEntry { Icon = "fs_folder.png", IsDir = true, Name = f });
            }

            var files = await App.HelperOS.GetFileList(_currentdir, false, _filter);
            foreach (var f in files) listentries.Add(new ListEntry { Icon = HelperXF.IconFileName("fs_file"), IsDir = false, Name = f });


            //Folder is empty, no files & foldes found - 
            if (listentries.Count == 0 & include_folders) // only if already in currentdir - otherwise it is an initial error
            {
                // The list is not refilled here, so the empty result stays visible; only the
                // stored directory changes, and Start would save it as the last import path.
                _currentdir = App.AllMyData.RootFolderMaps;
            }

            // Setting null first makes the ListView pick up the new list even when the list object
            // changes but the binding would not notice.
            lstFiles.ItemsSource = null; // must be set before in order to refresh
            lstFiles.ItemsSource = listentries;
            this.FileToImport = null;
        }

        string FileToImport
        {
            get { return _fileToImport; }
            // A null value disables Start and leaves the message as it was. A path is shown in
            // full, or only as the file name on iOS, and enables Start.
            set
            {
                _fileToImport = value;
                if (_fileToImport == null) { this.btnStart.IsEnabled = false; return; }
                this.ShowMessage(LanraVia.PlatformDependant.IsIOS ? System.IO.Path.GetFileName(_fileToImport) : _fileToImport);
                this.btnStart.IsEnabled = true;
            }
        }

        /// <summary>
        /// All UI changes run on the main thread. Busy disables Start, runs the indicator and
        /// appends "..."; any other status stops the indicator, Done appends " - Done.", and the
        /// method returns true in every case.
        /// </summary>
        bool ShowMessage(string message, eReportStatus status=eReportStatus.Info, int percent=0)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (status == eReportStatus.Busy)
                {
                    this.btnStart.IsEnabled = false;
                    _busyIndicator.SetRunning(true);
                    message += "...";
                }
                else _busyIndicator.SetRunning(false);

                if (status == eReportStatus.Done) message += " - Done.";
                this.lblMessage.Text = message;
            });
            return true;
        }

        async void btnSelectAndImport_Clicked(object sender, EventArgs e)
        {
            Import import = new Import(_viewmodel, _cat, this.ShowMessage, this);

            if (PlatformDependant.IsUWP)
            {
                this.btnSelectAndImport.IsEnabled = false;
                // The picker copies the chosen file to the app temp folder; an empty result means
                // nothing was picked and no import starts. The button is re-enabled in both cases.
                var file = await App.HelperOS.PickAFileAndCopyToAppTemp(_filter, ShowMessage);
                if (!string.IsNullOrEmpty(file))
                {
                    await import.ImportSingleFile(file, true);
                }
                this.btnSelectAndImport.IsEnabled = true;
            }
        }

        async void btnStart_Clicked(object sender, EventArgs e)
        {
            // Stores the current folder so the next page opens there, before the import starts.
            App.Settings.LastImportPath = _currentdir;

            Import import = new Import(_viewmodel, _cat, this.ShowMessage, this);

            // On iOS the import is awaited and the file-only list is then refreshed; elsewhere the
            // import starts without waiting and the list is left as it is.
            if (PlatformDependant.IsIOS)
            {
                await import.ImportSingleFile(this.FileToImport, true);
                await FillList(false);
            }
            else
            {
                import.ImportSingleFile(this.FileToImport, false);
            }
        }
    }
}
