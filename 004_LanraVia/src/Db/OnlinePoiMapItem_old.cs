/*
 * A MapItem that also carries mark-style fields (colors, sizes, symbol, flag style) and an
 * in-memory search job. The constructor sets defaults for a text-styled layer.
 */
using System;
using SQLite;
using LanraVia.Portal;
using LanraVia.Geo;

namespace LanraVia.Db
{
    public class OnlinePoiMapItem_old : MapItem, IMarkStyle
    {
		public float CacheTileSizeDegrees { get; set; } = 1.0f;								//set into this value the distance in degress, the tile have in lat/lon coordinats

		public OnlinePoiMapItem_old() : base()							//defaults
        {
			// unchecked is required because the hex literal is larger than int.MaxValue, so the
			// stored Flags value is negative.
			Flags = unchecked((int)0x80000100);
			Flagstyle = 2;												//MarkEX, 2=Text
            Size1 = 150;
            Layer = 20;
			Url = "";
        }

        #region IMarkStyle

        public SearchJob SearchJob { get; set; }

        public int Color1 { get; set; }
        public int Color2 { get; set; }
        public int Size1 { get; set; }
        public int Size2 { get; set; }
        public String Symbol { get; set; }
        public int Flagstyle { get; set; }
		/// <summary>
		/// Kept out of the SQLite table and held only in memory.
		/// </summary>
		[Ignore]
        public MarkStyleEx MarkStyleEx { get; set; }

        #endregion
    }
}
