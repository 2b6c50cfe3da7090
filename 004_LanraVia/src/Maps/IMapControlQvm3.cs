/*
 * Declares the map control contract and its companion delegates and enums. Through the control,
 * callers get and set zoom, view direction, center and cursor, and add waypoints, tracks, routes,
 * maps, selections and generic marks. Marks can also be updated, hidden or removed. The control
 * raises events when the heading or center changes and when the map or a mark is clicked.
 * eMouseStatus lists pointer and gesture states, and Worldmodes chooses a flat or a globe display.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


using LanraVia.Geo;
using LanraVia.Db;
using LanraVia.Files;
using LanraVia.Helper;
using LanraVia.Navi;
using LanraVia.Navi.Profiles;
using LanraVia.Portal;
using LanraVia.Pois;

using LanraVia.Maps.Projection;

namespace LanraVia.Maps
{
	public delegate void MapHeadingChangedDelegate(double heading);
	public delegate void MapCenterChangedDelegate();
	public delegate void MapClickedDelegate(Coordinate coordinate);
	/// <summary>
	/// Passes the clicked mark, the clicked coordinate, the segment index within the mark, a
	/// position px and py, and the mark again as an untyped object.
	/// </summary>
	public delegate void MarkClickedDelegate(IMarkEx markex, Coordinate coo, int segment_index, double px, double py, object mark);

	public enum eMouseStatus
	{
		None,
		Move,
		LeftButtonDown,
		RightButtonDown,
		LeftButtonUp,
		RightButtonUp,
		Drag,
		DragGesture2,
		DragLeftRight,
		DragUpDown,
		Drop,
		Wheel,
		Pinch2
	}

	public enum Worldmodes
	{
		Flat, Globe
	}


	public interface IMapControlQvm3
	{

		event MapHeadingChangedDelegate OnMapHeadingChanged;
		event MapCenterChangedDelegate OnMapCenterChanged;
		event MapClickedDelegate OnMapClicked;
		event MarkClickedDelegate OnMarkClicked;

		float Zoom { get; set; }

		float ViewDirection { get; set; }

		Coordinate Center { get; set; }

		List<IMarkEx> GetLoadedMarks ( EnumsConsts.eDatatypes datatype );

		/// <summary>
		/// Write-only: the control accepts the current location but gives no way to read it back.
		/// </summary>
		Coordinate MyLocation { set; }

		Coordinate CursorLocation { get; set; }

		void AddWaypoint ( WaypointEx wpex );

		object AddTrack(TrackEx trackex);

		void AddOnlineTrackPoint(Coordinate newpoint);

		object AddRoute(RouteEx routeex);
		/// <summary>
		/// insert_at is the position in the route where the dragged point goes, and isvia says
		/// whether it is added as a via point.
		/// </summary>
		void AddRouteWpDrag(RouteEx routeex, Coordinate start_coo, int insert_at, Boolean isvia);
		void UpdateRoute(RouteEx routeex);

		Task<bool> AddSelection ( Selection selection );

		Task RemoveSelection ( Selection selection );

		Task<bool> AddMap(MapEx mapex);

		Task AddMark(IMarkEx markex);

		void UpdateMark(IMarkEx markex, WhatsChanging whatschanging);
		void RemoveMark(IMarkEx markex);

		void HideMark(IMarkEx markex);
		bool ContainsMark(IMarkEx markex);

		LocationArea CurrentVisibleMapDetail { get; set; }

		double ResolutionMeterPixel { get; }

		void UpdateMapParams();

		void Pause();
		void Resume();

		void Close ();

		Worldmodes Worldmode { get; set; }

		/// <summary>
		/// Single entry point for commands; the meaning of args and of the returned object depends
		/// on which command is passed.
		/// </summary>
		object PerformCommand(MapHelpers.Commands command, params object[] args);

		ReportProgressDelegate ReportProgress { get; }
	}
}
