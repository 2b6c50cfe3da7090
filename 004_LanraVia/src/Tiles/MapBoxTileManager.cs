/*
 * MBTiles: a SQLite file with a "metadata" table (name, value) and a "tiles" table (zoom_level,
 * tile_column, tile_row, tile_data) whose rows count from the south (TMS). ReadMetas fills a map
 * item from the metadata; GetTile serves a tile by the usual z/x/y counted from the north.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LanraVia.Db;
using SQLite;

namespace LanraVia.Tiles
{
    public class MapBoxTileManager : IDisposable
    {
        class Meta { public string name { get; set; } public string value { get; set; } }
        class Tile { public byte[] tile_data { get; set; } }

        SQLiteConnectionEx _conn;

        public MapBoxTileManager(SQLiteConnectionEx conn)
        {
            _conn = conn;
        }

        public Dictionary<string, string> GetMetas()
        {
            return _conn.QuerySimple<Meta>("SELECT name, value FROM metadata").ToDictionary(m => m.name, m => m.value);
        }

        public void ReadMetas(MapItem map)
        {
            var metas = GetMetas();
            string v;
            map.Name = metas.TryGetValue("name", out v) && !string.IsNullOrEmpty(v) ? v : Path.GetFileNameWithoutExtension(_conn.DatabasePath);
            if (metas.TryGetValue("description", out v)) map.Info = v;
            if (metas.TryGetValue("attribution", out v)) map.Source = v;
            if (metas.TryGetValue("minzoom", out v)) map.MinZoomLevel = int.Parse(v, CultureInfo.InvariantCulture);
            if (metas.TryGetValue("maxzoom", out v)) map.MaxZoomLevel = int.Parse(v, CultureInfo.InvariantCulture);
            if (metas.TryGetValue("bounds", out v))
            {
                var b = v.Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                map.AreaWest = b[0]; map.AreaSouth = b[1]; map.AreaEast = b[2]; map.AreaNorth = b[3];
            }
            map.Url = _conn.DatabasePath;
        }

        /// <summary>
        /// The image of tile z/x/y (y counted from the north), or null.
        /// </summary>
        public byte[] GetTile(int z, int x, int y)
        {
            int row = (1 << z) - 1 - y;
            return _conn.QuerySimple<Tile>("SELECT tile_data FROM tiles WHERE zoom_level=? AND tile_column=? AND tile_row=?", z, x, row).FirstOrDefault()?.tile_data;
        }

        public void Dispose()
        {
            _conn?.Dispose();
            _conn = null;
        }
    }
}
