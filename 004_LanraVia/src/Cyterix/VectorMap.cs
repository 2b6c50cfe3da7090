using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using static LanraVia.Db.EnumsConsts;
using static LanraVia.Db.DbExtensions;
using LanraVia.Geo;
using LanraVia.Packages;
using LanraVia.Localization;
using LanraVia.Cyterix.Xml.MapsForge;
using DbDef = LanraVia.Db;

namespace LanraVia.Cyterix
{
    /// <summary>
    /// Implements the online-portal search contract over one map database. An instance owns its
    /// connection until Dispose and keeps build-time counters and theme pieces in fields, so one
    /// instance serves either reading or building a single map.
    /// </summary>
    public class VectorMap : IDisposable, Portal.IOnlinePortal
    {
        /// <summary>
        /// The open map database. CheckVersion may replace it with the connection returned by the
        /// upgrade, so callers should read Connection after OpenForRead rather than keep the
        /// connection they passed in.
        /// </summary>
        private SQLiteConnectionEx _connection;
        /// <summary>
        /// The MapInfo row. OpenForRead sets it when reading and CreateNew sets it when building;
        /// CreateMapInfoBoundingBox then fills in the area and zoom range.
        /// </summary>
        DbDef.MapItem _map;
        /// <summary>
        /// Lines, tiles and pois carrying this Flags value are written to their data table only,
        /// with no bounding-box entry, so the R-tree area queries never return them.
        /// </summary>
        public const int TEMP_FLAG = -999;
        private const int CYTERIX_CURRENT_VERSION = 10003;
        /// <summary>
        /// Item id counter for the Markex build path. CreateNewWithMarkex sets it to 100 and every
        /// added line or poi pre-increments it, so the first item gets 101.
        /// </summary>
        private long _id;
        /// <summary>
        /// Style id used by Simplify. It starts at 10000000 and rises by one per simplification
        /// rule; GetUrlItem relies on ids below this value to recognise lines that came from the
        /// source data.
        /// </summary>
        private int new_styleid = 10000000;
        /// <summary>
        /// Style id counter for the Markex path. It is reset to 100, so the first rule created gets
        /// 101.
        /// </summary>
        private int _styleId;
        private string cmd1 = "CREATE TABLE templines (Id  INT PRIMARY KEY, Z   INT, )  WITHOUT ROWID";

        /// <summary>
        /// Render-theme pieces gathered while marks are added: style tags, rules, and icons keyed
        /// by the same tag value the rules use. All are created in CreateNewWithMarkex and consumed
        /// by FinalizeNewMapWithMarkex, so adding marks before CreateNewWithMarkex meets null
        /// fields.
        /// </summary>
        private List<StyleTags> _styleTags;
        private List<renderthemeRule> _rules;
        private RenderTheme _renderTheme;
        private Dictionary<string, byte[]> _icons;

        /// <summary>
        /// The connection is taken over by this instance: Dispose closes it.
        /// </summary>
        public VectorMap(SQLiteConnectionEx connection)
        {
            _connection = connection;
        }

