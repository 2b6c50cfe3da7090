/*
 * Declares the platform services that shared code cannot provide itself: folder and file picking,
 * cloud service creation, connectivity checks, HTTP clients, screen and status bar control,
 * speech, e-mail and SMS, device identity, fonts, network address and storage queries. Shared code
 * calls through this interface and leaves the platform work, such as dialogs or permission
 * prompts, to whichever class implements it. Calls that may wait on the user or the system return
 * Task. The e-mail and file-pick-and-copy calls report through a ReportProgressDelegate.
 */
using System.Threading.Tasks;
using System.Net.Http;
using System.Collections.Generic;
using LanraVia.Live.Cloud;

namespace LanraVia
{
    /// <summary>
    /// KeepScreenOn and StatusBarHidden are write-only, so callers cannot read the current state
    /// back and must track it themselves if they need it. StorageInfo and AlternateStorageRoot are
    /// read-write strings shared between the caller and the implementation. CreateCloudServices
    /// builds an ICloudServices for the given Providers value from a refresh token, and obtaining
    /// that token is not part of this contract. GetFreeStorageSpaceMB returns megabytes as a float,
    /// and DisplayDensity is a float scale for font rendering.
    /// </summary>
    public interface IHelperOS
    {
        /// <summary>
        /// ask for a qvm folder and update the configuration and static path
        /// </summary>
        Task<string> AskQvmFolder();

        /// <summary>
        /// Create a QvmUser and inject dependencies etc.
        /// </summary>
        ICloudServices CreateCloudServices(Providers whichone, string refreshtoken);

        /// <summary>
        /// Ask for permission to exit the app (audio, gps etc.)
        /// </summary>
        Task<bool> AskExit();

        /// <summary>
        /// internet can be wifi or wap connection. please request both permissions in manifest file
        /// </summary>
        bool IsConnectedInternet(bool need_wifi);

        /// <summary>
        /// access cookies etc. set auto decompress for Android only
        /// </summary>
        HttpClient CreateHttpClient(bool autodecompress);

        /// <summary>
        /// Prevent the screen from taking off
        /// </summary>
        bool KeepScreenOn { set; }

        /// <summary>
        /// Hide the status bar for fullscreen
        /// </summary>
        bool StatusBarHidden { set; }

        /// <summary>
        /// for Android only: call storage manager and update storages string
        /// </summary>
        string StorageInfo { get; set; }

        /// <summary>
        /// for Android only: tell the class which drive letter was assigner to the seconday storage
        /// </summary>
        string AlternateStorageRoot { get; set; }

        /// <summary>
        /// Talk to me
        /// </summary>
        Task Speak(string text, bool sayitnow);

        /// <summary>
        /// Get device id (user uploads for database)
        /// </summary>
        string GetUniqueDeviceId();

        /// <summary>
        /// Create list of LanraVia and all .net assemply versions, used for help info button
        /// </summary>
        string AssemblyVersions { get; }

        /// <summary>
        /// installed font families as string sorted and separated by ;
        /// </summary>
        string GetInstalledFontNames();

        /// <summary>
        /// local ipv4 address
        /// </summary>
        string GetMyIPAddress();

        /// <summary>
        /// created email with optional attachment
        /// </summary>
        void CreateEmail(string to, string subject, string body, string file_attachment, ReportProgressDelegate reportprogress);

        /// <summary>
        /// create sms
        /// </summary>
        void CreateSMS(string to, string body);

        /// <summary>
        /// density for rendering fonts
        /// </summary>
        float DisplayDensity { get; }

        /// <summary>
        /// Windows only, normally later when explorer is ready
        /// </summary>
        Task<List<string>> GetFileList(string from_directory, bool folders, List<string> extensions);

        /// <summary>
        /// get free sortage disk space
        /// </summary>
        float GetFreeStorageSpaceMB(string path);

        /// <summary>
        /// picks a file and copys to apptemp
        /// </summary>
        Task<string> PickAFileAndCopyToAppTemp(List<string> extensions, ReportProgressDelegate reportprogress);

    }
}
