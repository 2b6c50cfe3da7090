/*
 * Plain data model for drawings: a Sketch is a list of elements, each with a type, colour, stroke
 * size, a list of points and a list of text labels.
 */
using System.Collections.Generic;

namespace LanraVia.Sketch
{
	public class Point
	{
		public double X { get; set; }
		public double Y { get; set; }
		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}
		/// <summary>
		/// Float coordinates are widened to double.
		/// </summary>
		public Point(float x, float y)
		{
			X = x;
			Y = y;
		}
	}
	public class SketchElement
	{
		public eSketchType Type { get; set; }
		public int Color { get; set; }
		public float Size { get; set; }
		public List<Point> Points { get; set; }
		public List<string> Labels { get; set; }
		/// <summary>
		/// Both lists start empty rather than null.
		/// </summary>
		public SketchElement()
		{
			Points = new List<Point>();
			Labels = new List<string>();
		}
	}
	public class Sketch : List<SketchElement>
	{
		public Sketch() { }
	}
}
