/*
 * Imports downloaded or received files into the app's data, choosing a handler by file type.
 * `Download` streams a URL to a destination file and then passes it to `ImportSingleFile`, which
 * dispatches to the database, GPX, KML, map, package or routing importer. Package import unpacks
 * the files and feeds each unpacked map, routing or database file back into the same importers. It
 * can replace `_cat` along the way, and later steps and messages then use the new value. Maps are
 * saved as map records and reuse an existing record with the same name and URL. GPX and KML marks
 * are filtered by the category's data type and saved into per-type categories. Progress and errors
 * go to the caller's `_reportProgress` delegate.
 */
using LanraVia;
using LanraVia.Db;
using LanraVia.Cyterix;
using LanraVia.Tiles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LanraVia.Geo;
using LanraVia.Localization;
using LanraVia.Packages;
using LanraVia.Xml;
using BraroTec.Navi;
using Xamarin.Forms;

namespace BraroTec.Db
{
    public class Import
    {
        /// <summary>
        /// Type filter for imported marks, taken from the category or `All` when there is none.
        /// </summary>
        private EnumsConsts.eDatatypes _datatype;
        private ViewModel _destViewmodel;
        /// <summary>
        /// Database produced by the last `ImportDB`, exposed through `NewDb`.
        /// </summary>
        private ViewModel _newdb;
        private Categorie _cat;
        private ReportProgressDelegate _reportProgress;
        private Page _page;

        public ViewModel NewDb { get { return _newdb; } }

        public Import(ViewModel destviewmodel, Categorie cat, ReportProgressDelegate reportprogress, Page page)
        {
            _destViewmodel = destviewmodel;
            _cat = cat;
            // A null category means marks of every data type are accepted in `ImportMarks`.
            _datatype = (_cat == null) ? EnumsConsts.eDatatypes.All : _cat.Datatype;
            _reportProgress = reportprogress;
            _page = page;
        }

        /// <summary>
        /// Maps a download URL to its local target by file type: packages go to the folder chosen
        /// by `PackageManager`, and databases, maps, routing files and GPX files go to their data
        /// subfolders. Any other type returns an empty string.
        /// </summary>
        public static string GetDownloadDestFile(string url)
        {
            var filename = Path.GetFileName(url);
            var destfile = string.Empty;

            if (DbHelper.IsPackageFile(filename))
            {
                var folder = new PackageManager(App.AllMyData).GetDestPath(url, true);
                destfile = Path.Combine(folder, Path.GetFileName(url));
            }
            else if (DbHelper.IsDbFile(filename))
                destfile = Path.Combine(App.AllMyData.RootFolderDbs, filename);
            else if (DbHelper.IsMapFile(filename))
                destfile = Path.Combine(App.AllMyData.RootFolderMaps, filename);
            else if (DbHelper.IsRoutingFile(filename))
                destfile = Path.Combine(App.AllMyData.RootFolder, "Routing", filename);
            else if (DbHelper.IsGpxFile(filename))
                destfile = Path.Combine(App.AllMyData.RootFolderGpx, filename);

            return destfile;
        }

        public async Task<bool> Download(string url, string destfile, bool use_existing= false)
        {
            try
            {
                var ok = false;
                _reportProgress("Connecting " + url, eReportStatus.Info);

                // With `use_existing`, a file already present is imported without downloading
                // again.
                if (use_existing && App.AllMyData.GetFileExists(destfile))
                {
                    ok = true;
                    _reportProgress("Using already existing file " + destfile, eReportStatus.Done);
                }
                else
                {
                    using (var destfilestream = await App.AllMyData.GetWriteFileStream(destfile))
                    {
                       // A false result is reported as a cancel, and nothing is imported.
                       ok = await HelperWeb.DownloadFile(url, destfilestream, _reportProgress);

                        if (ok)
                        {
                            _reportProgress("Downloaded to " + destfile, eReportStatus.Done);
                        }
                        else
                        {
                            _reportProgress("Cancelled", eReportStatus.Done);
                        }
                    }
                }

                if (ok)
                {
                    // `true` copies the file into the data folders where the importer supports it.
                    await ImportSingleFile(destfile, true);
                }

                return ok;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and also reported, and the method returns
                // false instead of throwing.
                HelperXF.Message(HelperX.CreateExeptionMessage(ex, true, url), "");
                _reportProgress(ex.Message, eReportStatus.Error);
                return false;
            }
        }

