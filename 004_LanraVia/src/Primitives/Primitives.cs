/*
 * Mutable geometry holders: a generic size, 2D and 3D points, and axis-aligned 2D rectangles and
 * 3D boxes whose Contains tests each coordinate against its pair of bounds through
 * HelperX.IsBetween.
 */
namespace LanraVia.Primitives
{
  public class Size<T>
	{
    public T Width
    {
      get; set;
    }

    public T Height
    {
      get; set;
    }

    public Size(T width, T height)
    {
      Width = width;
      Height = height;
    }
  }

  public class Point2d
  {
    public double X
    {
      get; set;
    }

    public double Y
    {
      get; set;
    }
  }

  public class Point3d
  {
    public double X
    {
      get;
      set;
    }

    public double Y
    {
      get;
      set;
    }

    public double Z
    {
      get;
      set;
    }
  }

  public class Rect2d
  {
    public double X1
    {
      get; set;
    }

    public double X2
    {
      get; set;
    }

    public double Y1
    {
      get; set;
    }

    public double Y2
    {
      get; set;
    }

    /// <summary>
    /// True only when both X and Y pass; X1/X2 and Y1/Y2 are not reordered here, so how swapped
    /// bounds behave rests on HelperX.IsBetween, and a null point throws NullReferenceException.
    /// </summary>
    public bool Contains(Point2d point)
    {
      return HelperX.IsBetween(point.X, X1, X2) && HelperX.IsBetween(point.Y, Y1, Y2);
    }
  }

  public class Box3d
	{
    public double X1
    {
      get;
      set;
    }

    public double X2
    {
      get;
      set;
    }

    public double Y1
    {
      get;
      set;
    }

    public double Y2
    {
      get;
      set;
    }

    public double Z1
    {
      get;
      set;
    }

    public double Z2
    {
      get;
      set;
    }

    /// <summary>
    /// Same test as the Point3d overload for loose coordinates; the point must pass all three axis
    /// checks.
    /// </summary>
    public bool Contains(double x, double y, double z)
    {
      return HelperX.IsBetween(x, X1, X2) && HelperX.IsBetween(y, Y1, Y2) && HelperX.IsBetween(z, Z1, Z2);
    }

    public bool Contains(Point3d point)
    {
      return HelperX.IsBetween(point.X, X1, X2) && HelperX.IsBetween(point.Y, Y1, Y2) && HelperX.IsBetween(point.Z, Z1, Z2);
    }
  }
}
