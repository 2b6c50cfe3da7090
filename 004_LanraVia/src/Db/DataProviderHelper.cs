/*
 * Checks whether an external data provider can upload data of a given kind, upload anything, or
 * download anything, by testing flags in its Capabilities. Each method tests a fixed group of
 * flags and returns true when one of them is set. The first overload also compares the selection's
 * Datatype, so only the flag for that datatype counts.
 */
using LanraVia.Db.Style;
using static LanraVia.Db.IExternalDataProvider;

namespace LanraVia.Db
{
    public static class DataProviderHelper
    {
        /// <summary>
        /// Returns false for a null device. Otherwise the selection's Datatype must pair with its
        /// own upload flag: a Route selection on a device with only UploadWP set gives false. Any
        /// datatype other than the five listed always gives false.
        /// </summary>
        public static bool CanUpload(this IExternalDataProvider device, Selection selection)
        {
            if (device == null)
                return false;

            if (
                 ( (selection.Datatype == EnumsConsts.eDatatypes.Waypoint) && (device.Capabilities.HasFlag(Capabilities.UploadWP)) ) ||
                 ( (selection.Datatype == EnumsConsts.eDatatypes.Route) && (device.Capabilities.HasFlag(Capabilities.UploadRoutes)) ) ||
                 ( (selection.Datatype == EnumsConsts.eDatatypes.Track) && (device.Capabilities.HasFlag(Capabilities.UploadTracks)) ) ||
                 ( (selection.Datatype == EnumsConsts.eDatatypes.Map) && (device.Capabilities.HasFlag(Capabilities.UploadMaps)) ) ||
                 ( (selection.Datatype == EnumsConsts.eDatatypes.Database) && (device.Capabilities.HasFlag(Capabilities.UploadDatabases)) )
               )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads device.Capabilities directly, so the caller must pass a non-null device. Returns
        /// true when at least one of the five upload flags is set.
        /// </summary>
        public static bool CanUpload(this IExternalDataProvider device)
        {
            if (
                device.Capabilities.HasFlag(Capabilities.UploadWP) ||
                device.Capabilities.HasFlag(Capabilities.UploadRoutes) ||
                device.Capabilities.HasFlag(Capabilities.UploadTracks) ||
                device.Capabilities.HasFlag(Capabilities.UploadMaps) ||
                device.Capabilities.HasFlag(Capabilities.UploadDatabases)
               )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Download counterpart of the method above. DownloadTcx takes the place UploadMaps has on
        /// the upload side, so a device whose only flag is DownloadTcx still counts as able to
        /// download.
        /// </summary>
        public static bool CanDownload(this IExternalDataProvider device)
        {
            if (
                device.Capabilities.HasFlag(Capabilities.DownloadWP) ||
                device.Capabilities.HasFlag(Capabilities.DownloadRoutes) ||
                device.Capabilities.HasFlag(Capabilities.DownloadTracks) ||
                device.Capabilities.HasFlag(Capabilities.DownloadTcx) ||
                device.Capabilities.HasFlag(Capabilities.DownloadDatabases)
               )
                return true;
            else
                return false;
        }
    }
}
