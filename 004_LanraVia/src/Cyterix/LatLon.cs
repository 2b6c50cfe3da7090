namespace LanraVia.Cyterix
{
    /// <summary>
    /// one point of a vector map line or area; Empty separates the outer and inner rings in a
    /// coordinate blob
    /// </summary>
    public class LatLon
    {
        public float Lat;
        public float Lon;
        public float Alt;

        public static readonly LatLon Empty = new LatLon { Lat = float.MaxValue, Lon = float.MaxValue };

        public bool Equals(LatLon other)
        {
            return other != null && Lat == other.Lat && Lon == other.Lon && Alt == other.Alt;
        }
    }
}
