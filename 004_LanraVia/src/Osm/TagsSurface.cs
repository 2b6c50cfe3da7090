/*
 * Colours for the values of the OSM key "surface": paved surfaces are greys and blues, compacted
 * ones greens, loose ones yellows and browns, soft ones reds. Unknown or missing values are grey.
 */
using System.Collections.Generic;

namespace LanraVia.Osm
{
    public static class TagsSurface
    {
        public const uint Unknown = 0xFF9E9E9E;

        static readonly Dictionary<string, uint> _colors = new Dictionary<string, uint>
        {
            { "paved", 0xFF3F51B5 }, { "asphalt", 0xFF303F9F }, { "concrete", 0xFF5C6BC0 },
            { "concrete:plates", 0xFF5C6BC0 }, { "concrete:lanes", 0xFF5C6BC0 }, { "paving_stones", 0xFF7986CB },
            { "sett", 0xFF9575CD }, { "cobblestone", 0xFF9575CD }, { "metal", 0xFF607D8B }, { "wood", 0xFF8D6E63 },
            { "compacted", 0xFF43A047 }, { "fine_gravel", 0xFF7CB342 }, { "unpaved", 0xFFFBC02D },
            { "gravel", 0xFFFFA000 }, { "pebblestone", 0xFFFFA000 }, { "ground", 0xFF8D6E63 }, { "dirt", 0xFF795548 },
            { "earth", 0xFF795548 }, { "grass", 0xFF66BB6A }, { "grass_paver", 0xFF66BB6A },
            { "mud", 0xFFE53935 }, { "sand", 0xFFF4511E }, { "rock", 0xFF616161 }, { "ice", 0xFF81D4FA }, { "snow", 0xFFE1F5FE },
        };

        public static uint GetColor(string surface)
        {
            uint color;
            if (!string.IsNullOrEmpty(surface) && _colors.TryGetValue(surface.Trim().ToLowerInvariant(), out color))
                return color;
            return Unknown;
        }
    }
}
