/*
 * Enumerations for compass heading source and map display mode.
 */
namespace LanraVia.Declares
{
    public class CompassControl
    {
        public enum eCompassMode { Gps, Magnetic }
    }

    public class Map
    {
        public enum eMapMode { None, Road, Sat, Hybrid, Terrain }
    }
}
