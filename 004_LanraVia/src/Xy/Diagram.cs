/*
 * Splits a drawing area into three parts: a y-axis strip on the left, the graph to its right, and
 * an x-axis strip below the graph with the same width. Each Curve request is forwarded together
 * with the part it belongs to, so points and cursors scale to the graph and labels scale to their
 * axis.
 */
using LanraVia.Db;
using LanraVia.Geo;
using System.Collections.Generic;

namespace LanraVia.Xy
{
    public class Diagram
    {
        DiagramPart _xaxis;
        DiagramPart _yaxis;
        DiagramPart _graph;

        public Diagram(double width_yaxis, double width_graph, double height_graph, double height_xaxis)
        {
            _yaxis = new DiagramPart(0, 0, width_yaxis, height_graph);
            _graph = new DiagramPart(width_yaxis, 0, width_graph, height_graph);
            _xaxis = new DiagramPart(width_yaxis, height_graph, width_graph, height_xaxis);
        }

        public double[,] GetCurvePoints(Curve curve)
        {
            return curve.GetCurvePoints(_graph);
        }

        /// <summary>
        /// Wraps the single curve segment in a Segments collection.
        /// </summary>
        public Segments GetCurveSegments(Curve curve)
        {
            Segment segs = curve.GetCurveSegment(_graph);
            return new Segments() { segs };
        }


        public List<AxisLabel> GetLabelsX(Curve curve)
        {
            return curve.GetLabelsX(_xaxis);
        }

        public List<AxisLabel> GetLabelsY(Curve curve)
        {
            return curve.GetLabelsY(_yaxis);
        }

        /// <summary>
        /// uiy is not used; the lookup works on x alone.
        /// </summary>
        public CurvePointInfo GetCurvePointInfo(Curve curve, double uix, double uiy)
        {
            return curve.GetCurvePointInfo(uix, _graph);
        }

        public CurvePointInfo GetCurvePointInfoIndex(Curve curve, int index)
        {
            return curve.GetCurvePointInfoIndex(index, _graph);
        }

        public void UpdateCursor(Curve curve, ref CurvePointInfo cursor)
        {
            curve.UpdateCursor(ref cursor, _graph);
        }


    }
}
