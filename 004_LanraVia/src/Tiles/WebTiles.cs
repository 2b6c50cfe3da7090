/*
 * Static helpers for the Web Mercator tile scheme. They convert latitude/longitude to global pixel
 * coordinates and then to tile indices, using a static TileSize (256 by default) that SetTileSize
 * can change for every later conversion. Other helpers build tile lists covering points, polylines
 * or areas, and download tiles into the sqlite cache while skipping tiles already stored.
 * FromPixelToTileXY returns tiles with Z=0, so callers that need a zoom level set it themselves.
 */
using LanraVia.Db;
using LanraVia.Geo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

/* https://developers.google.com/maps/documentation/imagery/?csw=1
 * Various Imagery/Maps-Terms, e.g.
 * Use caching when displaying map tiles.
 * 
 * Notes:
 * - Their generated PNG images are highly compressed according to the PNG specification.Rather than compressing generated images on the fly(inefficient, takes CPU resources), you should use these files as they are.
 * - When using Google Imagery / Google Maps tile correctly, ensure you are aligning to Web Mercator tiling system.Alignment must be exact. Failure to properly align tiles will result in degraded image quality and unpredictable system performance while we rely on local storage and caching.
 */

namespace LanraVia.Tiles
{
    public class WebTiles
    {
        public static double GetGroundResolution(int zoom, double latitude)
        {
            const double equatorialCircumference = 40075016.68557849; //	The earth's circumference
            // Ground resolution = equatorial circumference / number of pixels per tile
            double groundResolution = Math.Cos(latitude * Math.PI / 180) * equatorialCircumference;
            // For 256x256 tiles, this his is 2^8 * 256 = 2^16 = 65536. You may want to create a helper function pixelsPerTile(zoom)
            double pixelsPerTile = GetTileMatrixSizePixel(zoom).Width;
            // Gives metres per pixel as cos(latitude)·circumference / (2^zoom·tile width). For
            // example, zoom 0 at the equator with 256-pixel tiles gives about 156543.03 m.
            return groundResolution / pixelsPerTile;
        }
        public static double GetTileWidthMeter(int zoom, double latitude)
        {
            // For example, zoom 10 at the equator gives about 39135.76 m per tile.
            return GetGroundResolution(zoom, latitude) * TileSize.Width;
        }

        /// <summary>
        /// Shared by every static conversion here; changing it through SetTileSize affects all
        /// callers.
        /// </summary>
        static Size TileSize = new Size(256, 256);


        /// <summary>
        /// load a number of files and save them in the local, sqlite-db cache. Raise an event when tile is saved and loaded from db
        /// </summary>
        /// <param name="tiles"></param>
        /// <returns>true if completed</returns>
        public async Task<bool> DownloadTiles(List<WebTile> tiles, string url, Db.ViewModel sqlitecache, bool only_new_tiles = true)
        {
            // Tiles are fetched one after another. A failed download is silently skipped, and the
            // method returns true in every case that does not throw.
            foreach (var tile in tiles)
            {
                Action<HelperWeb.DownloadResult> f = delegate (HelperWeb.DownloadResult response)
                {
                    // The callback captures this iteration's tile, so each result is saved under
                    // its own z/x/y.
                    if (response.IsOk) sqlitecache.SaveMapTile(tile.Z, tile.X, tile.Y, response.ResultAsBytes);
                };
                Db.MapTile mc = sqlitecache.GetMapTile(tile.Z, tile.X, tile.Y);
                // A tile is downloaded only when no cached record with a non-zero Id exists,
                // unless only_new_tiles is false. The url takes z, x and y as {0}, {1} and {2}.
                if (mc == null || mc.Id == 0 || only_new_tiles == false)
                    await HelperWeb.DownloadAsync(string.Format(url, tile.Z, tile.X, tile.Y), HelperWeb.eWhat.image, f);
            }
            return true;
        }

