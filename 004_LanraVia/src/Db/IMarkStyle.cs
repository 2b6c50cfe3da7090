/*
 * Drawing style: two int colours, two sizes, a symbol, a flag style and a MarkStyleEx.
 */
namespace LanraVia.Db
{
    public interface IMarkStyle
    {
        int Color1 { get; set; }
        int Color2 { get; set; }
        int Size1 { get; set; }
        int Size2 { get; set; }
        string Symbol { get; set; }
        int Flagstyle { get; set; }
        MarkStyleEx MarkStyleEx { get; set; }
    }
}