        public async Task ImportSingleFile(string file, bool copy_to_qvmdata)
        {
            try
            {
                _reportProgress(string.Format(AppResources.Importing, Path.GetFileName(file)), eReportStatus.Info);
                // The first matching type wins, so the order of these checks decides which
                // importer handles a file.
                if (DbHelper.IsDbFile(file))
                {
                    ImportDB(file, copy_to_qvmdata);
                }
                else if (DbHelper.IsGpxFile(file))
                {
                    await ImportGpx(file);
                }
                else if (DbHelper.IsKmlFile(file))
                {
                    await ImportKml(file);
                }
                else if (DbHelper.IsMapFile(file))
                {
                    await ImportMap(file);
                }
                else if (DbHelper.IsPackageFile(file))
                {
                    await ImportPackage(file);
                }
                else if (DbHelper.IsRoutingFile(file))
                {
                    ImportRouting(file, copy_to_qvmdata);
                }
                else
                {
                    // Unknown types are reported as an error and nothing is imported.
                    _reportProgress(string.Format(AppResources.ImportUnknown, Path.GetFileName(file)), eReportStatus.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                _reportProgress(HelperX.CreateExeptionMessage(ex, false, file), eReportStatus.Error);
            }
        }

        /// <summary>
        /// Does nothing when the file already sits in the data "Routing" folder, with folders
        /// compared case-insensitively. Otherwise it either copies the file into that folder or
        /// registers it as an external routing file where it lies.
        /// </summary>
        private void ImportRouting(string sourcefile, bool copy_to_qvmdata)
        {
            var srcfolder = Path.GetDirectoryName(sourcefile);
            var destfolder = Path.Combine(App.AllMyData.RootFolder, "Routing");
            var destfile = Path.Combine(destfolder, Path.GetFileName(sourcefile));
            if (!srcfolder.Equals(destfolder, StringComparison.CurrentCultureIgnoreCase))
            {
                if (copy_to_qvmdata)
                {
                    App.AllMyData.CopyFile(sourcefile, destfolder, true, true);
                    _reportProgress(string.Format(AppResources.ImportSuccessful, destfile), eReportStatus.Done);
                }
                else
                {
                    RoutingFiles.AddExternalFile(sourcefile);
                    _reportProgress(string.Format(AppResources.ImportSuccessful, sourcefile), eReportStatus.Done);
                }
            }
        }

        /// <summary>
        /// Returns false when unpacking yields no folder or an error occurs. It returns true on
        /// success and also when the user declines the package's info prompt.
        /// </summary>
        private async Task<bool> ImportPackage(string qmp_file)
        {
            var qmp = new PackageManager(App.AllMyData, _reportProgress);
            try
            {
                await qmp.OpenPackage(qmp_file);

                // When the package carries an info text, the user must confirm with Yes; choosing
                // Cancel ends the import with nothing unpacked.
                if (!string.IsNullOrEmpty(qmp.Info.Info)
                    && !await _page.DisplayAlert("", qmp.Info.Info, AppResources.DialogYes, AppResources.DialogCancel))
                    return true;

                // A package targeting the "QV-Maps" table is put under the localized packages
                // name. Its map center, zoom and hide flags are reset, so the checks below leave
                // the current view and visible items alone.
                if (qmp.Info.MyDataMapTable == "QV-Maps")
                {
                    qmp.Info.MyDataMapTable = AppResources.TextPackages;
                    qmp.Info.MapCenterLat = 0;
                    qmp.Info.MapCenterLon = 0;
                    qmp.Info.MapZoomLevel = 0;
                    qmp.Info.UnloadAllMarks = false;
                    qmp.Info.CloseAllMaps = false;
                }

                if (qmp.Info.UnloadAllMarks)
                {
                    foreach (var db in App.AllMyData.AllDBs)
                    {
                        db.SetAllMarksVisible(false);
                    }
                }

                if (qmp.Info.CloseAllMaps)
                {
                    foreach (var db in App.AllMyData.AllDBs)
                    {
                        db.SetAllMapsVisible(false);
                    }
                }

                // Called by `UnpackFiles` for each unpacked file. Maps with a table name go into a
                // map category of that name, created if needed. This overwrites `_cat`, so later
                // maps and the final message use the last package category.
                Func<string, string, bool> import_maps_or_routings = (file, table) =>
                {
                    if (DbHelper.IsMapFile(file) && !string.IsNullOrEmpty(table))
                    {
                        var catid = _destViewmodel.GetOrCreateCategorieId(table, EnumsConsts.eDatatypes.Map);
                        _cat = _destViewmodel.GetCategorie(catid);
                        // The async map import is run and waited on synchronously because this
                        // callback must return a bool. The map is made visible only when the
                        // package also closed all other maps.
                        var task = Task.Run(async () => await ImportMap(file, qmp.Info.CloseAllMaps));
                        task.Wait();
                        return task.Result;
                    }

                    if (DbHelper.IsRoutingFile(file))
                        ImportRouting(file, false);
                    else if (DbHelper.IsDbFile(file))
                        ImportDB(file, false);

                    return true;
                };

                var destfolder = await qmp.UnpackFiles(import_maps_or_routings);
                if (string.IsNullOrEmpty(destfolder))
                    return false;

                // A latitude of exactly 0 means no center is set. Values are read as degrees and
                // minutes and applied only if the coordinate is valid.
                if (qmp.Info.MapCenterLat != 0)
                {
                    var coord = new Coordinate(qmp.Info.MapCenterLat, qmp.Info.MapCenterLon, Units.eUnits.deg_min);
                    if (coord.IsOk)
                        App.Settings.MapCenter = coord;
                }

                // Only zoom levels 1 through 19 are applied.
                if (qmp.Info.MapZoomLevel > 0 && qmp.Info.MapZoomLevel < 20)
                    App.Settings.MapZoomlevel = qmp.Info.MapZoomLevel;

                _reportProgress("deleting " + qmp_file, eReportStatus.Info);
                qmp.Dispose();
                // The package file is deleted after a successful unpack.
                App.AllMyData.DeleteFile(qmp_file);

                _reportProgress(string.Format(AppResources.ImportSuccessful, destfolder)
                    + " in " + _destViewmodel.Name + ((_cat  != null)? "\\" + _cat.Name : ""), eReportStatus.Done);
            }
            catch (Exception e)
            {
                _reportProgress(HelperX.CreateExeptionMessage(e, false, qmp_file), eReportStatus.Error);
                return false;
            }
            finally
            {
                qmp.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Builds a map record from the file's metadata and saves it in the destination database.
        /// It returns false for unsupported types or a failed online activation.
        /// </summary>
        private async Task<bool> ImportMap(string file, bool visible=false)
        {
            var folder = Path.GetDirectoryName(file);
            // On iOS, map files outside the data root folder are first copied into the maps
            // folder, and that copy is used from then on.
            if (PlatformDependant.IsIOS && !folder.ContainsCaseInvariant(App.AllMyData.RootFolder))
            {
                file = App.AllMyData.CopyFile(file, App.AllMyData.RootFolderMaps, true, true);
            }

            var newmap = new MapItem();
            if (file.EndsWith(".cyterix", StringComparison.CurrentCultureIgnoreCase))
            {
                using (var vecmap = new VectorMap(App.AllMyData.OpenNewSqliteDb(file, true)))
                {
                    vecmap.OpenForRead();
                    newmap = vecmap.Map;
                    // Vector maps get layer 20 and `.qmz` maps layer 10, while `.mbtiles` keep
                    // whatever `ReadMetas` sets.
                    newmap.Layer = 20;
                    newmap.Id = 0; // Make sure the map will be readded
                }

                if (newmap.NeedOnlineActivation)
                {
                    using (var vecmap = new VectorMap(App.AllMyData.OpenNewSqliteDb(file, false)))
                    {
                        // A non-empty return value is an error message, which is reported, shown,
                        // and ends the import without saving.
                        var errmsg = await vecmap.ImportSetUser(App.Settings.QvShopUser);
                        if (!string.IsNullOrEmpty(errmsg))
                        {
                            _reportProgress(errmsg, eReportStatus.Error);
                            HelperXF.Message(errmsg, "");
                            return false;
                        }
                    }
                }
            }
            else if (file.EndsWith(".mbtiles", StringComparison.CurrentCultureIgnoreCase))
            {
                var db = new MapBoxTileManager(App.AllMyData.OpenNewSqliteDb(file, false));
                db.ReadMetas(newmap);
                db.Dispose();
            }
            else if (file.EndsWith(".vec.qmz", StringComparison.CurrentCultureIgnoreCase))
            {
                HelperXF.Message("Filetype not supported anymore, please use .cyterix\n\n" + file, "");
                return false;
            }
            else if (file.EndsWith(".qmz", StringComparison.CurrentCultureIgnoreCase))
            {
                using (var qmzStream = await App.AllMyData.GetReadFileStream(file))
                using (var qmz = new QmzManager(qmzStream, null, App.Settings.QmzKey))
                {
                    newmap = qmz.MapInfo;
                    newmap.Layer = 10;
                }
            }
            else
            {
                return false;
            }

            // The current category is used only if it is a map category; otherwise the map goes
            // into the database's default map category.
            if (_cat == null || _cat.Datatype != EnumsConsts.eDatatypes.Map)
                newmap.IdCat = _destViewmodel.NewItemCategorieId(EnumsConsts.eDatatypes.Map);
            else
                newmap.IdCat = _cat.Id;

            // On iOS the URL is stored relative to the data root.
            newmap.Url = PlatformDependant.IsIOS? DbHelper.StripRoot(file, App.AllMyData) : file;
            newmap.Visible = visible;
            // Looks up a saved map by name, doubling single quotes for the SQL literal; for
            // example, Bob's Map becomes 'Bob''s Map'.
            var savedmap = _destViewmodel.GetMaps(0, null, "[Name]='" + (newmap.Name ?? "").Replace("'", "''") + "'").FirstOrDefault();
            // Only a same-named map with the same URL, compared case-insensitively, counts as the
            // same map. Reusing its Id makes `SaveMap` update that record instead of adding
            // another.
            if (savedmap != null && savedmap.Url.EqualCaseInvariant(newmap.Url))
            {
                newmap.Id = savedmap.Id;
                newmap.IdCat = savedmap.IdCat; // Geo-item shouldn't change category, also it should remain visible or invisble
                newmap.Visible = savedmap.Visible;
            }
            _destViewmodel.SaveMap(newmap);
            _reportProgress(string.Format(AppResources.ImportSuccessful, newmap.Name), eReportStatus.Done);

            DatabasePage.UpdateListsIfChanges(DbHelper.NewMarkEx(newmap, _destViewmodel));

            return true;
        }

        /// <summary>
        /// Files outside the data root and the packages folder are first copied into the databases
        /// folder. The result is stored in `_newdb`, and a null result from `App.AllMyData.Import`
        /// is reported as an import error.
        /// </summary>
        private bool ImportDB(string file, bool copy_to_qvmdata)
        {
            if (!file.StartsWith(App.AllMyData.RootFolder, StringComparison.CurrentCultureIgnoreCase) && !file.StartsWith(App.AllMyData.RootFolderPackages, StringComparison.CurrentCultureIgnoreCase))
            {
                file = App.AllMyData.CopyFile(file, App.AllMyData.RootFolderDbs, !copy_to_qvmdata, true);
            }

            _newdb = App.AllMyData.Import(file);
            if (_newdb == null)
            {
                _reportProgress(string.Format(AppResources.ImportError, file), eReportStatus.Error);
                return false;
            }

            _reportProgress(string.Format(AppResources.ImportSuccessful, _newdb.Name), eReportStatus.Done);
            return true;
        }

        private async Task<bool> ImportGpx(string file)
        {
            using (var stream = await App.AllMyData.GetReadFileStream(file))
            {
                var gpx = new GpxManager(stream);
                return ImportMarks(gpx.Marks, file);
            }
        }

        private async Task<bool> ImportKml(string file)
        {
            using (var stream = await App.AllMyData.GetReadFileStream(file))
            {
                var kml = new KmlManager(stream);
                return ImportMarks(kml.Marks, file);
            }
        }

        /// <summary>
        /// Saves the marks into the destination database and reports counts per type. A null list
        /// is an error, while an empty list reports that nothing was imported.
        /// </summary>
        private bool ImportMarks(List<IMarkEx> markexlist, string file)
        {
            if (markexlist == null)
            {
                _reportProgress("markexlist is null!", eReportStatus.Error);
                return false;
            }

            // Without a destination database or without a category, a new standard database named
            // after the file (without its extension) receives the marks, even when a destination
            // database was given.
            if (_destViewmodel == null || _cat == null)
            {
                _destViewmodel = App.AllMyData.CreateStandardDb(Path.GetFileNameWithoutExtension(file), EnumsConsts.eDatatypes.All);
            }

            // With a category, all three types go into it; without one, each type gets its own
            // default category.
            var points_catid    = (_cat != null)? _cat.Id : _destViewmodel.NewItemCategorieId(EnumsConsts.eDatatypes.Waypoint);
            var lines_catid     = (_cat != null)? _cat.Id : _destViewmodel.NewItemCategorieId(EnumsConsts.eDatatypes.Route);
            var polygons_catid  = (_cat != null)? _cat.Id : _destViewmodel.NewItemCategorieId(EnumsConsts.eDatatypes.Track);

            var counter_points      = 0;
            var counter_polygons    = 0;
            var counter_lines       = 0;
            IMarkEx lastmarkex=null;
            foreach (var markex in markexlist)
            {
                // Marks whose type differs from the filter are skipped unless the filter is `All`.
                if (markex.Datatype != _datatype && _datatype != EnumsConsts.eDatatypes.All)
                    continue;

                if (markex.Datatype == EnumsConsts.eDatatypes.Waypoint)
                {
                    markex.Mark.IdCat = points_catid;
                    counter_points++;
                }
                else if (markex.Datatype == EnumsConsts.eDatatypes.Track)
                {
                    markex.Mark.IdCat = polygons_catid;
                    counter_polygons++;
                }
                else if (markex.Datatype == EnumsConsts.eDatatypes.Route)
                {
                    markex.Mark.IdCat =  lines_catid;
                    counter_lines++;
                }

                // Marks of other types are still saved, keeping their own category id, but are not
                // counted.
                markex.Viewmodel = _destViewmodel;
                markex.Save(true);
                lastmarkex = markex;
            }

            // Refreshes lists based on the last saved mark, which stays null when every mark was
            // skipped.
            DatabasePage.UpdateListsIfChanges(lastmarkex);

            var msg = "";
            // Joins the non-zero counts with ", "; for example, 3 waypoints and 1 track give two
            // count parts in the success message.
            if (counter_points > 0)
                HelperX.AddToString(ref msg, ", ", DbHelper.CountRecords(EnumsConsts.eDatatypes.Waypoint, counter_points));
            if (counter_polygons > 0)
                HelperX.AddToString(ref msg, ", ", DbHelper.CountRecords(EnumsConsts.eDatatypes.Track, counter_polygons));
            if (counter_lines > 0)
                HelperX.AddToString(ref msg, ", ", DbHelper.CountRecords(EnumsConsts.eDatatypes.Route, counter_lines));

            if (!string.IsNullOrEmpty(msg))
                msg = string.Format(AppResources.ImportSuccessful, msg);
            else
                msg = AppResources.ImportedNothing;

            _reportProgress(msg, eReportStatus.Done);
            return true;
        }

    }
}
