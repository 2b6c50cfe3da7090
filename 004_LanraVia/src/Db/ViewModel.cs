/*
 * Wraps one SQLite database of waypoints, tracks, routes, maps, tiles, POIs and projects behind a
 * bindable object that forwards almost every call to a DataModel built on the connection. The full
 * constructor checks the stored version, creates the needed tables on a new database, works out
 * which datatypes it holds and prepares the selection dictionaries. Whichtables, a bit set of
 * datatypes, gates most reads, so a type whose bit is missing yields empty results rather than a
 * query. Deletes of parents remove their child points first, and summaries are cleared on change
 * and rebuilt on the next GetSummary call. A cached online track is reused across calls until it
 * is deleted, dropped or replaced on a new day.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using LanraVia._Db;
using LanraVia.Geo;
using static LanraVia.Geo.Units;
using LanraVia.Db;
using LanraVia;
using LanraVia.Localization;

namespace LanraVia.Db
{
/// <summary>
/// Datamodel being null marks an object that failed the version check or was disposed; IsReadOnly
/// and IsDisposed both report true in that state.
/// </summary>
public  class ViewModel : INotifyPropertyChanged, IDisposable
    {
        string? _displayName;
        string _displayInfo;
        public DefaultDbs.DbType DbType { get; set; }

        public bool IsTemp { get; set; } 
        public bool IsStandardDb { get; set; } 
        /// <summary>
        /// Null-safe test on the database file extension; a null view model simply gives false.
        /// </summary>
        public static bool IsCyterix(ViewModel? viemodel) => viemodel!=null && viemodel.Path.EndsWithCaseInvariant(".cyterix"); 

        /// <summary>
        /// Set only by the full constructor when the version check fails, together with
        /// CantUseReason; GetCategories then returns empty lists instead of querying.
        /// </summary>
        public bool CantUse { get; set; }
        public string? CantUseReason { get; set; }
        public string? Name { get; set; }
        public string Path { get; set; }
        public string? DisplayName
        {
            get => _displayName;
            set
            {
                // Raises PropertyChanged only on a real change, so bindings are not refreshed when
                // the same value is assigned again.
                if (value != _displayName)
                {
                    _displayName = value;
                    NotifyPropertyChanged("DisplayName");
                }
            }
        }
        public string DisplayInfo
        {
            get => _displayInfo;
            set
            {
                // Same guard as DisplayName: equal strings raise no event.
                if (value != _displayInfo)
                {
                    _displayInfo = value;
                    NotifyPropertyChanged("DisplayInfo");
                }
            }
        }

        DataModel? Datamodel;
        /// <summary>
        /// Bit set of datatypes, combined with the | operator; 0 means nothing is known yet, and
        /// the Has properties read single bits from it.
        /// </summary>
        EnumsConsts.eDatatypes Whichtables;
        /// <summary>
        /// Per-datatype selected ids; only the full constructor fills them, through InitSelected,
        /// so the connection-only constructor leaves both null.
        /// </summary>
        Dictionary<EnumsConsts.eDatatypes, int>? SelectedCategorieId;
        Dictionary<EnumsConsts.eDatatypes, int>? SelectedMarkId;

        /// <summary>
        /// Cache behind GetOnlineTrack, cleared by NeedNewOnlineTrack and DeleteOnlineTrack so the
        /// next request looks the track up again.
        /// </summary>
        Track? _currentonlinetrack;
		
        public ViewModel(SQLite.SQLiteConnectionEx conn, String? path, string? name, EnumsConsts.eDatatypes whichtables)
        {
            // check if old structure -> try to upgrade
            // check if newer db type -> cant use

            bool new_db;
            string? errmsg;
            // A failed check returns before Name, Path and Datamodel are set, so the object stays
            // unusable and reports CantUse with the message from the check.
            if (!QvmdbVersion.CheckVersion(conn, out new_db, out errmsg))
            {
                CantUse = true;
                CantUseReason = errmsg;
                return;
            }

            Name = name;
            Path = path;

            Datamodel = new DataModel(conn);

            // On a new database the version is written and the Categorie table is created first,
            // because GetCategories below and CreateTables both read categories.
            if (new_db)
            {
                QvmdbVersion.WriteVersion(Datamodel._conn);
                Datamodel.CreateTable<Categorie>();
            }
            Whichtables = whichtables;
            // A caller passing 0 gets every datatype that has a categorie: e.g. categories of
            // Track and Waypoint give Whichtables = Track | Waypoint.
            if (Whichtables == 0)
            {
                // add all what exits
                var cats = GetCategories(false);
                foreach (var c in cats)
                {
                    Whichtables |= c.Datatype;
                }
            }
            // Must run before any Get/SetSelected call, which index the dictionaries it creates.
            InitSelected();

            // Tables are created only once, for a database that had no version yet; existing
            // databases keep their tables as they are.
            if (new_db)
                CreateTables();

            // When the DataModel asks for it, the connection is closed right after setup.
            if (Datamodel.AutoClose)
                Close();
        }
        /// <summary>
        /// Lighter constructor: no version check, no table creation and no selection dictionaries,
        /// and Whichtables stays 0, so every Has property is false.
        /// </summary>
        public ViewModel(SQLite.SQLiteConnectionEx conn)
        {
            Datamodel = new DataModel(conn);
            Path = conn.DatabasePath;
        }

        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Swaps the connection for another file, closing the old one first; e.g. "/data/trip.db"
        /// gives Name "trip". Whichtables and the selections are kept, and no version check is
        /// made.
        /// </summary>
        public void ReOpen(string path, bool open_readonly)
        {
            Close();
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
            Path = path;
            var conn = new SQLite.SQLiteConnectionEx(path, open_readonly);
            Datamodel = new DataModel(conn);
            if (Datamodel.AutoClose) Close();
        }
        public SQLite.SQLiteConnectionEx GetConenction()
        {
            return Datamodel._conn;
        }
        public override bool Equals(object obj)
        {
            // Two view models count as equal when their Name values match, whatever their paths or
            // connections.
            return Name == (obj as ViewModel)?.Name;
        }

        public bool IsSameViewmodel => Datamodel.IsReadOnly;
        /// <summary>
        /// A null Datamodel counts as read-only, so code checking this before writing skips
        /// disposed or unusable databases.
        /// </summary>
        public bool IsReadOnly => Datamodel == null || Datamodel.IsReadOnly;

        public void Close()
        {
            if (Datamodel != null)
                Datamodel.Close();
        }
        public void Dispose()
        {
            Close();
            // Clearing the reference is what makes IsDisposed true; later calls that reach
            // Datamodel need a fresh object or ReOpen.
            Datamodel = null;// no dispose needed: ok
        }
        public bool IsDisposed => Datamodel == null;

        public int Vacuum() => Datamodel.Vacuum();
        #region Tables
        /// <summary>
        /// Runs once from the constructor for a new database: for each datatype in Whichtables it
        /// makes sure a default categorie exists and creates that type's tables.
        /// </summary>
        void CreateTables()
        {
            // after create db, create the tables once

            bool datatypes_have_already_been_added = true;
            // Still 0 here means the constructor found no categories; the list is read again, and
            // since the flag is cleared below, no default categories are created in this case.
            if (Whichtables == 0)
            {
                // add all what exists
                var cats = GetCategories(false);
                foreach (var c in cats)
                {
                    Whichtables |= c.Datatype;
                }
                datatypes_have_already_been_added = false;
            }

            if (HasWps)
            {
                // Passing null as name makes GetOrCreateCategorieId use
                // DbHelper.CategorieDefaultName for the datatype.
                if (datatypes_have_already_been_added) GetOrCreateCategorieId(null, EnumsConsts.eDatatypes.Waypoint);
                Datamodel.CreateTable<Waypoint>();
                // Only the database whose Name equals AppResources.DbMyData receives
                // DebugFillSomeTestData for each created type.
                if (Name == AppResources.DbMyData)
                {
                    Datamodel.DebugFillSomeTestData(EnumsConsts.eDatatypes.Waypoint);
                }
            }
            if (HasTracks)
            {
                if (datatypes_have_already_been_added) GetOrCreateCategorieId(null, EnumsConsts.eDatatypes.Track);
                // Tracks need both the parent table and the point table, since points are stored
                // separately and linked by IdParent.
                Datamodel.CreateTable<Track>();
                Datamodel.CreateTable<Trackpoint>();
                if (Name == AppResources.DbMyData)
                {
                    Datamodel.DebugFillSomeTestData(EnumsConsts.eDatatypes.Track);
                }
            }
            if (HasRoutes)
            {
                if (datatypes_have_already_been_added) GetOrCreateCategorieId(null, EnumsConsts.eDatatypes.Route);
                Datamodel.CreateTable<Route>();
                Datamodel.CreateTable<RouteWaypoint>();
                if (Name == AppResources.DbMyData)
                {
                    Datamodel.DebugFillSomeTestData(EnumsConsts.eDatatypes.Route);
                }
            }
            if (HasMaps)
            {
                if (datatypes_have_already_been_added) GetOrCreateCategorieId(null, EnumsConsts.eDatatypes.Map);
                Datamodel.CreateTable<MapItem>();
                // Sample maps are added to the new map table only when
                // PlatformDependant.IsLanraVia is false.
                if (!PlatformDependant.IsLanraVia)
                    SampleMaps.AddSampleMaps(this);
            }
            // The tile table gets no categorie, unlike the other types.
            if (HasMapTiles)
            {
                Datamodel.CreateTable<MapTile>();
            }
            if (Has(EnumsConsts.eDatatypes.Poi))
            {
                // GetOrCreateCategorieId turns Poi into Waypoint, so this "Pois" categorie is
                // stored as a Waypoint categorie while the POIs themselves go to the PoiMark
                // table.
                GetOrCreateCategorieId("Pois", EnumsConsts.eDatatypes.Poi);
                Datamodel.CreateTable<PoiMark>();
            }
        }
        /// <summary>
        /// Each Has property tests one datatype bit of Whichtables through HelperX.IsFlagSet; the
        /// read methods below use them to skip absent tables.
        /// </summary>
        public bool HasWps => HelperX.IsFlagSet((int)Whichtables, (int)EnumsConsts.eDatatypes.Waypoint);
        public bool HasMaps => HelperX.IsFlagSet((int)Whichtables, (int)EnumsConsts.eDatatypes.Map);
        public bool HasMapTiles => HelperX.IsFlagSet((int)Whichtables, (int)EnumsConsts.eDatatypes.MapTile);
        public bool HasTracks => HelperX.IsFlagSet((int)Whichtables, (int)EnumsConsts.eDatatypes.Track);
        public bool HasRoutes => HelperX.IsFlagSet((int)Whichtables, (int)EnumsConsts.eDatatypes.Route);
        public bool Has(EnumsConsts.eDatatypes datatype) => HelperX.IsFlagSet((int)Whichtables, (int)datatype);

        #endregion
        public FileObject GetDbFileobject() =>
            new FileObject() { Name = Name, Path = Path };

        #region save
        public int SaveMapTile(int z, int x, int y, Byte[] image)
        {
            var tile = new MapTile { Z = z, X = x, Y = y, Tile = image };
            return Datamodel.SaveMapTile(tile);
        }
        /// <summary>
        /// Maps an area to tile keys: pixel areas use West and North as X and Y; WGS84 areas are
        /// scaled by 100000 and truncated, e.g. West 8.54321, North 47.37 give X 854321, Y 4737000.
        /// </summary>
        public int SaveMapTile(LanraVia.Geo.LocationArea area, Byte[] image)
        {
            MapTile tile = null;
            if (area.Unit == LanraVia.Geo.Units.eUnits.CoordinatePixel)
            {
                tile = new MapTile { Z = area.Level, X = (int)area.West, Y = (int)area.North, Tile = image };
            }
            else if (area.Unit == LanraVia.Geo.Units.eUnits.CoordinateWgs84)
            {
                tile = new MapTile
                {
                    Z = area.Level,
                    X = (int)(area.West * 100000),
                    Y = (int)(area.North * 100000),
                    Tile = image
                };
            }
            // An area in any other unit leaves tile null and hands that to Datamodel.SaveMapTile.
            return Datamodel.SaveMapTile(tile);
        }
        public int SaveMapTile(MapTile tile)
        {
            return Datamodel.SaveMapTile(tile);
        }
        public int SaveWaypoint(Waypoint item) => Datamodel.SaveItem<Waypoint>(item);
        public int SaveProject(Project item) => Datamodel.SaveItem<Project>(item);
        public int SaveTrack(Track item) => Datamodel.SaveItem<Track>(item);
        public int SaveRoute(Route item) => Datamodel.SaveItem<Route>(item);
        public int SaveMap(MapItem item) => Datamodel.SaveItem<MapItem>(item);
        public int SaveCategorie(Categorie item) => Datamodel.SaveItem<Categorie>(item);
        public int SaveProjParams(ProjParams item) => Datamodel.SaveItem<ProjParams>(item);
        /// <summary>
        /// Dispatches on the runtime type; the point types come first so Trackpoint and
        /// RouteWaypoint reach SavePoint even if a later is-test would also match them. Unknown
        /// types save nothing and return 0.
        /// </summary>
        public int SaveMark(IMark mark)
        {
            if (mark is Trackpoint || mark is RouteWaypoint)
                return SavePoint((IMarkPoint)mark);
            else if (mark is Waypoint)
                return SaveWaypoint((Waypoint)mark);
            else if (mark is Route)
                return SaveRoute((Route)mark);
            else if (mark is Track)
                return SaveTrack((Track)mark);
            else if (mark is MapItem)
                return SaveMap((MapItem)mark);
            else if (mark is Categorie)
                return SaveCategorie((Categorie)mark);
            else if (mark is Project)
                return SaveProject((Project)mark);
            else
                return 0;
        }

        #region tile cache of web server
        /// <summary>
        /// POIs are cached per tile key; category 0 and an empty sort are passed, with the key
        /// bound as a parameter rather than pasted into the SQL.
        /// </summary>
        public IEnumerable<PoiMark> GetPoiMarks(string tilekey) =>
            Datamodel.GetItems<PoiMark>(0, "", "TileKey=?", new object[] { tilekey });

        /// <summary>
        /// The sequence is materialized with ToList before saving, so a lazy source is enumerated
        /// exactly once.
        /// </summary>
        public int SavePoiMarks(IEnumerable<PoiMark> pois) =>
                    Datamodel.SaveItems<PoiMark>(pois.ToList());
        #endregion

        #endregion
        #region Find
        public MapTile GetMapTile(int z, int x, int y) => Datamodel.GetMapTile(z, x, y);
        /// <summary>
        /// Uses the same key mapping as SaveMapTile(area), so a tile saved by area is found again
        /// by the same area; other units return null.
        /// </summary>
        public MapTile GetMapTile(LanraVia.Geo.LocationArea area)
        {
            if (area.Unit == LanraVia.Geo.Units.eUnits.CoordinatePixel)
            {
                return GetMapTile(area.Level, (int)area.West, (int)area.North);
            }
            else if (area.Unit == LanraVia.Geo.Units.eUnits.CoordinateWgs84)
            {
                return GetMapTile(area.Level, (int)(area.West * 100000), (int)(area.North * 100000));
            }
            return null;
        }
        public LocationArea GetArea(IMark mark)
        {
            // Switches on the exact runtime type name, so any type not listed, including
            // subclasses with other names, gives null.
            switch (mark.GetType().Name)
            {
                case "Waypoint":
                    {
                        // A single waypoint's area starts empty and is joined with its one
                        // coordinate.
                        var area1 = new LocationArea();
                        area1.Join(((Waypoint)mark).Coordinate);
                        return area1;
                    }
                case "MapItem": return ((MapItem)mark).Area(0);
                // For tracks and routes the area is computed by the DataModel from the child
                // points whose parent is this mark.
                case "Track": return Datamodel.GetArea<Trackpoint>(mark.Id);
                case "Route": return Datamodel.GetArea<RouteWaypoint>(mark.Id);
                default: return null;
            }
        }
        /// <summary>
        /// Returns the first mark of the given datatype with this name, optionally limited to one
        /// categorie; idcat 0 means any categorie.
        /// </summary>
        public IMark FindFirstMark(string name, EnumsConsts.eDatatypes datatype, int idcat = 0)
        {
            // this does not find Pois because they are avail too many times
            try
            {
                object[] parms;
                string where;
                // Name and idcat are bound as parameters; the bracketed column names keep the same
                // where clause valid for every table tried below.
                if (idcat == 0)
                {
                    parms = new object[] { name };
                    where = $" [name]=? ";
                }
                else
                {
                    parms = new object[] { name, idcat };
                    where = $" [name]=? and [idcat]=? ";
                }
                // A datatype whose table bit is unset is not queried, so it yields null without
                // touching the database.
                if (datatype == EnumsConsts.eDatatypes.Track)
                {
                    if (HasTracks)
                    {
                        var res = Datamodel.GetItems<Track>(0, null, where, parms).FirstOrDefault();
                        if (res != null) 
                            return res;
                    }
                }
                else if (datatype == EnumsConsts.eDatatypes.Route)
                {
                    if (HasRoutes)
                    {
                        var res = Datamodel.GetItems<Route>(0, null, where, parms).FirstOrDefault();
                        if (res != null) 
                            return res;
                    }
                }
                else if (datatype == EnumsConsts.eDatatypes.Waypoint)
                {
                    if (HasWps)
                    {
                        var res = Datamodel.GetItems<Waypoint>(0, null,  where, parms).FirstOrDefault();
                        if (res != null) return res;
                    }
                }
                else if (datatype == EnumsConsts.eDatatypes.Map)
                {
                    if (HasMaps)
                    {
                        var res = Datamodel.GetItems<MapItem>(0, null, where, parms).FirstOrDefault();
                        if (res != null) return res;
                    }
                }
                else if (datatype == EnumsConsts.eDatatypes.Categorie)
                {
                    // Categories are looked up by name only; idcat and the where clause built
                    // above are not used here.
                    var res = Datamodel.GetItems<Categorie>(name).FirstOrDefault();
                    if (res != null) return res;
                }
            }
            catch (Exception) { }
            return null;
        }
        public List<Meta> GetAllMetas()
        {
            // Reads the whole Meta table through the raw connection, bypassing the DataModel
            // helpers.
            var res = Datamodel._conn.QuerySimple<Meta>("select * from Meta").ToList();
            return res;
        }
        public TableQuery<T> Table<T>() where T : new()
        {
            return Datamodel.Table<T>();
        }
        /// <summary>
        /// The four typed getters return an empty sequence when the type's bit is missing from
        /// Whichtables, so callers need no table-exists check.
        /// </summary>
        public IEnumerable<Waypoint> GetWaypoints(int catid, string sort = null, string where = null)
        {
            if (HasWps)
                return Datamodel.GetItems<Waypoint>(catid, sort, where);
            else
                return Enumerable.Empty<Waypoint>();
        }
        public IEnumerable<Track> GetTracks(int catid, string sort = null, string where = null)
        {
            if (HasTracks)
                return Datamodel.GetItems<Track>(catid, sort, where);
            else
                return Enumerable.Empty<Track>();
        }
        public IEnumerable<Route> GetRoutes(int catid, string sort = null, string where = null)
        {
            if (HasRoutes)
                return Datamodel.GetItems<Route>(catid, sort, where);
            else
                return Enumerable.Empty<Route>();
        }
        public IEnumerable<MapItem> GetMaps(int catid, string sort = null, string where = null)
        {
            if (HasMaps)
                return Datamodel.GetItems<MapItem>(catid, sort, where);
            else
                return Enumerable.Empty<MapItem>();
        }
        /// <summary>
        /// Categories are gated by CantUse instead of a datatype bit, since every usable database
        /// has a Categorie table.
        /// </summary>
        public IEnumerable<Categorie> GetCategories(int catid, string sort = null, string where = null)
        {
            if (!CantUse)
                return Datamodel.GetItems<Categorie>(catid, sort, where);
            else
                return Enumerable.Empty<Categorie>();
        }
        /// <summary>
        /// Ungated generic read: any exception from the DataModel call becomes an empty sequence.
        /// </summary>
        public IEnumerable<T> GetMarks<T>(int catid, string sort = null, string where = null) where T : IMark, new()
        {
            try
            {
                return Datamodel.GetItems<T>(catid, sort, where);
            }
            catch (Exception)
            {
                return Enumerable.Empty<T>();
            }
        }
        public IEnumerable<T> GetPointsInArea<T>(LocationArea area) where T : IMarkPoint, new()
        {
            try
            {
                return Datamodel.GetPointsInArea<T>(area);
            }
            catch (Exception)
            {
                return Enumerable.Empty<T>();
            }
        }
        /// <summary>
        /// Builds a where fragment from the distinct parent ids of points inside the area, e.g.
        /// points of parents 3, 3 and 7 give "(+Id IN (3,7))"; no points gives null, so callers can
        /// tell "no filter" from "no match".
        /// </summary>
        public string? GetParentsIdInArea<T>(LocationArea area) where T : IMarkPoint, new()
        {
            // stay with ints -> easier to convert to db string
            var ids = GetPointsInArea<T>(area).Select(p => p.IdParent).Distinct().ToList();
            if (ids.Count > 0)
                return $"(+Id IN ({string.Join(",", ids)}))";
            return null;
        }
        public IEnumerable<Waypoint> SharedWaypoints()
        {
            // Passes the flag value 2 to GetItemsFlag unchanged.
            if (HasWps)
                return Datamodel.GetItemsFlag<Waypoint>(2);
            else
                return Enumerable.Empty<Waypoint>();
        }

        public IEnumerable<Waypoint> VisibleWaypoints()
        {
            if (HasWps)
                return Datamodel.GetVisibleItems<Waypoint>();
            else
                return Enumerable.Empty<Waypoint>();
        }
        public IEnumerable<Track> VisibleTracks()
        {
            if (HasTracks)
                return Datamodel.GetVisibleItems<Track>();
            else
                return Enumerable.Empty<Track>();
        }
        public IEnumerable<Route> VisibleRoutes()
        {
            if (HasRoutes)
                return Datamodel.GetVisibleItems<Route>();
            else
                return Enumerable.Empty<Route>();
        }
        public IEnumerable<MapItem> VisibleMaps()
        {
            if (HasMaps)
                return Datamodel.GetVisibleItems<MapItem>();
            else
                return Enumerable.Empty<MapItem>();
        }
        /// <summary>
        /// MainMaps and Overlays split the maps by layer: layer 0 versus every other layer, so each
        /// map lands in exactly one of them.
        /// </summary>
        public IEnumerable<MapItem> MainMaps()
        {
            if (HasMaps)
                return Datamodel.GetItemsOnLayer<MapItem>(0);
            else
                return Enumerable.Empty<MapItem>();
        }
        public IEnumerable<MapItem> Overlays()
        {
            if (HasMaps)
                return Datamodel.GetItemsNotOnLayer<MapItem>(0);
            else
                return Enumerable.Empty<MapItem>();
        }

        public Waypoint GetWaypoint(int id) => Datamodel.GetItem<Waypoint>(id);
        public RouteWaypoint GetRouteWaypoint(int id) => Datamodel.GetItem<RouteWaypoint>(id);
        public Track GetTrack(int id) => Datamodel.GetItem<Track>(id);
        public Route GetRoute(int id) => Datamodel.GetItem<Route>(id);
        public MapItem GetMap(int id) => Datamodel.GetItem<MapItem>(id);
        public Categorie GetCategorie(int id) => Datamodel.GetItem<Categorie>(id);
        /// <summary>
        /// Converts the datatype to a CLR type through DbHelper and reuses the type-based dispatch
        /// below.
        /// </summary>
        public IMark GetMark(int id, EnumsConsts.eDatatypes datatype)
        {
            var tp = DbHelper.DatatypesToType(datatype);
            return GetMark(id, tp);
        }
        public IMark GetMark(int id, Type tp)
        {
            // Trackpoint goes through GetPoint rather than GetItem; types not listed return null.
            if (tp == typeof(Waypoint))
                return GetWaypoint(id);
            else if (tp == typeof(Route))
                return GetRoute(id);
            else if (tp == typeof(RouteWaypoint))
                return GetRouteWaypoint(id);
            else if (tp == typeof(Trackpoint))
                return Datamodel.GetPoint<Trackpoint>(id);
            else if (tp == typeof(Track))
                return GetTrack(id);
            else if (tp == typeof(MapItem))
                return GetMap(id);
            else if (tp == typeof(Categorie))
                return GetCategorie(id);
            else
                return null;
        }
        #endregion
        #region get infos
        /// <summary>
        /// The counts are not gated by the Has properties, so they go straight to the DataModel
        /// even for types whose bit is unset.
        /// </summary>
        public int CountMaps => Datamodel.ItemCount<MapItem>();
        public int CountWaypoints => Datamodel.ItemCount<Waypoint>();
        public int CountPois => Datamodel.ItemCount<PoiMark>();
        public int CountTracks => Datamodel.ItemCount<Track>();
        public int CountRoutes => Datamodel.ItemCount<Route>();
        public int CountProjects => Datamodel.ItemCount<Project>();
        public int CountTiles => Datamodel.TileCount();
        #endregion
        #region Set visible
        public void SetAllMapsVisible(bool visible)
            => Datamodel.SetAllVisible<MapItem>(visible);
        /// <summary>
        /// Covers waypoints, tracks and routes; maps have their own SetAllMapsVisible.
        /// </summary>
        public void SetAllMarksVisible(bool visible)
        {
            Datamodel.SetAllVisible<Waypoint>(visible);
            Datamodel.SetAllVisible<Track>(visible);
            Datamodel.SetAllVisible<Route>(visible);
        }
        #endregion

        #region delete
        /// <summary>
        /// Type-based dispatch; Categorie is not handled here and returns 0, which is why
        /// DeleteItemKeepId routes categories to DeleteCategorie itself.
        /// </summary>
        internal int DeleteItem(int id, Type tp, DeleteMode deletemode)
        {
            if (tp == typeof(Waypoint))
                return DeleteWaypoint(id, deletemode);
            else if (tp == typeof(Route))
                return DeleteRoute(id, deletemode);
            else if (tp == typeof(Track))
                return DeleteTrack(id, deletemode);
            else if (tp == typeof(MapItem))
                return DeleteMap(id, deletemode);
            else if (tp == typeof(Trackpoint))
                return DeleteTrackpoint(id, deletemode);
            else if (tp == typeof(RouteWaypoint))
                return DeleteRouteWaypoint(id, deletemode);
            else if (tp == typeof(Project))
                return DeleteProject(id, deletemode);
            else if (tp == typeof(ProjectItem))
                return DeleteProjectItem(id, deletemode);
            else
                return 0;
        }
        public int DeleteAllTiles() => Datamodel.DeleteAllTiles();
        public int DeleteItem(IMark mark, DeleteMode deletemode)
        {
            // A non-zero result resets the in-memory Id to 0, so the object no longer points at
            // the removed row.
            var res = DeleteItem(mark.Id, mark.GetType(), deletemode);
            if (res != 0)
                mark.Id = 0;
            return res;
        }
        /// <summary>
        /// Unlike DeleteItem(IMark), the mark keeps its Id, so RestoreItem can use it afterwards.
        /// </summary>
        public int DeleteItemKeepId(IMark mark, DeleteMode deletemode)
        {
            if (mark is Categorie)
            {
                return DeleteCategorie(mark as Categorie, deletemode);
            }
            return DeleteItem(mark.Id, mark.GetType(), deletemode);
        }
        /// <summary>
        /// Datatype-based twin of the type dispatch; DeleteCategorie uses it for each record of a
        /// categorie.
        /// </summary>
        public int DeleteItem(int id, EnumsConsts.eDatatypes datatype, DeleteMode deletemode)
        {
            if (datatype == EnumsConsts.eDatatypes.Waypoint)
                return DeleteWaypoint(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.Map)
                return DeleteMap(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.Track)
                return DeleteTrack(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.Trackpoint)
                return DeleteTrackpoint(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.Route)
                return DeleteRoute(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.RouteWP)
                return DeleteRouteWaypoint(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.Project)
                return DeleteProject(id, deletemode);
            else if (datatype == EnumsConsts.eDatatypes.ProjectItem)
                return DeleteProjectItem(id, deletemode);
            else
                return 0;
        }
        public int DeleteRouteWaypoint(int id, DeleteMode deletemode) =>
            Datamodel.DeletePoint<RouteWaypoint>(id, deletemode);
        public int DeleteRouteWaypoints(int idparent, DeleteMode deletemode) =>
            Datamodel.DeletePoints<RouteWaypoint>(idparent, deletemode);
        public int DeleteProjectItem(int id, DeleteMode deletemode) =>
            Datamodel.DeletePoint<ProjectItem>(id, deletemode);
        public int DeleteProjectItems(int idparent, DeleteMode deletemode) =>
            Datamodel.DeletePoints<ProjectItem>(idparent, deletemode);
        public int DeleteTrackpoint(int id, DeleteMode deletemode) =>
            Datamodel.DeletePoint<Trackpoint>(id, deletemode);
        public int DeleteTrackpoints(int idparent, DeleteMode deletemode) =>
            Datamodel.DeletePoints<Trackpoint>(idparent, deletemode);
        public int DeleteWaypoint(int id, DeleteMode deletemode) =>
            Datamodel.DeleteItem<Waypoint>(id, deletemode);
        /// <summary>
        /// Project, Route and Track follow one pattern: only in DeleteMode.Delete are the children
        /// removed first by parent id, then the parent row; the return value is the sum of both
        /// calls, and in other modes the child part stays 0.
        /// </summary>
        public int DeleteProject(int id, DeleteMode deletemode)
        {
            int i1 = 0, i2 = 0;
            if (deletemode == DeleteMode.Delete)
                i2 = DeleteProjectItems(id, deletemode);
            i1 = Datamodel.DeleteItem<Project>(id, deletemode);
            return i1 + i2;
        }
        public int DeleteRoute(int id, DeleteMode deletemode)
        {
            int i1 = 0, i2 = 0;
            if (deletemode == DeleteMode.Delete)
                i2 = DeleteRouteWaypoints(id, deletemode);
            i1 = Datamodel.DeleteItem<Route>(id, deletemode);
            return i1 + i2;
        }
        public int DeleteTrack(int id, DeleteMode deletemode)
        {
            int i1 = 0, i2 = 0;
            if (deletemode == DeleteMode.Delete)
                i2 = Datamodel.DeletePoints<Trackpoint>(id, deletemode);
            i1 = Datamodel.DeleteItem<Track>(id, deletemode);
            return i1 + i2;
        }
        public int DeleteMap(int id, DeleteMode deletemode) => Datamodel.DeleteItem<MapItem>(id, deletemode);

        /// <summary>
        /// Outside DeleteMode.Delete only the categorie row itself is handled and its records are
        /// left alone.
        /// </summary>
        public int DeleteCategorie(Categorie cat, DeleteMode deletemode)
        {
            if (deletemode == DeleteMode.Delete)
            {
                // we have a chance to make it fast, items have all the same type
                // instead of using deleteitem for all items, we delete the lot with a where clause
                if (cat.Datatype == EnumsConsts.eDatatypes.Map)
                    Datamodel.DeleteAllFromTable<MapItem>(cat.Id, deletemode);
                else if (cat.Datatype == EnumsConsts.eDatatypes.Waypoint)
                    Datamodel.DeleteAllFromTable<Waypoint>(cat.Id, deletemode);
                else
                {
                    // Other datatypes are removed one record at a time through DeleteItem, so
                    // routes, tracks and projects also lose their child points.
                    foreach (var mark in GetCategorieRecords(cat.Datatype, cat.Id))
                    {
                        DeleteItem(mark.Id, cat.Datatype, deletemode);
                    }
                }
            }
            return Datamodel.DeleteItem<Categorie>(cat.Id, deletemode);
        }
        #endregion

        public int RestoreItem(IMark mark)
        {
            var typname = mark.GetType().Name;  // must match talname!
            // Restore is keyed by the record id and the runtime type name.
            return Datamodel.RestoreItem(mark.Id, typname);
        }

        #region points
        public IMarkPoint GetPoint(int id, Type tp)
        {
            if (tp == typeof(Trackpoint))
                return Datamodel.GetPoint<Trackpoint>(id);
            else if (tp == typeof(RouteWaypoint))
                return Datamodel.GetPoint<RouteWaypoint>(id);
            else
                return null;
        }
        /// <summary>
        /// A point without a parent (IdParent 0) is rejected and returns 0; other types are also
        /// rejected with 0.
        /// </summary>
        public int SavePoint(IMarkPoint mark)
        {
            if (mark.IdParent == 0) return 0; // not allowed
            var tp = mark.GetType();
            if (tp == typeof(Trackpoint))
                return Datamodel.SavePointItem<Trackpoint>((Trackpoint)mark);
            else if (tp == typeof(RouteWaypoint))
                return Datamodel.SavePointItem<RouteWaypoint>((RouteWaypoint)mark);
            else if (tp == typeof(ProjectItem))
                return Datamodel.SavePointItem<ProjectItem>((ProjectItem)mark);
            else
                return 0;
        }
        /// <summary>
        /// Bulk add of points; unlike SavePoint it performs no IdParent or type check here.
        /// </summary>
        public int SavePointsAdd<T>(List<T> points)
        {
            return Datamodel.SavePoints<T>(points);
        }
        /// <summary>
        /// Next position for a new child point of a track or route; any other parent type gives 0.
        /// </summary>
        public int GetNewPos(IMark parent)
        {
            var tp = parent.GetType();
            if (tp == typeof(Track))
                return Datamodel.GetNewPos<Trackpoint>(parent.Id);
            else if (tp == typeof(Route))
                return Datamodel.GetNewPos<RouteWaypoint>(parent.Id);
            return 0;
        }
        /// <summary>
        /// Forwards to the DataModel's InsertAtPos for the parent's points; other parent types
        /// change nothing and, with a debugger attached, only break into it.
        /// </summary>
        public void InsertAtPos(IMark parent, int pos, int count)
        {
            var tp = parent.GetType();
            if (tp == typeof(Track))
                Datamodel.InsertAtPos<Trackpoint>(parent.Id, pos, count);
            else if (tp == typeof(Route))
                Datamodel.InsertAtPos<RouteWaypoint>(parent.Id, pos, count);
            else
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
            }
        }
        #endregion
        /// <summary>
        /// Clearing Summary is what makes the next GetSummary recompute it, since an empty summary
        /// triggers recalculation; unsaved marks (Id 0) are only changed in memory.
        /// </summary>
        public void NeedRecalcSummary(IMark mark)
        {
            if (!IsReadOnly)
            {
                mark.Summary = string.Empty;
                if (mark.Id != 0)
                    Datamodel.SaveItem<IMark>(mark);
            }
        }
        /// <summary>
        /// GetSummary may rewrite mark.Summary, so the old value is captured first; the result is
        /// true when recalculation changed the text.
        /// </summary>
        public bool UpdateSummary(IMark mark)
        {
            var old = mark.Summary;
            var neue = GetSummary(mark);
            return old != neue;
        }
        /// <summary>
        /// Computes statistics over the given segments, sets the summary from them and copies the
        /// figures onto the mark when it is an IStatistic.
        /// </summary>
        public void UpdateTrackStatistic(IMark mark, Segments points)
        {
            var pstat = new PointsStatistic(points);
            mark.Summary = pstat.Summary;
            pstat.CopyStatistics(mark as IStatistic);
        }
        /// <summary>
        /// Recalculates and stores the summary when it is missing or lacks " End"; tracks are
        /// recomputed from their points and saved, routes through RouteEx, other marks take their
        /// Info cut down by Ellipse to 40.
        /// </summary>
        public string? GetSummary(IMark mark)
        {
            if (mark.Id == 0 || IsReadOnly)  // temp created marks, models are not saved -> calculation would not work
                return mark.Summary;
            if (string.IsNullOrEmpty(mark.Summary) ||
            !mark.Summary.Contains(" End")) // force recalculation: track with dist up will not read new records 
            {
                if (mark is Track)
                {
                    var points = GetSegments(mark);
                    UpdateTrackStatistic(mark, points);
                    Datamodel.SaveItem<IMark>(mark);
                }
                else if (mark is Route)
                {
                    // The route path saves through RouteEx.Save; the fallback branch below sets
                    // Summary in memory only and does not save it.
                    var routex = new RouteEx((Route)mark, this);
                    routex.Calculate(null, false);
                    routex.Save(false);
                }
                else
                {
                    mark.Summary = mark.Info.Ellipse(40, true, true);
                }
            }
            return mark.Summary;
        }

        /// <summary>
        /// Counts child points for tracks and routes; any other mark type gives 0.
        /// </summary>
        public int GetPointsCount(IMark mark)
        {
            var tp = mark.GetType();
            if (tp == typeof(Track))
                return Datamodel.GetPointsCount<Trackpoint>(mark.Id);
            else if (tp == typeof(Route))
                return Datamodel.GetPointsCount<RouteWaypoint>(mark.Id);
            return 0;
        }
        public IEnumerable<Trackpoint> GetTrackPoints(IMark mark, string? sort = null, string? where = null)
        {
            return Datamodel.GetPoints<Trackpoint>(mark.Id, sort, where);
        }
        public IEnumerable<RouteWaypoint> GetRouteWaypoints(IMark mark, string? sort = null, string? where = null)
        {
            return Datamodel.GetPoints<RouteWaypoint>(mark.Id, sort, where);
        }
        public IEnumerable<ProjectItem> GetProjectItems(IMark mark, string? sort = null, string? where = null)
        {
            return Datamodel.GetPoints<ProjectItem>(mark.Id, sort, where);
        }
        /// <summary>
        /// Tracks turn their points straight into Segments; routes get one Segment per route
        /// waypoint, in the order GetRouteWaypoints returns them; other marks get an empty
        /// Segments.
        /// </summary>
        public Segments GetSegments(IMark mark)
        {
            if (mark is Track)
            {
                return new Segments(GetTrackPoints(mark));
            }
            else if (mark is Route)
            {
                Segments segs = new Segments();
                foreach (var wp in GetRouteWaypoints(mark))
                {
                    Segment seg = new Segment { RouteWP = wp };
                    segs.Add(seg);
                }
                return segs;
            }
            return new Segments();
        }
        #region categories
        // selected markid-> for the select object-refs:
        // - a specific TrackPoint or RouteWaypoint is used in the RoutePointsPage(Track)
        //   we have to be able to set the selectedroutewaypoint back to the selectedID 
        //   before we select the waypoints again in DataPage by index :-((
        void InitSelected()
        {
            // Only Waypoint, Track, Route and Map get initial entries of 0; other datatypes have
            // no key until a Set call adds one.
            SelectedCategorieId = new Dictionary<EnumsConsts.eDatatypes, int>();
            SelectedMarkId = new Dictionary<EnumsConsts.eDatatypes, int>();
            SelectedCategorieId.Add(EnumsConsts.eDatatypes.Waypoint, 0);
            SelectedCategorieId.Add(EnumsConsts.eDatatypes.Track, 0);
            SelectedCategorieId.Add(EnumsConsts.eDatatypes.Route, 0);
            SelectedCategorieId.Add(EnumsConsts.eDatatypes.Map, 0);

            SelectedMarkId.Add(EnumsConsts.eDatatypes.Waypoint, 0);
            SelectedMarkId.Add(EnumsConsts.eDatatypes.Track, 0);
            SelectedMarkId.Add(EnumsConsts.eDatatypes.Route, 0);
            SelectedMarkId.Add(EnumsConsts.eDatatypes.Map, 0);
        }
        public void SetSelectedCategorieId(EnumsConsts.eDatatypes datatype, int id)
        {
            // Remove then Add works whether or not the key was there, so any datatype can be
            // stored here, not only the four initial ones.
            SelectedCategorieId.Remove(datatype);
            SelectedCategorieId.Add(datatype, id);
        }
        public void SetSelectedMarkId(EnumsConsts.eDatatypes datatype, int id)
        {
            SelectedMarkId.Remove(datatype);
            SelectedMarkId.Add(datatype, id);
        }
        /// <summary>
        /// Indexes directly, so a datatype never set or initialized throws KeyNotFoundException
        /// instead of returning 0.
        /// </summary>
        public int GetSelectedMarkId(EnumsConsts.eDatatypes datatype) => SelectedMarkId[datatype];
        public int GetSelectedCategorieId(EnumsConsts.eDatatypes datatype) => SelectedCategorieId[datatype];
        /// <summary>
        /// Creates the tables for the categorie's datatype, adds its bit to Whichtables and saves
        /// the categorie, but only if no categorie with that Id exists yet; otherwise it returns 0
        /// and does nothing.
        /// </summary>
        public int CreateTable(Categorie cat)
        {
            // check if exists
            var exists = Datamodel.GetItem<Categorie>(cat.Id);
            if (exists == null)
            {
                switch (cat.Datatype)
                {
                    case EnumsConsts.eDatatypes.Waypoint:
                    // Poi shares the Waypoint table, matching GetOrCreateCategorie, which turns
                    // Poi into Waypoint.
                    case EnumsConsts.eDatatypes.Poi:
                        Datamodel.CreateTable<Waypoint>();
                        break;
                    case EnumsConsts.eDatatypes.ProjParams:
                        Datamodel.CreateTable<ProjParams>();
                        break;
                    case EnumsConsts.eDatatypes.Track:
                        Datamodel.CreateTable<Track>();
                        Datamodel.CreateTable<Trackpoint>();
                        break;
                    case EnumsConsts.eDatatypes.Route:
                        Datamodel.CreateTable<Route>();
                        Datamodel.CreateTable<RouteWaypoint>();
                        break;
                    case EnumsConsts.eDatatypes.Map:
                        Datamodel.CreateTable<MapItem>();
                        break;
                    case EnumsConsts.eDatatypes.Project:
                        Datamodel.CreateTable<Project>();
                        Datamodel.CreateTable<ProjectItem>();
                        break;
                    default:
                        break;
                }
                // The bit is added even for datatypes with no case above, so Has reports them
                // although no table was created.
                Whichtables = Whichtables | cat.Datatype;
                return SaveCategorie(cat);
            }
            return 0;
        }
        public void CreateTable<T>()
        {
            Datamodel.CreateTable<T>();
        }
        /// <summary>
        /// The first categorie of the datatype is the default for new items; 0 when that datatype
        /// has no categorie.
        /// </summary>
        public int NewItemCategorieId(EnumsConsts.eDatatypes datatype)
        {
            var first = Datamodel.GetCategories(datatype).FirstOrDefault();
            if (first != null)
                return first.Id;
            return 0;
        }
        public void SetDefaultCategorieIfNull(IMark mark)
        {
            // Only marks without a categorie (IdCat 0) are changed; the datatype is taken from the
            // mark through DbHelper.Datatype.
            if (mark.IdCat == 0)
            {
                var dtype = DbHelper.Datatype(mark);
                mark.IdCat = NewItemCategorieId(dtype);
            }
        }
        public IEnumerable<Categorie> GetCategories()
        {
            return Datamodel.GetItems<Categorie>();
        }
        public List<Categorie> GetCategories(EnumsConsts.eDatatypes datatype)
        {
            // A datatype absent from Whichtables gives an empty list and, unlike the branch below,
            // no default categorie is created.
            if (HelperX.IsFlagNotSet((int)Whichtables, (int)datatype)) return new List<Categorie>();

            var cats = Datamodel.GetCategories(datatype).ToList();
            // When none exist a default categorie is saved and the method calls itself once; the
            // second call finds it, so the recursion ends.
            if (cats == null || cats.Count == 0)
            {
                // add new one if non are available
                Datamodel.SaveItem(
                    new Categorie
                    {
                        Name = DbHelper.CategorieDefaultName(datatype),
                        Datatype = datatype
                    });
                return GetCategories(datatype); // return new list
            }

            foreach (var cat in cats)
            {
                // Each categorie's Summary is set to a text built from its record count.
                cat.Summary = DbHelper.CountRecords(datatype, GetCategorieRecordsCount(datatype, cat.Id));
            }
            return cats;
        }
        public List<string> GetCategoriesNames(EnumsConsts.eDatatypes datatype)
        {
            var names = new List<string>();
            // Names are lowercased, so callers comparing against this list should lowercase too.
            foreach (var cat in GetCategories(datatype))
                names.Add(cat.Name.ToLower());
            return names;
        }
        public IEnumerable<Categorie> GetCategories(bool computecounts)
        {
            if (CantUse)
                return new List<Categorie>();

            var cats = Datamodel.GetItems<Categorie>();
            // The list is materialized first so the CountRecords values are set on the same
            // objects that are returned.
            if (computecounts)
            {
                cats = cats.ToList();
                foreach (var cat in cats)
                {
                    cat.CountRecords = GetCategorieRecordsCount(cat.Datatype, cat.Id);
                }
            }
            return cats;
        }
        /// <summary>
        /// Datatypes without a case here, such as Poi or Categorie, give an empty sequence.
        /// </summary>
        public IEnumerable<IMark> GetCategorieRecords(EnumsConsts.eDatatypes datatype, int idcat, string? sort = null)
        {
            switch (datatype)
            {
                case EnumsConsts.eDatatypes.Waypoint: return Datamodel.GetItems<Waypoint>(idcat, sort);
                case EnumsConsts.eDatatypes.Track: return Datamodel.GetItems<Track>(idcat, sort);
                case EnumsConsts.eDatatypes.Route: return Datamodel.GetItems<Route>(idcat, sort);
                case EnumsConsts.eDatatypes.Map: return Datamodel.GetItems<MapItem>(idcat, sort);
                case EnumsConsts.eDatatypes.Project: return Datamodel.GetItems<Project>(idcat, sort);
                default: return Enumerable.Empty<IMark>();
            }
        }
        /// <summary>
        /// Any failure, such as a missing table, counts as 0 records.
        /// </summary>
        public int GetCategorieRecordsCount(EnumsConsts.eDatatypes datatype, int idcat)
        {
            try
            {
                switch (datatype)
                {
                    case EnumsConsts.eDatatypes.Waypoint: return Datamodel.ItemCount<Waypoint>(idcat);
                    case EnumsConsts.eDatatypes.Track: return Datamodel.ItemCount<Track>(idcat);
                    case EnumsConsts.eDatatypes.Route: return Datamodel.ItemCount<Route>(idcat);
                    case EnumsConsts.eDatatypes.Map: return Datamodel.ItemCount<MapItem>(idcat);
                    case EnumsConsts.eDatatypes.Project: return Datamodel.ItemCount<Project>(idcat);
                    default: return 0;
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }
        /// <summary>
        /// Poi is treated as Waypoint and a null name takes the default categorie name; an existing
        /// categorie with that name and datatype is returned, otherwise one is created and saved,
        /// and the out flag tells which case happened.
        /// </summary>
        public Categorie GetOrCreateCategorie(string? name, EnumsConsts.eDatatypes datatype, out bool didnt_exist_before)
        {
            if (datatype == EnumsConsts.eDatatypes.Poi)
                datatype = EnumsConsts.eDatatypes.Waypoint;

            if (name == null)
                name = DbHelper.CategorieDefaultName(datatype);

            var cat = Datamodel.GetCategorie(name, datatype);
            if (cat != null)
            {
                didnt_exist_before = false;
                return cat;
            }
            didnt_exist_before = true;
            var newcat = new Categorie { Name = name, Datatype = datatype };
            CreateTable(newcat);
            SaveCategorie(newcat);
            return newcat;
        }
        /// <summary>
        /// Same lookup and creation as GetOrCreateCategorie, but returns only the id, taken from
        /// the existing categorie or from SaveCategorie for a new one.
        /// </summary>
        public int GetOrCreateCategorieId(string? name, EnumsConsts.eDatatypes datatype)
        {
            if (datatype == EnumsConsts.eDatatypes.Poi)
                datatype = EnumsConsts.eDatatypes.Waypoint;

            if (name == null)
                name = DbHelper.CategorieDefaultName(datatype);

            var cat = Datamodel.GetCategorie(name, datatype);
            if (cat != null)
            {
                return cat.Id;
            }
            var newcat = new Categorie { Name = name, Datatype = datatype };
            CreateTable(newcat);
            return SaveCategorie(newcat);
        }
        public Track? GetOrCreateTrack(string name, bool create_ifnot_exist, int color1 = 0, int color2 = 0)
        {
            // Looks the track up by name alone, across all categories.
            var track = Datamodel.GetItems<Track>(name).FirstOrDefault();
            // A new track is created only when none was found and creation is allowed; otherwise
            // the result may be null.
            if ((track == null) & create_ifnot_exist)
            {
                // New tracks go to the "Tracklogs" categorie, which is created on demand, are
                // visible, have Size1 75 and a UTC timestamp.
                track = new Track
                {
                    IdCat = GetOrCreateCategorieId("Tracklogs", EnumsConsts.eDatatypes.Track),
                    Name = name,
                    Visible = true,
                    Size1 = 75,
                    Datetime = DateTime.UtcNow,
                };
                // A color of 0 means "not given", so the track keeps its default colors.
                if (color1 != 0)
                    track.Color1 = color1;
                if (color2 != 0)
                    track.Color2 = color2;
                SaveTrack(track);
            }
            return track;
        }
        /// <summary>
        /// always access online tracks from this function -> consistency
        ///
        /// </summary>
        public Track GetOnlineTrack(string? _name = null, bool create_ifnot_exist = false)
        {
            var name = _name;
            // The cache is reused until it is cleared or flagged Deleted; only then is a track
            // looked up or created.
            if (_currentonlinetrack == null || _currentonlinetrack.Deleted)
            {
                // Without a name nothing can be looked up, so the cached value, possibly null, is
                // returned unchanged.
                if (name != null)
                {
                    var today = HelperX.TodayToString();
                    // The daily name is the given name plus "_" and HelperX.TodayToString, so each
                    // day gets its own track.
                    name = $"{name}_{today}";

                    _currentonlinetrack = GetOrCreateTrack(
                        name,
                        create_ifnot_exist);

                    if (_currentonlinetrack != null)
                    {
                        // Visible is forced on in memory only; nothing here saves that change.
                        if (_currentonlinetrack.Visible == false)
                            _currentonlinetrack.Visible = true;
                    }
                }
            }
            return _currentonlinetrack;
        }
        /// <summary>
        /// True when no online track is cached, or when one new track per day is wanted and the
        /// cached track's local day of month differs from today's; in that case the cache is
        /// cleared so GetOnlineTrack builds a new daily name.
        /// </summary>
        public bool NeedNewOnlineTrack(bool newtrackeachday)
        {
            if (_currentonlinetrack == null)
                return true;
            if (newtrackeachday)
            {
                if (_currentonlinetrack.DatetimeLocal.Day != DateTime.Now.Day)
                {
                    _currentonlinetrack = null;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A new TrackEx wrapper is built on every access around the current cached track, which
        /// may be null.
        /// </summary>
        public TrackEx OnlineTrackEx => new TrackEx(_currentonlinetrack, this);
        public int DeleteOnlineTrack()
        {
            var id = 0;
            if (_currentonlinetrack != null)
            {
                // The track and its points are removed; the cache is cleared only when the delete
                // reports a positive count.
                id = DeleteTrack(_currentonlinetrack.Id, DeleteMode.Delete);
                if (id > 0)
                    _currentonlinetrack = null;
            }
            return id;
        }

        public Trackpoint AddTrackPoint(Track track, Coordinate coo, bool firstpoint)
        {
            // The point is appended after the track's last position, and first-point is recorded
            // in Fp.
            var p = new Trackpoint()
            {
                Coordinate = coo,
                Fp = firstpoint,
                IdParent = track.Id,
                Pos = Datamodel.GetNewPos<Trackpoint>(track.Id),
            };
            Datamodel.SavePointItem<Trackpoint>(p);
            // Clears the track's summary so the next GetSummary rebuilds it with the new point.
            NeedRecalcSummary(track);
            return p;
        }
        #endregion
        /// <summary>
        /// Each access looks up the "Active" route categorie and creates it if it is missing.
        /// </summary>
        public int ActiveRoutesCategorieId => GetOrCreateCategorieId("Active", EnumsConsts.eDatatypes.Route);

        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Called by the property setters with the property name as a literal string.
        /// </summary>
        void NotifyPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
