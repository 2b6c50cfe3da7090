/*
 * SQLite row holding one map tile's raw image bytes, addressed by zoom Z and tile coordinates X
 * and Y.
 */
using SQLite;

namespace LanraVia.Db
{
    public class MapTile
    {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Indexed]
        public int Z { get; set; }
        [Indexed]
        public int X { get; set; }
        [Indexed]
        public int Y { get; set; }

        public byte[] Tile { get; set; }

        public override string ToString()
        {
            // The text shows only the coordinates, not the tile bytes.
            return string.Format("z:{0} x:{1} y:{2}", Z, X, Y);
        }
    }
}
