/*
 * Computes routes through the Graphhopper web routing API and turns the JSON reply into a track
 * and a list of direction waypoints for on-road guidance. CalcRoute and CalcRouteAsync first clear
 * every cached result and extract the stations from the waypoints. They then either finish locally
 * (no stations, one station that is not a round trip, or too many stations) or call DoCalcRoute,
 * which builds the query URL, downloads and deserialises the reply, and reports through
 * StatusAction. ResultTrack and ResultDirectons are built from the stored reply on first read and
 * then cached. NewLocation feeds GPS positions to a DirectionsOnroad built from those two results,
 * so guidance only starts after a successful result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using static LanraVia.Db.EnumsConsts;
using static LanraVia.Db.DbHelper;
using static LanraVia.Geo.Units;
using LanraVia.Navi.Profiles;
using static LanraVia.Db.Route;
using static LanraVia.Db.RouteEx;
using LanraVia.Db;
using LanraVia.Geo;
using static LanraVia.Db.RouteWaypoint;
using LanraVia.Localization;

namespace LanraVia.Navi
{
	/// <summary>
	/// Holds one route at a time; every calculation overwrites the previous result fields.
	/// </summary>
	public class NaviGraphhopper : INavi, IDisposable
	{
		/// <summary>
		/// Deserialised reply of the last successful download; null until DoCalcRoute succeeds and
		/// after each reset. Only paths[0] is ever read.
		/// </summary>
		private GraphhopperRoutingResult _routingResult;
		/// <summary>
		/// Stations extracted by JustStations in the last calculation. The direction builder
		/// indexes them for the start, the intermediate stops and the destination.
		/// </summary>
		private List<RouteWaypoint> _stations;
		private List<RouteWaypoint> _resultDirectons;
		private Segment _resultTrack;
		/// <summary>
		/// Created on the first NewLocation after a good result and set back to null on each
		/// recalculation, so it is rebuilt from the new track.
		/// </summary>
		private IDirections _directions = null;
		/// <summary>
		/// Number of stations sent in the last request, shown in the summary text.
		/// </summary>
		private int _rwpCount = 0;
		public Action<NaviStatus> StatusAction { get; set; }
		/// <summary>
		/// Replaced by a new instance at the start of each calculation, so a reference taken from
		/// Status earlier keeps the old values.
		/// </summary>
		private NaviStatus _status = new NaviStatus();
		public NaviStatus Status { get { return _status; } }


		public OptionFlags Engine => OptionFlags.EngineGraphhopper;

		/// <summary>
		/// Constructor. Try to recalc a route from Db.
		/// </summary>
		public NaviGraphhopper(Route route, List<RouteWaypoint> rwps)
		{
			// Restores a stored route without any web call. The cached directions and track are
			// set directly, so the getters return them instead of rebuilding from a routing
			// result, which stays null.
			if (route != null && route.Navitrack != null)
			{
				_status.ResultOk = true;
				_status.ResultSummary = route.Summary;
				ResultDirectons = rwps;
				ResultTrack = new Segment(route.Navitrack);
			}
		}
		/// <summary>
		/// App registration
		/// </summary>
		private string APIKEY
		{
			get
			{
				// Each build variant sends its own key.
				if (PlatformDependant.IsLanraVia)
				{
					return "YOUR_GRAPHHOPPER_API_KEY";
				}
				else
				{
					return "YOUR_GRAPHHOPPER_API_KEY_2";
				}
			}
		}

		/// <summary>
		/// V1 specific
		/// </summary>
		public List<MoreOptionFlags> GetSupportedOptions(Profile profile)
		{
			// Car profiles get the three avoid options that DoCalcRoute merges into a single avoid
			// parameter. The curvy motorcycle profile adds two more that only its branch in
			// DoCalcRoute handles. Any other profile gets an empty list.
			if (profile.HasFlag(OptionFlags.VehicleCar) || profile.HasFlag(OptionFlags.VehicleCarTomTom))
			{
				return new List<MoreOptionFlags>()
				{MoreOptionFlags.OptionAvoidFerries,MoreOptionFlags.OptionAvoidToll,MoreOptionFlags.OptionAvoidHighway};
			}
			if (profile.HasFlag(OptionFlags.VehicleMotorcycleCurvy))
			{
				return new List<MoreOptionFlags>()
				{MoreOptionFlags.OptionAvoidFerries,MoreOptionFlags.OptionAvoidToll,MoreOptionFlags.OptionAvoidHighway,
					MoreOptionFlags.OptionAvoidNarrowRoads,MoreOptionFlags.OptionAvoidSameRoadTwice};
			}
			return new List<MoreOptionFlags>();
		}

		/// <summary>
		/// V1 specific
		/// </summary>
		public List<Profile> GetSupportedProfiles()
		{
			List<Profile> list = new List<Profile>();
			// The full set of vehicle profiles is offered only when IsLanraVia is true, otherwise
			// just three. Each profile ORs in the Engine flag.
			if (PlatformDependant.IsLanraVia)
			{
				list.Add(new Profile(Engine | OptionFlags.VehicleCar | OptionFlags.VehicleFastest));
				list.Add(new Profile(Engine | OptionFlags.VehicleCar | OptionFlags.VehicleShortest));
				list.Add(new Profile(Engine | OptionFlags.VehicleMotorcycleCurvy));
				list.Add(new Profile(Engine | OptionFlags.VehicleWalking));
				list.Add(new Profile(Engine | OptionFlags.VehicleHiking));


				list.Add(new Profile(Engine | OptionFlags.VehicleBicycle));
				list.Add(new Profile(Engine | OptionFlags.VehicleMoutainbike));
				list.Add(new Profile(Engine | OptionFlags.VehicleRacebike));

				list.Add(new Profile(Engine | OptionFlags.VehicleScooter));
				list.Add(new Profile(Engine | OptionFlags.VehicleTruck));
				list.Add(new Profile(Engine | OptionFlags.VehicleSmallTruck));
			}
			else
			{
				list.Add(new Profile(Engine | OptionFlags.VehicleMotorcycleCurvy));
				list.Add(new Profile(Engine | OptionFlags.VehicleWalking));
				list.Add(new Profile(Engine | OptionFlags.VehicleBicycle));
			}

			return list;
		}

		/// <summary>
		/// V1 specific
		/// </summary>
		public Segment ResultTrack
		{
			get
			{
				// Built once from the routing result and cached; a track set through the setter or
				// the constructor is returned as is.
				if (_resultTrack == null && _routingResult != null)
				{
					_resultTrack = new Segment();
					// Each coordinate is [lon, lat] or [lon, lat, alt]; without elevation Alt
					// becomes 0. For example, [8.5, 47.3] gives Lon 8.5, Lat 47.3 and Alt 0.
					foreach (var c in _routingResult.paths[0].points.coordinates)
					{
						Trackpoint p = new Trackpoint() { Lon = c[0], Lat = c[1], Alt = c.Length == 3 ? c[2] : 0 };
						_resultTrack.Add(p);
					}
					// Each detail row is [from, to, value] with inclusive point indices into the
					// coordinate list, so the row [3, 5, "asphalt"] tags points 3, 4 and 5.
					if (_routingResult.paths[0].details?.surface != null)
					{
						foreach (var arr in _routingResult.paths[0].details?.surface)
						{
							for (int i = Convert.ToInt32(arr[0]); i <= Convert.ToInt32(arr[1]); i++)
							{
								//get across array
								(_resultTrack[i] as Trackpoint).Surface = (string)arr[2];
							}
						}
					}
					// Unpaved details write "unpaved" or "paved" into the same Surface field.
					// DoCalcRoute requests unpaved details only on the curvy branch and surface
					// details only on the other branch, so a reply carries at most one of the two.
					if (_routingResult.paths[0].details?.unpaved != null)
					{
						foreach (var arr in _routingResult.paths[0].details?.unpaved)
						{
							for (int i = Convert.ToInt32(arr[0]); i <= Convert.ToInt32(arr[1]); i++)
							{
								//get across array
								(_resultTrack[i] as Trackpoint).Surface = (bool)arr[2] ? "unpaved" : "paved";
							}
						}
					}
				}
				// Without a routing result or a stored track, an empty Segment is returned instead
				// of null.
				return _resultTrack != null ? _resultTrack : new Segment();
			}
			set
			{
				_resultTrack = value;
			}
		}

		/// <summary>
		/// Directions: Calculate if needed and return. For just one point (accoring to a map based save) calculate it.
		/// </summary>
		public List<RouteWaypoint> ResultDirectons
		{
			get
			{
				// Built once from the routing result or set by the constructor; each calculation
				// resets it to null.
				if (_resultDirectons == null)
				{
					double distance = 0, seconds = 0;

					_resultDirectons = new List<RouteWaypoint>();
					RouteWaypoint currend = null;
					// Chooses the waypoint for a stop. With a single station (a round trip) there
					// is no stored stop to reuse, so a new waypoint is made at the instruction's
					// first point. Otherwise the station at index z is reused.
					Func<int, Instruction, RouteWaypoint> stationsOrNewPoint = (int z, Instruction instruction) =>
					{
						if (_stations.Count == 1)
						{
							//Startpoint
							return new RouteWaypoint()
							{
								Name = instruction.text,
								Lat = _routingResult.paths[0].points.coordinates[instruction.interval[0]][1],
								Lon = _routingResult.paths[0].points.coordinates[instruction.interval[0]][0]
							};
						}
						else
						{
							//IntermidiateStop and Endpoint
							return _stations[z];
						}
					};

					if (_routingResult != null)
					{
						int intermidiatestopcounter = 0;
						int arraycounter = 0;
						// Each instruction becomes one waypoint. The first is always the start
						// station. Sign 5 marks a via point and sign 4 the end, and both are
						// mapped back to stations. Any other instruction becomes an automatic
						// waypoint at the coordinate where its interval starts.
						foreach (var instruction in _routingResult.paths[0].instructions)
						{
							var maneuver = GetManeuverSymbol(instruction.sign, instruction.text);
							// Counts from 1, and the first instruction is always the start, so
							// automatic names begin at rwp_2 at the earliest.
							arraycounter++;

							if (_resultDirectons.Count == 0)
							{
								//Startpoint
								currend = _stations[0];
								maneuver = eManeuver.Start;                            
							}
							else if (instruction.sign == 5)
							{
								//IntermidiateStop          
								intermidiatestopcounter++;
								currend = stationsOrNewPoint(intermidiatestopcounter, instruction);
								maneuver = eManeuver.IntermidiateDest;
							}
							else if (instruction.sign == 4)
							{
								//Endpoint
								intermidiatestopcounter = _stations.Count - 1;
								currend = stationsOrNewPoint(intermidiatestopcounter, instruction);
								maneuver = eManeuver.Destination;
							}
							else
							{
								currend = new RouteWaypoint()
								{
									Name = "rwp_" + arraycounter,
									Lat = _routingResult.paths[0].points.coordinates[instruction.interval[0]][1],
									Lon = _routingResult.paths[0].points.coordinates[instruction.interval[0]][0],
									Flags = (int)eFlags.IsAuto
								};
							}
							// The totals are read before this instruction's own leg is added, so
							// each waypoint holds the distance from the start to itself. For
							// example, legs of 100 m and 250 m give 0, 100 and 350.
							currend.TotalMeters = distance;
							currend.TotalSeconds = (int)seconds;
							currend.Info = instruction.text;
							currend.Maneuver = (int)maneuver;
							_resultDirectons.Add(currend);

							distance += instruction.distance;
							// Instruction time is in milliseconds: 12500 adds 12.5 seconds, and it
							// is truncated only when stored as TotalSeconds.
							seconds += (instruction.time / 1000.0);
						}
					}
					else
					{
						//Create a single Navipoint if just one station for future calc 
						if (_stations?.Count == 1)
						{
							// With no routing result but exactly one station, that station alone
							// forms the directions.
							_resultDirectons.Add(_stations[0]);
						}
					}
				}
				return _resultDirectons;
			}
			set
			{
				_resultDirectons = value;
			}
		}

		/// <summary>
		/// JSON routing results
		/// </summary>
		public class GraphhopperRoutingResult
		{
			public Hints hints { get; set; }
			/// <summary>
			/// Only the first path is read anywhere in this class.
			/// </summary>
			public Path[] paths { get; set; }
			public Info info { get; set; }
		}

		public class Hints
		{
			public string visited_nodesaverage { get; set; }
			public string visited_nodessum { get; set; }
		}

		public class Info
		{
			public int took { get; set; }
			public string[] copyrights { get; set; }
		}

		public class Path
		{
			public Instruction[] instructions { get; set; }
			public float descend { get; set; }
			public float ascend { get; set; }
			public float distance { get; set; }
			public float[] bbox { get; set; }
			public float weight { get; set; }
			public bool points_encoded { get; set; }
			public Points points { get; set; }
			public int transfers { get; set; }
			public object[] legs { get; set; }
			public Details details { get; set; }
			public int time { get; set; }
			public Snapped_Waypoints snapped_waypoints { get; set; }
		}

		public class Points
		{
			/// <summary>
			/// Plain coordinate arrays, because the request sets points_encoded=false.
			/// </summary>
			public float[][] coordinates { get; set; }
			public string type { get; set; }
		}

		public class Details
		{
			/// <summary>
			/// Rows of [fromIndex, toIndex, value], expanded per point by ResultTrack.
			/// </summary>
			public object[][] surface { get; set; }
			public object[][] road_class { get; set; }
			public object[][] unpaved { get; set; }
		}

		public class Snapped_Waypoints
		{
			public float[][] coordinates { get; set; }
			public string type { get; set; }
		}

		public class Instruction
		{
			public float distance { get; set; }
			public float heading { get; set; }
			/// <summary>
			/// Mapped by GetManeuverSymbol; the values 4 and 5 also drive the station assignment in
			/// ResultDirectons.
			/// </summary>
			public int sign { get; set; }
			/// <summary>
			/// Point indices into the coordinate list; only the first is read, as the instruction's
			/// location.
			/// </summary>
			public int[] interval { get; set; }
			public string text { get; set; }
			/// <summary>
			/// Milliseconds, divided by 1000 in ResultDirectons.
			/// </summary>
			public int time { get; set; }
			public string street_name { get; set; }
			public int exit_number { get; set; }
			public bool exited { get; set; }
			public float turn_angle { get; set; }
			public float last_heading { get; set; }
		}

		public class GraphhopperError
		{
			/// <summary>
			/// Appends the hints, each as its message and details joined by a space and all joined
			/// with ", ", after the main message via HelperX.AddToString.
			/// </summary>
			public override string ToString()
			{
				string retval = message;
				if (hints != null)
				{
					HelperX.AddToString(ref retval, ", ",string.Join(", ", hints.Select(h => h.message + " " + h.details)));
				}
				return retval;
			}
			public string message { get; set; }
			public Hint[] hints { get; set; }
		}

		public class Hint
		{
			public string message { get; set; }
			public string details { get; set; }
		}

		/// <summary>
		/// Update our current GPS-Position.
		/// </summary>
		public void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction)
		{
			// Guidance runs only after a successful result; in every case the callback still
			// receives the current status.
			if (_status.ResultOk)
			{
				if (_directions == null)
				{
					// Creating this object reads ResultTrack and ResultDirectons, which builds
					// them from the current reply if they were not set.
					_directions = new DirectionsOnroad(ResultTrack, ResultDirectons, _status);
				}
				_directions.NewLocation(newlocation);
			}
			locationaction.Invoke(_status);
		}

		/// <summary>
		/// Calculate online a route. Old routes there are removed. DoSmoothSnapToRoads etc. is displayed, but has to be performed.
		/// If 1 RWP (which is no RoundTrip) is given, its probably a POI per Template and no online call is needed at all.
		/// </summary>
		public void CalcRoute(List<RouteWaypoint> rwps, Profile profile)
		{
			//Prepare, because this is called from another platform thread
			_resultDirectons = null;
			// All cached results are cleared first so the getters rebuild from the new reply.
			_resultTrack = null;
			_directions = null;
			_routingResult = null;
			_status = new NaviStatus() { ResultOk = false };

			//Rebress stations from alle RWPs
			_stations = JustStations(rwps);
			// A round trip is a single station flagged as a round-trip start; it needs the web
			// call although it has only one point.
			var roundtrip = _stations.Count == 1 && _stations[0].IsStartpointRoundtrip;

			// No stations counts as success with an empty summary.
			if (_stations.Count == 0)
			{
				//Nothing to do
				_status.ResultSummary = AppResources.TextEmpty;
				_status.ResultOk = true;
				StatusAction(_status);
			}
			else if (_stations.Count == 1 && !roundtrip)
			{
				//If just one station is given, really nothing to do. Only for roundtrip we also need web access
				_status.ResultSummary = CountRecords(eDatatypes.RouteWP, _stations.Count);
				_status.CountPoints = 1;
				_status.ResultOk = true;
				StatusAction(_status);
			}
			else if (_stations.Count <= MAXSTATIONS)
			{
				//Internet start
				_status.IsBusy = true;
				_status.ResultSummary = string.Format(AppResources.NaviCalculating, _stations.Count.ToString(), "Graphhopper");
				StatusAction(_status);
				// Not awaited: DoCalcRoute reports its outcome through StatusAction when the
				// download finishes.
				DoCalcRoute(_stations, profile);
			}
			else
			{
				// Above MAXSTATIONS no request is sent and ResultOk stays false.
				_status.ResultSummary = string.Format("not more then {0} stations.", MAXSTATIONS);
				StatusAction(_status);
			}
		}

		/// <summary>
		/// Calculate. Old routes there are removed. DoSmoothSnapToRoads etc. is displayed, but has to be performed.
		/// If 1 RWP (which is no RoundTrip) is given, its probably a POI per Template and no online call is needed at all.
		/// </summary>
		public async Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress)
		{
			_resultDirectons = null;
			_resultTrack = null;
			_directions = null;
			_routingResult = null;
			_status = new NaviStatus() { ResultOk = false };

			//Rebress stations from alle RWPs
			_stations = JustStations(rwps);
			// Same branching as CalcRoute, but the result is returned instead of being pushed
			// through StatusAction.
			var roundtrip = _stations.Count == 1 && _stations[0].IsStartpointRoundtrip;

			if (_stations.Count == 0)
			{
				//Nothing to do
				_status.ResultSummary = AppResources.TextEmpty;
				_status.ResultOk = true;
			}
			else if (_stations.Count == 1 && !roundtrip)
			{
				//If just one station is given, really nothing to do. Only for roundtrip we also need web access
				_status.ResultSummary = CountRecords(eDatatypes.RouteWP, _stations.Count);
				_status.CountPoints = 1;
				_status.ResultOk = true;
			}
			else if (_stations.Count <= MAXSTATIONS)
			{
				//Internet start
				_status.IsBusy = true;
				progress?.Invoke(string.Format(AppResources.NaviCalculating, _stations.Count.ToString(), "Graphhopper"), eReportStatus.Busy, 0);
				// QuickCalc profiles are computed by NaviOffroad, which fills the status,
				// directions and track through ref parameters.
				if (profile.QuickCalc)
				{
					NaviOffroad.QuickCalc(rwps, profile, progress, ref _status, ref _resultDirectons, ref _resultTrack);
				}
				else
				{
					// Awaited, so the returned status already holds the outcome; DoCalcRoute also
					// invokes StatusAction.
					await DoCalcRoute(_stations, profile);
				}
			}
			else
			{
				//No online, to much points.
				_status.ResultSummary = string.Format(AppResources.RtTooMuchStations, MAXSTATIONS);
			}
			// Returns the current status object in every branch.
			return _status;
		}
		private static string APPNAME = "LANRAVIA";
		/// <summary>
		/// Upper limit of stations per request, checked by both calculation methods.
		/// </summary>
		private static int MAXSTATIONS = 150;
		//Playground: https://graphhopper.com/maps/
		//http://graphhopper.com/api/1/docs/routing/
		private async Task DoCalcRoute(List<RouteWaypoint> rwps, Profile profile)
		{
			//More information checkout: https://graphhopper.com/api/1/docs/apis/
			try
			{
				_rwpCount = rwps.Count;

				string url = "https://graphhopper.com/api/1/route?{0}&vehicle={1}&locale={2}&points_encoded=false&elevation={3}{4}&key={5}";
				// Adds one point=lat,lon parameter per station, each value formatted by
				// FormatDouble5US.
				var p = from r in rwps select (string.Format("point={0},{1}", FormatDouble5US(r.Lat), FormatDouble5US(r.Lon)));
				bool curvy = profile.HasFlag(OptionFlags.VehicleMotorcycleCurvy);
				bool tomtom = profile.HasFlag(OptionFlags.VehicleCarTomTom);
				bool roundtrip = rwps[0].IsStartpointRoundtrip;
				// The first matching flag wins, in this order; a profile with none of them yields
				// an empty vehicle value.
				string vehicle =
					curvy ? string.Format("motorcycle.kurviger.de&app.type={0}&weighting=curvature", APPNAME) :
					tomtom ? "car&network_data_provider=tomtom" :
					profile.HasFlag(OptionFlags.VehicleCar) ? "car" :
					profile.HasFlag(OptionFlags.VehicleSmallTruck) ? "small_truck" :
					profile.HasFlag(OptionFlags.VehicleTruck) ? "truck" :
					profile.HasFlag(OptionFlags.VehicleWalking) ? "foot" :
					profile.HasFlag(OptionFlags.VehicleHiking) ? "hike" :
					profile.HasFlag(OptionFlags.VehicleBicycle) ? "bike" :
					profile.HasFlag(OptionFlags.VehicleMoutainbike) ? "mtb" :
					profile.HasFlag(OptionFlags.VehicleScooter) ? "scooter" :
					profile.HasFlag(OptionFlags.VehicleRacebike) ? "racingbike" : "";
				// Set by the shortest weighting, by the avoid options, by same-road avoidance and
				// by round trips; it is appended once as ch.disable=true at the end.
				bool needs_ch_disable = false;
				if (profile.HasFlag(OptionFlags.VehicleShortest))
				{
					vehicle += "&weighting=shortest";
					needs_ch_disable = true;
				}
				string addalgo = "";
				// The curvy profile sends one boolean parameter per avoid option and asks for
				// unpaved details. Other profiles collect their avoid options into one ';'-joined
				// list.
				if (curvy)
				{
					if (profile.HasOption(MoreOptionFlags.OptionAvoidFerries))
					{
						addalgo += "&avoid_ferries=true";
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidToll))
					{
						addalgo += "&avoid_toll_roads=true";
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidHighway))
					{
						addalgo += "&avoid_motorways=true";
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidNarrowRoads))
					{
						addalgo += "&avoid_small_roads=true";
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidSameRoadTwice))
					{
						addalgo += "&additional_weighting=avoid_edges";
						needs_ch_disable = true;
					}
					addalgo += "&details=unpaved";    /*For surface symbols only*/
				}
				else
				{
					if (profile.HasOption(MoreOptionFlags.OptionAvoidToll))
					{
						HelperX.AddToString(ref addalgo, ";", "toll");
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidFerries))
					{
						HelperX.AddToString(ref addalgo, ";", "ferry");
					}
					if (profile.HasOption(MoreOptionFlags.OptionAvoidHighway))
					{
						HelperX.AddToString(ref addalgo, ";", "motorway");
					}
					if (addalgo != "")
					{
						// The list gets its parameter name only when at least one option was
						// added.
						addalgo = "&avoid=" + addalgo;
						needs_ch_disable = true;
					}
					// Surface details are requested only for motorized profiles that are not
					// TomTom.
					if (!tomtom && !profile.IsNotMotorized)
					{
						addalgo += "&details=surface";    /*For surface symbols only*/
					}
				}
				if (roundtrip)
				{
					needs_ch_disable = true;
					addalgo += "&algorithm=round_trip";
					// The round-trip length is the start waypoint's TotalMeters in whole meters; a
					// positive Course also adds a start heading.
					addalgo += string.Format("&round_trip.distance={0}", rwps[0].TotalMeters.ToString("0"));
					if (rwps[0].Course > 0)
					{
						addalgo += string.Format("&heading={0}", rwps[0].Course.ToString("0"));
					}
				}
				if (needs_ch_disable)
				{
					addalgo += "&ch.disable=true";
				}

				// Elevation is requested for every profile except TomTom; the key comes from
				// APIKEY.
				HelperWeb.DownloadResult result = await HelperWeb.DownloadAsyncResult(string.Format(url,
					string.Join("&", p),
					vehicle,
					AppResources.ResourceLanguage,
					profile.HasFlag(OptionFlags.VehicleCarTomTom) ? "false" : "true",
					addalgo,
					APIKEY
					), HelperWeb.eWhat.text
				);

				if (result.IsOk)
				{
					// Only a reply with at least one path counts as success. Reading Summary then
					// also fills the length, duration and point count in the status.
					_routingResult = (GraphhopperRoutingResult)HelperX.DeserialiseJsonString<GraphhopperRoutingResult>(result.ResultAsString);

					if (_routingResult.paths?.Count() > 0)
					{
						_status.ResultOk =true;
						_status.ResultSummary = Summary;
					}
					else
					{
						_status.ResultSummary = "no route found";
					}
				}
				else
				{
					// On failure the body is read as an error object, and its text is appended to
					// the download error message.
					GraphhopperError gherror = (GraphhopperError)HelperX.DeserialiseJsonString<GraphhopperError>(result.ResultAsString);
					string more = gherror?.ToString();
					_status.ResultSummary = (result.ErrorMessage + ", " + more).Trim();
				}
			}
			catch (Exception e)
			{
				// Any exception is kept in the status, and ResultOk stays false.
				_status.Error = e;
			}
			finally
			{
				// Runs on every outcome, so listeners always get a final non-busy status.
				_status.IsBusy = false;
				StatusAction?.Invoke(_status);
			}
		}

		/// <summary>
		/// Make a nice short summary
		/// </summary>
		private string Summary
		{
			get
			{
				// Reads the first path: distance is cast to int meters, time is integer-divided by
				// 1000 into seconds, and the point count is one more than the number of
				// instructions. For example, 12 instructions and 754000 ms give 13 points and 754
				// seconds.
				var p = _routingResult.paths[0];
				_status.LengthMeters = (int)p.distance;
				_status.DurationSeconds = (int)(p.time / 1000);
				_status.CountPoints = p.instructions.Length + 1;
				// The resource format is extended with a fourth slot for the point count; the
				// station count fills the third.
				return string.Format(AppResources.TextRouteSummary + " ({3})", ToStringDist(_status.LengthMeters), ToStringDuration(TimeSpan.FromSeconds(_status.DurationSeconds)), _rwpCount, _status.CountPoints);
			}
		}

		/// <summary>
		/// No need to make it readable, just delete what is not needed.
		/// </summary>
		private string GetInstruction(string html_instruction)
		{
			// Strips HTML tags by dropping every character between '<' and '>', after inserting a
			// comma before each div. For example, "a<div x>b</div>" becomes "a, b".
			if (html_instruction.Contains("<div "))
			{   //<div=*class="dir-action">
				html_instruction = html_instruction.Replace("<div ", ", <div ");
			}
			string reval = "";

			bool keep = true;
			foreach (var b in html_instruction)
			{
				if (b == '<')
				{
					keep = false;
				}
				else if (b == '>')
				{
					keep = true;
				}
				else if (keep)
				{
					reval += b.ToString();
				}
			}
			return reval;
		}

		/// <summary>
		/// Map the routing sign codes to maneuver symbols.
		/// </summary>
		private eManeuver GetManeuverSymbol(int maneuver, string instruction)
		{
			// Unknown codes fall through to Straight, like 0 and -99. For code 6 the roundabout
			// exits 1 to 3 are found by matching the instruction text; any other roundabout gets
			// the generic symbol.
			switch (maneuver)
			{
				default:
				case 0:
					return eManeuver.Straight;
				case -99:
					return eManeuver.Straight;
				case -98:
				case -8:
					return eManeuver.UTurnLeft;
				case -3:
					return eManeuver.SharpLeft;
				case -2:
					return eManeuver.Left;
				case -1:
					return eManeuver.HalfLeft;
				case 3:
					return eManeuver.SharpRight;
				case 2:
					return eManeuver.Right;
				case 1:
					return eManeuver.HalfRight;
				case 6:
					//Not in http://wiki.openstreetmap.org/wiki/OSRM
					if (instruction.Contains("usfahrt 1") || instruction.Contains("exit 1"))
					{
						return eManeuver.RoundAboutRight1;
					}
					if (instruction.Contains("usfahrt 2") || instruction.Contains("exit 2"))
					{
						return eManeuver.RoundAboutRight2;
					}
					if (instruction.Contains("usfahrt 3") || instruction.Contains("exit 3"))
					{
						return eManeuver.RoundAboutRight3;
					}
					return eManeuver.RoundAbout;
				case -7:
					return eManeuver.KeepLeft;
				case 7:
					return eManeuver.KeepRight;
				case 4:
					return eManeuver.Destination;
				case 5:
					return eManeuver.IntermidiateDest;
			}
		}

		public void Dispose()
		{
			/*Nothing to do*/
		}
	}
}
