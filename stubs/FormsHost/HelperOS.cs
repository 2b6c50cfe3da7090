// Stands in for the Android head's IHelperOS: files, folders and storage of this machine,
// speech printed, e-mail and SMS written as files into the data folder's outbox, no browser.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using LanraVia;
using LanraVia.Live.Cloud;
using Xamarin.Forms;

namespace FormsHost
{
    public class HelperOS : IHelperOS
    {
        readonly string _dataFolder;
        readonly TextWriter _out;

        public HelperOS(string datafolder, TextWriter output)
        {
            _dataFolder = datafolder;
            _out = output;
            StorageInfo = "Storage: " + datafolder + " (" + GetFreeStorageSpaceMB(datafolder).ToString("0") + " MB free)";
        }

        public string Outbox { get { return Path.Combine(_dataFolder, "Outbox"); } }

        public Task<string> AskQvmFolder()
        {
            // Nothing is asked here: the data root folder is returned at once, with no folder
            // picker shown.
            return Task.FromResult(PlatformDependant.AppDataRootFolder);
        }

        public ICloudServices CreateCloudServices(Providers whichone, string refreshtoken)
        {
            return new FolderCloud(Path.Combine(_dataFolder, "Cloud"), whichone);
        }

        public Task<bool> AskExit()
        {
            // Exit is always confirmed without showing a prompt.
            return Task.FromResult(true);
        }

        public bool IsConnectedInternet(bool need_wifi)
        {
            // need_wifi is ignored: any available network counts, whether or not it is Wi-Fi.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public HttpClient CreateHttpClient(bool autodecompress)
        {
            var handler = new HttpClientHandler { CookieContainer = new CookieContainer() };
            if (autodecompress)
            {
                handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }
            return new HttpClient(handler);
        }

        /// <summary>
        /// The value is ignored, so the screen's sleep behaviour is not changed by this stub.
        /// </summary>
        public bool KeepScreenOn { set { } }

        /// <summary>
        /// The value is ignored, so no status bar is shown or hidden by this stub.
        /// </summary>
        public bool StatusBarHidden { set { } }

        public string StorageInfo { get; set; }

        public string AlternateStorageRoot { get; set; }

        public Task Speak(string text, bool sayitnow)
        {
            _out.WriteLine("[speak] " + text);
            return Task.CompletedTask;
        }

        public string GetUniqueDeviceId()
        {
            // The id is the Linux machine-id, or the machine name where that file is missing,
            // hashed with MD5 into 32 lowercase hex digits, so it stays the same between runs on
            // one machine.
            var id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
        }

        public string AssemblyVersions
        {
            get
            {
                return string.Join(Environment.NewLine, AppDomain.CurrentDomain.GetAssemblies()
                    .Select(a => a.GetName())
                    .Where(n => !n.Name.StartsWith("System") && !n.Name.StartsWith("Microsoft") && n.Name != "netstandard" && n.Name != "mscorlib")
                    .OrderBy(n => n.Name)
                    .Select(n => n.Name + " " + n.Version));
            }
        }

        public string GetInstalledFontNames()
        {
            // Fonts are looked up only in the two usual Linux font folders, so on other systems
            // the list is empty.
            var folders = new[] { "/usr/share/fonts", "/usr/local/share/fonts" }.Where(Directory.Exists);
            var names = folders.SelectMany(f => Directory.GetFiles(f, "*.*tf", SearchOption.AllDirectories))
                .Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n);
            return string.Join(";", names);
        }

        public string GetMyIPAddress()
        {
            var ip = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return ip?.ToString() ?? IPAddress.Loopback.ToString();
        }

        /// <summary>
        /// no mail program here: the mail goes into the outbox folder as an .eml file, the attachment beside it
        /// </summary>
        public void CreateEmail(string to, string subject, string body, string file_attachment, ReportProgressDelegate reportprogress)
        {
            Directory.CreateDirectory(Outbox);
            var name = Path.Combine(Outbox, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff"));
            var mail = new StringBuilder();
            mail.AppendLine("To: " + to);
            mail.AppendLine("Subject: " + subject);
            if (!string.IsNullOrEmpty(file_attachment))
            {
                var copy = name + "_" + Path.GetFileName(file_attachment);
                File.Copy(file_attachment, copy, true);
                mail.AppendLine("X-Attachment: " + Path.GetFileName(copy));
            }
            mail.AppendLine();
            mail.AppendLine(body);
            File.WriteAllText(name + ".eml", mail.ToString());
            _out.WriteLine("[email] " + name + ".eml");
            reportprogress?.Invoke("E-mail: " + name + ".eml", eReportStatus.Done);
        }

        public void CreateSMS(string to, string body)
        {
            Directory.CreateDirectory(Outbox);
            var name = Path.Combine(Outbox, DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".sms.txt");
            File.WriteAllText(name, "To: " + to + Environment.NewLine + Environment.NewLine + body);
            _out.WriteLine("[sms] " + name);
        }

        /// <summary>
        /// The density is fixed at 1, whereas Android reports each screen's own scale factor, which
        /// is 1 only on a medium-density screen.
        /// </summary>
        public float DisplayDensity { get { return 1; } }

        public Task<List<string>> GetFileList(string from_directory, bool folders, List<string> extensions)
        {
            var l = new List<string>();
            if (folders && Path.GetDirectoryName(from_directory) != null)
            {
                l.Add("/");  // the import page's file browser goes to the root and up by these entries
                l.Add("..");
            }
            if (Directory.Exists(from_directory))
            {
                var entries = folders ? Directory.GetDirectories(from_directory) : Directory.GetFiles(from_directory);
                l.AddRange(entries.Select(Path.GetFileName)
                    .Where(n => folders || extensions == null || extensions.Any(x => n.EndsWith(x, StringComparison.OrdinalIgnoreCase)))
                    .OrderBy(n => n));
            }
            return Task.FromResult(l);
        }

        public float GetFreeStorageSpaceMB(string path)
        {
            try
            {
                // If the drive cannot be read, the exception is caught and the free space is
                // reported as 0.
                return new DriveInfo(Path.GetFullPath(path)).AvailableFreeSpace / 1024f / 1024f;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// the file picker is a prompt on the current page answered with a path
        /// </summary>
        public async Task<string> PickAFileAndCopyToAppTemp(List<string> extensions, ReportProgressDelegate reportprogress)
        {
            var page = Application.Current.MainPage;
            var file = await page.DisplayPromptAsync("Pick a file", extensions == null ? "path" : "path (" + string.Join(", ", extensions) + ")");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return null;
            }
            var temp = Path.Combine(Path.GetTempPath(), "BraroTec");
            Directory.CreateDirectory(temp);
            var dest = Path.Combine(temp, Path.GetFileName(file));
            File.Copy(file, dest, true);
            reportprogress?.Invoke(dest, eReportStatus.Done);
            return dest;
        }
    }
}
