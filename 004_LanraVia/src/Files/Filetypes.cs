/*
 * The file formats the program reads, found by extension. MatchContent tells whether a file's
 * format is of a given kind (raster map, vector map, elevation, POI layer ...).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static LanraVia.Db.EnumsConsts;

namespace LanraVia.Files
{
    public static class Filetypes
    {
        /// <summary>
        /// Extensions are stored lower case with a leading dot, the form that Get produces from a
        /// file name.
        /// </summary>
        public static readonly List<Filetype> All = new List<Filetype>
        {
            new Filetype(".qvmdb", "Database", Subtype.QvmDb, eDatatypes.Waypoint, eDatatypes.Route, eDatatypes.Track, eDatatypes.Map),
            new Filetype(".gpx", "GPX", Subtype.MarksImport, eDatatypes.Waypoint, eDatatypes.Route, eDatatypes.Track),
            new Filetype(".kml", "KML", Subtype.MarksImport, eDatatypes.Waypoint, eDatatypes.Route, eDatatypes.Track),
            new Filetype(".qmz", "Raster map", Subtype.Rastermap, eDatatypes.Map),
            new Filetype(".mbtiles", "MBTiles", Subtype.Rastermap, eDatatypes.Map),
            new Filetype(".cyterix", "Vector map", Subtype.Vectormap | Subtype.Poi, eDatatypes.Map, eDatatypes.Poi),
            new Filetype(".map", "Mapsforge map", Subtype.Vectormap, eDatatypes.Map),
            new Filetype(".poi", "Mapsforge POIs", Subtype.Poi, eDatatypes.Poi),
            new Filetype(".hgt", "Elevation", Subtype.Dem, eDatatypes.Map),
            new Filetype(".qmp", "Package", Subtype.Package, eDatatypes.Package),
            new Filetype(".qmr", "Routing", Subtype.Routing),
            new Filetype(".zip", "Rendertheme", Subtype.RenderthemeZip),
            new Filetype(".pbf", "OSM", Subtype.OsmPbf),
        };

        public static Filetype Get(string file)
        {
            if (string.IsNullOrEmpty(file)) return null;
            // Lower-casing lets "TRIP.GPX" match ".gpx". A name without an extension gives "",
            // which matches no entry, so the result is null.
            var ext = Path.GetExtension(file).ToLowerInvariant();
            return All.FirstOrDefault(f => f.Extension == ext);
        }

        public static bool MatchContent(string file, Subtype subtype)
        {
            var ft = Get(file);
            // Subtypes is a bit set, so a file matches when it shares any bit with subtype. For
            // example, ".cyterix" matches both Vectormap and Poi. Unknown files give false.
            return ft != null && (ft.Subtypes & subtype) != 0;
        }
    }
}
