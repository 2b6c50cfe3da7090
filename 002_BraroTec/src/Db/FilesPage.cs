/*
 * Provides the pages for importing a file into a database and exporting marks or a whole database.
 * FilesPage is the tabbed container and picks its child pages from the file to import, the marks,
 * the category and the view model. ImportFilePage takes a local path or web address and, on Start,
 * has Import either download or import it. Import reports progress through the page's ShowMessage
 * callback, whose return value tells it to stop once the page disappears. FilesExportPage writes a
 * GPX file or uses the database file itself, then sends that path to a cloud service, email or a
 * folder, and it stores the chosen destination and format in App.Settings as the next defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Xamarin.Forms;

using LanraVia;
using LanraVia.Db;
using static LanraVia.Declares.Clouds;
using LanraVia.Helper;
using LanraVia.Live.Cloud;
using LanraVia.Localization;
using BraroTec.Helper;

namespace BraroTec.Db
{
	public class ImportFilePage : ContentPage
	{
		/// <summary>
		/// Target database and category for the import; _cat stays null when no database was
		/// selected and the active one is used instead.
		/// </summary>
		ViewModel _viewmodel;
		Categorie _cat;
		string _fileOrUrl;

		Button btnStart;
		Label lblMessage;
		Label lblInfo;
		ActivityIndicatorEx _busyIndicator;
		/// <summary>
		/// Set once from the address; it decides both the size check on first appearance and the
		/// download-or-import branch in Start.
		/// </summary>
		bool _needDownloading;
		/// <summary>
		/// Becomes true when the page disappears and is reset on each Start; ShowMessage returns
		/// its negation so a running import can stop.
		/// </summary>
		bool _cancel;

		public ImportFilePage(string fileorurl)
		{
			Title = "Import";
			Icon = (FileImageSource)HelperXF.IconFileName("importfiles");

			if (App.AllMyData.SelectedDb != null)
			{
				_viewmodel = App.AllMyData.SelectedDb;
				_cat = App.AllMyData.SelectedCat;
			}
			else 
				_viewmodel = App.AllMyData.ActiveDb;

			if (fileorurl.StartsWith("file:", StringComparison.CurrentCultureIgnoreCase))
				fileorurl = Regex.Replace(fileorurl, "file://", "", RegexOptions.IgnoreCase);
			_fileOrUrl = fileorurl;
			_needDownloading = HelperX.IsWebFile(fileorurl);
				
			var grid = new Grid {Padding = new Thickness(10)};
			grid.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Auto});
			grid.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Star});
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			// Starts at -1 so the first ++row yields 0; the Add overloads with four numbers span
			// both columns from row to row + 1.
			int row = -1;

			lblInfo = new Label{Style = Styles.QvmTextLabelStyleAccent, 
				VerticalOptions = LayoutOptions.Start,
				MinimumHeightRequest = 30
			};
			grid.Children.Add(lblInfo, 0,2,++row, row + 1);

			string info = FilesPage.GetDestInfo(_viewmodel, _cat);
			// Example: a web address with database "Trips" and no category gives "Download and
			// Import in Trips".
			lblInfo.Text = (_needDownloading ? "Download and " : "") + info;
			lblInfo.Text += "\n\n" + _fileOrUrl + "\n";

			btnStart = new Button { Text = "Start" };
			btnStart.Clicked += btnStart_Clicked;

			_busyIndicator = new ActivityIndicatorEx();

			StackLayout layout = new StackLayout{ Orientation = StackOrientation.Horizontal, Spacing = 10 };
			layout.Children.Add(btnStart);
			layout.Children.Add(_busyIndicator);
			grid.Children.Add(layout, 0, ++row);

			lblMessage = new Label{Style = Styles.QvmTextLabelStyleAccent, 
				Text = "",
				VerticalOptions = LayoutOptions.Start};
			grid.Children.Add(lblMessage, 0,2,++row, row + 1);

			_cancel = false;
			Disappearing += ImportFilePage_Disappearing;
			Appearing += ImportFilePage_Appearing;

			Content = grid;
		}

		void ImportFilePage_Appearing(object sender, EventArgs e)
		{
			// Unsubscribes at once so the size check runs only on the first appearance, not each
			// time the tab is shown again.
			Appearing -= ImportFilePage_Appearing;
			// UrlInfo is started without awaiting, so the page shows while the size is still being
			// fetched.
			if(_needDownloading) 
				UrlInfo();
		}

		void ImportFilePage_Disappearing(object sender, EventArgs e)
		{
			_cancel = true;
		}

		/// <summary>
		/// Used as Import's progress callback, so label and button changes are posted to the main
		/// thread and the return value is read before they run. Busy disables Start and appends the
		/// percent, so ("Downloading", Busy, 40) shows "Downloading 40%". Done re-enables Start and
		/// appends " - Done." to non-empty text. Any other status only stops the indicator.
		/// </summary>
		bool ShowMessage(string message, eReportStatus status = eReportStatus.Done, int percent=0)
		{
			Device.BeginInvokeOnMainThread (() => 
			{
				if (status == eReportStatus.Busy)
				{
					btnStart.IsEnabled = false;
					_busyIndicator.SetRunning(true);
					if (percent != 0)
						message += string.Format(" {0}%", percent);
				}
				else
					_busyIndicator.SetRunning(false);
				if (status == eReportStatus.Done)
				{
					btnStart.IsEnabled = true;
					if (!string.IsNullOrEmpty (message))
						message += " - Done.";
				}
				lblMessage.Text = message;
			});
			return !_cancel;
		}

		async Task UrlInfo()
		{
			ShowMessage("Checking filesize", eReportStatus.Busy);
			long bytes = await HelperWeb.DownloadFileSize(_fileOrUrl);
			// An empty Done message clears the label without the " - Done." suffix and re-enables
			// Start.
			ShowMessage(string.Empty, eReportStatus.Done);
			lblInfo.Text += "Size of download: " + LanraVia.Geo.Units.FormatSizeMem(bytes) + "\n";
		}

		async void btnStart_Clicked(object sender, EventArgs e)
		{
			// Resetting here lets a new run start after the page was left and shown again; each
			// click builds a fresh Import bound to this page's ShowMessage.
			_cancel = false;
			var importer = new Import(_viewmodel, _cat, ShowMessage, this);
			if (_needDownloading)
			{
				// Web files are saved to a destination derived from the address by Import; local
				// files are imported in place.
				string destfile = Import.GetDownloadDestFile(_fileOrUrl);
				await importer.Download(_fileOrUrl, destfile);
			}
			else
			{
				await importer.ImportSingleFile(_fileOrUrl, true);
			}
		}	
	}


	public class FilesExportPage : ContentPage
	{
		ICloudServices _cloud;
		List<IMark> _marks;
		EnumsConsts.eDatatypes _datatype;
		ViewModel _viewmodel;
		Categorie _cat;
		Label lblMessage;

		public FilesExportPage(ViewModel viewmodel, Categorie cat, List<IMark> marks)
		{
			Title = "Export";
			Icon = (FileImageSource)HelperXF.IconFileName("export");

			_viewmodel = viewmodel;
			_marks = marks;
			_cat = cat;
			// One global cloud service instance serves the cloud destinations of this page.
			_cloud = DependencyService.Get<ICloudServices>(DependencyFetchTarget.GlobalInstance);


			var grid = new Grid {Padding = new Thickness(10)};
			grid.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Auto});
			grid.ColumnDefinitions.Add (new ColumnDefinition{ Width = GridLength.Star});
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			int row = -1;

			var lbl = new Label{Style = Styles.QvmTextLabelStyleAccent, 
				Text = "",
				VerticalOptions = LayoutOptions.Start,
				MinimumHeightRequest = 30
			};
			grid.Children.Add(lbl, 0, 2, ++row, row + 1);

			var opickDest = new OptionPicker<eExportDest>(AppResources.NaviTextDest, 100, 150);
			grid.Children.Add(opickDest, 0, 2, ++row, row + 1);

			var opickFormat = new OptionPicker<eExportFormat>("Format", 100, 150);
			grid.Children.Add(opickFormat, 0, 2, ++row, row + 1);

			var btn = new Button { Text = "Start Export" };
			grid.Children.Add(btn, 0, ++row);
			// The choices are saved as ints before exporting so the pickers preselect them next
			// time; a null filename means CreateFile failed or has nothing to send.
			btn.Clicked += async (s, e) =>
			{
				App.Settings.ExportDest = (int)opickDest.SelectedItem;
				App.Settings.ExportFormat = (int)opickFormat.SelectedItem;
				string filename = await CreateFile(opickFormat.SelectedItem);
				if (filename != null)
					await SendFile2Dest(filename, opickDest.SelectedItem);
			};

			lblMessage = new Label{Style = Styles.QvmTextLabelStyleAccent, 
				Text = "",
				VerticalOptions = LayoutOptions.Start};
			grid.Children.Add(lblMessage, 0,2,++row, row + 1);

			// Dropbox and email are offered on every platform; the branches below add more.
			var dests = new List<eExportDest> { Device.OnPlatform(eExportDest.DropBox, eExportDest.DropBox, eExportDest.DropBox), eExportDest.EMail };

			// Without marks the whole database is exported, so QvmDb is the only format and the
			// button is disabled when there is no database.
			if(_marks == null || _marks.Count == 0)
			{
				if (_viewmodel == null)
					btn.IsEnabled = false;
				else			
					lbl.Text = "Export " + _viewmodel.Name;
				if(PlatformDependant.IsIOS)
					dests.Add(eExportDest.iTunesAppFiles);

				opickFormat.Init(new List<eExportFormat>{eExportFormat.QvmDb}, App.Settings.ExportFormat);
			}
			else
			{
				// With marks the datatype comes from the first mark and only Gpx is offered; iOS
				// adds iTunes app files, other platforms a local folder.
				_datatype = _marks.FirstOrDefault().Datatype();
				lbl.Text = "Export " + DbHelper.CountRecords(_datatype, _marks.Count);
				// no Db3 / DataPackage allowed here
				dests.Add(Device.OnPlatform(eExportDest.iTunesAppFiles, eExportDest.LocalFolder, eExportDest.LocalFolder));

				opickFormat.Init(new List<eExportFormat>{eExportFormat.Gpx}, App.Settings.ExportFormat);
			}

			opickDest.Init(dests, App.Settings.ExportDest);
			Content = grid;
		}
		/// <summary>
		/// Only shows the text: status and percent are ignored and it returns true every time, so
		/// this page never asks the cloud or email code to stop.
		/// </summary>
		bool ShowMessage(string message, eReportStatus status, int percent=0)
		{
			Device.BeginInvokeOnMainThread (() => 
			{
				lblMessage.Text = message;
			});
			return true;
		}


		/// <summary>
		/// Gpx writes a new file, QvmDb returns the database file's own path, and other formats
		/// report and return null. Exceptions are shown to the user and also give null, so nothing
		/// is sent.
		/// </summary>
		private async Task<string> CreateFile(eExportFormat format)
		{
			try
			{
				if (format == eExportFormat.Gpx)
					return await CreateGpxFile();
				else if(format == eExportFormat.QvmDb)
					return _viewmodel.Path;
				ShowMessage("ToDo " + format.ToString(), eReportStatus.Done);
				return null;
			}
			catch (Exception err)
			{
				HelperXF.ShowExceptionMessage(err);
				return null;
			}
		}

		/// <summary>
		/// Cloud uploads run only when Init succeeds and report through ShowMessage. LocalFolder
		/// needs no copy because CreateFile already wrote the file, so it only checks that the file
		/// exists. iTunes app files copies the file to AppDataRootFolder and checks path before
		/// reporting the file name.
		/// </summary>
		private async Task SendFile2Dest(string path, eExportDest dest)
		{
			try
			{
				if (dest == eExportDest.DropBox)
				{
					if (await _cloud.Init(eExport.DestDropBox, ShowMessage))
						await _cloud.Upload(path);
				}
				else if (dest == eExportDest.DropBox)
				{
					if (await _cloud.Init(eExport.DestDropBox, ShowMessage))
						await _cloud.Upload(path);
				}
				else if (dest == eExportDest.OneDrive)
				{
					if (await _cloud.Init(eExport.DestOneDrive, ShowMessage))
						await _cloud.Upload(path);
				}
				else if (dest == eExportDest.EMail)
				{
					App.HelperOS.CreateEmail("", AppResources.EmailSubject, AppResources.EmailBody, path, ShowMessage);
				}
				else if (dest == eExportDest.LocalFolder)
				{
					if (App.AllMyData.GetFileExists(path))
						ShowMessage(AppResources.TextSuccess + " " + path, eReportStatus.Done);
					else
						ShowMessage("Error exporting " + path, eReportStatus.Error);
				}
				else if (dest == eExportDest.iTunesAppFiles)
				{
					App.AllMyData.CopyFile(path, PlatformDependant.AppDataRootFolder, false, true);
					if (App.AllMyData.GetFileExists(path))
						ShowMessage(string.Format(AppResources.TextSuccessItunes, System.IO.Path.GetFileName(path)), eReportStatus.Done);
					else
						ShowMessage("Error exporting " + path, eReportStatus.Error);
				}
				else
					ShowMessage("todo: " + dest.ToString(), eReportStatus.Done);
			}
			catch (Exception err)
			{
				HelperXF.ShowExceptionMessage(err);
			}
		}
		/// <summary>
		/// convert Category to Gpx format stream
		/// </summary>
		private async Task<String> CreateGpxFile()
		{ 
			try
			{
				// One mark gives "<mark name>.gpx"; several give the category name, "_", the
				// CountRecords text and ".gpx".
				string fileone = null; 
				if (_marks.Count == 1) 
					fileone = _marks[0].Name + ".gpx";
				else
					fileone = _cat.Name + "_" + DbHelper.CountRecords(_datatype, _marks.Count) + ".gpx";

				string filename = App.AllMyData.CreateFileName(fileone, "GPX", true);

				// The using block closes the stream after Export, so the file is complete before
				// it is broadcast and returned for sending.
				using (var writeStream = await App.AllMyData.GetWriteFileStream(filename))
					new LanraVia.Xml.GpxManager().Export(writeStream, _marks, _viewmodel, null);

				App.AllMyData.BroadcastNewFile(filename);

				return filename;
			}
			catch (Exception err)
			{
				HelperXF.ShowExceptionMessage(err);
				return null;
			}

		}

	}


	public class FilesPage : TabbedPage
	{
		/// <summary>
		/// A file to import gives a single import tab. Otherwise an export tab is added for a
		/// non-empty mark list, or for a whole database when marks and category are null. An empty
		/// but non-null mark list adds no export tab. The import selection tab is always added, and
		/// iOS also gets the FTP server tab.
		/// </summary>
		public FilesPage(ViewModel viewmodel, Categorie cat, List<IMark> marks, string filetoimport)
		{
			Title = AppResources.FilesPageTitle;

			if (!string.IsNullOrEmpty(filetoimport))
			{
				Children.Add(new ImportFilePage(filetoimport));
			}
			else
			{
				if (marks != null && marks.Count > 0)
					Children.Add(new FilesExportPage(viewmodel, cat, marks));
				else if(marks == null && cat == null && viewmodel != null)
					Children.Add(new FilesExportPage(viewmodel, cat, marks));

				Children.Add(new FilesImportSelectPage(viewmodel, cat));

				if (Device.OS == TargetPlatform.iOS)
					Children.Add(new FilesFtpServerPage(viewmodel, cat));
			}

		}

		/// <summary>
		/// Example: database "Trips" with category "Walks" gives "Import in Trips/Walks (" plus the
		/// category's datatypes and ")". Without a category it gives "Import in Trips", and without
		/// a database the new-database message.
		/// </summary>
		public static string GetDestInfo(ViewModel viewmodel, Categorie cat)
		{
			if (viewmodel == null)
				return "Import " + AppResources.MessageNewDatabase;
			else
				if (viewmodel != null && cat != null)
					return "Import in " + viewmodel.Name + "/" + cat.Name + " (" + DbHelper.DatatypesToString(cat.Datatype) + ")";
				else if (viewmodel != null)
					return "Import in " + viewmodel.Name;
			return " Active DB is " + App.AllMyData.ActiveDb.Name;
		}
	}
}
