/*
 * Builds OSM symbol sets for waypoints and route points from the assembly's embedded resources
 * instead of a fixed list. The base class scans and parses resource names, while each subclass
 * only supplies a display name and the substring that picks its resources.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanraVia.Db.Style
{
    class OsmSymbolSet : SymbolSet
    {
        private List<Symbol> _symbols = new List<Symbol>();
        public override List<Symbol> Symbols
        {
            // Count zero is the only trigger for Create, so if no resource matches, the scan
            // repeats on every access.
            get
            {
                // the symbols are created on demand, not while the set is constructed
                if (_symbols.Count == 0)
                    Create();
                return _symbols;
            }
        }

        // creates symbols based on the embedded resource list
        private void Create()
        {
            var assembly = GetType().GetTypeInfo().Assembly;

            // Contains matches the substring anywhere in the name, and sorting by name sets the
            // order of the list.
            foreach (var res in assembly.GetManifestResourceNames().Where(n => n.Contains(ResourceId)).OrderBy(n => n))
            {
                // Each name needs at least eight dot-separated segments. Segments 6 and 7 joined
                // by a space give the display name, and segments 4 to 7 rejoined with dots give
                // the resource name.
                var parts = res.Split('.');
                var name = parts[6].ToProperCase(true) + " " + parts[7].ToProperCase(true);
                var resName = string.Join(".", parts[4], parts[5], parts[6], parts[7]);
                var symbol = new Symbol(0, name, resName);
                _symbols.Add(symbol);
            }
        }

        /// <summary>
        /// Both subclasses inherit this waypoint and route point combination.
        /// </summary>
        public override EnumsConsts.eDatatypes SuitableForDatatypes { get; } = EnumsConsts.eDatatypes.Waypoint | EnumsConsts.eDatatypes.RouteWP;

    }
    class OsmSquareBigSymbolSet : OsmSymbolSet
    {
        public override string Name { get; } = "OSM filled";
        public override string ResourceId { get; } = "square.big.";
    }
    class OsmClassicBigSymbolSet : OsmSymbolSet
    {
        public override string Name { get; } = "OSM classic";
        public override string ResourceId { get; } = "classic.big.";
    }
}