        /// <summary>
        /// load a tile and save it in the local, sqlite-db cache
        /// </summary>
        /// <param name="tile"></param>
        /// <returns>error message, null if completed</returns>
        public static async Task<string> DownloadTile(WebTile tile, string url, Db.ViewModel sqlitecache, bool only_new_tiles = true, WMSTile _wms = null, bool _isBing = false)
        {
            // Stays null when the tile was cached, skipped or saved. A failed download sets it to
            // the server message, and an exception sets it to the exception message.
            string errormessage = null;
            try
            {
                Action<HelperWeb.DownloadResult> f = delegate (HelperWeb.DownloadResult response)
                {
                    if (response.IsOk) sqlitecache.SaveMapTile(tile.Z, tile.X, tile.Y, response.ResultAsBytes);
                    else errormessage = response.ErrorMessage;
                };
                Db.MapTile mc = sqlitecache.GetMapTile(tile.Z, tile.X, tile.Y);
                if (mc == null || mc.Id == 0 || only_new_tiles == false)
                {
                    string anUri;
                    // A WMS tile takes priority over Bing, and Bing takes priority over the plain
                    // z/x/y format.
                    if (_wms != null)
                    {   // WMS map provider
                        anUri = _wms.GetUriString(tile.X, tile.Y, tile.Z);
                    }
                    else if (_isBing)
                    {   // Bing map provider
                        string key = BingTiles.TileXYToQuadKey(tile.X, tile.Y, tile.Z);
                        // The Bing quadkey fills placeholder {4}, and {0} to {3} receive empty
                        // strings.
                        anUri = string.Format(url, "", "", "", "", key);
                    }
                    else
                    {   // slippy tile map provider, like google
                        anUri = string.Format(url, tile.Z, tile.X, tile.Y);
                    }

                    await HelperWeb.DownloadAsync(anUri, HelperWeb.eWhat.image, f); // download only an tiles that are not yet DBcached

                }
            }
            catch (Exception e)
            {
                errormessage = e.Message;
            }
            return errormessage;
        }


        public static List<WebTile> TileListPolyline(Segment segment, int level_current, int tileswidth, int limit = int.MaxValue)
        {
            double wtmx = GetTileWidthMeter(level_current, segment[0].Lat);
            // Subdivides the segment in place so neighbouring points are at most half a tile width
            // apart, measured at the first point's latitude, so no tile along the line is skipped.
            // For example, zoom 10 at the equator gives a maximum step of about 19.6 km.
            segment.SubDivideMaxDist(wtmx * 0.5);

            return TileListPoints(segment, level_current, tileswidth, limit);
        }

        public static List<WebTile> TileListPoints(Segment points, int level_current, int tileswidth, int limit = int.MaxValue)
        {
            // Each point contributes a (2·tileswidth+1)² block centred on its tile, for example 9
            // tiles when tileswidth is 1. Neighbours are not range-checked, so negative indices
            // can occur near the map edge.
            Dictionary<string, WebTile> list = new Dictionary<string, WebTile>();
            foreach (IMarkPoint p in points)
            {
                WebTile tcenter = WebTiles.FromLatLngToTile(p.Lat, p.Lon, level_current);
                for (int x = -tileswidth; x <= tileswidth; x++)
                {
                    for (int y = -tileswidth; y <= tileswidth; y++)
                    {
                        WebTile t = new WebTile(level_current, tcenter.X + x, tcenter.Y + y);
                        string key = t.GetKey(); // compare GetKey()-Strings is faster than recompare all tile-values when using Contains
                        if (!list.ContainsKey(key))
                        {
                            list.Add(key, t);
                            // The return happens as soon as the count exceeds limit, so up to
                            // limit+1 tiles can come back.
                            if (list.Count > limit) return list.Values.ToList();
                        }
                    }
                }
            }
            return list.Values.ToList();
        }
        /// <summary>
        /// Gives the same tiles as TileListPoints but deduplicates with List.Contains and
        /// WebTile.Equals, which is a linear search for each candidate.
        /// </summary>
        public static List<WebTile> TileListPoints_old_slow(Segment points, int level_current, int tileswidth, int limit = int.MaxValue)
        {
            List<WebTile> list = new List<WebTile>();
            foreach (IMarkPoint p in points)
            {
                WebTile tcenter = WebTiles.FromLatLngToTile(p.Lat, p.Lon, level_current);
                for (int x = -tileswidth; x <= tileswidth; x++)
                {
                    for (int y = -tileswidth; y <= tileswidth; y++)
                    {
                        WebTile t = new WebTile(level_current, tcenter.X + x, tcenter.Y + y);
                        if (!list.Contains(t))
                        {
                            list.Add(t);
                            if (list.Count > limit) return list;
                        }
                    }
                }
            }
            return list;
        }

        public static void GetPixelSize(int zoom, int tilesize, out int pixel)
        {
            // For example, zoom 8 with 256-pixel tiles gives 65536. This is int arithmetic, so
            // from zoom 23 with 256-pixel tiles the result wraps.
            int maxFullTilesCount = 1 << zoom; // == Math.Pow(2, i);
            pixel = (maxFullTilesCount * tilesize);
        }

