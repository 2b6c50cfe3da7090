/*
 * Kinds of sketch element: point, line, lines, polyline or labels.
 */
namespace LanraVia.Sketch
{
	public enum eSketchType
	{
		Point, Line, Lines, Polyline, Labels
	}
}
