using System.Text;

namespace LanraVia.Tiles
{
    public static class BingTiles
    {
        /// <summary>
        /// Bing Maps quadkey of a tile: one digit per zoom level, from the bits of x (1) and y (2)
        /// </summary>
        public static string TileXYToQuadKey(int tileX, int tileY, int levelOfDetail)
        {
            var quadKey = new StringBuilder();
            for (int i = levelOfDetail; i > 0; i--)
            {
                char digit = '0';
                int mask = 1 << (i - 1);
                if ((tileX & mask) != 0)
                    digit++;
                if ((tileY & mask) != 0)
                {
                    digit++;
                    digit++;
                }
                quadKey.Append(digit);
            }
            return quadKey.ToString();
        }
    }
}
