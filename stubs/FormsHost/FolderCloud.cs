// Stands in for the Android head's cloud service (ICloudServices, DropBox/OneDrive): DropBox goes through
// the Dropbox binding (001), whose store is the folder Cloud/DropBox under the data folder; for the other
// providers a folder under the data folder is the remote store; upload copies into it, download copies out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DropboxSync.Android;
using LanraVia;
using LanraVia.Db;
using LanraVia.Files;
using LanraVia.Live.Cloud;
using static LanraVia.Declares.Clouds;

namespace FormsHost
{
    public class FolderCloud : ICloudServices
    {
        const string DropboxAppKey = "YOUR_APP_KEY", DropboxAppSecret = "YOUR_APP_SECRET";

        readonly string _root;
        string _folder;
        Providers _provider;
        DBAccountManager _manager;
        DBFileSystem _fs;
        ReportProgressDelegate _report;

        public FolderCloud(string root, Providers provider)
        {
            _root = root;
            SetProvider(provider);
        }

        void SetProvider(Providers provider)
        {
            _provider = provider;
            _folder = Path.Combine(_root, provider.ToString());
            Name = provider.ToString();
        }

        /// <summary>
        /// Only database upload and download are offered, so the mark methods further down are
        /// never meant to carry data in this stub.
        /// </summary>
        public Capabilities Capabilities { get { return Capabilities.UploadDatabases | Capabilities.DownloadDatabases; } }

        public string Name { get; set; }

        public string Info { get { return _folder; } }

        public string StatusText { get; private set; } = string.Empty;

        public object SendParameterControl { get { return null; } }

        public ConnectionStatus Status { get; private set; } = ConnectionStatus.Disconnected;

        public async Task<bool> Init(eExport which_cloud, ReportProgressDelegate reportprogress)
        {
            _report = reportprogress;
            if (which_cloud.HasFlag(eExport.DestDropBox))
                SetProvider(Providers.DropBox);
            else if (which_cloud.HasFlag(eExport.DestOneDrive))
                SetProvider(Providers.OneDrive);
            return await Connect();
        }

        public Task<bool> Connect()
        {
            if (_provider == Providers.DropBox)
            {
                _manager = DBAccountManager.GetInstance(new Android.App.Activity(), DropboxAppKey, DropboxAppSecret);
                if (!_manager.HasLinkedAccount)
                    _manager.StartLink(new DBAuthActivity(), 0);
                _fs = DBFileSystem.ForAccount(_manager.LinkedAccount);
            }
            else
                Directory.CreateDirectory(_folder);
            Status = ConnectionStatus.Connected;
            StatusText = "Connected: " + Name;
            _report?.Invoke(StatusText, eReportStatus.Info);
            return Task.FromResult(true);
        }

        public Task<string> GetAccountInfo()
        {
            if (_provider == Providers.DropBox)
                return Task.FromResult(_manager.LinkedAccount.AccountInfo.DisplayName);
            return Task.FromResult(Environment.UserName + " (" + _folder + ")");
        }

        public Task<bool> Upload(string localpathfile)
        {
            if (_provider == Providers.DropBox)
            {
                var path = new DBPath("/" + Path.GetFileName(localpathfile));
                DBFile file = _fs.Exists(path) ? _fs.Open(path) : _fs.Create(path);
                try
                {
                    file.WriteFromExistingFile(new Java.IO.File(localpathfile), false);
                }
                finally
                {
                    file.Close();
                }
                _fs.SyncNowAndWait();
                StatusText = "Uploaded " + path.Name;
                _report?.Invoke(StatusText, eReportStatus.Done);
                return Task.FromResult(true);
            }
            var dest = Path.Combine(_folder, Path.GetFileName(localpathfile));
            File.Copy(localpathfile, dest, true);
            StatusText = "Uploaded " + dest;
            _report?.Invoke(StatusText, eReportStatus.Done);
            return Task.FromResult(true);
        }

        public Task<List<FileProperties>> GetFiles(Subtype subtype)
        {
            if (_provider == Providers.DropBox)
                return Task.FromResult(_fs.ListFolder(DBPath.Root).Where(f => !f.IsFolder)
                    .Select(f => new FileProperties(f.Path, f.Path.Name, DateTimeOffset.FromUnixTimeMilliseconds(f.ModifiedTime.Time).UtcDateTime, f.Size, false)).ToList());
            var l = Directory.Exists(_folder)
                ? new DirectoryInfo(_folder).GetFiles().Select(f => new FileProperties(f.FullName, f.LastWriteTimeUtc, f.Length, false)).ToList()
                : new List<FileProperties>();
            return Task.FromResult(l);
        }

        public Task<bool> Download(FileProperties file, string localpath)
        {
            // The source is read as a local path, so a download only copies between folders on
            // this machine.
            var dest = Directory.Exists(localpath) ? Path.Combine(localpath, Path.GetFileName(file.LocalPathFile)) : localpath;
            File.Copy(file.LocalPathFile, dest, true);
            file.SetDownloaded(dest);
            return Task.FromResult(true);
        }

        public Task Send(List<IMarkEx> marks)
        {
            // Marks go nowhere here: the task completes at once without sending anything.
            return Task.CompletedTask;
        }

        public Task Remove(IMarkEx markex)
        {
            // Removing a mark does nothing in this stub.
            return Task.CompletedTask;
        }

        public Task<List<IMarkEx>> Receive()
        {
            // Nothing is ever received: the list is always empty.
            return Task.FromResult(new List<IMarkEx>());
        }
    }
}
