/*
 * Per-map display settings of a vector map, kept as XML in MapItem.SettingsXml: zoom offsets for
 * the map and its points of interest, size factors for lines, icons and fonts, area transparency
 * (0 opaque .. 1 invisible), the render theme by name and which POI groups and categories show.
 */
using System.Collections.Generic;

namespace LanraVia.Cyterix
{
    public class VecmapSettings
    {
        public int ZoomOffset { get; set; }
        public int ZoomOffsetPois { get; set; }
        public float LineFactor { get; set; } = 1;
        public float IconFactor { get; set; } = 1;
        public float FontFactor { get; set; } = 1;
        public float AreaTransparency { get; set; }
        public string RenderTheme { get; set; }
        public int PoiGroupsVisible { get; set; }
        public List<string> VisiblePoiCategories { get; set; } = new List<string>();
    }
}
