namespace Proj4CSharp
{
    /// <summary>
    /// Planar coordinates; a projection's own functions work on the unit sphere/ellipsoid.
    /// </summary>
    public struct XY
    {
        public double x;
        public double y;
    }
}
