// Stands in for the Android head's cloud service (ICloudServices, DropBox/OneDrive): a folder
// under the data folder is the remote store; upload copies into it, download copies out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Db;
using LanraVia.Files;
using LanraVia.Live.Cloud;
using static LanraVia.Declares.Clouds;

namespace FormsHost
{
    public class FolderCloud : ICloudServices
    {
        readonly string _folder;
        ReportProgressDelegate _report;

        public FolderCloud(string folder)
        {
            _folder = folder;
            Name = Path.GetFileName(folder);
        }

        public Capabilities Capabilities { get { return Capabilities.UploadDatabases | Capabilities.DownloadDatabases; } }

        public string Name { get; set; }

        public string Info { get { return _folder; } }

        public string StatusText { get; private set; } = string.Empty;

        public object SendParameterControl { get { return null; } }

        public ConnectionStatus Status { get; private set; } = ConnectionStatus.Disconnected;

        public async Task<bool> Init(eExport which_cloud, ReportProgressDelegate reportprogress)
        {
            _report = reportprogress;
            return await Connect();
        }

        public Task<bool> Connect()
        {
            Directory.CreateDirectory(_folder);
            Status = ConnectionStatus.Connected;
            StatusText = "Connected: " + _folder;
            _report?.Invoke(StatusText, eReportStatus.Info);
            return Task.FromResult(true);
        }

        public Task<string> GetAccountInfo()
        {
            return Task.FromResult(Environment.UserName + " (" + _folder + ")");
        }

        public Task<bool> Upload(string localpathfile)
        {
            var dest = Path.Combine(_folder, Path.GetFileName(localpathfile));
            File.Copy(localpathfile, dest, true);
            StatusText = "Uploaded " + dest;
            _report?.Invoke(StatusText, eReportStatus.Done);
            return Task.FromResult(true);
        }

        public Task<List<FileProperties>> GetFiles(Subtype subtype)
        {
            var l = Directory.Exists(_folder)
                ? new DirectoryInfo(_folder).GetFiles().Select(f => new FileProperties(f.FullName, f.LastWriteTimeUtc, f.Length, false)).ToList()
                : new List<FileProperties>();
            return Task.FromResult(l);
        }

        public Task<bool> Download(FileProperties file, string localpath)
        {
            var dest = Directory.Exists(localpath) ? Path.Combine(localpath, Path.GetFileName(file.LocalPathFile)) : localpath;
            File.Copy(file.LocalPathFile, dest, true);
            file.SetDownloaded(dest);
            return Task.FromResult(true);
        }

        public Task Send(List<IMarkEx> marks)
        {
            return Task.CompletedTask;
        }

        public Task Remove(IMarkEx markex)
        {
            return Task.CompletedTask;
        }

        public Task<List<IMarkEx>> Receive()
        {
            return Task.FromResult(new List<IMarkEx>());
        }
    }
}
