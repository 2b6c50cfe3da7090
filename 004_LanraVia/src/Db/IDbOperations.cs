/*
 * Contract for higher-level database work: fetching or creating standard databases, opening,
 * copying and deleting them, sending selections to outside providers, locating map tile caches,
 * and converting between real paths and qvm paths. Only the standard-table check and Send return
 * Task; the other calls are synchronous.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Geo;

namespace LanraVia.Db
{
    public interface IDbOperations
    {
        /// <summary>
        /// A plain read-only List, unlike the observable, settable AllDBs of IAllDatatabases.
        /// </summary>
        List<ViewModel> AllDbs { get; }

        // default dbs
        ViewModel ProjectionsDb { get; }

        //
        // ViewModels
        //

        // returns the standard db, creates if not exist
        ViewModel StandardDb(DefaultDbs.DbType dbtype);

        // ensures db and table are working (e.g. for GPS import)
        Task CheckStandardDbAndTable(IMarkEx markex, DefaultDbs.DbType dbtype, Categorie table);

        // Deletes a whole selection of dbs or files
        bool DeleteDbs(Selection selection);

        // copy dbs or files to a new location
        bool CopyDb(string pathname, string newpathname, bool movedb);

        // creates a markex from a uid
        IMarkEx CreateFromUid(UID uid, out string error);

        // sends a selection to an external provider that can be wp, cache, oruxmaps etc.
        Task Send(Selection selection, IExternalDataProvider dest);

        // open a regular database
        ViewModel OpenDatabase(string path, bool open_readonly, EnumsConsts.eDatatypes datatypes, bool autoclose);

        // assigns a database of selection is active db
        void AssignActiveDbIfNew(Selection selection);

        // create temporary save database with a list of supported datatypes
        ViewModel CreateSaveTempDb(string name, List<IMarkEx> marks);

        // gets a cache for a map, no exception, the tile manager checks and uses only if valid
        string GetTileCacheName(MapItem map);
        /// <summary>
        /// Takes the same MapItem as GetTileCacheName but returns the database rather than its
        /// name.
        /// </summary>
        ViewModel GetTileCache(MapItem map);

        // convert real to qvm paths
        string ToRealPath(string qvmpath);
        /// <summary>
        /// ToQvmPath converts in the opposite direction to ToRealPath.
        /// </summary>
        string ToQvmPath(string realpath);

        // read only toggle if it is file
        void SetReadonly(string pathname, bool read_only);
    }
}
