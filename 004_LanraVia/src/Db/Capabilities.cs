/*
 * Bit flags for what a data provider can upload, download or delete; they combine, e.g. UploadWP |
 * DownloadWP is 33.
 */
using System;

namespace LanraVia.Db
{
    [Flags]
    public enum Capabilities
    {
        None = 0,
        UploadWP = 1 << 0,
        UploadTracks = 1 << 1,
        UploadRoutes = 1 << 2,
        UploadMaps = 1 << 3,
        UploadDatabases = 1 << 4,
        DownloadWP = 1 << 5,
        DownloadTracks = 1 << 6,
        DownloadRoutes = 1 << 7,
        DownloadTcx = 1 << 8,
        DownloadDatabases = 1 << 9,
        Delete = 1 << 10,
        /// <summary>
        /// Location jumps to bit 20, leaving bits 11 to 19 free.
        /// </summary>
        Location = 1 << 20,
    }
}
