/*
 * Defines a fixed set of five arrow symbols, each pairing a display name with a resource name,
 * listed directly in code instead of being found by a resource scan.
 */
using System.Collections.Generic;

namespace LanraVia.Db.Style
{
    public class LocationArrowsSymbolSet : SymbolSet
    {
        public override string Name { get; } = "Location Arrows";
        public override string ResourceId { get; } = "arrow64_";

        /// <summary>
        /// This set targets GPS device data only, while the other sets target waypoints and route
        /// points.
        /// </summary>
        public override EnumsConsts.eDatatypes SuitableForDatatypes { get; } = EnumsConsts.eDatatypes.GpsDevice;

        /// <summary>
        /// Every entry's resource name starts with ResourceId.
        /// </summary>
        public override List<Symbol> Symbols { get; } = new List<Symbol>
        {
            new Symbol(0, "Arrow Black White", "arrow64_black_white"),
            new Symbol(0, "Arrow Orange", "arrow64_orange"),
            new Symbol(0, "Arrow Red White ", "arrow64_red_white"),
            new Symbol(0, "Tip Orange", "arrow64_tip_orange"),
            new Symbol(0, "Tip Red White", "arrow64_tip_red_white"),
        };
    }
}
