namespace Proj4CSharp
{
    /// <summary>
    /// Longitude (lam) and latitude (phi) in radians.
    /// </summary>
    public struct LP
    {
        public double lam;
        public double phi;
    }
}
