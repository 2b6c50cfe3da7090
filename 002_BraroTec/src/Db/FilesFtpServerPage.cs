/*
 * Runs an FTP server from this page so files can be uploaded to or deleted from the app's data
 * folder, importing or unregistering them as they change. A switch starts and stops the server,
 * and subscribes or unsubscribes its message, file-added and file-deleted events. Every server
 * event sets `_stayAlive`. A repeating ten-minute timer checks that flag and turns the switch off
 * after a whole period without events. All status text goes through `ShowMessage`, which is also
 * handed to `Import` as its progress callback.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Live.Ftp;
using LanraVia.Localization;
using System;
using System.IO;
using System.Linq;
using LanraVia.Geo;
using Xamarin.Forms;

namespace BraroTec.Db
{
    public class FilesFtpServerPage : ContentPage
    {
        private readonly ViewModel _viewmodel;
        private readonly IFtpServer _ftpServer;
        private readonly Categorie _cat;
        private Label lblInfo;
        private Label lblMessage;
        private Switch tswGPS;

        /// <summary>
        /// Port the server listens on; it is also shown in the hint text built in the constructor.
        /// </summary>
        private int _port = 1234;
        /// <summary>
        /// Set by every server event and cleared by each timer tick, so a tick that finds it false
        /// means no event arrived in the last period.
        /// </summary>
        private bool _stayAlive;
        /// <summary>
        /// Bumped on every start so that timers from earlier starts stop themselves.
        /// </summary>
        private int _timerGeneration;

        public FilesFtpServerPage(ViewModel viewmodel, Categorie cat)
        {
            this.Title = "FTP-Server";
            Icon = (FileImageSource)HelperXF.IconFileName("ftp");

            _viewmodel = viewmodel;
            _cat = cat;
            _ftpServer = DependencyService.Get<IFtpServer>();

            var grid = new Grid
            {
                Padding = 10,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition()
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // Starts at -1 so the first `++row` places the switch in row 0.
            int row = -1;

            tswGPS = new Switch { IsToggled = false };
            grid.Children.Add(tswGPS, 1, ++row);
            grid.Children.Add(new Label
            {
                Style = Styles.QvmTextLabelStyle,
                Text = AppResources.FtpActivateServer + "          ",
                VerticalOptions = LayoutOptions.Center
            }, 0, row);

            tswGPS.Toggled += tswGPS_Toggled;

            lblInfo = new Label { Style = Styles.QvmTextLabelStyleAccent, VerticalOptions = LayoutOptions.Start, MinimumHeightRequest = 30 };
            lblInfo.Text = FilesPage.GetDestInfo(_viewmodel, _cat);
            // Spans both columns (0 up to 2) in the row after the switch.
            grid.Children.Add(lblInfo, 0, 2, ++row, row + 1);

            var ip =  App.HelperOS.GetMyIPAddress();
            lblMessage = new Label { Style = Styles.QvmTextLabelStyleAccent };
            lblMessage.Text = string.Format(AppResources.FtpHint, _port, ip);
            grid.Children.Add(lblMessage, 0, 2, ++row, row + 1);

            Content = grid;
        }

        private void tswGPS_Toggled(object sender, ToggledEventArgs e)
        {
            if ((sender as Switch).IsToggled)
            {
                if (!App.HelperOS.IsConnectedInternet(true))
                {
                    lblMessage.Text = AppResources.FtpEnableWifi;
                    // Setting the switch back to off raises `Toggled` again, so the handler also
                    // runs its off branch.
                    tswGPS.IsToggled = false;
                    return;
                }

                // Serves the parent of the data root folder rather than the root folder itself.
                var dir = Path.GetDirectoryName(App.AllMyData.RootFolder);

                _ftpServer.Start(_port, dir);
                _ftpServer.OnMessage += _ftpServer_OnMessage;
                _ftpServer.OnFileAdded += _ftpServer_OnFileAdded;
                _ftpServer.OnFileDeleted += _ftpServer_OnFileDeleted;
                var generation = ++_timerGeneration;
                // `Device.StartTimer` repeats while the lambda returns true. A stale timer fails
                // the generation check and ends without calling the callback: after on (generation
                // 1), off, then on (generation 2), the generation-1 timer stops at its next tick.
                Device.StartTimer(TimeSpan.FromMinutes(10), () => generation == _timerGeneration && AutoDisconnectTimerCallback());
                App.HelperOS.KeepScreenOn = true;
            }
            else
            {
                _ftpServer.OnMessage -= _ftpServer_OnMessage;
                _ftpServer.OnFileAdded -= _ftpServer_OnFileAdded;
                _ftpServer.OnFileDeleted -= _ftpServer_OnFileDeleted;
                _ftpServer.Stop();
                App.HelperOS.KeepScreenOn = false;
            }
        }

        /// <summary>
        /// Keeps the timer running only if some event arrived since the previous tick, and clears
        /// the flag for the next period. The server therefore closes between ten and twenty minutes
        /// after its last event.
        /// </summary>
        private bool AutoDisconnectTimerCallback()
        {
            if (_stayAlive)
            {
                _stayAlive = false;
                return true;
            }
            // Turning the switch off goes through `tswGPS_Toggled`, which unsubscribes the events
            // and stops the server.
            tswGPS.IsToggled = false;
            ShowMessage("Autoclosing connection because of inactivity.");
            return false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Leaving the page always switches off, which stops the server through the `Toggled`
            // handler.
            tswGPS.IsToggled = false;
        }

        void _ftpServer_OnFileDeleted(string path)
        {
            try
            {
                _stayAlive = true;
                var f = Path.GetFileName(path);

                if (DbHelper.IsMapCacheFile(f))
                {
                    ShowMessage("Map-cache was deleted " + f);
                }
                else if (DbHelper.IsDbFile(f))
                {
                    // Matches the full path case-insensitively against the registered databases,
                    // so a database file that was never registered ends up in the "Can't delete"
                    // branch.
                    var vm = App.AllMyData.AllDBs.FirstOrDefault(db => db.Path.Equals(path, StringComparison.CurrentCultureIgnoreCase));
                    if (vm != null)
                    {
                        App.AllMyData.Delete(vm);
                        ShowMessage("Datatase was deleted: " + vm.Name);
                    }
                    else
                    {
                        ShowMessage("Can't delete " + f);
                    }
                }
                else if (DbHelper.IsMapFile(f))
                {
                    ShowMessage("Map was deleted " + f + "\nHint: References in databases to this map were not deleted.");
                }
                else
                {
                    ShowMessage("File was deleted " + f);
                }
            }
            catch (Exception ex)
            {
                ShowMessage(HelperX.CreateExeptionMessage(ex, false), eReportStatus.Error);
            }
        }

        void _ftpServer_OnFileAdded(string file)
        {
            try
            {
                _stayAlive = true;
                // A new `Import` is built per file, with this page's database and category.
                // `ImportSingleFile` is not awaited here, so its own try/catch reports most
                // errors, and `false` registers the file where it lies.
                var import = new Import(_viewmodel, _cat, ShowMessage, this);
                import.ImportSingleFile(file, false);
            }
            catch (Exception ex)
            {
                ShowMessage(HelperX.CreateExeptionMessage(ex, false), eReportStatus.Error);
            }
        }

        void _ftpServer_OnMessage(string message)
        {
            _stayAlive = true;
            // Messages starting with "ping" count as activity but are not shown.
            if (!message.StartsWith("ping"))
                ShowMessage(message);
        }

        /// <summary>
        /// Matches the progress-callback shape used by `Import`; the text is set through the
        /// main-thread dispatcher so this can be called from any thread. It always returns true.
        /// </summary>
        private bool ShowMessage(string message, eReportStatus status = default(eReportStatus), int percent = default(int))
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                lblMessage.Text = message;
            });
            return true;
        }

    }
}
