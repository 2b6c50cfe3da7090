/*
 * The SQLite data layer behind ViewModel: reads and writes the rows of one database through
 * SQLiteConnectionEx. Marks (Waypoint, Track, Route, MapItem, Categorie, Project, ...) live in a
 * table named like their class and belong to a categorie by IdCat; points (Trackpoint,
 * RouteWaypoint, ProjectItem) belong to their parent by IdParent and are ordered by Pos.
 * DeleteMode.MarkAsDeleted only sets Deleted, which the connection's queries and counts leave out
 * on .qvmdb files; RestoreItem clears it again. Map tiles (MapTile) have no Deleted column.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SQLite;
using LanraVia.Db;
using LanraVia.Geo;

namespace LanraVia._Db
{
    public class DataModel
    {
        internal SQLiteConnectionEx _conn;

        public DataModel(SQLiteConnectionEx conn)
        {
            _conn = conn;
        }

        public bool AutoClose => _conn.AutoClose;
        public bool IsReadOnly => _conn.IsReadOnly;

        public void Close() => _conn.Dispose();

        public int Vacuum() => _conn.Execute("VACUUM");

        public int CreateTable<T>() => _conn.CreateTable<T>();

        public TableQuery<T> Table<T>() where T : new() => _conn.Table<T>();

        static string TableName(Type tp) => tp.Name;

        static string Where(params string[] conditions)
        {
            var where = HelperSql.CombineWhere(conditions);
            return string.IsNullOrEmpty(where) ? "" : " WHERE " + where;
        }

        /// <summary>
        /// SQLiteConnectionEx.Execute stamps every UPDATE with Modified=?, so an UPDATE of a table
        /// without a Modified column (Trackpoint) runs through ExecuteScalar, which leaves the
        /// statement as it is; changes() gives the count of rows it changed.
        /// </summary>
        int Update(string table, string set, string where, params object[] args)
        {
            var sql = $"UPDATE [{table}] SET {set}{where}";
            if (HasColumn(table, "Modified"))
                return _conn.Execute(sql, args);
            _conn.ExecuteScalar<int>(sql, args);
            return _conn.ExecuteScalar<int>("SELECT changes()");
        }

        Dictionary<string, bool> _hasModified = new Dictionary<string, bool>();
        bool HasColumn(string table, string column)
        {
            var key = table + "." + column;
            if (!_hasModified.TryGetValue(key, out var has))
            {
                has = _conn.ExecuteScalar<int>("SELECT COUNT(*) FROM pragma_table_info(?) WHERE name=?", table, column) > 0;
                _hasModified[key] = has;
            }
            return has;
        }

        #region test data
        /// <summary>
        /// Fills the new MyData database with a sample of the datatype while a debugger is
        /// attached, so that a developer sees the lists and the map filled at once.
        /// </summary>
        public void DebugFillSomeTestData(EnumsConsts.eDatatypes datatype)
        {
            if (!Debugger.IsAttached)
                return;
            var idcat = GetCategories(datatype).FirstOrDefault()?.Id ?? 0;
            switch (datatype)
            {
                case EnumsConsts.eDatatypes.Waypoint:
                    SaveItem(new Waypoint { IdCat = idcat, Name = "Test waypoint", Coordinate = new Coordinate(47.0, 11.0), Visible = true });
                    break;
                case EnumsConsts.eDatatypes.Track:
                    {
                        var id = SaveItem(new Track { IdCat = idcat, Name = "Test track", Visible = true, Datetime = DateTime.UtcNow });
                        for (int i = 0; i < 3; i++)
                            SavePointItem(new Trackpoint { IdParent = id, Pos = i, Fp = i == 0, Coordinate = new Coordinate(47.0 + i * 0.01, 11.0) });
                    }
                    break;
                case EnumsConsts.eDatatypes.Route:
                    {
                        var id = SaveItem(new Route { IdCat = idcat, Name = "Test route", Visible = true, Datetime = DateTime.UtcNow });
                        for (int i = 0; i < 2; i++)
                            SavePointItem(new RouteWaypoint { IdParent = id, Pos = i, Name = "Test " + (i + 1), Coordinate = new Coordinate(47.0, 11.0 + i * 0.01) });
                    }
                    break;
            }
        }
        #endregion

        #region tiles
        public int SaveMapTile(MapTile tile)
        {
            var exists = GetMapTile(tile.Z, tile.X, tile.Y);
            if (exists != null)
            {
                tile.Id = exists.Id;
                return _conn.Update(tile);
            }
            return _conn.Insert(tile);
        }

        public MapTile GetMapTile(int z, int x, int y) =>
            _conn.QuerySimple<MapTile>("SELECT * FROM MapTile WHERE Z=? AND X=? AND Y=?", z, x, y).FirstOrDefault();

        public int TileCount() => _conn.ExecuteScalar<int>("SELECT COUNT(*) FROM MapTile");

        public int DeleteAllTiles() => _conn.Execute("DELETE FROM MapTile");
        #endregion

        #region items
        /// <summary>
        /// Inserts a new item (Id 0) or updates the stored one; returns the Id of the row.
        /// </summary>
        public int SaveItem<T>(T item) where T : IMark
        {
            if (item.Id == 0)
            {
                _conn.Insert(item);
            }
            else
            {
                item.Modified = DateTime.Now;
                _conn.Update(item);
            }
            return item.Id;
        }

        public int SaveItems<T>(List<T> items) where T : IMark
        {
            int count = 0;
            _conn.RunInTransaction(() =>
            {
                foreach (var item in items)
                {
                    if (SaveItem(item) != 0)
                        count++;
                }
            });
            return count;
        }

        public IEnumerable<T> GetItems<T>() where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}]", false);

        public IEnumerable<T> GetItems<T>(string name) where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Name]=?", false, name);

        /// <summary>
        /// catid 0 reads all categories; where is a condition, sort a whole ORDER BY clause
        /// (Sorting.OrderBy).
        /// </summary>
        public IEnumerable<T> GetItems<T>(int catid, string sort = null, string where = null, object[] args = null) where T : new()
        {
            var parms = new List<object>();
            string catwhere = null;
            if (catid != 0)
            {
                catwhere = "[IdCat]=?";
                parms.Add(catid);
            }
            if (args != null)
                parms.AddRange(args);
            var sql = $"SELECT * FROM [{TableName(typeof(T))}]" + Where(catwhere, string.IsNullOrEmpty(where) ? null : $"({where})");
            if (!string.IsNullOrEmpty(sort))
            {
                // the connection adds the Deleted condition after WHERE, or at the end when there is none
                if (catwhere == null && string.IsNullOrEmpty(where))
                    sql += " WHERE 1=1";
                sql += " " + sort;
            }
            return _conn.Query<T>(sql, false, parms.ToArray());
        }

        public IEnumerable<T> GetItemsFlag<T>(int flag) where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE ([Flags] & ?)<>0", false, flag);

        public IEnumerable<T> GetVisibleItems<T>() where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Visible]=?", false, true);

        public IEnumerable<T> GetItemsOnLayer<T>(int layer) where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Layer]=?", false, layer);

        public IEnumerable<T> GetItemsNotOnLayer<T>(int layer) where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Layer]<>?", false, layer);

        public T GetItem<T>(int id) where T : new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Id]=?", false, id).FirstOrDefault();

        public int ItemCount<T>(int idcat = 0)
        {
            if (idcat == 0)
                return _conn.GetCounts(TableName(typeof(T)));
            return _conn.GetCounts(TableName(typeof(T)), "WHERE [IdCat]=?", idcat);
        }

        public void SetAllVisible<T>(bool visible) =>
            Update(TableName(typeof(T)), "[Visible]=?", "", visible);

        public int DeleteItem<T>(int id, DeleteMode deletemode) =>
            Delete(TableName(typeof(T)), "[Id]=?", id, deletemode);

        public int DeleteAllFromTable<T>(int idcat, DeleteMode deletemode) =>
            Delete(TableName(typeof(T)), "[IdCat]=?", idcat, deletemode);

        public int RestoreItem(int id, string table) =>
            Update(table, "[Deleted]=?", " WHERE [Id]=?", false, id);

        int Delete(string table, string where, int value, DeleteMode deletemode)
        {
            if (deletemode == DeleteMode.MarkAsDeleted)
                return Update(table, "[Deleted]=?", " WHERE " + where, true, value);
            return _conn.Execute($"DELETE FROM [{table}] WHERE {where}", value);
        }
        #endregion

        #region points
        public T GetPoint<T>(int id) where T : new() => GetItem<T>(id);

        /// <summary>
        /// The points of one parent, by default in the order of Pos.
        /// </summary>
        public IEnumerable<T> GetPoints<T>(int idparent, string sort = null, string where = null) where T : new()
        {
            var sql = $"SELECT * FROM [{TableName(typeof(T))}]" + Where("[IdParent]=?", string.IsNullOrEmpty(where) ? null : $"({where})")
                + " " + (string.IsNullOrEmpty(sort) ? "ORDER BY [Pos]" : sort);
            return _conn.Query<T>(sql, false, idparent);
        }

        public int GetPointsCount<T>(int idparent) =>
            _conn.GetCounts(TableName(typeof(T)), "WHERE [IdParent]=?", idparent);

        public LocationArea GetArea<T>(int idparent) where T : IMarkPoint, new() =>
            new LocationArea(GetPoints<T>(idparent).Cast<IMarkPoint>().ToList());

        public IEnumerable<T> GetPointsInArea<T>(LocationArea area) where T : IMarkPoint, new() =>
            _conn.Query<T>($"SELECT * FROM [{TableName(typeof(T))}] WHERE [Lat]>=? AND [Lat]<=? AND [Lon]>=? AND [Lon]<=?", false,
                area.South, area.North, area.West, area.East);

        /// <summary>
        /// Inserts a new point (Id 0) or updates the stored one; returns the Id of the row.
        /// </summary>
        public int SavePointItem<T>(T point) where T : IMarkPoint
        {
            if (point.Id == 0)
                _conn.Insert(point);
            else
                _conn.Update(point);
            return point.Id;
        }

        /// <summary>
        /// Adds the points as new rows in one transaction; returns the count inserted.
        /// </summary>
        public int SavePoints<T>(List<T> points) => _conn.InsertAll(points);

        /// <summary>
        /// The Pos after the last point of the parent (deleted ones included), 0 for the first.
        /// </summary>
        public int GetNewPos<T>(int idparent) =>
            _conn.ExecuteScalar<int>($"SELECT IFNULL(MAX([Pos])+1, 0) FROM [{TableName(typeof(T))}] WHERE [IdParent]=?", idparent);

        /// <summary>
        /// Makes room for count points at pos: the points from pos on move count places up.
        /// </summary>
        public void InsertAtPos<T>(int idparent, int pos, int count) =>
            Update(TableName(typeof(T)), "[Pos]=[Pos]+?", " WHERE [IdParent]=? AND [Pos]>=?", count, idparent, pos);

        public int DeletePoint<T>(int id, DeleteMode deletemode) =>
            Delete(TableName(typeof(T)), "[Id]=?", id, deletemode);

        public int DeletePoints<T>(int idparent, DeleteMode deletemode) =>
            Delete(TableName(typeof(T)), "[IdParent]=?", idparent, deletemode);
        #endregion

        #region categories
        public IEnumerable<Categorie> GetCategories(EnumsConsts.eDatatypes datatype) =>
            _conn.Query<Categorie>("SELECT * FROM [Categorie] WHERE [Datatype]=?", false, (int)datatype);

        public Categorie GetCategorie(string name, EnumsConsts.eDatatypes datatype) =>
            _conn.Query<Categorie>("SELECT * FROM [Categorie] WHERE [Name]=? AND [Datatype]=?", false, name, (int)datatype).FirstOrDefault();
        #endregion
    }
}