        public void Dispose()
        {
            // Nulling the field afterwards makes a second Dispose call do nothing.
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        public SQLiteConnectionEx Connection { get => _connection; }
        public DbDef.MapItem Map { get => _map; }


        public void OpenForRead(DbDef.MapItem mapitem_overide_from_db = null,
            ReportProgressDelegate reportprogress = null)
        {
            try
            {
                CheckVersion(reportprogress);
                SetReadonlyPragmas();

                var cmd = "SELECT * FROM MapInfo";
                var mapitem_db = _connection.QueryVec<DbDef.MapItem>(cmd).FirstOrDefault();
                if (mapitem_overide_from_db != null)
                {
                    _map = mapitem_overide_from_db;
                    _map.Source = mapitem_db.Source;
                }
                else
                {
                    _map = mapitem_db;
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Trades durability for read speed. synchronous OFF skips waiting for disk syncs,
        /// cache_size enlarges the page cache, and temp_store keeps temporary tables and indices in
        /// memory, all for the life of this connection.
        /// </summary>
        void SetReadonlyPragmas()
        {
            _connection.Execute("PRAGMA synchronous = OFF");
            _connection.Execute("PRAGMA cache_size = 10000");
            _connection.Execute("PRAGMA temp_store = MEMORY");
            _connection.ExecuteScalar<int>("PRAGMA threads=8"); // this also sped up code; it answers with a row, which Execute refuses
        }

        /// <summary>
        /// Doubles each double quote so the value can sit inside the double-quoted LIKE patterns
        /// built below; for example a"b becomes a""b. A null value stays null. Percent and
        /// underscore are left as they are, so they still act as LIKE wildcards.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value?.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Returns a web link to the item at the map's source, or an empty string. The map name is
        /// tested before Source, so a map whose name contains the first host keyword gets the fixed
        /// listing link even when its Source differs. All keyword tests are case-insensitive
        /// through ToLower, and only the listed item types get a link in each branch.
        /// </summary>
        public string GetUrlItem(IVectorMapItem item)
        {
            string url = string.Empty;
            if (_map.Source == null)
            {
                // Without a Source there is no link at all, whatever the map name says.
                return url;
            }

            if (_map.Name.ToLower().Contains("tracks4africa"))
            {
                if (item.GetType() == typeof(Poi))
                {
                    url = $"https://tracks4africa.co.za/listings/item/w{item.Id}";
                }
            }
            else if (_map.Source.ToLower().Contains("tracks4africa"))
            {
                if (item.GetType() == typeof(Poi))
                {
                    url = $"{_map.Source}/w{item.Id}";
                }
            }
            else if (_map.Source.ToLower().Contains("openstreetmap.org"))
            {
                if (item.GetType() == typeof(Line))
                {
                    // Simplify gives generated lines style ids from 10000000 up and ids beyond the
                    // original maximum. Such lines have no matching way at the source, so they get
                    // no link.
                    if (item.StyleId < 10000000)
                    {
                        url = $"{_map.Source}/way/{item.Id}";
                    }
                }
                else if (item.GetType() == typeof(Poi))
                {
                    url = $"{_map.Source}/node/{item.Id}";
                }
            }
            else if (_map.Source.ToLower().Contains("geonames.org"))
            {
                // This branch links any item type, using only its Id.
                url = $"{_map.Source}/{item.Id}"; ;
            }

            return url;
        }

        /// <summary>
        /// Without an area, this scans Lines for the label as a substring. With an area, it goes
        /// through the R-tree at level 32 and appends the label test as an extra AND clause, so
        /// only lines whose zoom range reaches 32 can match.
        /// </summary>
        [DebuggerStepThrough]
        public IEnumerable<Line> GetLinesByLabel(string label, LocationArea area = null)
        {
            if (area == null)
            {
                var cmd = $"SELECT * FROM Lines WHERE Label LIKE \"%{SqlEscape(label)}%\"";
                return _connection.QueryVecLines(cmd);
            }
            else
            {
                var extra_where = $" AND Label LIKE \"%{SqlEscape(label)}%\"";
                return GetLinesInArea(area.North, area.South, area.East, area.West,
                    32, false, extra_where);
            }
        }
        [DebuggerStepThrough]
        public async Task<List<Line>> GetLinesByLabelAsync(string label, LocationArea area = null)
        {
            List<Line> lines = null;
            await Task.Run(() => lines = GetLinesByLabel(label, area).ToList());
            return lines;
        }

        [DebuggerStepThrough]
        public IEnumerable<Line> GetLinesByIds(List<long> ids)
        {
            // The ids are joined into an IN list; for example {5, 7} gives Id IN (5,7).
            var id_str = string.Join(",", ids);
            var cmd = "SELECT * FROM Lines WHERE (Id IN (" + id_str + "))";
            return _connection.QueryVecLines(cmd);
        }

        [DebuggerStepThrough]
        public Line GetLineById(long id)
        {
            var cmd = "SELECT * FROM Lines WHERE Id=" + id;
            return _connection.QueryVecLines(cmd).FirstOrDefault();
        }

        [DebuggerStepThrough]
        public IEnumerable<Poi> GetPoisByLabel(string label, LocationArea area = null)
        {
            if (area == null)
            {
                var cmd = $"SELECT * FROM Pois WHERE Label LIKE \"%{SqlEscape(label)}%\"";
                return _connection.QueryVecPois(cmd);
            }
            else
            {
                var extra_where = $" AND Label LIKE \"%{SqlEscape(label)}%\"";
                return GetPoisInArea(area.North, area.South, area.East, area.West,
                    32, null, extra_where);
            }
        }
        [DebuggerStepThrough]
        public async Task<List<Poi>> GetPoisByLabelAsync(string label, LocationArea area = null)
        {
            List<Poi> pois = null;
            await Task.Run(() => pois = GetPoisByLabel(label, area).ToList());
            return pois;
        }

        [DebuggerStepThrough]
        public IEnumerable<Poi> GetPoisByInfo(string info, LocationArea area = null)
        {
            if (area == null)
            {
                var cmd = $"SELECT * FROM Pois WHERE Info LIKE \"%{SqlEscape(info)}%\"";
                return _connection.QueryVecPois(cmd);
            }
            else
            {
                var extra_where = $" AND Info LIKE \"%{SqlEscape(info)}%\"";
                return GetPoisInArea(area.North, area.South, area.East, area.West,
                    32, null, extra_where);
            }
        }
        [DebuggerStepThrough]
        public async Task<List<Poi>> GetPoisByInfoAsync(string label, LocationArea area = null)
        {
            List<Poi> pois = null;
            await Task.Run(() => pois = GetPoisByInfo(label, area).ToList());
            return pois;
        }

        [DebuggerStepThrough]
        public IEnumerable<Poi> GetPoisByStyleId(HashSet<int> styleids, string label, LocationArea area = null)
        {
            var extra_where = "";
            if (!string.IsNullOrEmpty(label))
            {
                extra_where = $" AND Label LIKE \"%{SqlEscape(label)}%\"";
            }
            if (area == null)
            {
                return GetPoisInArea(90, -90, 180, -180, 32, styleids, extra_where);
            }
            else
            {
                return GetPoisInArea(area.North, area.South, area.East, area.West,
                    32, styleids, extra_where);
            }
        }

        /// <summary>
        /// Builds a square box of half-width max_distance_degree around the point. For example, lat
        /// 47.0, lon 8.0 with the default gives north 47.0001, south 46.9999, east 8.0001 and west
        /// 7.9999. Candidates are lines whose boxes intersect that square at the given level; the
        /// nearest line strictly closer than max_distance_degree wins, and null comes back when
        /// there is none.
        /// </summary>
        public IVectorMapItem GetClosestLine(double lat, double lon, double level,
            double max_distance_degree = 0.0001, string extra_where = null)
        {
            IVectorMapItem closest = null;
            var lines = GetLinesInArea(lat + max_distance_degree,
                                        lat - max_distance_degree,
                                        lon + max_distance_degree,
                                        lon - max_distance_degree,
                                        level, false, extra_where);
            if (lines != null)
            {
                var cnt = 0;
                var best_distance = max_distance_degree;
                foreach (var l in lines)
                {
                    cnt += 1;
                    // Distance is measured to the closest point of the line's coordinate list, in
                    // the same unit as max_distance_degree.
                    var d = l.LatLons.GetClosestPointDistance(lat, lon, out int idx);
                    // The comparison is strictly less-than: a line exactly at max_distance_degree
                    // is not taken, and when distances are equal the first line found stays.
                    if (d < best_distance)
                    {
                        best_distance = d;
                        closest = l;
                        if (d == 0)
                        {
                            // we don't get closer then 0,
                            // this dramatically speeds this up.
                            break;
                        }
                    }
                }
                cnt += 1;

            }
            return closest;
        }
        [DebuggerStepThrough]
        public async Task<IVectorMapItem> GetClosestLineAsync(double lat, double lon, double level,
            double max_distance_degree = 0.0001, string extra_where = null)
        {
            IVectorMapItem closest = null;
            await Task.Run(() => closest = GetClosestLine(lat, lon, level, max_distance_degree, extra_where));
            return closest;
        }


        [DebuggerStepThrough]
        public async Task<IVectorMapItem> GetClosestPoiAsync(double lat, double lon, double level,
            double max_distance_degree = 0.0001)
        {
            Poi closest = null;
            await Task.Run(() =>
            {
                var pois = GetPoisInArea(lat + max_distance_degree,
                                                lat - max_distance_degree,
                                                lon + max_distance_degree,
                                                lon - max_distance_degree,
                                                level, null, null);
                if (pois != null)
                {
                    var best_distance = max_distance_degree;
                    foreach (Poi poi in pois)
                    {
                        var distance = Calculations.CalcDistDegreeQuick(poi.Lat, poi.Lon, lat, lon);
                        if (distance < best_distance)
                        {
                            best_distance = distance;
                            closest = poi;
                        }
                    }
                }
            });
            return closest;
        }
        [DebuggerStepThrough]
        public async Task<List<Poi>> GetClosestPoisAsync(double lat, double lon, double level,
            double max_distance_degree = 0.0001, HashSet<int> poifilter = null)
        {
            List<Poi> pois = null;
            await Task.Run(() =>
            {
                pois = GetClosestPois(lat, lon, level, max_distance_degree, poifilter);
            });
            return pois;
        }

        /// <summary>
        /// Returns every poi in the box around the point, unsorted and not filtered by distance;
        /// the box alone decides. poifilter, when given, limits the result to those style ids.
        /// </summary>
        public List<Poi> GetClosestPois(double lat, double lon, double level,
                                        double max_distance_degree = 0.0001,
                                        HashSet<int> poifilter = null)
        {
            return GetPoisInArea(lat + max_distance_degree,
                                        lat - max_distance_degree,
                                        lon + max_distance_degree,
                                        lon - max_distance_degree,
                                        level, poifilter, null).ToList();
        }

        [DebuggerStepThrough]
        public IEnumerable<Line> GetLinesInArea(double north, double south, double east, double west,
            double level, bool fully_inside, string extra_where = null, bool just_ids = false)
        {
            // The argument order matches the placeholders in both query shapes: north, south,
            // east, west, level.
            object[] qargs = { north, south, east, west, level };
            string qstr;
            if (fully_inside)
            {
                // CROSS JOIN keeps SQLite from reordering the join, so the R-tree is searched
                // first and each hit fetches its Lines row by Id. extra_where is appended
                // verbatim, so it must begin with AND.
                qstr = $"SELECT Lines.* FROM Lines_bb CROSS JOIN Lines " +
                    $"WHERE " +
                    $" y1 < ? AND " +
                    $" y0 > ? AND " +
                    $" x1 < ? AND " +
                    $" x0 > ? AND " +
                    $" ? BETWEEN z0 AND z1 " +
                    $"AND Lines_bb.Id = Lines.Id " +
                    $"{extra_where};";
            }
            else
            {
                qstr = $"SELECT Lines.* FROM Lines_bb CROSS JOIN Lines " +
                    $"WHERE " +
                    $" y0 < ? AND " +
                    $" y1 > ? AND " +
                    $" x0 < ? AND " +
                    $" x1 > ? AND " +
                    $" ? BETWEEN z0 AND z1 " +
                    $"AND Lines_bb.Id = Lines.Id " +
                    $"{extra_where};";
            }
            if (just_ids)
            {
                // Narrows the select list to the Id column, so the returned lines carry no label
                // or geometry.
                qstr = qstr.Replace("Lines.*", "Lines.Id");
            }
            return _connection.QueryVecLines(qstr, qargs);
        }

        /// <summary>
        /// Counts R-tree entries only, without joining Lines, so extra_where here can refer only to
        /// Lines_bb columns.
        /// </summary>
        public int GetLinesInAreaCount(double north, double south, double east, double west, double level,
            bool fully_inside,
            string extra_where = null)
        {
            object[] qargs = { north, south, east, west, level };
            string qstr;
            if (fully_inside)
            {
                qstr = $"SELECT Count(*) FROM Lines_bb " +
                    $"WHERE " +
                    $" y1 < ? AND " +
                    $" y0 > ? AND " +
                    $" x1 < ? AND " +
                    $" x0 > ? AND " +
                    $" ? BETWEEN z0 AND z1  " +
                    $"{extra_where};";
            }
            else
            {
                qstr = $"SELECT Count(*) FROM Lines_bb " +
                    $"WHERE " +
                    $" y0 < ? AND " +
                    $" y1 > ? AND " +
                    $" x0 < ? AND " +
                    $" x1 > ? AND " +
                    $" ? BETWEEN z0 AND z1  " +
                    $"{extra_where};";
            }
            return _connection.ExecuteScalar<int>(qstr, qargs);
        }

        [DebuggerStepThrough]
        public IEnumerable<Tile> GetTilesIntersectingArea(double north, double south, double east, double west, double level)
        {
            object[] qargs = { north, south, east, west, level };
            var qstr = $"SELECT Tiles.* FROM Tiles_bb CROSS JOIN Tiles " +
                    $"WHERE " +
                    $" y0 < ? AND " +
                    $" y1 > ? AND " +
                    $" x0 < ? AND " +
                    $" x1 > ? AND " +
                    $" ? BETWEEN z0 AND z1 " +
                    $"AND Tiles_bb.Id = Tiles.Id " +
                    $";";
            try
            {
                return _connection.QueryVec<Tile>(qstr, qargs);
            }
            catch (Exception e)
            {
                return new List<Tile>();
            }
        }

        [DebuggerStepThrough]
        public IEnumerable<Poi> GetPoisInArea(double north, double south, double east, double west, double level,
            HashSet<int> poifilter = null, string extra_where = null)
        {
            if (HasPoiRTree)
            {
                object[] qargs2 = { north, south, east, west, level };
                var qstr2 = $"SELECT Pois.* FROM Pois_bb CROSS JOIN Pois " +
                        $"WHERE " +
                        $" y0 < ? AND " +
                        $" y1 > ? AND " +
                        $" x0 < ? AND " +
                        $" x1 > ? AND " +
                        $" ? BETWEEN z0 AND z1 " +
                        $"AND Pois_bb.Id = Pois.Id ";
                if (poifilter != null)
                {
                    var id_str = string.Join(",", poifilter);
                    // The unary plus on StyleId stops SQLite from using the StyleId index for this
                    // term, leaving the spatial lookup in charge. The set becomes an IN list; for
                    // example {3, 9} gives (+StyleId IN (3,9)).
                    qstr2 += $" AND (+StyleId IN (" + id_str + "))";
                }
                if (extra_where != null)
                {
                    qstr2 += $"{extra_where}";
                }
                return _connection.QueryVecPois(qstr2, qargs2);
            }

            // The placeholders differ from the R-tree shape: level first, then south and north for
            // Lat, then west and east for Lon, in BETWEEN order.
            object[] qargs = { level, south, north, west, east };
            var qstr = "SELECT * FROM Pois" +
                    " WHERE (Z BETWEEN 0 AND ?)" +
                    " AND (Lat BETWEEN ? and ?)" +
                    " AND (Lon BETWEEN ? and ?)";

            if (poifilter != null)
            {
                var id_str = string.Join(",", poifilter);
                qstr += " AND (+StyleId IN (" + id_str + "))";
            }
            if (extra_where != null)
            {
                qstr += $"{extra_where}";
            }
            return _connection.QueryVecPois(qstr, qargs);
        }

        [DebuggerStepThrough]
        public int GetPoisInAreaCount(double north, double south, double east, double west, double level,
            List<int> poifilter = null, string extra_where = null)
        {
            object[] qargs = { level, south, north, west, east };
            var qstr = "SELECT COUNT(*) FROM Pois" +
                    " WHERE (Z BETWEEN 0 AND ?)" +
                    " AND (Lat BETWEEN ? and ?)" +
                    " AND (Lon BETWEEN ? and ?)";

            if (poifilter != null)
            {
                var id_str = string.Join(",", poifilter);
                qstr += " AND (StyleId IN (" + id_str + "))";
            }
            if (extra_where != null)
            {
                qstr += $"{extra_where}";
            }
            return (int)_connection.ExecuteScalar<Int64>(qstr, qargs);
        }

        [DebuggerStepThrough]
        public IEnumerable<StyleTags> GetAllStyles()
        {
            var cmd = "SELECT * FROM Styles";
            return _connection.QueryVec<StyleTags>(cmd);
        }

        [DebuggerStepThrough]
        public StyleTags GetStyle(int styleid)
        {
            var cmd = "SELECT * FROM Styles WHERE Id=" + styleid;
            return _connection.QueryVec<StyleTags>(cmd).ToList().FirstOrDefault();
        }

        [DebuggerStepThrough]
        public IEnumerable<StyleTags> GetStylesContainingTags(string[] tags, string[] tagsmustnotcontain)
        {
            var tagslikes = new List<string>();
            foreach (var t in tags)
            {
                tagslikes.Add($"Tags LIKE \"%{SqlEscape(t)}%\"");
            }
            var cmd = "SELECT * FROM Styles " +
                "WHERE (" + String.Join(" OR ", tagslikes) + ") ";
            if (tagsmustnotcontain != null && tagsmustnotcontain.Length > 0)
            {
                var nottagslikes = new List<string>();
                foreach (var t in tagsmustnotcontain)
                {
                    nottagslikes.Add($"Tags LIKE \"%{SqlEscape(t)}%\"");
                }
                cmd += " AND NOT (" + String.Join(" OR ", nottagslikes) + ") ";
            }
            return _connection.QueryVec<StyleTags>(cmd);
        }

        /// <summary>
        /// Localised message used as the first line of every licence refusal below. The resource
        /// inserted into it depends on a platform flag.
        /// </summary>
        string QvShopLockedImportError
        {
            get
            {
                return
                    string.Format(AppResources.QvShopLockedImportError,
                        PlatformDependant.IsQv7 ? AppResources.QvShopMyMaps : AppResources.MainSettingsPageTitle);
            }
        }
        /// <summary>
        /// Binds a purchased map to the user. It returns null on success or a message on refusal.
        /// The module id is tab-separated: the first part identifies the module, and the second,
        /// once present, is the owning user name. Example: module id m1 with a confirmed purchase
        /// is stored as m1, a tab, and the user name. OpenForRead is called here, so Map and the
        /// connection are refreshed first.
        /// </summary>
        public async Task<string> ImportSetUser(User.Authentification user)
        {
            if (!user.IsOk)
            {
                return QvShopLockedImportError + Environment.NewLine +
                    $"- invalid user";
            }
            OpenForRead();
            var moduleid = Map.GetModuleId();
            var splits = moduleid.Split('\t');
            // When the map is already bound, the call succeeds only for the same user, with no
            // online check.
            if (splits.Length > 1)
            {
                if (splits[1] == user.Username)
                {
                    return null; // ok that's it then
                }
                else
                {
                    return QvShopLockedImportError + Environment.NewLine +
                        $"- map belongs to {splits[1]}";
                }
            }
            if (!await QvShopCommercialMaps.OnlineCheckMap(splits[0], user))
            {
                return QvShopLockedImportError + Environment.NewLine +
                    $"- no purchase from {user.Username}";
            }
            // no earlier return so far so lets exted the module id and store user in db
            var newmoduleid = moduleid + "\t" + user.Username;
            Map.SetModuleId(newmoduleid);
            var sql = $"UPDATE MapInfo SET ModuleId=?, Flags=? WHERE Id=?";
            object[] args = { Map.ModuleId, Map.Flags, Map.Id };
            _connection.Execute(sql, args);

            return null; // OK!
        }

        /// <summary>
        /// Returns null when the map may be opened, otherwise a message. Maps that don't need
        /// online activation open without checks. Otherwise, the module id must have exactly two
        /// tab-separated parts with the second equal to the user name, and the online purchase
        /// check must pass when do_online_check is set. Map must already be loaded by OpenForRead.
        /// </summary>
        public async Task<string> CheckUserIfCanOpen(User.Authentification user, bool do_online_check)
        {
            if (!Map.NeedOnlineActivation) return null; // openable

            // Needs Activation

            // Check Credetials
            if (!user.IsOk)
            {
                return QvShopLockedImportError + Environment.NewLine +
                    $"- invalid user"; //not openable
            }

            // Check of registeres user is correct
            var sql = $"SELECT * FROM MapInfo";
            // The module id is read from the database row rather than from Map, which OpenForRead
            // may have replaced with an override item.
            var mapitem = _connection.QueryVec<DbDef.MapItem>(sql).FirstOrDefault();
            var parts = mapitem.GetModuleId().Split('\t');
            if (parts.Length != 2)
            {
                return $"Can't open map." + Environment.NewLine +
                    $"- was not imported {parts.Length}"; //not openable
            }
            if (parts[1] != user.Username)
            {
                return QvShopLockedImportError + Environment.NewLine +
                    $"- map belongs to {parts[1]}"; //not openable
            }

            // Check subscription
            if (do_online_check)
            {
                if (!await QvShopCommercialMaps.OnlineCheckMap(parts[0], user))
                {
                    return QvShopLockedImportError + Environment.NewLine +
                        $"- no purchase from {user.Username}"; //not openable
                }
            }

            return null; // openable
        }

        /// <summary>
        /// Set by CheckVersion: true from file version 10001.
        /// </summary>
        public bool HasTiles { get; private set; }
        /// <summary>
        /// True from file version 10002, and set directly by CreateNew for new maps. It decides
        /// whether Pois_bb is created and whether GetPoisInArea queries it.
        /// </summary>
        public bool HasPoiRTree { get; private set; }

        private void WriteCurrentVersion()
        {
            _connection.Execute("PRAGMA user_version=" + CYTERIX_CURRENT_VERSION);
        }

        private int ReadVersion()
        {
            return _connection
                .ExecuteScalar<int>("PRAGMA user_version");
        }

        /// <summary>
        /// Example: version 10003 returns at once, and 10004 throws. 10002 sets both flags and is
        /// upgraded to 10003, with the upgrade's returned connection replacing _connection. 10001
        /// or lower is kept as it is with only the flags set, so 10001 has tiles but no poi R-tree.
        /// </summary>
        private void CheckVersion(ReportProgressDelegate reportprogress)
        {
            try
            {
                var version = ReadVersion();
                HasTiles = (version >= 10001);
                HasPoiRTree = (version >= 10002);
                if (version == CYTERIX_CURRENT_VERSION)
                {
                    return; // everything is ok
                }
                if (version > CYTERIX_CURRENT_VERSION)
                {
                    throw new Exception($"The internal version of {Path.GetFileName(_connection.DatabasePath)} is {version} and incompatible with this app-version. Please update your app to the latest version.");
                }
                if (HasPoiRTree && version < CYTERIX_CURRENT_VERSION)
                {
                    _connection = UpgradeCyterix.Upgrade(_connection, CYTERIX_CURRENT_VERSION, reportprogress);
                }
            }
            catch (Exception e)
            {
                throw;
            }
        }

        [DebuggerStepThrough]
        public void CreateNew(DbDef.MapItem map)
        {
            _map = map;
            _connection.SetPageSize(65536); // Needs to be called right after the connection has been opened to work: http://sqlite.1065341.n5.nabble.com/question-re-PRAGMA-page-size-td46322.html
            HasPoiRTree = true;
            WriteCurrentVersion();
            CreateTableLines();
            CreateTableTiles("Tiles");
            CreateTablePois("Pois");
            CreateTableStyles();
            CreateTableRenderThemes();
        }

        [DebuggerStepThrough]
        public void FinalizeNewMap(List<StyleTags> styletags, ReportProgressDelegate reportprogress)
        {
            int progress = 10;
            reportprogress("creating bounding box for map", eReportStatus.Progress, progress);
            CreateMapInfoBoundingBox();

            progress += 10;
            reportprogress("creating indices on Label", eReportStatus.Progress, progress);
            CreateIndex("Lines", "Label", "COLLATE NOCASE");

            progress += 10;
            reportprogress("creating indices on Pois", eReportStatus.Progress, progress);
            // Composite indices are built only without a poi R-tree, where they serve the column
            // filter in GetPoisInArea.
            if (!HasPoiRTree)
            {
                CreateMultiIndex("Pois", new string[] { "Z", "Lat", "Lon" });
                CreateMultiIndex("Pois", new string[] { "Z", "Lat", "Lon", "StyleId" });
            }
            CreateIndex("Pois", "Label", "COLLATE NOCASE");
            CreateIndex("Pois", "StyleId", "");
            CreateIndex("Pois", "Info", "COLLATE NOCASE");

            if (styletags != null)
            {
                progress += 10;
                reportprogress("saving styles", eReportStatus.Progress, progress);
                SaveStyles(styletags);
            }
        }

        [DebuggerStepThrough]
        public void SimplifyMap(SimplifacionIDs simple, List<SimplificationRule> simplificationrules, ReportProgressDelegate reportprogress)
        {
            if (simplificationrules != null && simplificationrules.Count > 0)
            {
                int cnt = 0;
                foreach (var simplificationrule in simplificationrules)
                {
                    var message = $"{(++cnt).ToString()}/{simplificationrules.Count.ToString()} simplifying geometry ";
                    Simplify(simple, simplificationrule, reportprogress, message);
                }
            }
        }
        /// <summary>
        /// Joins lines marked with rule.Flag into longer chains through shared end nodes. Each
        /// chain is reduced to rule.Resolution and stored as a new line with a new id and a new
        /// style, shown only from MinZoomSimple to just below MinZoomFull. Absorbed and original
        /// lines get Flags 0 but stay in the table. All of this runs in one transaction, committed
        /// after the new style is saved.
        /// </summary>
        void Simplify(SimplifacionIDs simple, SimplificationRule rule, ReportProgressDelegate reportprogress, string progressmessage)
        {
            int cnt_creating = 0;
            int cnt_deleting = 0;

            // Create "Flags"-Index on Lines
            var sql = "CREATE INDEX IF NOT EXISTS Lines_flags ON Lines(Flags)";
            // The Flags index is created once and kept, so rows can be looked up by their flag
            // value.
            _connection.Execute(sql);

            var sql_deleteline = "UPDATE Lines SET Flags=0 WHERE Id={0}";

            // New ids continue after the current maximum Id, so generated lines never collide with
            // existing ones.
            long newid = _connection.ExecuteScalar<long>("SELECT MAX(Id) FROM Lines");
            // One style per rule. Ids come from new_styleid, so on this instance the first rule
            // gets 10000000 and the next 10000001.
            var new_styletags = new StyleTags()
            {
                Id = new_styleid++,
                Tags = rule.Tag
            };

            {
                _connection.Execute("BEGIN TRANSACTION");

                var merged = false;
                Line otherline = null;
                // Appends the second line's points to the end of the first.
                var mergelines = new Action<Line, Line>((l1, l2) =>
                {
                    l1.LatLons.AddRange(l2.LatLons);
                });

                simple.Prepare(rule.Flag, _connection);
                var thisline = simple.GetNextLine(out long node1, out long node2, out int thislineidx);
                while (thisline != null)
                {
                    {
                        // Progress is the line index relative to simple.Count plus one; for
                        // example index 50 of 200 gives 1 + 25 = 26.
                        reportprogress($"{progressmessage}{rule.Tag}", eReportStatus.Progress,
                            (int)(1f + ((float)thislineidx / (float)simple.Count) * 100f));
                    }

                    long node1_new = 0;
                    long node2_new = 0;
                    // Start-to-start match: the other line is reversed and prepended, so its old
                    // end becomes the chain's new start node. A returned index of 0 or lower
                    // counts as no match.
                    var idx2 = simple.LineIdxNodeMatchStart(thislineidx, node1);
                    if (idx2 > 0 && getline(simple, idx2, ref otherline))
                    {
                        otherline.LatLons.Reverse();
                        thisline.LatLons.InsertRange(index: 0, collection: otherline.LatLons);

                        _connection.Execute(string.Format(sql_deleteline, otherline.Id));
                        merged = true;
                        node1_new = simple.NodeEnd(idx2);
                    }
                    else
                    {
                        // End-to-start match: the other line already ends where this one starts,
                        // so it is prepended unchanged and its start node becomes the new start.
                        idx2 = simple.LineIdxNodeMatchEnd(thislineidx, node1);
                        if (idx2 > 0 && getline(simple, idx2, ref otherline))
                        {
                            thisline.LatLons.InsertRange(index: 0, collection: otherline.LatLons);
                            _connection.Execute(string.Format(sql_deleteline, otherline.Id));
                            merged = true;
                            node1_new = simple.NodeStart(idx2);
                        }
                    }

                    // At the far end, a line starting at node2 is appended as it is, and its end
                    // node becomes the chain's new end.
                    idx2 = simple.LineIdxNodeMatchStart(thislineidx, node2);
                    if (idx2 > 0 && getline(simple, idx2, ref otherline))
                    {
                        mergelines(thisline, otherline);
                        _connection.Execute(string.Format(sql_deleteline, otherline.Id));
                        merged = true;
                        node2_new = simple.NodeEnd(idx2);
                    }
                    else
                    {
                        // A line ending at node2 is reversed and then appended, so its start node
                        // becomes the chain's new end.
                        idx2 = simple.LineIdxNodeMatchEnd(thislineidx, node2);
                        if (idx2 > 0 && getline(simple, idx2, ref otherline))
                        {
                            otherline.LatLons.Reverse();
                            mergelines(thisline, otherline);
                            _connection.Execute(string.Format(sql_deleteline, otherline.Id));
                            merged = true;
                            node2_new = simple.NodeStart(idx2);
                        }
                    }
                    // After any merge, the same line is examined again with its updated end nodes.
                    // The chain keeps growing until neither end finds a partner, and only then is
                    // the next line fetched.
                    if (merged)
                    {
                        merged = false;
                        cnt_deleting++;
                        if (node1_new > 0)
                        {
                            node1 = node1_new;
                        }
                        if (node2_new > 0)
                        {
                            node2 = node2_new;
                        }
                        // das nächste line kommt erst nach dem letzten merge
                        // dadurch wird immer die erste linie in einer
                        // schleife mit mehreren merges verwendet
                    }
                    else
                    {
                        // delete the original line because it is merged in first
                        _connection.Execute(string.Format(sql_deleteline, thisline.Id));

                        // Reduction and the new identity are applied only once the chain is
                        // complete.
                        thisline.LatLons.Reduce(rule.Resolution, rule.Resolution, out int newsize);

                        thisline.StyleId = new_styletags.Id;
                        thisline.Id = ++newid;
                        thisline.Flags = 0;
                        thisline.LatLons.Boundingbox.Z0 = rule.MinZoomSimple;
                        thisline.LatLons.Boundingbox.Z1 = rule.MinZoomFull - 0.001f; // so that when simple is 27 and full 28, at 28 only the new ones are shown
                        cnt_creating++;

                        // AddLine writes the row and its R-tree box, using the zoom range set just
                        // above.
                        AddLine(thisline);
                        thisline = simple.GetNextLine(out node1, out node2, out thislineidx);
                    }
                }
            }
            // A rule that produced no line saves no style; SaveStyle would skip a zero count
            // anyway.
            if (cnt_creating > 0)
            {
                new_styletags.Count = cnt_creating;
                SaveStyle(new_styletags);
            }

            _connection.Execute("COMMIT TRANSACTION");

            return;

            // Fetches the line at midx into l2 and reports whether one was found.
            bool getline(SimplifacionIDs simple2, int midx, ref Line l2)
            {
                l2 = simple2.GetLine(midx);
                if (l2 != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Wraps all the inserts in one transaction instead of one per style.
        /// </summary>
        private void SaveStyles(List<StyleTags> styletags)
        {
            _connection.Execute("BEGIN TRANSACTION");
            foreach (var tags in styletags)
            {
                SaveStyle(tags);
            }
            _connection.Execute("END TRANSACTION");

        }
        /// <summary>
        /// Only styles with a positive Count are written. An insert rejected with the message
        /// Constraint, such as one with a duplicate Id, is ignored and the existing row kept.
        /// </summary>
        private void SaveStyle(StyleTags styletag)
        {
            if (styletag.Count > 0)
            {
                try
                {
                    var sql = $"INSERT INTO Styles VALUES (?,?,?)";
                    object[] args = { styletag.Id, styletag.Count, styletag.Tags };
                    _connection.Execute(sql, args);
                }
                catch (Exception e)
                {
                    if (e.Message != "Constraint")
                    {
                        throw;
                    }
                }
            }
        }

        [DebuggerStepThrough]
        public BoundingBox GetBoundingBox()
        {
            var bb = new BoundingBox();

            // From Lines
            var cntLines = _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM Lines_bb");
            var cntPois = _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM Pois");
            var cntTiles = _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM Tiles_bb");
            if (cntLines > 0)
            {
                bb.X0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(x0) FROM Lines_bb");
                bb.X1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(x1) FROM Lines_bb");
                bb.Y0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(y0) FROM Lines_bb");
                bb.Y1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(y1) FROM Lines_bb");
                bb.Z0 = (float)1;
                bb.Z1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(z1) FROM Lines_bb");
                if (cntPois > 0)
                {
                    bb.X0 = Math.Min(bb.X0, (float)_connection.ExecuteScalar<double>("SELECT MIN(Lon) FROM Pois"));
                    bb.X1 = Math.Max(bb.X1, (float)_connection.ExecuteScalar<double>("SELECT MAX(Lon) FROM Pois"));
                    bb.Y0 = Math.Min(bb.Y0, (float)_connection.ExecuteScalar<double>("SELECT MIN(Lat) FROM Pois"));
                    bb.Y1 = Math.Max(bb.Y1, (float)_connection.ExecuteScalar<double>("SELECT MAX(Lat) FROM Pois"));
                }
            }
            // From pois
            else if (cntPois > 0)
            {
                bb.X0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(Lon) FROM Pois");
                bb.X1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(Lon) FROM Pois");
                bb.Y0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(Lat) FROM Pois");
                bb.Y1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(Lat) FROM Pois");
                bb.Z0 = (float)1;
                bb.Z1 = (float)32;
            }
            // From tiles
            else if (cntTiles > 0)
            {
                bb.X0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(x0) FROM Tiles_bb");
                bb.X1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(x1) FROM Tiles_bb");
                bb.Y0 = (float)_connection.ExecuteScalar<double>("SELECT MIN(y0) FROM Tiles_bb");
                bb.Y1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(y1) FROM Tiles_bb");
                bb.Z0 = (float)1;
                bb.Z1 = (float)_connection.ExecuteScalar<double>("SELECT MAX(z1) FROM Tiles_bb");
            }
            else
            {
                throw new Exception("No lines or pois or tiles found to calc boundingbox.");
            }

            return bb;
        }

        [DebuggerStepThrough]
        private void CreateMapInfoBoundingBox()
        {
            // save bb
            var bb = GetBoundingBox();
            var bblatlons = new ListLatLon();
            bblatlons.Add(new LatLon { Lat = bb.Y0, Lon = bb.X0, Alt = bb.Z0 });
            bblatlons.Add(new LatLon { Lat = bb.Y0, Lon = bb.X1, Alt = bb.Z0 });
            bblatlons.Add(new LatLon { Lat = bb.Y1, Lon = bb.X1, Alt = bb.Z1 });
            bblatlons.Add(new LatLon { Lat = bb.Y1, Lon = bb.X0, Alt = bb.Z1 });
            bblatlons.Add(new LatLon { Lat = bb.Y0, Lon = bb.X0, Alt = bb.Z1 });
            var bbline = new Line()
            {
                Id = 1,
                Label = _map.Name,
                StyleId = Style.STYLEID_BOUNDINGBOX
            };
            bbline.LatLons = bblatlons;
            AddLine(bbline);

            // save bb in mapinfo table
            var rc1 = _connection.Execute(string.Format(DbDef.MapItem.SqlCreateTableCmd, "MapInfo"));
            {
                _map.AreaWest = bb.X0;
                _map.AreaEast = bb.X1;
                _map.AreaSouth = bb.Y0;
                _map.AreaNorth = bb.Y1;
                // The zoom values are truncated to int; for example 27.999 becomes 27.
                _map.MinZoomLevel = (int)bb.Z0;
                _map.MaxZoomLevel = (int)bb.Z1;
                var sql = string.Format(DbDef.MapItem.SqlInsertCmd, "MapInfo");
                object[] args = _map.SqlInsertArgs;
                var rc2 = _connection.Execute(sql, args);
            }
        }

        [DebuggerStepThrough]
        private void CreateTableStyles()
        {
            const string cmd = "CREATE TABLE Styles  " +
                        "(Id     INT PRIMARY KEY, " +
                        "Count  INT," +
                        "Tags   TEXT " +
                        ")  WITHOUT ROWID";
            _connection.Execute(cmd);
        }

        /// <summary>
        /// Creates the data table and an R-tree named with the suffix _bb. Coords holds the point
        /// list as the bytes produced by ToBytesArray in AddLine.
        /// </summary>
        internal void CreateTableLines(string tablename = "Lines")
        {
            var cmd = "CREATE TABLE " + tablename + "(" +
                        "Id      INT PRIMARY KEY, " +
                        "Label   TEXT, " +
                        "Coords  BLOB, " +
                        "Flags   INT, " +
                        "StyleId INT) WITHOUT ROWID";
            _connection.Execute(cmd);

            var cmd2 = "CREATE VIRTUAL TABLE " + tablename + "_bb USING rtree (" +
                        "Id INT PRIMARY KEY, " +
                        "X0 FLOAT, " +
                        "X1 FLOAT, " +
                        "Y0 FLOAT, " +
                        "Y1 FLOAT, " +
                        "Z0 FLOAT, " +
                        "Z1 FLOAT) ";
            _connection.Execute(cmd2);
        }

        /// <summary>
        /// Same layout as Lines, but the tile edges and bitmap are stored in the data table, and
        /// the searchable box lives in the R-tree.
        /// </summary>
        private void CreateTableTiles(string tablename)
        {
            var cmd = "CREATE TABLE " + tablename + "(" +
                        "Id      INT PRIMARY KEY, " +
                        "Top FLOAT, " +
                        "Left FLOAT, " +
                        "Bottom FLOAT, " +
                        "Right FLOAT, " +
                        "Bitmap  BLOB, " +
                        "Flags   INT, " +
                        "StyleId INT) WITHOUT ROWID";
            _connection.Execute(cmd);

            var cmd2 = "CREATE VIRTUAL TABLE " + tablename + "_bb USING rtree (" +
                        "Id INT PRIMARY KEY, " +
                        "X0 FLOAT, " +
                        "X1 FLOAT, " +
                        "Y0 FLOAT, " +
                        "Y1 FLOAT, " +
                        "Z0 FLOAT, " +
                        "Z1 FLOAT) ";
            _connection.Execute(cmd2);
        }

        [DebuggerStepThrough]
        private void CreateTableRenderThemes()
        {
            var cmd = $"CREATE TABLE RenderThemes " +
                        "(Name  TEXT PRIMARY KEY, " +
                        "Icons BLOB, " +
                        "Xml   TEXT)";
            _connection.Execute(cmd);
        }

        /// <summary>
        /// Writes the row and then, unless it is flagged TEMP_FLAG, its R-tree box from
        /// LatLons.Boundingbox under the same Id. If the first insert fails, the second is skipped.
        /// </summary>
        public void AddLine(Line line)
        {
            try
            {
                object[] qargs = { line.Id, line.Label, line.LatLons.ToBytesArray(), line.Flags, line.StyleId };
                var qstr = "INSERT INTO Lines VALUES (?,?,?,?,?)";
                _connection.Execute(qstr, qargs);

                if (line.Flags != TEMP_FLAG)
                {
                    object[] qargs2 =
                    {
                        line.Id,
                        line.LatLons.Boundingbox.X0,
                        line.LatLons.Boundingbox.X1,
                        line.LatLons.Boundingbox.Y0,
                        line.LatLons.Boundingbox.Y1,
                        line.LatLons.Boundingbox.Z0,
                        line.LatLons.Boundingbox.Z1
                    };
                    var qstr2 = "INSERT INTO Lines_bb VALUES (?,?,?,?,?,?,?)";
                    _connection.Execute(qstr2, qargs2);
                }
            }
            catch (Exception e)
            {
                if (e.Message != "Constraint") throw;
            }
        }

        [DebuggerStepThrough]
        public void AddTile(Tile tile)
        {
            try
            {
                object[] qargs =
                    { tile.Id, tile.Top, tile.Left, tile.Bottom, tile.Right, tile.Bitmap, tile.Flags, tile.StyleId };
                var qstr = "INSERT INTO Tiles VALUES (?,?,?,?,?,?,?,?)";
                _connection.Execute(qstr, qargs);

                if (tile.Flags != TEMP_FLAG)
                {
                    object[] qargs2 =
                    {
                        tile.Id,
                        tile.Boundingbox.X0,
                        tile.Boundingbox.X1,
                        tile.Boundingbox.Y0,
                        tile.Boundingbox.Y1,
                        tile.Boundingbox.Z0,
                        tile.Boundingbox.Z1
                    };
                    var qstr2 = "INSERT INTO Tiles_bb VALUES (?,?,?,?,?,?,?)";
                    _connection.Execute(qstr2, qargs2);
                }
            }
            catch (Exception e)
            {
                if (e.Message != "Constraint") throw;
            }
        }

        [DebuggerStepThrough]
        private void CreateTablePois(string tablename)
        {
            var cmd = "CREATE TABLE " + tablename + "(" +
                        "Id      INT PRIMARY KEY, " +
                        "Label   TEXT, " +
                        "Info    TEXT, " +
                        "Lat     FLOAT, " +
                        "Lon     FLOAT, " +
                        "Z       FLOAT, " +
                        "Flags   INT, " +
                        "StyleId INT) WITHOUT ROWID";
            _connection.Execute(cmd);

            if (HasPoiRTree)
            {
                var cmd2 = "CREATE VIRTUAL TABLE " + tablename + "_bb USING rtree (" +
                            "Id INT PRIMARY KEY, " +
                            "X0 FLOAT, " +
                            "X1 FLOAT, " +
                            "Y0 FLOAT, " +
                            "Y1 FLOAT, " +
                            "Z0 FLOAT, " +
                            "Z1 FLOAT) ";
                _connection.Execute(cmd2);
            }
        }

        [DebuggerStepThrough]
        public void AddPoi(Poi poi)
        {
            try
            {
                object[] qargs = { poi.Id, poi.Label, poi.Info, poi.Lat, poi.Lon, poi.Z, poi.Flags, poi.StyleId };
                var qstr = "INSERT INTO Pois VALUES (?,?,?,?,?,?,?,?)";
                _connection.Execute(qstr, qargs);
                if (HasPoiRTree && poi.Flags != TEMP_FLAG)
                {
                    object[] qargs2 = { poi.Id, poi.Lon, poi.Lon, poi.Lat, poi.Lat, poi.Z, 32 };
                    var qstr2 = "INSERT INTO Pois_bb VALUES (?,?,?,?,?,?,?)";
                    _connection.Execute(qstr2, qargs2);
                }
            }
            catch (Exception e) // when dublicate id, just skip
            {
                if (e.Message != "Constraint") throw;
            }
        }

        [DebuggerStepThrough]
        private void CreateIndex(string tablename, string fieldname, string collate)
        {
            var cmd = "CREATE INDEX IF NOT EXISTS " + tablename + "_" + fieldname
                + " ON " + tablename + "(" + fieldname + " " + collate + ") ";
            _connection.Execute(cmd);
        }

        [DebuggerStepThrough]
        private void CreateMultiIndex(string tablename, string[] fields)
        {
            string suffix = string.Join("_", fields);
            string concat = string.Join(",", fields);
            var cmd = "CREATE INDEX IF NOT EXISTS " + tablename + "_" + suffix
                + " ON " + tablename + "(" + concat + ")";
            _connection.Execute(cmd);
        }

        [DebuggerStepThrough]
        public void CreateNewWithMarkex(DbDef.MapItem map)
        {
            CreateNew(map);

            _id = 100;
            _styleId = 100;
            _styleTags = new List<StyleTags>();
            _rules = new List<renderthemeRule>();
            _renderTheme = new RenderTheme() { Name = map.Name };
            _icons = new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Serialises the collected rules into a theme with a white background and the icons as
        /// binary JSON, stored under the map name. It then finalises the map with the collected
        /// style tags, of which only those that received items are written.
        /// </summary>
        public void FinalizeNewMapWithMarkex(ReportProgressDelegate reportprogress)
        {
            // creating rendertheme
            var rt = new rendertheme()
            {
                rule = _rules.ToArray(),
                version = 1,
                mapbackground = "#FFFFFF"
            };
            _renderTheme.Xml = HelperX.SerialiseXmlString(rt, out _);
            _renderTheme.Icons = HelperX.SerialiseJsonBinary(_icons);
            AddRenderTheme(_renderTheme);

            FinalizeNewMap(_styleTags, reportprogress);
        }
        
        /// <summary>
        /// Only tracks are handled; other datatypes are ignored. Each call creates a new line rule,
        /// even when no segment has points; such a style keeps Count 0 and is not saved. Each
        /// non-empty segment becomes one line, visible at zoom 1 to 32.
        /// </summary>
        public void AddMarkex(DbDef.IMarkEx markex)
        {
            if (markex.Datatype == eDatatypes.Track)
            {
                //+-+-+-+-+-+-+-+-+-+-+-+-+
                //  QVTRACK       
                //+-+-+-+-+-+-+-+-+-+-+-+-+
                var styletag = CreateRuleLine(markex.Mark);
                foreach (var segment in markex.Track)
                {
                    var latlns = new ListLatLon();
                    foreach (var q in segment)
                    {
                        latlns.Add(new LatLon
                        {
                            Lat = (float)q.Lat,
                            Lon = (float)q.Lon,
                            Alt = (float)q.Alt
                        });
                    }

                    if (latlns.Count > 0)
                    {
                        var line = new Line
                        {
                            Id = ++_id,
                            Label = markex.Mark.Name,
                            StyleId = styletag.Id,
                            Flags = 0
                        };
                        styletag.Count += 1;
                        line.LatLons = latlns;
                        line.LatLons.Boundingbox.Z0 = 1;
                        line.LatLons.Boundingbox.Z1 = 32;
                        AddLine(line);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reuses an existing style when the mark's tag value was seen before. Only the style
        /// count, not a new rule, is added for repeats.
        /// </summary>
        public void AddWaypoint(DbDef.Waypoint mark, byte[] icon)
        {
            var styletag = CreateRulePoi(mark, icon);

            var coord = mark.Coordinate();

            var poi = new Poi
            {
                Id = ++_id,
                Label = mark.Name,
                Info = mark.Info,
                StyleId = styletag.Id,
                Flags = 0,
                Lat = (float)coord.Latitude,
                Lon = (float)coord.Longitude
            };
            styletag.Count++;
            AddPoi(poi);
        }
        
        /// <summary>
        /// Formats the colour as six upper-case hex digits; for example 0xFF8000 gives #FF8000 and
        /// 255 gives #0000FF.
        /// </summary>
        private string ColorToXml(int col)
        {
            return $"#{col.ToString("X6")}";
        }

        /// <summary>
        /// Builds a node rule with the tag text qvwp=value and a name caption coloured from the
        /// mark's style. If a style with that tag already exists, it is returned before anything is
        /// added. The icon is therefore registered under its tag value only together with a new
        /// rule, so Dictionary.Add sees each key once from this path.
        /// </summary>
        private StyleTags CreateRulePoi(DbDef.IMark mark, byte[] icon)
        {
            //
            // step 1, create items in renderthema
            //
            const string tagname = "qvwp";
            var style = mark as DbDef.IMarkStyle;
            var tagvalue = DbDef.DbHelper.GetStyleToString(style);

            var tmp = new renderthemeRule
            {
                e = "node",
                k = tagname,
                v = tagvalue,
                caption = new[]
                {
                    new renderthemeRuleCaption
                    {
                        k = "name",
                        fontsize = 10,
                        stroke = ColorToXml(style.Color2),
                        strokewidth = 1,
                        fill = ColorToXml(style.Color1),
                        dy = 20,
                        src = tagvalue
                    }
                }
            };

            // maybe the rule is already existing
            foreach (var style2 in _styleTags)
            {
                if (style2.Tags == tmp.k + "=" + tmp.v)
                {
                    return style2;
                }
            }

            // create rule
            _rules.Add(tmp);

            //
            // step 2, create items in stylesag
            //
            var tag = new StyleTags
            {
                Id = ++_styleId,
                Tags = tmp.k + "=" + tmp.v
            };
            _styleTags.Add(tag);

            //
            // step 3, create media
            //
            _icons.Add(tagvalue, icon);

            return tag;
        }

        /// <summary>
        /// Unlike CreateRulePoi, this does no lookup for an existing rule: every call adds a rule
        /// and a style with the tag text qvtrack=name.
        /// </summary>
        private StyleTags CreateRuleLine(DbDef.IMark mark)
        {
            //
            // step 1, create items in renderthema
            //
            var style = mark as DbDef.IMarkStyle;
            var lines = new List<renderthemeRuleLine>();
            renderthemeRulePathText text = null;
            if (style.Size2 > 0)
            {
                var line2 = new renderthemeRuleLine
                {
                    stroke = ColorToXml(style.Color2),
                    strokewidth = (decimal)(style.Size2 / 100f)
                };
                lines.Add(line2);
            }

            if (style.Size1 > 0)
            {
                var line1 = new renderthemeRuleLine
                {
                    stroke = ColorToXml(style.Color1),
                    strokewidth = (decimal)(style.Size1 / 100f)
                };
                lines.Add(line1);
            }

            // The path text that labels the track by name is added only when HelperX.IsFlagNotSet
            // reports flag 2 as not set in Flagstyle.
            if (HelperX.IsFlagNotSet(style.Flagstyle, 2))
            {
                
                text = new renderthemeRulePathText
                {
                    k = "name",
                    fontsize = 14,
                    fill = "#070707",
                    stroke = "#FFFFFF",
                    strokewidth = 2,
                };
            }

            var tmp = new renderthemeRule
            {
                e = "way",
                k = "qvtrack",
                v = mark.Name,
                line = lines.Count > 0  ? lines.ToArray() : null,
                pathText = text
            };

            // create rule
            _rules.Add(tmp);

            //
            // step 2, create items in stylesag
            //
            var tag = new StyleTags
            {
                Id = ++_styleId,
                Tags = tmp.k + "=" + tmp.v
            };
            _styleTags.Add(tag);

            return tag;
        }

        [DebuggerStepThrough]
        public void AddRenderTheme(RenderTheme theme)
        {
            var qstr = "";
            object[] qargs =
                null;

            if (GetRenderTheme(theme.Name, false) == null)
            {
                qstr = "INSERT INTO RenderThemes VALUES (?,?,?)";
                qargs = new object[] { theme.Name, theme.Icons, theme.Xml };
            }
            else
            {
                qstr = "UPDATE RenderThemes SET Icons=?, Xml=? WHERE Name=?";
                qargs = new object[] { theme.Icons, theme.Xml, theme.Name };
            }
            _connection.Execute(qstr, qargs);
        }

        [DebuggerStepThrough]
        public string GetFilenameForEditingRenderTheme(string renderthemenmame)
        {
            var ext = Path.GetExtension(_connection.DatabasePath);
            return _connection.DatabasePath.Replace(ext, "__" + renderthemenmame + ".xml");
        }

        [DebuggerStepThrough]
        public void ExportRenderTheme(Stream writestream, string renderthemenmame)
        {
            var rt = GetRenderTheme(renderthemenmame, false);
            if (rt != null)
            {
                HelperX.CopyStringStream(rt.Xml, writestream);
            }
        }

        [DebuggerStepThrough]
        public void ImportRenderTheme(Stream readstream, string renderthemenmame)
        {
            var theme = GetRenderTheme(renderthemenmame, false);
            if (theme != null)
            {
                theme.Xml = HelperX.CopyStringStream(readstream);
                AddRenderTheme(theme);
            }
        }

        [DebuggerStepThrough]
        public List<RenderTheme> GetAllRenderThemes()
        {
            var cmd = "SELECT * FROM  RenderThemes";
            return _connection.QueryVec<RenderTheme>(cmd).ToList();
        }

        [DebuggerStepThrough]
        public List<string> GetAllRenderThemeNames()
        {
            var cmd = "SELECT Name FROM  RenderThemes";
            var rts = _connection.QueryVec<RenderTheme>(cmd);
            var lst = new List<string>();
            foreach (var rt in rts) lst.Add(rt.Name);
            return lst;
        }

        [DebuggerStepThrough]
        public RenderTheme GetRenderTheme(string renderthemenmame, bool default_if_null)
        {
            var themes = GetAllRenderThemes();
            if (string.IsNullOrEmpty(renderthemenmame))
            {
                return themes.FirstOrDefault();
            }
            else
            {
                foreach (var t in themes)
                {
                    if (t.Name == renderthemenmame) return t;
                }
            }
            if (!default_if_null) return null;
            return themes.FirstOrDefault();
        }

        [DebuggerStepThrough]
        private RenderThemeEx GetRenderThemeEx()
        {
            return new RenderThemeEx(GetAllStyles());
        }

        /// <summary>
        /// Built on first access from all styles and the first stored render theme, then cached.
        /// Themes stored later are not picked up by this instance.
        /// </summary>
        RenderThemeEx _rt;
        RenderThemeEx RenderThemeForPois
        {
            get
            {
                if (_rt == null)
                {
                    _rt = GetRenderThemeEx();
                    var rt = GetAllRenderThemes().FirstOrDefault();
                    _rt.SetRenderTheme(rt);
                }
                return _rt;
            }
        }

        /// <summary>
        /// Each key that appears as a substring of search.Key adds results: pois by name, pois by
        /// info, lines by label, and pois by style filter. The pois_info and key_value parts skip
        /// ids already in the results. Each part stops once the result count reaches MaxResults.
        /// Every result's source is then set to @ plus the map name.
        /// </summary>
        public async Task<Portal.SearchResults> Search(Portal.SearchJob search)
        {
            var results = new Portal.SearchResults();
            bool needsentiredatabase = search.Center == null || (search.Radius_meter == 0);

            LocationArea area = null;
            // An area is used only when there is a center and a positive radius; otherwise the
            // whole database is searched.
            if (search.Center != null && search.Radius_meter > 0)
            {
                area = new LocationArea(search.Center, search.Radius_meter);
            }

            if (search.Key.Contains("pois_name"))
            {
                var pois = await GetPoisByLabelAsync(search.Phrase, area);
                foreach (var p in pois)
                {
                    var wp = p.ToWP(GetUrlItem(p), RenderThemeForPois);
                    results.Marks.Add(new DbDef.WaypointEx(wp) { ID = p.Id });
                    if (results.Marks.Count >= search.MaxResults) break;
                }
            }
            if (search.Key.Contains("pois_info"))
            {
                var pois = await GetPoisByInfoAsync(search.Phrase, area);

                foreach (var p in pois)
                {
                    if (results.Marks.Find(m => m.ID == p.Id) == null)
                    {
                        var wp = p.ToWP(GetUrlItem(p), RenderThemeForPois);
                        results.Marks.Add(new DbDef.WaypointEx(wp) { ID = p.Id });
                        if (results.Marks.Count >= search.MaxResults) break;
                    }
                }
            }
            if (search.Key.Contains("ways"))
            {
                var lines = await GetLinesByLabelAsync(search.Phrase, area);
                foreach (var l in lines)
                {
                    // Lines are turned into waypoints together with their style's tag text, or an
                    // empty string when the style is missing.
                    var wp = l.ToWP(GetStyle(l.StyleId)?.Tags ?? string.Empty, GetUrlItem(l));
                    results.Marks.Add(new DbDef.WaypointEx(wp) { ID = l.Id });
                    if (results.Marks.Count >= search.MaxResults) break;
                }
            }
            if (search.Key.Contains("key_value"))
            {

                // The phrase selects the style ids, and search.Where is used as the label
                // condition.
                HashSet<int> filter = Pois.GetStylePoiFilter(search.Phrase, this);

                var pois = GetPoisByStyleId(filter, search.Where, area);

                foreach (var p in pois)
                {
                    if (results.Marks.Find(m => m.ID == p.Id) == null)
                    {
                        var wp = p.ToWP(GetUrlItem(p), RenderThemeForPois);
                        results.Marks.Add(new DbDef.WaypointEx(wp) { ID = p.Id });
                        if (results.Marks.Count >= search.MaxResults) break;
                    }
                }
            }


            foreach (var mark in results.Marks)
            {
                // append source with @MapName as category to mark source
                mark.Mark.Source = "@" + Map.Name;
            }

            results.Tag = search.Tag;
            return results;
        }

        /// <summary>
        /// Returns a new empty list on each get: this portal offers no categories.
        /// </summary>
        public List<Portal.Category> Categories
        {
            get
            {
                return new List<Portal.Category>();
            }
        }

        public string Description => "Search offline in my qmvs";

        public Pois.CurrentlyVisiblePois CurrentPoiFilter { get; set; }
    }
}
