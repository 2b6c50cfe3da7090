/*
 * Shared folder names and file extensions for the app's data tree, grouped by content: databases,
 * GPX, maps, caches, pictures, routing, render themes, packages and icons.
 */
using System.Collections.Generic;

namespace LanraVia.Declares
{
    public class Constants
    {
        /// <summary>
        /// Holds the same value as ROOT_FOLDER_QVM.
        /// </summary>
        public const string ROOT_FOLDER = "QVM_Data";
        public const string ROOT_FOLDER_QVM = "QVM_Data";
        public const string ROOT_FOLDER_LANRAVIA = "LANRAVIA_Data";
        public const string ROOTPLACEHOLDER = "{qvdata}";
        
        public const string DBS_FOLDER = "DBs";

        public const string DB_EXTENSION = "qvmdb";
        /// <summary>
        /// The DOT_ variants include the leading dot, which is the form Path.GetExtension returns;
        /// the plain variants leave it out.
        /// </summary>
        public const string DB_DOT_EXTENSION = ".qvmdb";

        public const string GPX_FOLDER = "GPX";
        public const string GPX_EXTENSION = "gpx";
        public const string GPX_DOT_EXTENSION = ".gpx";

        public const string KML_EXTENSION = "kml";
        public const string KML_DOT_EXTENSION = ".kml";

        public const string MAPS_FOLDER = "Maps";
        public const string CACHE_FOLDER = "Cache";
        public const string EXPORT_FOLDER = "Export";
        public const string IMPORT_FOLDER = "Import";
        public const string CLOUDS_FOLDER = "Clouds";
        /// <summary>
        /// A full filename suffix, not just an extension, so a map cache is also a file with the
        /// database extension.
        /// </summary>
        public const string MAPCACHE_DOT_EXTENSION = "_cache.qvmdb";
        /// <summary>
        /// This is a static field, not a const, because C# constants cannot hold a List; it is not
        /// read-only.
        /// </summary>
        public static List<string> MAP_DOT_EXTENSIONS = new List<string>() { ".qmz", ".cyterix", ".mbtiles"};

        public const string PIC_FOLDER = "Pics";

        public const string ROUTING_FOLDER = "Routing";

        public const string ROUTING_DOT_EXTENSION = ".qmr";
        public const string RENDERTHEME_FOLDER = "Renderthemes";
        public const string ZIP_DOT_EXTENSION = ".zip";
        public const string PACKAGE_FOLDER = "Packages";
        public const string PACKAGE_DOT_EXTENSION = ".qmp";

        public const string ICON_FOLDER = "Icons";
    }
}
