/*
 * Gives segments their styles; GetColor1 returns an int colour for a position.
 */
using System.Collections.Generic;
using LanraVia.Geo;
using LanraVia.Cyterix;

namespace LanraVia.Db.Style
{
    public interface ISegmentColors
    {
        Segments Segments { get; }
        List<SingleStyle> Styles { get; }

        int GetColor1(int pos);
    }
}