        public static int GetPixelSize(int zoom, int tilesize)
        {
            int maxFullTilesCount = 1 << zoom; // == Math.Pow(2, i);
            return (maxFullTilesCount * tilesize);
        }
        /// <summary>
        /// Snaps the area outward to whole tiles. For example, tiles x 10 to 12 and y 5 to 6 give
        /// 768 by 512 pixels with 256-pixel tiles. The returned bounds are the edges of those
        /// tiles, not the area's own edges.
        /// </summary>
        public static void GetPixelSizeArea(LocationArea area, int zoom, int tilesize, out int pixelwidth, out int pixelheight, out double north, out double west, out double south, out double east)
        {
            // 256 -> 500 m row // 2.5 Tiles = 800m

            int padding = 0;

            PointLatLng pll = new PointLatLng(area.North, area.West);
            WebTile w1 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));
            pll = new PointLatLng(area.South, area.East);
            WebTile w2 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));

            pixelwidth = (w2.X + padding - (w1.X - padding) + 1) * tilesize;
            pixelheight = (w2.Y + padding - (w1.Y - padding) + 1) * tilesize;

            // Uses the far corner of tile (w2.X+1, w2.Y+1) so the last row and column are
            // included.
            PointLatLng p = WebTiles.FromPixelToLatLng(WebTiles.FromTileXYToPixel(new Point(w2.X + 1, w2.Y + 1)), zoom);
            south = p.Lat;
            east = p.Lon;

            p = WebTiles.FromPixelToLatLng(WebTiles.FromTileXYToPixel(new Point(w1.X, w1.Y)), zoom);
            north = p.Lat;
            west = p.Lon;
        }
        /// <summary>
        /// Projects the area corners at Level+1, moves each corner a quarter of the span inward and
        /// returns the tiles under those four points. Despite its name, ll is the north-west
        /// corner. For example, an area equal to tile (3, x 2, y 5) spans pixels 1024 to 1536 by
        /// 2560 to 3072 at level 4, so the children (4,10), (5,10), (4,11) and (5,11) come back.
        /// </summary>
        public static List<WebTile> QuadTile(LocationArea area)
        {
            Point ll = WebTiles.FromLatLngToPixel(area.North, area.West, area.Level + 1);
            Point lr = WebTiles.FromLatLngToPixel(area.North, area.East, area.Level + 1);
            Point ul = WebTiles.FromLatLngToPixel(area.South, area.West, area.Level + 1);
            Point ur = WebTiles.FromLatLngToPixel(area.South, area.East, area.Level + 1);
            int dx = (ur.X - ll.X) / 4;
            int dy = (ur.Y - ll.Y) / 4;

            WebTile w1 = WebTiles.FromPixelToTileXY(new Point(ll.X + dx, ll.Y + dy));
            WebTile w2 = WebTiles.FromPixelToTileXY(new Point(lr.X - dx, lr.Y + dy));
            WebTile w3 = WebTiles.FromPixelToTileXY(new Point(ul.X + dx, ul.Y - dy));
            WebTile w4 = WebTiles.FromPixelToTileXY(new Point(ur.X - dx, ur.Y - dy));
            w1.Z = area.Level + 1;
            w2.Z = area.Level + 1;
            w3.Z = area.Level + 1;
            w4.Z = area.Level + 1;
            return new List<WebTile> { w1, w2, w3, w4 };
        }

        /// <summary>
        /// get a tiles list for geo area
        /// </summary>
        /// <param name="area">area to retrieve</param>
        /// <param name="zoom">zoom level of tiles</param>
        /// <param name="padding">add x tiles left/right/top/bottom</param>
        /// <param name="limit">max numbers to retrieve</param>
        /// <returns></returns>
        public static List<WebTile> TileListArea(LocationArea area, int zoom, int padding = 0, int limit = 1000)
        {
            // Tiles with negative indices are dropped, but indices above the matrix size are not.
            // The loop stops once the count reaches limit. The list is filled column by column.
            List<WebTile> newtilelist = new List<WebTile>();

            PointLatLng pll = new PointLatLng(area.North, area.West);
            WebTile w1 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));
            pll = new PointLatLng(area.South, area.East);
            WebTile w2 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));

            for (int x = w1.X - padding; x <= w2.X + padding; x++)
                for (int y = w1.Y - padding; y <= w2.Y + padding; y++)
                {
                    WebTile t = new WebTile(zoom, x, y);
                    if (!newtilelist.Contains(t) && t.X >= 0 && t.Y >= 0) newtilelist.Add(t);
                    if (newtilelist.Count >= limit) { return newtilelist; }
                }
            return newtilelist;
        }
        public static int TileListAreaCount(LocationArea area, int zoom, int padding = 0)
        {
            PointLatLng pll = new PointLatLng(area.North, area.West);
            WebTile w1 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));
            pll = new PointLatLng(area.South, area.East);
            WebTile w2 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(pll, zoom));
            // Counts the same rectangle as TileListArea, without dropping negative indices and
            // without a limit. For example, padding 1 with tiles x 10 to 12 and y 5 to 6 gives 5·4
            // = 20.
            return (w2.X + padding - (w1.X - padding) + 1) * (w2.Y + padding - (w1.Y - padding) + 1);
        }

        public static void SetTileSize(int width, int height)
        {
            // Replaces the shared size used by every conversion and size calculation in this
            // class.
            TileSize = new Size(width, height);
        }

        #region --- PointLatLng etc ---

        /// <summary>
        /// Holds either global pixel coordinates or tile indices, depending on the caller.
        /// </summary>
        public struct Point
        {
            public int X;
            public int Y;
            public Point(int x, int y) { X = x; Y = y; }
        }
        internal struct Size
        {
            internal int Width;
            internal int Height;
            internal Size(int width, int height) { Width = width; Height = height; }
        }
        internal struct PointLatLng
        {
            internal double Lat;
            internal double Lon;
            internal PointLatLng(double lat, double lon) { Lat = lat; Lon = lon; }
        }

        internal static WebTile FromLatLngToTile(double lat, double lon, int zoom)
        {
            // The returned tile has Z=0; TileListPoints uses only its X and Y.
            return FromPixelToTileXY(FromLatLngToPixel(lat, lon, zoom)); // etwas umständlich, aber welche funktion ist die schnellste?
        }
        public static void FromXyToLatLon(int x, int y, int zoom, out double lat, out double lon)
        {
            // Gives the north-west corner of the tile.
            PointLatLng tll = FromPixelToLatLng(FromTileXYToPixel(new Point(x, y)), zoom);
            lat = tll.Lat;
            lon = tll.Lon;
        }

        /// <summary>
        /// Clips the input to the Mercator limits, normalises x and y to the range 0 to 1, then
        /// scales and clamps them to the 0..size-1 pixel range. For example, lat 0, lon 0 at zoom 0
        /// with 256-pixel tiles gives (128,128).
        /// </summary>
        public static Point FromLatLngToPixel(double lat, double lon, int zoom) // PointLatLng p  is struct
        {
            lat = HelperX.ClipD(lat, MinLatitude, MaxLatitude);
            lon = HelperX.ClipD(lon, MinLongitude, MaxLongitude);

            double x = (lon + 180) / 360;
            var sinLatitude = Math.Sin(lat * Math.PI / 180);
            // Clipping the latitude to ±85.05112878 keeps this logarithm finite.
            var y = 0.5 - Math.Log((1 + sinLatitude) / (1 - sinLatitude)) / (4 * Math.PI);

            var tilematrixsize = GetTileMatrixSizePixel(zoom);
            int width = tilematrixsize.Width;
            int height = tilematrixsize.Height;

            return new Point((int)HelperX.ClipD((x * width) + 0.5d, 0, width - 1), (int)HelperX.ClipD((y * height) + 0.5d, 0, height - 1));
        }
        internal static PointLatLng FromPixelToLatLng(int x, int y, int zoom)
        {
            PointLatLng ret;

            var tilematrixsize = GetTileMatrixSizePixel(zoom);
            double width = tilematrixsize.Width;
            double height = tilematrixsize.Height;

            // Pixels are clamped to width-1 first, so a pixel on the far edge (as produced for
            // tile 2^zoom) maps just short of 180° and of the southern limit.
            double xf = (HelperX.ClipD(x, 0.0, width - 1) / width - 0.5);
            double yf = 0.5 - (HelperX.ClipD(y, 0.0, height - 1) / height);

            // Inverse Mercator. For example, yf = 0 gives 90 - 360·(π/4)/π = 0°.
            ret.Lat = 90 - 360 * Math.Atan(Math.Exp(-yf * 2 * Math.PI)) / Math.PI;
            ret.Lon = 360 * xf;

            return ret;
        }

        internal static Point FromLatLngToPixel(PointLatLng p, int zoom) { return FromLatLngToPixel(p.Lat, p.Lon, zoom); }
        internal static PointLatLng FromPixelToLatLng(Point p, int zoom) { return FromPixelToLatLng(p.X, p.Y, zoom); }

        /// <summary>
        /// Integer division truncates, so every pixel inside a tile maps to that tile; Z is left at
        /// 0.
        /// </summary>
        internal static WebTile FromPixelToTileXY(Point p) { return new WebTile(0, p.X / TileSize.Width, p.Y / TileSize.Height); }
        internal static Point FromTileXYToPixel(Point p)
        {
            return new Point(p.X * TileSize.Width,              // 256
                                    p.Y * TileSize.Height);
        }

        internal static Size GetTileMatrixMinXY(int zoom)
        {
            // The tile matrix always starts at 0,0.
            return new Size(0, 0);
        }
        internal static Size GetTileMatrixMaxXY(int zoom)
        {
            // For example, zoom 3 gives 7, the highest tile index.
            int tileMatlen = (1 << zoom) - 1;  // (int)Math.Pow(2, zoom) -1       
            return new Size(tileMatlen, tileMatlen);
        }
        internal static Size GetTileMatrixSizeXY(int zoom)
        {
            Size min = GetTileMatrixMinXY(zoom);
            Size max = GetTileMatrixMaxXY(zoom);
            return new Size(max.Width - min.Width + 1, max.Height - min.Height + 1);
        }
        internal static int GetTileMatrixItemCount(int zoom)
        {
            var size = GetTileMatrixSizeXY(zoom);
            return size.Width * size.Height;
        }
        internal static Size GetTileMatrixSizePixel(int zoom)
        {
            var tileMatrixSizeInPixel = GetTileMatrixSizeXY(zoom);
            // For example, zoom 3 with 256-pixel tiles gives 2048 by 2048 pixels.
            return new Size(tileMatrixSizeInPixel.Width * TileSize.Width,
                                   tileMatrixSizeInPixel.Height * TileSize.Height);
        }

        internal static int GetAreaTileListCount(PointLatLng topleft, PointLatLng bottomright, int zoom, int padding = 0)
        {
            WebTile w1 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(topleft, zoom));
            WebTile w2 = WebTiles.FromPixelToTileXY(WebTiles.FromLatLngToPixel(bottomright, zoom));
            return (w2.X + padding - (w1.X - padding) + 1) * (w2.Y + padding - (w1.Y - padding) + 1);
        }

        #endregion


        const double WGS84_Axis = 6378137.0;
        const double WGS84_Flat = 0.003352810664775663;
        /// <summary>
        /// At ±85.05112878° the Mercator y reaches exactly 0 and 1, making the world map square.
        /// </summary>
        const double MinLatitude = -85.05112878;
        const double MaxLatitude = 85.05112878;
        const double MinLongitude = -180;
        const double MaxLongitude = 180;

    }

    /// <summary>
    /// Builds WMS request URLs for a tile from a format string with four bounding-box placeholders.
    /// A format containing EPSG:900913 gets the bounds in metres; any other format gets them in
    /// degrees.
    /// </summary>
    public class WMSTile // defines a WMS tile, used instead of normal width attributes
    {
        bool ismeter;
        string uriformat;
        public WMSTile(string _uriformat)
        {
            uriformat = _uriformat;
            ismeter = uriformat.ToUpper().Contains("EPSG:900913");
        }
        public string GetUriString(int X, int Y, int Z)
        {
            WebTile t = new WebTile(Z, X, Y);
            double north, south, west, east;
            string wmstile;
            if (ismeter)
            {
                // The out arguments are passed in the order north, south, east, west against
                // parameters north, south, west, east, so the variable east holds the western edge
                // and west holds the eastern one. The format therefore receives min x, min y, max
                // x, max y.
                t.GeoCornersMeter(out north, out south, out east, out west);
                // Metre values are rounded to whole numbers.
                wmstile = string.Format(uriformat, east.ToString("0"), south.ToString("0"), west.ToString("0"), north.ToString("0")); // meter
            }
            else
            {
                t.GeoCornersDegree(out north, out south, out east, out west);
                // Same bounding-box order as above, in degrees, formatted by
                // Units.FormatDouble7US.
                wmstile = string.Format(uriformat, Units.FormatDouble7US(east), Units.FormatDouble7US(south), Units.FormatDouble7US(west), Units.FormatDouble7US(north));
            }
            return wmstile;
        }
    }

}
