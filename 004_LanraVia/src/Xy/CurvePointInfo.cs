/*
 * Result of a curve lookup: data values, graph-relative UI position, labels, the nearest point
 * index and the geographic position.
 */
using LanraVia.Geo;

namespace LanraVia.Xy
{
    public struct CurvePointInfo
    {
        public double UiX;
        public double UiY;
        public double X;
        public double Y;
        public string LabelX;
        public string LabelY;
        public bool Ok;
        public int Pos1;
        public Coordinate Coordinate;

        public override string ToString()
        {
            // Unfilled infos print as empty.
            if (!Ok) return "";
            return LabelX + " / " + LabelY;
        }
    }
}
