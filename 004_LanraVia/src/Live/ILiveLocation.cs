using System.Threading.Tasks;
using System.Collections.Generic;
using LanraVia.Db;


namespace LanraVia.Live
{
	public interface ILiveLocation
	{
		Task<bool> UpdateWaypoint(WaypointEx wp, ReportProgressDelegate reportprogress);

		Task<List<Waypoint>> GetAllShared(string key, ReportProgressDelegate reportprogress);

		string GetLabel(Waypoint wp);

		/// <summary>
		/// The error of the last request, or null/empty when it went well.
		/// </summary>
		string LastError { get; }
	}

	public enum eLiveLocationServer
	{
		None,
		QVM_Azure,
		Spot,
		QV_TrackingGateway,
		InReach,
	}
}
