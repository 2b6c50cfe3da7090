/*
 * Maps waypoint symbols between their numeric id, display name and resource string, and tells
 * whether a style's symbol text refers to a given symbol. Symbol holds one entry with up to two
 * alternative names. SymbolSet searches its Symbols list linearly, where the first match wins, and
 * can turn every entry into a sample waypoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanraVia.Db.Style
{
    public class Symbol
    {
        public Int16 Id { get; set; }
        public string Name { get; set; }
        public string Resource { get; set; }
        public string AltName1 { get; set; }
        public string AltName2 { get; set; }
        public Symbol(Int16 id, string name, string resource = "", string alternativenme1 = "", string alternativenme2 = "")
        {
            Id = id;
            // Name is trimmed once here, so NameToMarkstyle, which compares with plain ==, only
            // finds names given without surrounding spaces.
            Name = name.Trim();
            Resource = resource;
            AltName1 = alternativenme1;
            AltName2 = alternativenme2;
        }

        /// <summary>
        /// Without a Resource nothing matches, even if Name or an alternative name would. Resource,
        /// both alternative names and Name are tried in turn. The last check covers paths: for
        /// Resource "flag" and text "icons/flag.png", Contains succeeds (case-sensitively) and the
        /// file name without extension, "flag", is then compared.
        /// </summary>
        public static bool Match(Symbol symbol, string markstyle_symbol)
        {
            if (string.IsNullOrEmpty(symbol?.Resource) || string.IsNullOrEmpty(markstyle_symbol))
            {
                return false;
            }
            if (symbol.Resource.EqualCaseInvariant(markstyle_symbol))
            {
                return true;
            }
            if (symbol.AltName1.EqualCaseInvariant(markstyle_symbol))
            {
                return true;
            }
            if (symbol.AltName2.EqualCaseInvariant(markstyle_symbol))
            {
                return true;
            }
            if (symbol.Name.EqualCaseInvariant(markstyle_symbol))
            {
                return true;
            }
            if (markstyle_symbol.Contains(symbol.Resource))
            {
                var filename=System.IO.Path.GetFileNameWithoutExtension(markstyle_symbol);
                return (symbol.Resource.EqualCaseInvariant(filename));
            }
            return false;
        }
    }
    public class SymbolSet
    {
        
        public virtual string ResourceId { get; }
        public virtual string Name { get; }
        public virtual EnumsConsts.eDatatypes SuitableForDatatypes { get; }
        public virtual List<Symbol> Symbols { get; }

        public Int16 MarkstyleToId(string symbol)
        {
            var s = Symbols.Find(s => s.Resource.EqualCaseInvariant(symbol));
            // An unknown or missing resource yields id 36 rather than an error.
            return s?.Id ?? 36;//default 36
        }

        public string IdToMarkstyle(Int16 id)
        {
            var s = Symbols.Find(s => s.Id == id);
            return s?.Resource ?? string.Empty;
        }
        public string MarkstyleToName(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return string.Empty;
            }
            var s = Symbols.Find(s => s.Resource.EqualCaseInvariant(symbol));
            return s?.Name ?? string.Empty;
        }
        public string NameToMarkstyle(string name)
        {
            // Unlike the other lookups this compares with ==, so any difference in case misses.
            var s = Symbols.Find(s => s.Name==name);
            return s?.Resource ?? string.Empty;
        }
        public IEnumerable<Waypoint> ToWps()
        {
            // Select is lazy: each enumeration builds fresh Waypoint objects, all with Size1 set
            // to 100.
            return Symbols.Select(s=> new Waypoint() { Name=s.Name, Symbol=s.Resource,Size1=100 });
        }
    }
}
