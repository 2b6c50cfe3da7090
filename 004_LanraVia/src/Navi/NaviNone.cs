/*
 * Navigation engine that calculates no route and offers no profiles or options. Each GPS update
 * only shows speed, altitude with inclination, and course under a grey compass symbol, with the
 * status marked as arrived.
 */
using System;
using System.Collections.Generic;
using static LanraVia.Geo.Units;
using LanraVia.Navi.Profiles;
using static LanraVia.Db.Route;
using LanraVia.Db;
using LanraVia.Geo;
using System.Threading.Tasks;

namespace LanraVia.Navi
{
	public class NaviNone : INavi, IDisposable
	{
		public Action<NaviStatus> StatusAction { get; set; }
		public OptionFlags Engine => OptionFlags.EngineNone;
		private NaviStatus _status = new NaviStatus() { NextInfo1 = "No info currently" };

		public void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction)
		{
			// The status is set by the field initializer and has no setter, so this check passes
			// on every call.
			if (_status != null)
			{
				_status.Symbol = eManeuver.CompassGrey;
				_status.SymbolRotation=newlocation.Course;
				// Each text is formatted by the shared unit helpers from the current fix.
				_status.NextInfo1 = ToStringSpeed(newlocation.Speed, false);
				_status.NextInfo2 = ToStringAlt(newlocation.Altitude, false) + ToStringInclination(newlocation.More.Inclination);
				_status.NextInfo3 = ToStringCourse(newlocation.Course);
				_status.NextDirectionText = "";
				_status.Arrived = true;
				locationaction.Invoke(_status);
			}
		}
		public List<Profile> GetSupportedProfiles()
		{
			return new List<Profile>();
		}

		public List<MoreOptionFlags> GetSupportedOptions(Profile profile)
		{
			return new List<MoreOptionFlags>();
		}

		public NaviStatus Status { get { return _status; } }

		public void CalcRoute(List<RouteWaypoint> rwps, Profile profile)
		{
		}
		public async Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress)
		{
			// Returns null rather than a status; CalcRoute likewise does nothing.
			return null;
		}
		public List<RouteWaypoint> ResultDirectons { get; set; }
		/// <summary>
		/// Always null, unlike the Graphhopper engine, which returns an empty Segment.
		/// </summary>
		public Segment ResultTrack { get { return null; } }
		public void Dispose()
		{
			/*Nothing to do*/
		}
	}
}
