/*
 * Represents one Web Mercator tile by zoom Z and column/row X/Y. It converts the tile to
 * geographic corner coordinates in degrees, or to projected metres. The North/South/East/West
 * properties hold values only after RecalcBounds has been called, and they are not updated if X, Y
 * or Z change afterwards.
 */
using System;

namespace LanraVia.Tiles
{
    public class WebTile
    {
        public int X;
        public int Y;
        public int Z;
        double _north, _south, _east, _west;

        public WebTile(int z, int x, int y)
        {
            Z = z; X = x; Y = y;
        }

        /// <summary>
        /// Produces "x_y_z", which WebTiles.TileListPoints uses as a dictionary key for
        /// deduplication.
        /// </summary>
        public string GetKey() { return X.ToString() + "_" + Y.ToString() + "_" + Z.ToString(); }
        /// <summary>
        /// Every tile returns the same hash, so in hashed collections Equals alone tells tiles
        /// apart.
        /// </summary>
        public override int GetHashCode() { return -1; }
        public override bool Equals(object obj)
        {
            return (obj is WebTile) && (((obj as WebTile).Z == Z) && ((obj as WebTile).X == X) && ((obj as WebTile).Y == Y));
        }
        public override string ToString() { return string.Format("x{0} y{1} z{2}", X, Y, Z); }
        public bool Valid
        {
            // X and Y must be non-negative and, for Z of 0 or more, below 2^Z. For example, with
            // Z=2 the maximum is 4, so X=3 is valid and X=4 is not.
            get { bool ret = (X >= 0) && (Y >= 0); if (ret && (Z >= 0)) { double max = Math.Pow(2.0, Z); ret = (X < max && Y < max); } return ret; }
        }

        public double East { get { return _east; } }
        public double West { get { return _west; } }
        public double North { get { return _north; } }
        public double South { get { return _south; } }
        public double WidthInDegrees { get { return East - West; } }
        public double HeightInDegrees { get { return North - South; } }
        /// <summary>
        /// Fills the cached bounds from GeoCornersDegree; until this is called they are all 0.
        /// </summary>
        public void RecalcBounds() { GeoCornersDegree(out _north, out _south, out _west, out _east); }

        public void GeoCornersDegree(out double north, out double south, out double west, out double east)
        {
            // https://wiki.openstreetmap.org/wiki/Slippy_map_tilenames
            // return bounds of the given tile in latitude/longitude using WGS84 datum
            Double yrad = Math.PI - (2.0 * Math.PI * Y) / Math.Pow(2.0, Z);
            // For Z=1, X=0, Y=0 this gives west -180, east 0, north about 85.0511 (atan(sinh(pi)))
            // and south 0 (atan(sinh(0))).
            west = (X / Math.Pow(2.0, Z) * 360.0) - 180.0;
            north = 180.0 / Math.PI * Math.Atan(Math.Sinh(yrad));
            yrad = Math.PI - (2.0 * Math.PI * (Y + 1)) / Math.Pow(2.0, Z);
            east = ((X + 1) / Math.Pow(2.0, Z) * 360.0) - 180.0;
            south = 180.0 / Math.PI * Math.Atan(Math.Sinh(yrad));
        }

        public void GeoCornersMeter(out double north, out double south, out double west, out double east)
        {
            GeoCornersDegree(out north, out south, out west, out east);
            north = MercatorY(north);
            south = MercatorY(south);
            west = MercatorX(west);
            east = MercatorX(east);
        }

        /// <summary>
        /// Scales degrees to metres with 6378137·π/180, matching the sphere radius used by
        /// MercatorY.
        /// </summary>
        private double MercatorX(double lon) { return 111319.49079327358 * lon; }
        private double MercatorY(double lat) { return 6378137.0 * Math.Log(Math.Tan((Math.PI / 180.0) * (45.0 + (lat / 2.0)))); }

    }

}
