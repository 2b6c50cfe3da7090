/*
 * Bit flags for file kinds; the values combine, so Rastermap | Dem is 5 and one file can carry
 * several kinds.
 */
using System;

namespace LanraVia.Files
{
    [Flags]
    public enum Subtype
    {
        None = 0,
        Rastermap = 1 << 0,
        Vectormap = 1 << 1,
        Dem = 1 << 2,
        MarksImport = 1 << 3,
        Qv5db = 1 << 4,
        QvmDb = 1 << 5,
        Package = 1 << 6,
        Routing = 1 << 7,
        Poi = 1 << 8,
        RenderthemeZip = 1 << 9,
        OsmPbf = 1 << 10
    }

}
