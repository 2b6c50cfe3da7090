/*
 * Gathers static helpers for the mark records held in the databases: file-type tests by extension,
 * mapping between IMark classes, the eDatatypes enum, CLR types and IMarkEx wrappers, localized
 * display texts per datatype, and default mark styles. GetParent and SetDefaultStyle pick their
 * branch through Datatype(mark), so they follow the order of type tests made there.
 * AssignDuplicateName, NewMarkOverwriteIfExist, GetDatabaseName and GetParent look records up
 * through the ViewModel carried by an IMarkEx. Most naming helpers read AppResources, so their
 * output follows the current language. The only shared state is the three reference colours used
 * by the style defaults.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

using LanraVia.Declares;
using LanraVia.Localization;
using LanraVia.Gps;
using LanraVia.Db;
using LanraVia.Db.Style;
using LanraVia.Geo;

namespace LanraVia.Db
	{
	public class DbHelper
		{
		/// <summary>
		/// Reference colours for SetDefaultStyle. black0 and yellow0 are the pair a new mark
		/// receives. All three also count as stock values, so a mark still carrying them is treated
		/// as having default colours on a later call.
		/// </summary>
		private static int black0 = HelperX.Argb2Color(255, 10, 10, 10);
		private static int white0 = HelperX.Argb2Color(255, 250, 250, 250);
		private static int yellow0 = HelperX.Argb2Color(255, 250, 210, 0);

		/// <summary>
		/// The three internal-mark tests pass masks to HelperX.IsFlagSet. All three masks share the
		/// top bit (int.MinValue is 0x80000000), and the other two each add one further bit.
		/// </summary>
		public static bool IsInternalLayer (IMark mark) { return HelperX.IsFlagSet (mark.Flags, int.MinValue); }
		public static bool IsInternalCursor(IMark mark) { return HelperX.IsFlagSet(mark.Flags, unchecked((int)0x80000010)); }
		public static bool IsInternalMyLocation (IMark mark) { return HelperX.IsFlagSet (mark.Flags, unchecked((int)0x80000020)); }

		/// <summary>
		/// Unlike the extension tests below, this matches a whole suffix, so 'x_cache.qvmdb' is
		/// both a cache file and, by IsDbFile, a database file. All these tests ignore case under
		/// the current culture.
		/// </summary>
		public static bool IsMapCacheFile (string file) { return file.EndsWith ("_cache.qvmdb", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsDbFile (string file) { return Path.GetExtension (file).Equals(".qvmdb", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsGpxFile (string file) { return Path.GetExtension(file).Equals(".gpx", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsKmlFile (string file) { return Path.GetExtension (file).Equals (".kml", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsPackageFile (string file) { return Path.GetExtension(file).Equals(".qmp", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsRoutingFile (string file) { return Path.GetExtension (file).Equals (".qmr", StringComparison.CurrentCultureIgnoreCase); }
		public static bool IsZipfile (string file) { return Path.GetExtension(file).Equals(".zip", StringComparison.CurrentCultureIgnoreCase); }

		/// <summary>
		/// trifft die Namensgebung für Duplikate (in eine Datenbank/Tabelle schreiben)
		///  hängt an den Namen je Bedarf " (2)", " (3)", ...
		/// </summary>
		public static void AssignDuplicateName(IMarkEx markex)
		{
			string newname = String.Empty;
			// Cuts the current name at the first occurrence of the duplicate text, so copies of
			// copies don't pile it up. With a duplicate text of 'Copy', 'Hut Copy (3)' gives 'Hut
			// '. A name that starts with the text gives an empty prefix, which falls back to
			// 'Name' on the next line.
			string name = System.Linq.Enumerable.FirstOrDefault(markex.Mark.Name.Split(new string[] { AppResources.TextDuplicate }, StringSplitOptions.None)); // isolate name prefix
			if (string.IsNullOrEmpty(name)) name = "Name";
			name = name.Trim() + " " + AppResources.TextDuplicate;

			// Tries candidates 1 to 99. Both n = 1 and n = 99 mean the bare base name, and the
			// others add ' (n)', giving 'Hut Copy', 'Hut Copy (2)' … 'Hut Copy (98)'. The first
			// candidate the viewmodel can't find in this datatype and category is kept; if all are
			// taken, the loop ends on the bare name from n = 99.
			int max = 99;
			for (int n = 1; n <= max; ++n)
				{
				newname = name + (((n == 1) || (n == max)) ? "" : " (" + n.ToString() + ")");
				if (null == markex.Viewmodel.FindFirstMark(newname, markex.Datatype, markex.Mark.IdCat))
					{
					// gibt es diesen Namen schon in der DB, falls nein: neue Name
					break;
					}
				}
			// Any exception from the Name setter is swallowed, leaving the mark's name as it was.
			try
				{
				markex.Mark.Name = newname;
				}
			catch (Exception)
				{
				}
			}

		public static bool IsMapFile(string file)
			{
			// The extension includes the dot and is lower-cased with the current culture before
			// the lookup in Constants.MAP_DOT_EXTENSIONS. A file without an extension yields an
			// empty string.
			string extension = Path.GetExtension (file).ToLower();
			return Constants.MAP_DOT_EXTENSIONS.Contains(extension);
			}

		public static string StripRoot(string file, IAllDatatabases allmydata)
			{
			// The prefix match ignores case, and the one extra character skipped after the root is
			// the separator. With root 'C:\Data', 'C:\Data\a.qvmdb' becomes 'a.qvmdb', the root
			// itself becomes an empty string, and a path outside the root comes back unchanged.
			string root = allmydata.RootFolder;
			if (file.StartsWith(root, StringComparison.CurrentCultureIgnoreCase)) return (file.Length > root.Length) ? file.Substring(root.Length+1) : String.Empty;
			return file;
			}

		public static IMark ReadMarkFromDb(IMarkEx markex)
			{
			// Replaces the wrapper's Mark with the record the viewmodel loads by Id and datatype,
			// so the wrapper then refers to the loaded object, not the one it held before. With no
			// viewmodel, the mark is left as it was and null is returned.
			if (markex.Viewmodel != null)
				{
				markex.Mark = markex.Viewmodel.GetMark(markex.Mark.Id, markex.Datatype);
				return markex.Mark;
				}
			return null;
			}

		/// <summary>
		/// Wandelt einen Mark in einen RouteWaypoint um und übernimmt die MarkStyles
		/// </summary>
		public static RouteWaypoint CreateRouteWaypoint (IMark mark)
			{
			// An existing RouteWaypoint is tested first and cloned, and a Waypoint converts itself
			// through ToRwp. Any other mark that is not an IMarkPoint has no coordinate and yields
			// null.
			if (mark is RouteWaypoint) return (RouteWaypoint)mark.Clone;
			if (mark is Waypoint) return (mark as Waypoint).ToRwp;
			IMarkPoint mpt = mark as IMarkPoint;
			if (mpt == null) return null;
			RouteWaypoint rwp = new RouteWaypoint
				{
				Coordinate = mpt.Coordinate,
				Info = mark.Info, 
				Links = mark.Links,
				Flags = mark.Flags,
				};
			// A mark that carries a style hands it to the new waypoint; a mark without one leaves
			// the waypoint's own style values.
			IMarkStyle markstyle = mark as IMarkStyle;
			if (markstyle != null) markstyle.CopyStyleToStyle(rwp);
			return rwp;
			}

		public static string GetDatabaseName(IMarkEx markex, bool addnewifnew = true)
			{
			// A null wrapper gives an empty string.
			if (markex != null)
				{
				return GetDatabaseName(markex.Mark, markex.Viewmodel, addnewifnew);
				}
			else return String.Empty;
			}

		private static string GetDatabaseName(IMark mark, ViewModel viewmodel, bool addnewifnew)
			{
			// With no viewmodel the mark's own name is returned instead of a database path.
			if (viewmodel == null) return mark.Name;
			string s = viewmodel.Name;
			// Builds 'database/table', e.g. 'MyData/Tracks'. For IdCat 0 only the database name is
			// used, and a category the viewmodel can't find leaves a trailing '/'.
			if (mark.IdCat != 0) s = s + @"/" + viewmodel.GetCategorie(mark.IdCat)?.Name;
			// '&' evaluates IsNewMark even when addnewifnew is false. A record not yet stored gets
			// the localized 'new' text appended in brackets after the path.
			if (DbHelper.IsNewMark(mark) & addnewifnew)
				{
				s = s + " (" + AppResources.AppBarNewText + ")";
				}
			return s;
			}


		public static string GetUniqueKey(IMarkEx markex)
		{
			if (markex != null && markex.Viewmodel != null)
			{
				// Joins viewmodel name, category id and record id with '#', e.g. 'MyData#3#17'.
				// Records not yet stored all have Id 0, so they share one key within a category.
				return markex.Viewmodel.Name + "#" + markex.Mark.IdCat + "#" + markex.Mark.Id;
			}
			return null;
		}

		public static bool IsNewMark(IMark mark)
		{
			if (mark != null)
			{
				// Id 0 means a record not yet stored, but only for these record types. Categories,
				// folders, files and the other types always report false here, whatever their Id.
				if ((mark is Waypoint) || (mark is PoiMark) || (mark is Route) || (mark is Track) ||
				(mark is Drawing) || (mark is Project) || (mark is Trackpoint) || (mark is RouteWaypoint) ||
				(mark is MapItem))
				{
					return (mark.Id == 0);
				}
			}
			return false;
		}


		public static EnumsConsts.eDatatypes Datatype(IMark mark)
		{
			if (mark != null)
			{
				if (mark is PoiMark) return EnumsConsts.eDatatypes.Poi;
				if (mark is RouteWaypoint) return EnumsConsts.eDatatypes.RouteWP;
				if (mark is Waypoint) return EnumsConsts.eDatatypes.Waypoint;
				if (mark is Route) return EnumsConsts.eDatatypes.Route;
				if (mark is Track) return EnumsConsts.eDatatypes.Track;
				if (mark is MapItem) return EnumsConsts.eDatatypes.Map;
				if (mark is Trackpoint) return EnumsConsts.eDatatypes.Trackpoint;
				if (mark is Categorie) return EnumsConsts.eDatatypes.Categorie;
				if (mark is GpsDevice) return EnumsConsts.eDatatypes.GpsDevice;
				if (mark is FolderItem) return EnumsConsts.eDatatypes.Folder;
				if (mark is FileItem) return EnumsConsts.eDatatypes.Database;
				if (mark is Project) return EnumsConsts.eDatatypes.Project;
				if (mark is ProjectItem) return EnumsConsts.eDatatypes.ProjectItem;
				if (mark is Connection) return EnumsConsts.eDatatypes.Connection;
				if (mark is ProjParams) return EnumsConsts.eDatatypes.ProjParams;
				if (mark is Drawing) return EnumsConsts.eDatatypes.Drawing;
				}
			return EnumsConsts.eDatatypes.None;
			}


		public static IMark NewMark(Categorie cat, string name, LanraVia.Geo.Coordinate coordinate = null)
			{
			IMark mark = null;
			// Only Waypoint, Track, Route, Map and Project categories produce a record. For any
			// other datatype null is returned and nothing is set. cat is dereferenced, so it must
			// not be null.
			switch (cat.Datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: mark = new Waypoint(); break;
				case EnumsConsts.eDatatypes.Track: mark = new Track(); break;
				case EnumsConsts.eDatatypes.Route: mark = new Route(); break;
				case EnumsConsts.eDatatypes.Map: mark = new MapItem(); break;
				case EnumsConsts.eDatatypes.Project: mark = new Project(); break;
				}
			if (mark != null)
				{
				mark.Name = name;
				mark.IdCat = cat.Id;
				}
			return mark;
			}

		/// <summary>
		/// gibt den übergeordneten Eintrag zu dem MarkEx <markex> 
		/// </summary>
		public static IMarkEx GetParent(IMarkEx markex)
			{
			ViewModel vm = markex?.Viewmodel;
			IMark mark = markex?.Mark;
			if (mark != null)
				{
				// Records stored in a table return their category wrapper, and points return the
				// track or route named by IdParent. A category's parent is a database wrapper
				// built from the viewmodel's Path, while databases and folders return the
				// ParentFolder they already hold. Connections, other datatypes and a null mark
				// give null.
				switch (Datatype(mark))
					{
					case EnumsConsts.eDatatypes.Waypoint:
					case EnumsConsts.eDatatypes.Route:
					case EnumsConsts.eDatatypes.Track:
					case EnumsConsts.eDatatypes.Map:
					case EnumsConsts.eDatatypes.Project:
						// These branches dereference vm, so they need a wrapper that has a
						// viewmodel.
						return new CatEx(vm.GetCategorie(mark.IdCat), vm);

					case EnumsConsts.eDatatypes.Trackpoint:
						return new TrackEx(vm.GetTrack((mark as Trackpoint).IdParent), vm);

					case EnumsConsts.eDatatypes.RouteWP:
						return new RouteEx(vm.GetRoute((mark as RouteWaypoint).IdParent), vm);

					case EnumsConsts.eDatatypes.Database:
						return (markex as FileEx).ParentFolder;

					case EnumsConsts.eDatatypes.Categorie:
						return new FileEx(new FileItem { Source = vm.Path }, vm, null);

					case EnumsConsts.eDatatypes.Folder:
						return (markex as FolderEx).ParentFolder;

					case EnumsConsts.eDatatypes.Connection:
						return null;
					}
				}
			return null;
			}

		public static IMarkEx NewMarkEx(IMark mark, ViewModel viewmodel, IDbOperations dboperations = null, IMarkEx parent = null)
			{
			// Picks the wrapper class by the mark's runtime type in this order. Route waypoints
			// and trackpoints bind to the given parent, cast with 'as' to RouteEx or TrackEx, or
			// to the viewmodel when there is no parent. dboperations reaches only folder, file,
			// project and project item wrappers. A null mark or an unlisted type yields null.
			if (mark != null)
				{
				if (mark is Waypoint) return new WaypointEx(mark as Waypoint, viewmodel);
				else if (mark is Route) return new RouteEx(mark as Route, viewmodel);
				else if (mark is RouteWaypoint) return (parent == null) ? new RouteWaypointEx(mark as RouteWaypoint, viewmodel) : new RouteWaypointEx(mark as RouteWaypoint, parent as RouteEx);
				else if (mark is Track) return new TrackEx(mark as Track, viewmodel);
				else if (mark is Trackpoint) return (parent == null) ? new TrackpointEx(mark as Trackpoint, viewmodel) : new TrackpointEx(mark as Trackpoint, parent as TrackEx);
				else if (mark is MapItem) return new MapEx(mark as MapItem, viewmodel);
				else if (mark is GpsDevice) return new GpsDeviceEx(mark as GpsDevice);
				else if (mark is FolderItem) return new FolderEx(mark as FolderItem, dboperations);
				else if (mark is FileItem) return new FileEx(mark as FileItem, viewmodel, dboperations);
				else if (mark is Categorie) return new CatEx(mark as Categorie, viewmodel);
				else if (mark is Project) return new ProjectEx(mark as Project, viewmodel, dboperations);
				else if (mark is ProjectItem) return new ProjectItemEx(mark as ProjectItem, viewmodel, dboperations);
				else if (mark is ProjParams) return new ProjParamsEx(mark as ProjParams, viewmodel);
				else if (mark is Drawing) return new DrawingEx(mark as Drawing, viewmodel);
				}
			return null;
			}

		public static Type DatatypesToType(EnumsConsts.eDatatypes datatype)
			{
			// Covers only the eight datatypes below; Poi, Drawing, folders and the rest map to
			// null.
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return typeof(Waypoint);
				case EnumsConsts.eDatatypes.Track: return typeof(Track);
				case EnumsConsts.eDatatypes.Trackpoint: return typeof(Trackpoint);
				case EnumsConsts.eDatatypes.Route: return typeof(Route);
				case EnumsConsts.eDatatypes.RouteWP: return typeof(RouteWaypoint);
				case EnumsConsts.eDatatypes.Map: return typeof(MapItem);
				case EnumsConsts.eDatatypes.Project: return typeof(Project);
				case EnumsConsts.eDatatypes.Categorie: return typeof(Categorie);
				}
			return null;
			}

		public static string CategorieDefaultName(EnumsConsts.eDatatypes datatype)
			{
			// When PlatformDependant.IsLanraVia is true, the bare plural is used; otherwise it is
			// placed into the TextDbMy pattern through {0}. Poi is fixed text, and MapTile and any
			// unlisted datatype use the enum member's name, e.g. 'Drawing'.
			string text = PlatformDependant.IsLanraVia ? "{0}" : AppResources.TextDbMy;
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return string.Format(text, AppResources.TextDbWps);
				case EnumsConsts.eDatatypes.Poi: return "Pois";
				case EnumsConsts.eDatatypes.Track: return string.Format(text, AppResources.TextDbTracks);
				case EnumsConsts.eDatatypes.Route: return string.Format(text, AppResources.TextDbRoutes);
				case EnumsConsts.eDatatypes.Map: return string.Format(text, AppResources.TextDbMaps);
				case EnumsConsts.eDatatypes.MapTile: return string.Format(text, datatype.ToString());
				case EnumsConsts.eDatatypes.Project: return string.Format(text, AppResources.TextDbProjects);
				default: return string.Format(text, datatype.ToString());
				}
			}

		public static string CountRecords(EnumsConsts.eDatatypes datatype, int count)
			{
			// '#,#' groups thousands with the current culture, e.g. 1234 gives '1,234' in English,
			// but it would print nothing for 0. Zero and negative counts therefore show TextNone
			// instead. The noun is singular only for exactly 1, so 0 reads as TextNone followed by
			// the plural.
			string s = count > 0 ? count.ToString("#,#") : AppResources.TextNone;
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return s + " " + (count ==1 ? AppResources.TextDbWp : AppResources.TextDbWps);
				case EnumsConsts.eDatatypes.Track: return s + " " + (count ==1 ? AppResources.TextDbTrack : AppResources.TextDbTracks);
				case EnumsConsts.eDatatypes.Route: return s + " " + (count == 1 ? AppResources.TextDbRoute : AppResources.TextDbRoutes);
				case EnumsConsts.eDatatypes.Map: return s + " " + (count == 1 ? AppResources.TextDbMap : AppResources.TextDbMaps);
				case EnumsConsts.eDatatypes.Record: return s + " " + (count == 1 ? AppResources.TextDbRecord : AppResources.TextDbRecords);
				case EnumsConsts.eDatatypes.Categorie: return s + " " + (count ==1 ? AppResources.TextDbCat : AppResources.TextDbCats);
				case EnumsConsts.eDatatypes.Folder: return s + " " + (count == 1 ? AppResources.TextDbFolder : AppResources.TextDbFolders);
				case EnumsConsts.eDatatypes.Database: return s + " " + (count == 1 ? AppResources.TextDbDb : AppResources.TextDbDbs);
				case EnumsConsts.eDatatypes.Package: return s + " " + (count == 1 ? AppResources.TextPackage : AppResources.TextPackages);
				case EnumsConsts.eDatatypes.Poi: return s + " " + (count == 1 ? "Poi" : "Pois");
				case EnumsConsts.eDatatypes.Trackpoint: return s + " " + (count == 1 ? AppResources.TextDbTrackpoint : AppResources.TextDbTrackpoints);
				case EnumsConsts.eDatatypes.RouteWP: return s + " " + (count == 1 ? AppResources.TextDbRouteWP : AppResources.TextDbRouteWPs);
				case EnumsConsts.eDatatypes.Drawing: return s + " " + (count == 1 ? AppResources.TextDbDrawing : AppResources.TextDbDrawings);
				case EnumsConsts.eDatatypes.Project: return s + " " + (count == 1 ? AppResources.TextDbProject : AppResources.TextDbProjects);
				case EnumsConsts.eDatatypes.ProjectItem: return s + " " + (count == 1 ? AppResources.TextDbRecord : AppResources.TextDbRecords);
				case EnumsConsts.eDatatypes.GpsDevice: return s + " " + (count == 1 ? AppResources.TextDevice : AppResources.TextDevices);
				case EnumsConsts.eDatatypes.Files: return s + " " + (count == 1 ? AppResources.TextFile : AppResources.TextFiles);
				case EnumsConsts.eDatatypes.None:
				case EnumsConsts.eDatatypes.ProjParams: return s + " " + (count == 1 ? AppResources.TextDbRecord : AppResources.TextDbRecords);
				// Unlisted datatypes fall back to the enum member's name, with no singular form.
				default: return s + " " + datatype.ToString();
				}
			}

		public static string NewRecord(EnumsConsts.eDatatypes datatype)
			{
			// Caption for a new record of the datatype. Folder joins two texts, ProjParams shows
			// '--', and unlisted types get the generic 'new' text.
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return AppResources.TextNewWp;
				case EnumsConsts.eDatatypes.Track: return AppResources.TextNewTrack;
				case EnumsConsts.eDatatypes.Route: return AppResources.TextNewRoute;
				case EnumsConsts.eDatatypes.RouteWP: return AppResources.TextNewRouteWP;
				case EnumsConsts.eDatatypes.Map: return AppResources.TextNewMap;
				case EnumsConsts.eDatatypes.Database: return AppResources.TextNewTable;
				case EnumsConsts.eDatatypes.Folder: return AppResources.TextNewFolder + " " + AppResources.MessageNewDatabase;
				case EnumsConsts.eDatatypes.Project: return AppResources.TextNewProject;
				case EnumsConsts.eDatatypes.ProjParams: return "--";
				default: return AppResources.AppBarNewText;
				}
			}

		public static string NewTableName(EnumsConsts.eDatatypes datatype)
			{
			// Default name for a new table of a record datatype; other datatypes get the generic
			// 'new' text.
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return AppResources.TextNewTableWp;
				case EnumsConsts.eDatatypes.Track: return AppResources.TextNewTableTrack;
				case EnumsConsts.eDatatypes.Route: return AppResources.TextNewTableRoute;
				case EnumsConsts.eDatatypes.Map: return AppResources.TextNewTableMap;
				case EnumsConsts.eDatatypes.Project: return AppResources.TextNewTableProject;
				default: return AppResources.AppBarNewText;
				}
			}

		public static string DatatypesToString(EnumsConsts.eDatatypes datatype)
			{
			// Plural label for a datatype; unlisted datatypes read as records.
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Waypoint: return AppResources.TextDbWps;
				case EnumsConsts.eDatatypes.Track: return AppResources.TextDbTracks;
				case EnumsConsts.eDatatypes.Route: return AppResources.TextDbRoutes;
				case EnumsConsts.eDatatypes.RouteWP: return AppResources.TextDbRouteWPs;
				case EnumsConsts.eDatatypes.Map: return AppResources.TextDbMaps;
				case EnumsConsts.eDatatypes.Project: return AppResources.TextDbProjects;
				case EnumsConsts.eDatatypes.Drawing: return AppResources.TextDbDrawings;
				case EnumsConsts.eDatatypes.Poi: return "Pois";
				case EnumsConsts.eDatatypes.ProjParams: return "ProjParams";
				case EnumsConsts.eDatatypes.SharedLocation: return AppResources.TextShared;
				default: return AppResources.TextDbRecords;
				}
			}

		public static string DatatypeToString(EnumsConsts.eDatatypes datatype)
			{
			// Singular label. Unlike DatatypesToString, it has its own texts for databases,
			// tables, trackpoints, GPS devices, connections and folders.
			switch (datatype)
				{
				case EnumsConsts.eDatatypes.Database: return AppResources.TextDbDb;
				case EnumsConsts.eDatatypes.Categorie: return AppResources.TextDbTable;

				case EnumsConsts.eDatatypes.Waypoint: return AppResources.TextDbWp;
				case EnumsConsts.eDatatypes.Track: return AppResources.TextDbTrack;
				case EnumsConsts.eDatatypes.Trackpoint: return AppResources.TextDbTrackpoint;
				case EnumsConsts.eDatatypes.Route: return AppResources.TextDbRoute;
				case EnumsConsts.eDatatypes.RouteWP: return AppResources.TextDbRouteWP;
				case EnumsConsts.eDatatypes.Map: return AppResources.TextDbMap;
				case EnumsConsts.eDatatypes.Project: return AppResources.TextDbProject;
				case EnumsConsts.eDatatypes.Drawing: return AppResources.TextDbDrawing;
				case EnumsConsts.eDatatypes.Poi: return "Poi";
				case EnumsConsts.eDatatypes.GpsDevice: return "GPS";
				case EnumsConsts.eDatatypes.Connection: return "Connection";
				case EnumsConsts.eDatatypes.Folder: return AppResources.TextDbFolder;
				default: return AppResources.TextDbRecord;
				}
			}

		public static void SetIntermediatePoint(RouteWaypoint rwp)
			{
			// Marks the point as intermediate, then replaces its style flags, symbol, size and
			// second colour with fixed values, discarding the waypoint's own style.
			rwp.IsIntermediatePoint = true;
			rwp.Flagstyle = 2;
			rwp.Symbol = "g22_Dot, White";
			rwp.Size1 = 100;
			rwp.Color2 = 0;
			}

		public static void NewMarkOverwriteIfExist(IMarkEx newmarkex)
			{
			// Matches by name within the same datatype and category. When nothing matches, Id is
			// left as it is, so a new mark stays new.
			IMark dbmark = newmarkex.Viewmodel.FindFirstMark(newmarkex.Mark.Name, newmarkex.Datatype, newmarkex.Mark.IdCat);
			if (dbmark != null) newmarkex.Mark.Id = dbmark.Id; // wird die selbe Zeile überschrieben
			}

		[Obsolete("use MarkStyleFactory.GetStyleToString from now on")]
		public static string GetStyleToString(IMarkStyle mark)
			{
			// Adds each non-empty part with '_' through HelperX.AddToString. Colours use at least
			// four hex digits and sizes at least two, so a Size1 of 100 becomes '64'. An int
			// colour with alpha 255 is negative and prints as eight hex digits.
			string s = "";
			if (!string.IsNullOrEmpty(mark.Symbol)) HelperX.AddToString(ref s, "_", mark.Symbol);
			if (mark.Color1 != 0) HelperX.AddToString(ref s, "_", mark.Color1.ToString("X4"));
			if (mark.Color2 != 0) HelperX.AddToString(ref s, "_", mark.Color2.ToString("X4"));
			if (mark.Size1 != 0) HelperX.AddToString(ref s, "_", mark.Size1.ToString("X2"));
			if (mark.Size2 != 0) HelperX.AddToString(ref s, "_", mark.Size2.ToString("X2"));
			return s;
			}

		/// <summary>
		/// setzt die default Werte des Elements
		/// </summary>
		[Obsolete("use MarkStyleFactory.SetDefaultStyle from now on")]
		public static void SetDefaultStyle (IMarkStyle mark, bool black_if_new)
			{
			if (mark == null) return;

			// if custom symbol already defined nothing to do
			if (HelperX.IsFlagSet(mark.Flagstyle, (int)EnumsConsts.eFlagsStyle.UseBitmapColors)) return;

			// The mark is expected to also be an IMark. Datatype then gives the type that picks
			// colours and symbols; for an unlisted type Color1 stays and no symbol is assigned.
			EnumsConsts.eDatatypes dt = DbHelper.Datatype(mark as IMark);
			// A colour counts as unset when it is 0, fully transparent or a stock colour. Thus
			// black0 counts as black, and white0 and yellow0 both count as white.
			bool isblack = (mark.Color1 == 0) || (mark.Color1 == black0) || (HelperX.Color2Alpha(mark.Color1) == 0);
			bool iswhite = (mark.Color2 == 0) || (mark.Color2 == white0) || (mark.Color2 == yellow0) || (HelperX.Color2Alpha(mark.Color2) == 0);

			if (black_if_new && ((mark as IMark).Id == 0)) //  wenn beim Start eine neue Marke erstellt wird, der erste Editor Eintrag ist schwarz
				{
				// A new mark gets the stock pair. On a later call with black_if_new false, black0
				// counts as black and yellow0 as white, so a waypoint, for example, then gets the
				// Waypoint colour below and an opaque Color2.
				mark.Color1 = black0;
				mark.Color2 = yellow0;
				}
			else if (isblack) // 0x000000 FF == Schwarz bei render und editierbar: Poi, wpt, rte, trk
				{
				// Only Poi, waypoint, route waypoint, route and track get a type colour; other
				// datatypes keep Color1.
				switch (dt)
					{
					case EnumsConsts.eDatatypes.Poi:
						mark.Color1 = HelperX.Argb2Color(255, 100, 100, 255);
						break;
					case EnumsConsts.eDatatypes.Waypoint:
					case EnumsConsts.eDatatypes.RouteWP:
						mark.Color1 = HelperX.Argb2Color(255, 255, 000, 000);
						break;
					case EnumsConsts.eDatatypes.Route:
						mark.Color1 = HelperX.Argb2Color(255, 000, 255, 000);
						break;
					case EnumsConsts.eDatatypes.Track:
						mark.Color1 = HelperX.Argb2Color(255, 000, 000, 255);
						break;
					}
				// Route waypoints and Pois get a Color2 with alpha 0, the others an opaque one. A
				// custom Color2 is kept.
				if (iswhite)
					{
					if ((dt == EnumsConsts.eDatatypes.RouteWP) || (dt == EnumsConsts.eDatatypes.Poi))
						{
						mark.Color2 = HelperX.Argb2Color(000, 000, 000, 000);
						}
					else
						{
						mark.Color2 = HelperX.Argb2Color(255, 255, 255, 255);
						}
					}
				}
				// Despite the indentation, these steps run for every mark that passed the early
				// returns, new or not. A missing size becomes 100, a symbol starting with 'http'
				// is dropped, and an empty symbol gets the waypoint, route waypoint or Poi
				// default; other types stay without one.
				if (mark.Size1 == 0) mark.Size1 = 100;
				if ((mark.Symbol != null) && mark.Symbol.StartsWith("http", StringComparison.CurrentCultureIgnoreCase)) mark.Symbol = string.Empty;
				if (string.IsNullOrEmpty(mark.Symbol))
					{
					switch (dt)
						{
						case EnumsConsts.eDatatypes.Waypoint: mark.Symbol = "g16a_square"; break;
						case EnumsConsts.eDatatypes.RouteWP: mark.Symbol = "g16a_circle"; break;
						case EnumsConsts.eDatatypes.Poi: mark.Symbol = "g16a_flag"; break;
						}
					}
			}
		}
	}
