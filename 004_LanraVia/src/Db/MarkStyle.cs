/*
 * Holds the colours, sizes, symbol and flag style of a mark, with label placement kept in an
 * optional extension object. The copy constructor reads any IMarkStyle and gives the new style its
 * own copy of that extension, so changing one style's label placement leaves the other unchanged.
 */
namespace LanraVia.Db
{
    public class MarkStyleEx
    {
        public int LabelAnchor { get; set; }
        public int LabelOffsetX { get; set; }
        public int LabelOffsetY { get; set; }
        /// <summary>
        /// A memberwise copy. Every field is an int, so the clone shares no state with its source.
        /// </summary>
        public MarkStyleEx Clone => this.MemberwiseClone() as MarkStyleEx;
    }
    public class MarkStyle : IMarkStyle
    {
        #region properties
        public int Color1 { get; set; }
        public int Color2 { get; set; }
        /// <summary>
        /// Both sizes start at 100 rather than 0 for a newly made style.
        /// </summary>
        public int Size1 { get; set; } = 100;
        public int Size2 { get; set; } = 100;
        public string Symbol { get; set; } = string.Empty;
        public int Flagstyle { get; set; }
        public MarkStyleEx MarkStyleEx { get; set; }
        #endregion properties

        #region ctors
        public MarkStyle() { }
        public MarkStyle(string symbol) { Symbol = symbol; }
        public MarkStyle(IMarkStyle style)
        {
            Color1 = style.Color1;
            Color2 = style.Color2;
            Size1 = style.Size1;
            Size2 = style.Size2;
            Symbol = style.Symbol;
            Flagstyle = style.Flagstyle;
            MarkStyleEx = style.MarkStyleEx?.Clone;
        }
        #endregion ctors

        /// <summary>
        /// Copies this style onto the given one.
        /// </summary>
        public void SetIMarkStyle(ref IMarkStyle style) => Style.StyleExtensions.CopyStyleToStyle(this, style);
    }
}
