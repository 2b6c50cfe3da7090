/*
 * Lists the map packages offered by a download server, lets the user narrow them by category, and
 * downloads, inspects or deletes them. InitView builds the controls once and fills the server
 * picker through RefreshServers. Picking a server or pressing refresh runs RefreshServer, which
 * loads the file list into _filelist, checks each file's install state and fills the category
 * picker; the category picker's handler then fills the list from _filelist. Tapping a row
 * re-checks that file and offers actions by status. ShowMessage is the progress callback handed to
 * QvFiles, PackageManager and Import, and reports the _cancel flag back to them.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Localization;
using LanraVia.Packages;
using BraroTec.Db;
using BraroTec.Helper;
using BraroTec.Maps;
using BraroTec.Navi;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BraroTec.Find
{
	public class PackagesControl : ContentPage, ITabbedPageControl
	{
		Label lblMessage;
		ActivityIndicatorEx _busyIndicator;
		ListView lstHits;
		Page _page;
		QvFiles _qvFiles;
		PackageManager _qmpManager;

		OptionPicker<QvFiles.Server> _pickServer;
		OptionPicker<string> _pickCat;

		
		public PackagesControl (Page page)
		{
			_qvFiles = new QvFiles ();
			_qmpManager = new PackageManager (App.AllMyData, ShowMessage);
			// _page hosts the toolbar and every dialog; when no host page is given, this page
			// hosts itself.
			_page = page != null ? page : this;
			Title = AppResources.TextPackages;
			Icon = HelperXF.IconFileName ("downloadpackage");
			_cancel=false;
		}
	
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Clears any toolbar items another tab left on the shared host page.
			_page.ToolbarItems.Clear ();
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			// From here ShowMessage returns false to its callers until the next row tap clears the
			// flag.
			_cancel = true;
		}

		public void InitView ()
		{
			// The controls are built only on the first call, but the server list is reloaded on
			// every call.
			if (Content == null) {
				int w = 70;
				int hh = 0;

				// content
				StackLayout main = new StackLayout {
					Orientation = StackOrientation.Vertical,
					Padding = new Thickness (6.0)
				};

				_pickServer = new OptionPicker<QvFiles.Server> ("Server", w, hh){HorizontalOptions=LayoutOptions.FillAndExpand, VerticalOptions= LayoutOptions.Center };
				_pickServer.OnNewValue += _pickServer_OnNewValue;

				Button btnRefresh = new Button
				{
					HorizontalOptions = LayoutOptions.End,
					Image = HelperXF.IconFileName ("refresh"+PlatformDependant.Theme),
					BackgroundColor = Color.Transparent,
					VerticalOptions = LayoutOptions.Center
				};
				btnRefresh.Clicked += BtnRefresh_Clicked;

				StackLayout rrr = new StackLayout 
				{
					Orientation = StackOrientation.Horizontal,
					Children = 
					{
						_pickServer,
						btnRefresh
					}
				};

				_pickCat = new OptionPicker<string> (AppResources.TextCategorie, w, hh);
				_pickCat.OnNewValue += _pickCat_OnNewValue;

				main.Children.Add (rrr);
			
				main.Children.Add (_pickCat);
				lblMessage = new Label
				{
						Style = Styles.QvmTextLabelStyleAccent,
						Text = "",
						HorizontalOptions = LayoutOptions.FillAndExpand,
						VerticalOptions = LayoutOptions.FillAndExpand,
						LineBreakMode = LineBreakMode.TailTruncation
				};
				_busyIndicator= new ActivityIndicatorEx ();
				StackLayout rr = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Spacing = 5.0,
					Children = {
						lblMessage,
						_busyIndicator
					}
				};

				main.Children.Add (rr);

				lstHits = new ListView {
					HasUnevenRows = true,
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				lstHits.ItemTemplate = new DataTemplate (typeof(PackageFilesListviewItem));
				lstHits.ItemTapped += lstHits_ItemTapped;
				main.Children.Add (this.lstHits);
				Content = main;

				lblMessage.Text = "Online nach Karten zum Download suchen";
			}

			RefreshServers ();
		}

		async void BtnRefresh_Clicked (object sender, EventArgs e)
		{
			ClearResultList ();
			await RefreshServer (_pickServer.SelectedItem);
		}

		/// <summary>
		/// The servers and servers1 variables are the same list, so the shop server is appended to
		/// the list GetServers returned. The saved server name is restored, except for the shop
		/// server, which is never picked automatically. Without a saved match, EasyRoutes picks the
		/// first server whose name starts with "easy" (Find yields null if none does); otherwise
		/// the first server is picked.
		/// </summary>
		async Task RefreshServers()
		{
			List<QvFiles.Server> servers = await _qvFiles.GetServers (ShowMessage,QvFiles.DefaultServerListMobile);

			List<QvFiles.Server> servers1 = servers;
			// add own commercial maps servers
			servers1.Add(QvShopCommercialMaps.MyQvShopMapsServer); 
			_pickServer.Values = servers1;
			if (servers1!=null)
			{
				foreach(var s in servers1)
				{
					if (App.Settings.QvDownloadServerName==s.Name && s.Name !=QvShopCommercialMaps.MyQvShopMapsServer.Name)
					{
						_pickServer.SelectedItem = s;
						break;
					}
				}
				if (_pickServer.SelectedItem==null)
				{
					// let EasyXXX be default for EasyRoutes, first for all other
					if (PlatformDependant.IsEasyRoutes)
					{
						_pickServer.SelectedItem = servers1.Find(s=>s.Name.StartsWith("easy"));
					}
					else
					{
						_pickServer.SelectedItem = servers1.FirstOrDefault();
					}
				}

			}
		}


		async void _pickServer_OnNewValue(QvFiles.Server value)
		{
			ClearResultList ();
			if (value!=null)
			{
				// Stored so that RefreshServers reselects this server the next time.
				App.Settings.QvDownloadServerName = value.Name;
				await RefreshServer (value);
			}
		}

		/// <summary>
		/// Relies on RefreshServer having set _filelist before it assigns the category values.
		/// Index 0 shows every file unfiltered; any other entry keeps only the files whose
		/// Categories contain the chosen text.
		/// </summary>
		void _pickCat_OnNewValue(string value)
		{
			List<QvFiles.File> fl;
			if (_pickCat.SelectedIndex==0)
			{
				fl = _filelist.Files;
			}
			else
			{
				fl = _filelist.Files.Where (x=>x.Categories.Contains(value)).ToList();
			}

			lstHits.ItemsSource = fl;
			ShowMessage(_filelist.Info+" "+DbHelper.CountRecords (LanraVia.Db.EnumsConsts.eDatatypes.Package, fl.Count), eReportStatus.Done);
		}

		QvFiles.FileList _filelist;
		
		/// <summary>
		/// Shop servers need a login first: it is tried when the user is not valid or the last shop
		/// call failed, and if the user is still not valid the method returns with the list left
		/// empty. After a valid login the authentication and the shop's downloadable maps are put
		/// on the server object before the generic GetFiles call reads it.
		/// </summary>
		async Task RefreshServer(QvFiles.Server server)
		{
			if (server==null){ return ; }
			if (server.Type==QvFiles.Server.Types.ShopMaps)
			{
				if (!App.Settings.QvShopUser.IsOk|| QvShopCommercialMaps.LastError)
				{
					// login first
					await MainSettingsPage.LoginQVShop();
				}

				if (App.Settings.QvShopUser.IsOk)
				{
					// pass the obtained authentifikation!
					QvShopCommercialMaps.SetAuthentification (server, App.Settings.QvShopUser);
					server.FileList = await _qvFiles.GetFiles (QvShopCommercialMaps.DownloadableMaps,ShowMessage);

				}
				else
				{
					// cannot login to shop ? Sorry.
					return;
				}

			}

			_filelist = await _qvFiles.GetFiles(server,ShowMessage);


			if (_filelist!=null)
			{
				if (_filelist.Files==null)
				{
					// Turns a missing file list into an empty one so the loops and filters below
					// need no null checks.
					_filelist.Files = new List<QvFiles.File> ();
				}
			
				// some post modification outside of filelist
				if (server.Type==QvFiles.Server.Types.ShopMaps)
				{
					QvShopCommercialMaps.ModifyFileList (server, _filelist);
				}

				foreach(QvFiles.File f in _filelist.Files)
				{
					// Awaited one file at a time, so each file's VersionInfo is set before the
					// categories are read.
					await _qmpManager.CheckPackageStatus (f);
				}
		
				List<string> cats = _filelist.GetCategories();

				_pickCat.Values = cats;
				_pickCat.SelectedItem = cats [0];
	

				// The category list can hold status names, so finding the NewVersionAvailable name
				// means at least one installed package has an update.
				if (cats.Contains (PackageManager.eNewPackageStatus.NewVersionAvailable.ToString ()))
				{
					HelperXF.Message (AppResources.PackageUpdatesAvailable, "");
				}
			}
		}


		/// <summary>
		/// Called before a reload so the previous server's rows and message do not stay visible.
		/// </summary>
		void ClearResultList ()
		{
			lstHits.SelectedItem = null;
			lstHits.ItemsSource = null;
			lblMessage.Text = "";
		}

		bool _cancel; 

		/// <summary>
		/// The status chosen by CheckPackageStatus sets the offered commands; any status not listed
		/// returns without action. The delete text is passed as the sheet's destructive button, and
		/// it stays null when deleting makes no sense, so no delete button shows. Commands are
		/// matched by their text, so "Info " plus the order text must stay distinct from plain
		/// "Info".
		/// </summary>
		async void lstHits_ItemTapped (object sender, ItemTappedEventArgs e)
		{
			_cancel = false;
			QvFiles.File qmpfile = lstHits.SelectedItem  as QvFiles.File;
			await _qmpManager.CheckPackageStatus (qmpfile);
			List<string> commands = new List<string>();
			string delete = null;
			switch (qmpfile.VersionInfo)
			{
				case	PackageManager.eNewPackageStatus.ForSaleInQvShop_PleaseOrder:
					commands.Add ("Info "+AppResources.QvShopOrder);
					break;
				case PackageManager.eNewPackageStatus.CanBeDownloaded_WebpageOnly:
					commands.Add (AppResources.OpenWebpage);
					break;
				case PackageManager.eNewPackageStatus.InstalledAndCurrent:
					commands.Add ("Info");
					delete = AppResources.AppBarDeleteButtonText;
					break;
				case PackageManager.eNewPackageStatus.NewVersionAvailable:
					commands.Add ("Info");
					commands.Add ("Download");
					delete = AppResources.AppBarDeleteButtonText;
					break;

				case PackageManager.eNewPackageStatus.AvailableForDownload:
					commands.Add ("Download");
					break;

				default:
					return;
			}
			string command;
			if (qmpfile.VersionInfo == PackageManager.eNewPackageStatus.AvailableForDownload)
			{
				// do not ask, download immediately
				command = commands[0];
			}
			else
			{
				command = await _page.DisplayActionSheet (qmpfile.Name, AppResources.DialogCancel,delete, commands.ToArray());
			}
			if (command==AppResources.OpenWebpage)
			{
				Device.OpenUri(new Uri (qmpfile.Url));
			}
			else if (command=="Info "+AppResources.QvShopOrder)
			{
				HelperXF.Message (qmpfile.Name+Environment.NewLine+AppResources.QvShopOrderHint, "");
			}
			else if (command=="Info")
			{
				await Info (qmpfile);
			}
			else if (command=="Download")
			{
				await Download (qmpfile);
			}
			else if (command==delete)
			{
				await DeletePackage (qmpfile);
			}

		}


		async Task DeletePackage (QvFiles.File qmpfile)
		{
			// Map marks are removed before the files are deleted, then the routing file list is
			// refreshed.
			string m = string.Format (AppResources.PackageDeleteMessage, qmpfile.Name);

			bool x = await _page.DisplayAlert ("", m, AppResources.DialogYes, AppResources.DialogNo);
			if (x)
			{
				// delete markex
				List<IMarkEx> list = await _qmpManager.GetInstalledMarkex (qmpfile.Url);
				foreach(IMarkEx mx in list)
				{
					MapPage.RemoveMark (mx);
					mx.Viewmodel.DeleteItem (mx.Mark, DeleteMode.Delete);
				}
				// delete files
				string e= _qmpManager.DeleteFiles (qmpfile.Url);

				RoutingFiles.RefreshList ();

				// The status goes back to downloadable even when DeleteFiles returned an error
				// text.
				qmpfile.VersionInfo = PackageManager.eNewPackageStatus.AvailableForDownload;

				if (!string.IsNullOrEmpty (e))
				{
					ShowMessage (e, eReportStatus.Error);
				}
				else
				{
					ShowMessage (string.Format(AppResources.RecordsDeleted,qmpfile.Name),eReportStatus.Done);
				}
			}
		}

		/// <summary>
		/// Only the first installed mark of the package is opened in the editor; if the user
		/// deletes it there, the package counts as downloadable again.
		/// </summary>
		async Task Info (QvFiles.File qmpfile)
		{
			List<IMarkEx> list = await _qmpManager.GetInstalledMarkex (qmpfile.Url);
			if (list.Count>0)
			{
				IMarkEx markex_for_dataset = list.FirstOrDefault();
				eMarkInfoResult res = await MarkInfo.EditMark (markex_for_dataset);
				if (res==eMarkInfoResult.Deleted)
				{
					qmpfile.VersionInfo = PackageManager.eNewPackageStatus.AvailableForDownload;
				}
			}
			else
			{
				ShowMessage (string.Format ("Please find {0} on Database-Page.", qmpfile.Name), eReportStatus.Info);
			}
		}


		async Task Download (QvFiles.File qmpfile)
		{
			if (!App.HelperOS.IsConnectedInternet (true))
			{
				// DisplayAlert returns true for its first button, which here is Cancel, so true
				// means abort.
				bool abort = await _page.DisplayAlert ("Download", string.Format (AppResources.TextNoWifiDownlaod, qmpfile.SizeFormatted), AppResources.DialogCancel, "Download");
				if (abort)
				{
					return;
				}
			}
			string directory = _qmpManager.GetDestPath (qmpfile.Url, true);
			string destfile = System.IO.Path.Combine (directory, System.IO.Path.GetFileName (qmpfile.Url));
			// Needs four times the package size free, e.g. a 50 MB package needs at least 200 MB
			// in the target folder.
			if (App.HelperOS.GetFreeStorageSpaceMB (System.IO.Path.GetDirectoryName (destfile)) < qmpfile.SizeMB * 4)
			{
				await _page.DisplayAlert ("Download", AppResources.MessageNoSpace, AppResources.DialogCancel);
				return;
			}
			string mm = string.Format (AppResources.DownloadAsk, qmpfile.Name, qmpfile.SizeFormatted, DbHelper.StripRoot (destfile, App.AllMyData), App.AllMyData.ActiveDb.Name);
			bool yn = await _page.DisplayAlert (qmpfile.Name, mm, "Download", AppResources.DialogCancel);
			if (yn)
			{
				string dbname = System.IO.Path.GetFileNameWithoutExtension (destfile);
				// Decided before the download: a GPX file whose lower-cased name is not yet one of
				// the databases will create a new database.
				bool newdb = DbHelper.IsGpxFile (destfile) && !App.AllMyData.AllDBsNames ().Contains (dbname.ToLower ());
				Import imp = new Import (App.AllMyData.ActiveDb, null, ShowMessage,this);
				bool ok = await imp.Download (qmpfile.Url, destfile, false);

				if (ok)
				{
					// Without the success check a failed download would still be marked installed.
					if (newdb) // the install made the GPX's database: the package's delete takes it too
						System.IO.File.WriteAllText (System.IO.Path.Combine (directory, PackageManager.DB_MADE_ENTRY), dbname);
					qmpfile.VersionInfo = PackageManager.eNewPackageStatus.InstalledAndCurrent;
				}
			}
		}



		/// <summary>
		/// Runs the UI update on the main thread, because callers may report from background work.
		/// A Progress status shows the busy indicator and disables the server picker and the list,
		/// appending a non-zero percent, e.g. "Loading" with 40 becomes "Loading 40%"; any other
		/// status re-enables them. The return value is read at once, before the queued update runs.
		/// </summary>
		bool ShowMessage(string message, eReportStatus status, int percent=0)
		{
			Device.BeginInvokeOnMainThread(() => 
				{
					if (status==eReportStatus.Progress)
					{
						_busyIndicator.SetRunning(true);
						_pickServer.IsEnabled = false;
						lstHits.IsEnabled = false;
						if (percent!=0)
						{
							message+=string.Format (" {0}%", percent);
						}
					}
					else
					{
						_busyIndicator.SetRunning(false);
						_pickServer.IsEnabled = true;
						lstHits.IsEnabled = true;
					}
					lblMessage.Text= message;
				}
			);
			return !_cancel;
		}
			

		#region ITabbedPageControl implementation

		public void Help ()
		{
		}
			
		public IMarkEx Markex {
			get;
			set;
		}

		/// <summary>
		/// Nothing on this page is edited, so saving always reports success.
		/// </summary>
		public async Task<bool> Save ()
		{
			return true;
		}

		bool Dirty {
			get;
			set;
		}

		public void Show ()	{		}

		/// <summary>
		/// No tabbed-page command is handled; false is always returned.
		/// </summary>
		public async Task<bool> DoCommand (eTabbedPageCommand cmd)
		{
			return false;
		}

		#endregion




		/// <summary>
		/// Orders by ascending distance; when either mark has no vector the pair compares as equal.
		/// </summary>
		private class SortDist : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				if (x.Vector!=null && y.Vector!=null)
				{
					return x.Vector.Distance.CompareTo (y.Vector.Distance);
				}
				return 0;
			}
		}

		/// <summary>
		/// Arguments are swapped so the most recently modified mark comes first.
		/// </summary>
		private class SortLastUsed : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				return y.Mark.Modified.CompareTo (x.Mark.Modified);
			}
		}

		/// <summary>
		/// Arguments are swapped so the highest rating comes first.
		/// </summary>
		private class SortRating : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				return y.Mark.Rating.CompareTo (x.Mark.Rating);
			}
		}

		/// <summary>
		/// Ascending by name, using String.CompareTo, which compares with the current culture.
		/// </summary>
		private class SortName : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				return x.Mark.Name.CompareTo (y.Mark.Name);
			}
		}


	}


}
