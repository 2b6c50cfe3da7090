/*
 * Turns a user's search request into a set of search jobs, runs them one after another, and
 * returns one merged and sorted result. SearchTools holds the static entry points: each checks the
 * region filter and its location, adds jobs to a MultiSearch, awaits AsyncSearchAllJobs and then
 * calls SortResult. MultiSearch keeps the job list plus a shared center and radius, which later
 * Add calls overwrite. Each SearchJob goes to the IOnlinePortal built by CreateServer, and the
 * SearchResults from the jobs are joined into one object. PrepareStatus then builds the status
 * text from the result count, the radius and the truncation flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Cyterix;
using LanraVia.Localization;

namespace LanraVia.Portal
{
	public class SearchTools
	{
		/// <summary>
		/// Region values other than the four handled below add no job, so the run returns an empty
		/// result that is already marked Done.
		/// </summary>
		public static async System.Threading.Tasks.Task<SearchResults> SeachAddressOnline(string searchtext, eSearchRegion regionfilter, int radiusmeter, Coordinate cursorlocation, Coordinate mylocation, eSearchWhere  use_this_server = eSearchWhere.GoogleGeocode)
		{
      // Blank or whitespace-only text stops the call before any job is queued.
      if (string.IsNullOrWhiteSpace(searchtext))
				return new SearchResults{ErrorMessage = AppResources.FindSpecFilter };

			MultiSearch test = new MultiSearch();
			eSortResult sort = eSortResult.None;

			// Region:
			if (regionfilter == eSearchRegion.EntireCountry || regionfilter == eSearchRegion.WorldWide)
			{
				// Without a center the portal returns no distances, so hits are ordered by name
				// instead.
				sort = eSortResult.Name;
				// This overload leaves the shared center and radius unset, so marks get no vector
				// start and the status shows no radius.
				test.AddPortalSearch(use_this_server, searchtext);
			}
			else if (regionfilter == eSearchRegion.RadiusAroundMapCursor) // Around CrossHair:
			{
				// A radius search needs a usable cursor; otherwise the error text is the only
				// content of the result.
				if (cursorlocation.IsOk)
				{
					sort = eSortResult.Distance;
					test.AddPortalSearch(use_this_server, searchtext, cursorlocation, radiusmeter);
				}
				else
					return new SearchResults {ErrorMessage = AppResources.MessageSetCursor };
			}
			else if (regionfilter == eSearchRegion.RadiusAroundMyLocation) // Around GPS-Location:
			{
				if (mylocation.IsOk)
				{
					sort = eSortResult.Distance;
					test.AddPortalSearch(use_this_server, searchtext, mylocation, radiusmeter);
				}
				else
					return new SearchResults { ErrorMessage = AppResources.TextNoGpsPosition };
			}
			// Jobs run one after another; an error in any job ends the run, and that job's message
			// becomes the ErrorMessage.
			var tmp = await test.AsyncSearchAllJobs();

			SortResult(tmp, sort);

			return tmp;
		}

		/// <summary>
		/// Both region and database choice set the sort, but the region branch below always runs
		/// last, so its Distance or Name wins.
		/// </summary>
		public static async System.Threading.Tasks.Task<SearchResults> SeachDatabasesLocal(string searchtext, eSearchRegion regionfilter, int radiusmeter, Coordinate cursorlocation, Coordinate mylocation, eSearchDbFieldsFlags searchdbflags, eSearchInWhichDbs whichdbs, IAllDatatabases allmydata)
		{
			// Look for givin text in my databases:
			MultiSearch test = new MultiSearch();
			eSortResult sort = eSortResult.None;

			string where = "";

			// The call fails only when all three conditions hold together; empty text with any
			// database or region choice still searches.
			if (whichdbs == eSearchInWhichDbs.None && regionfilter == eSearchRegion.EntireCountry && string.IsNullOrEmpty(searchtext))
				return new SearchResults { ErrorMessage = AppResources.FindSpecFilter };

			if (whichdbs == eSearchInWhichDbs.Destinations)
			{
				where = string.Format (" ([flags]&{0})={0} ", (int)EnumsConsts.eFlags.IsDestination);
				sort = eSortResult.LastUsed;
			}
			else if (whichdbs == eSearchInWhichDbs.Favourites)
			{
 				where += " [rating]>0 ";
				sort = eSortResult.Rating;
			}
 
	
			LocationArea area = null;
			Coordinate center = null;

			if (regionfilter == eSearchRegion.RadiusAroundMapCursor)
			{
				if (cursorlocation.IsOk)
				{
					// The area is the box around the cursor; its Center, not the raw cursor,
					// becomes the reference point for distances.
					area = new LocationArea (cursorlocation, radiusmeter );
					center = area.Center;
					sort = eSortResult.Distance;
				}
				else
					return new SearchResults {ErrorMessage = AppResources.MessageSetCursor };
			}
			else if (regionfilter == eSearchRegion.RadiusAroundMyLocation)
			{
				if (mylocation.IsOk)
				{
					area = new LocationArea (mylocation, radiusmeter);
					sort = eSortResult.Distance;
					center = area.Center;
				}
				else
					return new SearchResults { ErrorMessage = AppResources.TextNoGpsPosition };
			}
			else
			{
				sort = eSortResult.Name;
			}

		// This instance gets the databases because a vector-map search with no map object iterates
		// _allMyData.AllDBs.
		test = new MultiSearch(allmydata);
			// A null vector map makes AddVectormapSearch open every Cyterix map file found in the
			// databases. Its body has no await, so the jobs are in the list before the search
			// runs.
			if (whichdbs == eSearchInWhichDbs.Qmvs)
				test.AddVectormapSearch (null,searchtext, center, radiusmeter,null, searchdbflags);
			else
				test.AddDatabaseSearch (allmydata.AllDBs.ToList(), searchtext, where, center, whichdbs, searchdbflags, area, radiusmeter);

			var res = await test.AsyncSearchAllJobs ();
			SortResult (res, sort);

			return res;
		}

		/// <summary>
		/// Search From Menu at Map.
		/// </summary>
		public static async System.Threading.Tasks.Task<SearchResults> SeachMap (string searchtext, eSearchRegion regionfilter,int radiusmeter, Coordinate cursorlocation, Coordinate mylocation,  eSearchInWhichDbsMappage whichdbsmap,  eSearchDbFieldsFlags searchdbflags, eSearchInWhichDbs whichdbs, LocationArea visarea, List<ViewModel> searchindbs, List<IMarkEx> loadedqmvs)
		{
			// Null or empty text returns a hint message instead of running any search.
			if (string.IsNullOrEmpty(searchtext))
				return new SearchResults {ErrorMessage = AppResources.FindAddressHint1 };

			MultiSearch test = new MultiSearch();
			eSortResult sort = eSortResult.Distance;

			// A radius of 0 means no limit. For the current map detail the radius is half the
			// visible width: a view 8000 m wide gives 4000 m.
			if (regionfilter == eSearchRegion.WorldWide)
				radiusmeter = 0;
			else if (regionfilter == eSearchRegion.CurrentMapDetail)
				radiusmeter = (int)(visarea.WidthInMeter / 2);

			// if what3Words-Symbol exists we search in all Poratals only:
			if (searchtext.Contains(".") && What3Words.IsWhat3Word(searchtext))
				test.AddPortalSearch(eSearchWhere.What3WordsForward, searchtext, visarea.Center , radiusmeter);
			else
			{
				// Searchin Visible Maps?
				if (whichdbsmap.HasFlag(eSearchInWhichDbsMappage.CurrentMap))
				{				
					// Each loaded element is cast to MapEx. Hidden maps and maps without a vector
					// map add no job.
					foreach (MapEx maped in loadedqmvs)
						if (!maped.Hidden)
							if (maped.VectorMap != null)
								test.AddVectormapSearch(maped.VectorMap, searchtext, visarea.Center, radiusmeter, null, searchdbflags);
				}

				// Search in local Databases?
				if (whichdbsmap.HasFlag(eSearchInWhichDbsMappage.LocalDbs))
					test.AddDatabaseSearch(searchindbs, searchtext,"", visarea.Center, whichdbs, searchdbflags);

				// Search Online?
				if (whichdbsmap.HasFlag(eSearchInWhichDbsMappage.OnlinePortal))
					test.AddPortalSearch(eSearchWhere.GoogleGeocode, searchtext, visarea.Center, radiusmeter);
			}

			var res = await test.AsyncSearchAllJobs();
			SortResult(res, sort);

			// The suffix says the search was around the user's position only when that position
			// and the map center are within 0.0001 of each other.
			if (mylocation != null && mylocation.IsOk && Coordinate.IsCoordinatesClose(mylocation, visarea.Center, 0.0001))
				res.Suffix = " " + AppResources.FindAreaLocation;
			else
				res.Suffix = " " + AppResources.AroundMapCenter;
			
			return res;
		}

		/// <summary>
		/// Search text is not checked here. Entire country and worldwide still need the cursor,
		/// because every job here is a radius search around a point.
		/// </summary>
		public static async System.Threading.Tasks.Task<SearchResults> SeachPortalOnline(string searchtext, eSearchRegion regionfilter,int radiusmeter, Coordinate cursorlocation, Coordinate mylocation, string portaluserid, string portalcategorie, eSearchWhere portalwhere)
		{
			MultiSearch test = new MultiSearch();
			eSortResult sort = eSortResult.Distance;

			if (regionfilter == eSearchRegion.EntireCountry || regionfilter == eSearchRegion.WorldWide || regionfilter == eSearchRegion.RadiusAroundMapCursor)
			{
				if (cursorlocation.IsOk)
				{
					test.AddPortalSearch(portalwhere, searchtext, cursorlocation, radiusmeter, portalcategorie, portaluserid);
				}
				else
					return new SearchResults {ErrorMessage = AppResources.MessageSetCursor };
			}
			else if (regionfilter == eSearchRegion.RadiusAroundMyLocation)
			{
				if (mylocation.IsOk)
					test.AddPortalSearch(portalwhere, searchtext, mylocation, radiusmeter, portalcategorie, portaluserid);
				 else
					return new SearchResults { ErrorMessage = AppResources.TextNoGpsPosition };
			}

			var res = await test.AsyncSearchAllJobs();
			SortResult(res, sort);

			return res;
		}

		/// <summary>
		/// Marks without a Vector compare as equal to any other mark, so their place in the sorted
		/// list is not defined.
		/// </summary>
		class SortDist : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				if (x.Vector != null && y.Vector != null)
					return x.Vector.Distance.CompareTo(y.Vector.Distance);
				return 0;
			}
		}

		class SortLastUsed : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				// The comparison is negated, so the most recently modified marks come first.
				return -x.Mark.Modified.CompareTo(y.Mark.Modified);
			}
		}
		class SortCreated : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				// Negated, so the newest created marks come first.
				return -x.Mark.Created.CompareTo(y.Mark.Created);
			}
		}
		class SortRating : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				// Negated, so the highest rating comes first.
				return -x.Mark.Rating.CompareTo(y.Mark.Rating);
			}
		}
		class SortScale : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				// Expects each Mark to be a MapItem and sorts by ascending Scale.
				return (x.Mark as MapItem).Scale.CompareTo((y.Mark as MapItem).Scale);
			}
		}

		class SortName : Comparer<IMarkEx>
		{
			public override int Compare(IMarkEx x, IMarkEx y)
			{
				// Ordinal order is not used; string.Compare compares by culture, and a null name
				// sorts before any text.
				return string.Compare(x.Mark.Name, y.Mark.Name);
			}
		}

		/// <summary>
		/// Sorts the database results for given criteria.
		/// </summary>
		public static void SortResult(SearchResults result, eSortResult sort)
		{
			// An empty result (no marks and no address) is left as it is.
			if (!result.HasResult)
				return;
			
			// List.Sort is not stable, so marks that compare equal may change order. Sort values
			// not listed here leave the order unchanged.
			if (sort == eSortResult.Distance)
				result.Marks.Sort(new SortDist());
			else if (sort == eSortResult.LastUsed)
				result.Marks.Sort(new SortLastUsed());
			else if (sort == eSortResult.Rating)
				result.Marks.Sort(new SortRating());
			else if (sort == eSortResult.Name)
				result.Marks.Sort(new SortName());
			else if (sort == eSortResult.Scale)
				result.Marks.Sort(new SortScale());
		}
	}

	/// <summary>
	/// Carries one query for one server. The same fields mean different things per target: for
	/// database jobs Phrase holds a SQL condition, and Key holds a category, a list of vector-map
	/// fields or an Overpass mode.
	/// </summary>
	public class SearchJob
	{
		public string Phrase = null, Key;
		public string UserId;
		public string Where;
		public Coordinate Center;
		public double Radius_meter;
		/// <summary>
		/// The hit cap: AsyncSearchAllJobs sets MaybeMoreHits when a job returns at least this many
		/// marks.
		/// </summary>
		public int MaxResults = 50;
		/// <summary>
		/// Set only on route and track database jobs, which restrict by points in the area instead
		/// of by a SQL box.
		/// </summary>
		public LocationArea PointsInArea = null;
		public ViewModel Viewmodel;
		public Db.EnumsConsts.eDatatypes Datatype;
		public VectorMap Vectormap;
		public int ZoomLevel;

		/// <summary>
		/// Holds the Urls Used in the Search-Job for each Platfomr-implementation.
		/// </summary>
		internal string Url;

		/// <summary>
		/// Use this server for search...
		/// </summary>
		internal eSearchWhere SearchWhere;
		public object Tag;

		public SearchJob(eSearchWhere searchwhere)
		{ 
			SearchWhere = searchwhere;
		}
	}

	/// <summary>
	/// One job's answer, and also the accumulator that later results are joined into.
	/// </summary>
	public class SearchResults
	{
		public string ErrorMessage;
		public Geo.Address Address = null;
		public List<Db.IMarkEx> Marks;
		public bool Done = false;
		public bool MaybeMoreHits;
		public string Status = "";
		public eSortResult Sort;
		public string Suffix;
		public object Tag;

		/// <summary>
		/// Marks always starts as an empty list, so HasResult and Join can read Count without a
		/// null check.
		/// </summary>
		public SearchResults ()
		{
			Sort = eSortResult.None;
			ErrorMessage = null;
			Address = null;
			Marks = new List<IMarkEx> ();
			Status = "";
		}

		// Add These Results to This
		internal void Join(SearchResults result)
		{
			// Marks with the same nonzero ID are skipped; ID 0 counts as unassigned, and such
			// marks are always added. Each lookup scans the whole list.
			if (result.Marks != null)
				foreach(var mark in result.Marks)
				{
					if (mark.ID==0 || !Marks.Exists(x => x.ID == mark.ID))
						Marks.Add(mark);	
				}
				
			// Once any joined part may have been cut off, the combined result keeps that flag.
			if (result.MaybeMoreHits)
				MaybeMoreHits = true;
			
			// A later non-empty error replaces an earlier one.
			if (!string.IsNullOrEmpty (result.ErrorMessage))
				ErrorMessage = result.ErrorMessage;
		}

		internal void PrepareStatus(int radius_meter)
		{
			// The resource is split at '|' and at least five parts are used: busy, none, one hit,
			// count, and the radius prefix.
			var statustext = AppResources.FindHits.Split('|');

			if (!Done)
			{
				Status = statustext [0];
				return;
			}
			if (!NoError)
			{
				Status = ErrorMessage;
				return;
			}

			// 0 marks gives part 1, 1 mark gives part 2, and 3 marks formats part 3 with 3. Part 4
			// and the radius are added only when the radius is above 0.
			Status = Marks.Count == 0 ? statustext [1] : string.Format (statustext [Marks.Count == 1 ? 2 : 3], Marks.Count);

			if (radius_meter > 0)
				Status += string.Format(" {0} {1}" ,statustext [4],LanraVia.Geo.Units.ToStringDist(radius_meter,false,false,false,false));

			if (MaybeMoreHits)
				Status += string.Format (AppResources.FindTooMuch, "");
		}

		public bool NoError	{ get { return string.IsNullOrEmpty(ErrorMessage); }		}
		public bool HasError	{ get { return !string.IsNullOrEmpty(ErrorMessage); }		}
		public bool HasResult { get { return Marks.Count > 0 || Address != null; } }



		/// <summary>
		/// Builds a fresh vector from each mark's own coordinate to the given center, then sorts by
		/// distance.
		/// </summary>
		public void SortDistance(Coordinate center)
		{
				if(HasResult)
			{
				foreach (var res in Marks)
					res.Vector = new LocationVector(res.Coordinate(), center);

				SearchTools.SortResult(this, eSortResult.Distance);
			}
		}
	}

	/// <summary>
	/// Multi Search. Used for OnlineSearch with fallback servers/queries, Maps, WayPoints,...
	/// </summary>
	public class MultiSearch
	{
		/// <summary>
		/// Used only by the vector-map search when no map object is given.
		/// </summary>
		private Db.IAllDatatabases _allMyData;
		private List<SearchJob> _jobs;
		
		/// <summary>
		/// Shared by all Add calls and overwritten by each one that takes a center. After each job
		/// it becomes the start of every returned mark's vector.
		/// </summary>
		private Coordinate _center;
		/// <summary>
		/// Used only for the status text. AddPortalSearch with a center and AddVectormapSearch set
		/// it; the other Add methods leave it unchanged.
		/// </summary>
		private int _radiusMeter;

		/// <summary>
		/// The online cap marks a result as possibly cut off. The offline cap int.MaxValue means a
		/// local job never does.
		/// </summary>
		const int _maxHitsOnline = 20;
		const int _maxHitsOffline = int.MaxValue;

		public MultiSearch (Db.IAllDatatabases allmydata = null)
		{
			_jobs = new List<SearchJob>();
			_center = null;
			_allMyData = allmydata;
		}

		/// <summary>
		/// NumberJobs in MultiSearch.
		/// </summary>
		public int CountJobs
		{
			get {return _jobs.Count;}
		}

		/// <summary>
		/// Adds a new search-job to search servers.
		/// </summary>
		public void AddRadiusSearch(eSearchWhere where, string query, Coordinate center, int radius_meter, string categorie = null, string userid = null)
		{
			// The radius for this server is multiplied by ten: 2000 becomes 20000. MaxResults
			// stays at its default of 50, and the shared radius is left unchanged.
			if (where == eSearchWhere.GeoNamesOrg)
				radius_meter *= 10;
			
			_center = center;

			_jobs.Add (new SearchJob(where) { Key = categorie, Phrase = query, Center = _center, Radius_meter = radius_meter, UserId = userid });
		}

		/// <summary>
		/// Searches in all Cyterix-Mapfiles in Db
		/// </summary>
			public async void AddVectormapSearch(VectorMap vecmap, string query, Coordinate center, int radius_meter, string where, eSearchDbFieldsFlags flags)
		{
			// Each matching map file is opened read-only and passed back into this method, adding
			// one job for each file.
			if (vecmap == null)
			{
				// We'll Search into all Dbs with Cyterix-Maps included:
				foreach (Db.ViewModel vdb in _allMyData.AllDBs)
				if (vdb.HasMaps)
				{
					// Only map items whose URL ends in .cyterix are loaded.
					foreach (Db.MapItem mi in vdb.GetMaps (0, null, " url LIKE \"%.cyterix\"").ToList())
					{
						string fnam = _allMyData.FilenameInData (mi.Url);
						var sqdb = _allMyData.OpenNewSqliteDb (fnam, true);
						vecmap = new Cyterix.VectorMap (sqdb);
						vecmap.OpenForRead();

						AddVectormapSearch(vecmap, query, center, radius_meter,where,flags);
					}
				}
				return;
			}

			string key = "ways";
			var flds = new List<string>();

			// Select Result Fields defined by flags:
			if (flags.HasFlag(eSearchDbFieldsFlags.Name))
				flds.Add("pois_name");
			if (flags.HasFlag(eSearchDbFieldsFlags.Info))
				flds.Add("pois_info");
			if (flags.HasFlag(eSearchDbFieldsFlags.Style))
				flds.Add("key_value");
			if (flags.HasFlag(eSearchDbFieldsFlags.Ways))
				flds.Add("ways");

			// Flags select the columns to search: Name and Ways give "pois_name,ways". With no
			// flags the search covers "ways" only.
			key = (flds.Count > 0 ?  String.Join(",", flds.ToArray()) : key);

			_radiusMeter = radius_meter;
			_center = center;

			_jobs.Add (new SearchJob(eSearchWhere.Cyterix) { Key = key, Phrase = query, Where = where,  Center = _center, MaxResults = _maxHitsOffline, Radius_meter = radius_meter, Vectormap = vecmap});
		}

		/// <summary>
		/// Portal-Search in radius around certain center.
		/// </summary>
		/// <param name="where">Server to search. <see cref="eSearchWhere"/>.</param>  
		public void AddPortalSearch(eSearchWhere where, string query, Coordinate center, int radius_meter, string categorie = null, string userid = null)
		{
			// Cyterix needs an open vector map and None has no server, so both are ignored here.
			if (where == eSearchWhere.Cyterix || where == eSearchWhere.None)
				return;

			_radiusMeter = radius_meter;
			_center = center;

			_jobs.Add (new SearchJob(where) { Key = categorie, Phrase = query, Center = _center, MaxResults = _maxHitsOnline, Radius_meter = radius_meter, UserId = userid });
		}

		/// <summary>
		/// Adds a portal Search without center and radius (no lat/lon).
		/// </summary>
		public void AddPortalSearch(eSearchWhere where, string query)
		{
			// No center or radius is set, so distances and the status radius come from earlier Add
			// calls, if any.
			_jobs.Add (new SearchJob(where) { Phrase = query, MaxResults = _maxHitsOnline });
		}

		/// <summary>
		/// Searches All wpt in all dbs which are NOT PSEUDO-DATABASES
		/// </summary>
		public void AddDatabaseSearch(List<Db.ViewModel> dbs, string find, string andfilter, Coordinate center, eSearchInWhichDbs whichdbs, eSearchDbFieldsFlags flags, LocationArea area = null, int radius_meter = 0)
		{
			// A null list adds no jobs.
			if (dbs == null)
				return;

			_center = center;
			string where = "";

			// Set Find-Text
			if (!string.IsNullOrWhiteSpace(find) )
			{
				var fields = new System.Collections.Generic.List<string>();
				// Single quotes are doubled for SQL: O'Brien becomes O''Brien. The SqlWhere field
				// takes the raw text instead.
				string findescaped = find.Replace("'", "''");
	
				// With no flags at all the search falls back to the name column.
				if (flags.HasFlag(eSearchDbFieldsFlags.Name) || flags == eSearchDbFieldsFlags.None)
					fields.Add(string.Format(" [name] LIKE '%{0}%' ",findescaped));
				if (flags.HasFlag(eSearchDbFieldsFlags.Info))
				fields.Add (string.Format (" [info] LIKE '%{0}%' ", findescaped));
				if (flags.HasFlag(eSearchDbFieldsFlags.SqlWhere))
				fields.Add (find);

				// Error: No search-area selected!
				if (fields.Count == 0)
					return;


				where = "(" + string.Join (" OR ", fields.ToArray ()) + ") ";

			}

			// Add-Restrictions to Find-Phrase
			if (!string.IsNullOrWhiteSpace(andfilter))
				HelperX.AddToString(ref where, " AND ", andfilter);

			if (area != null)
			{
				// Waypoints must lie inside the box. Replacing commas with dots keeps the numbers
				// in SQL form when the culture formats decimals with a comma.
				if (whichdbs.HasFlag(eSearchInWhichDbs.Wps))
					HelperX.AddToString(ref where, " AND ", string.Format ("[Lat] BETWEEN {0} AND {1} AND [Lon] BETWEEN {2} AND {3}",area.South,area.North,area.West,area.East).Replace(",","."));
				else 
					if (whichdbs.HasFlag(eSearchInWhichDbs.Maps))
					HelperX.AddToString(ref where," AND ", string.Format ("AreaNorth>{0} AND AreaSouth<{0} AND AreaWest<{1} AND AreaEast>{1}",(LanraVia.Geo.Units.FormatDouble5US(area.Center.Latitude)),(LanraVia.Geo.Units.FormatDouble5US(area.Center.Longitude))));
			}

			// When any LIKE test is present, COLLATE NOCASE is added to the end of the whole
			// condition.
			if (where.Contains("LIKE"))
				where += " COLLATE NOCASE";

			// Multi-Search Criteria:
			foreach (Db.ViewModel vdb in dbs)
			{
				// Search is only for Standard Waypoints:
				if (whichdbs.HasFlag(eSearchInWhichDbs.Wps) || whichdbs.HasFlag(eSearchInWhichDbs.Favourites) || whichdbs.HasFlag(eSearchInWhichDbs.Destinations))
					_jobs.Add(new SearchJob(eSearchWhere.Database) { Viewmodel = vdb, Datatype = Db.EnumsConsts.eDatatypes.Waypoint, MaxResults = _maxHitsOffline, Radius_meter = radius_meter, Phrase = where});

				// Routes:
				if (whichdbs.HasFlag(eSearchInWhichDbs.Routes))
				_jobs.Add(new SearchJob(eSearchWhere.Database) { Viewmodel = vdb, Datatype = Db.EnumsConsts.eDatatypes.Route, MaxResults = _maxHitsOffline, Radius_meter = radius_meter, PointsInArea = area, Phrase = where});

				// Tracks:
				if (whichdbs.HasFlag(eSearchInWhichDbs.Tracks))
				_jobs.Add(new SearchJob(eSearchWhere.Database) { Viewmodel = vdb, Datatype = Db.EnumsConsts.eDatatypes.Track, MaxResults = _maxHitsOffline, Radius_meter = radius_meter, PointsInArea = area, Phrase = where});

				// Maps in Databases:
				if (whichdbs.HasFlag(eSearchInWhichDbs.Maps))
				_jobs.Add(new SearchJob(eSearchWhere.Database) { Viewmodel = vdb, Datatype = Db.EnumsConsts.eDatatypes.Map, MaxResults = _maxHitsOffline, Radius_meter = radius_meter, Phrase = where});

				 // Categories:
				if (whichdbs.HasFlag(eSearchInWhichDbs.Categories))
				_jobs.Add(new SearchJob(eSearchWhere.Database) { Viewmodel = vdb, Datatype = Db.EnumsConsts.eDatatypes.Categorie, MaxResults = _maxHitsOffline, Phrase = where });
			}
		}

		/// <summary>
		/// Performs seach of all jobs online/local async
		/// </summary>
		/// <returns>Combined Result as Waypoint-List</returns>
		public async System.Threading.Tasks.Task<SearchResults> AsyncSearchAllJobs(ReportProgressDelegate reportprogress = null)
		{
			// The first job's result becomes the accumulator, and later results are joined into
			// it.
			SearchResults results = null;

			foreach (SearchJob job in this._jobs)
			{
				var result = await AsyncSearchJob (job, reportprogress);
				// Example: 20 online hits with the cap of 20 sets the flag, and so do more than
				// 20. Offline jobs never reach their cap.
				result.MaybeMoreHits = result.Marks.Count >= job.MaxResults;

				if (results == null)
					results = result;
				else
					results.Join(result);
				
				// Vector starts are set on this job's own marks, including any that Join skipped
				// as duplicates.
				if (result.HasResult && _center != null)
					foreach (IMarkEx mark in result.Marks)
						mark.SetVectorStart(_center);

				// Stop processing if we got an error!
				if (!result.NoError)
					break;
			}

			// With no jobs queued, an empty result is still returned, marked Done and with status
			// text.
			if (results ==null)// jobs?!
				results = new SearchResults();
			
			results.Done = true;
			results.PrepareStatus(_radiusMeter);
			return results;
		}

		/// <summary>
		/// Search address around given coordinate. Async - so not freezing the UI.
		/// </summary>
		public static async System.Threading.Tasks.Task<Geo.Address> SearchAddress(Coordinate coordinate, int zoomlevel, ReportProgressDelegate progress = null)
		{
		   // An unusable coordinate returns null and reports no progress.
		   if (!Geo.Coordinate.IsCoordinateOk(coordinate))
	        return null;

			progress?.Invoke(Localization.AppResources.TextAddress, eReportStatus.Busy, 0);
            // Reverse geocoding: the coordinate and zoom level go to Nominatim with no search
            // phrase.
            var result = await AsyncSearchJob(new SearchJob(eSearchWhere.NominatimReverse)  { Center = coordinate, Phrase = null, ZoomLevel = zoomlevel });
			progress?.Invoke("", eReportStatus.Done, 0);

			// HasResult is also true when only marks came back; then the Address returned may be
			// null.
			if (result.HasResult)
				return result.Address;
			return null;
		}

		/// <summary>
		/// Search for next higway.
		/// </summary>
		public static async System.Threading.Tasks.Task<Db.IMark> SearchHighway(Coordinate coordinate, int zoomlevel)
		{
			if (!Geo.Coordinate.IsCoordinateOk(coordinate))
				return null;
			
			// Asks Overpass for ways within 150 m of the point and returns the first mark.
			var result = await AsyncSearchJob(new SearchJob(eSearchWhere.OsmOverpass) {Center = coordinate, Radius_meter = 150, Key = "wayatpoiont", ZoomLevel = zoomlevel });
			if (result.HasResult)
				return result.Marks.First().Mark;
			return null;
		}

		/// <summary>
		/// Creates the Emplementation for a certain Search-Server-Target.
		/// </summary>
		public static IOnlinePortal CreateServer(SearchJob job)
		{
			// Each search target maps to a new portal object. Cyterix reuses the job's open vector
			// map, and HERE comes from PlatformDependant. A target not listed gives null.
			IOnlinePortal calc = null;
			
			if (job.SearchWhere == eSearchWhere.Nominatim)
				calc = new Nominatim (false);
 			else if (job.SearchWhere == eSearchWhere.NominatimReverse)
				calc = new Nominatim (true);
			else if (job.SearchWhere == eSearchWhere.Database)
				calc = new LocalDatabaseSearch();
			else if (job.SearchWhere == eSearchWhere.OsmOverpass)
				calc = new OsmPoisOverpass();
			else if (job.SearchWhere == eSearchWhere.GPSies)
				calc = new GPSies();
			else if (job.SearchWhere == eSearchWhere.easyROUTES)
				calc = new EasyRoutes();
			else if (job.SearchWhere == eSearchWhere.TourenfahrerDB)
				calc = new TourenfahrerDatabase();
			else if (job.SearchWhere == eSearchWhere.Wikidata)
				calc = new Wikidata();
			else if (job.SearchWhere == eSearchWhere.GeoNamesOrg)
				calc = new GeoNamesOrg();
			else if (job.SearchWhere == eSearchWhere.GoogleGeocode)
				calc = new GoogleGeocode();
			else if (job.SearchWhere == eSearchWhere.Wikidata)
				calc = new Wikidata();
			else if (job.SearchWhere == eSearchWhere.GooglePlaces)
				calc = new GooglePlaces();
			else if (job.SearchWhere == eSearchWhere.HERE)
				calc = PlatformDependant.CreateHereGeocoder();
			else if (job.SearchWhere == eSearchWhere.Cyterix)
				calc = job.Vectormap;
			else if (job.SearchWhere == eSearchWhere.What3WordsForward)
				calc = new What3Words(false);
			else if (job.SearchWhere == eSearchWhere.What3WordsReverse)
				calc = new What3Words(true);
		
			return calc;
		}

		/// <summary>
		/// Async Search for a single job on the server created for it.
		/// </summary>
		public static async System.Threading.Tasks.Task<SearchResults> AsyncSearchJob(SearchJob job, ReportProgressDelegate reportprogress = null)
		{
			// When no server exists for the target, null is returned instead of a SearchResults.
			var server = CreateServer(job);
			if (server != null)
			  return await server.Search(job);

			return null;
		}
	}
}
