using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using LanraVia.Geo;
using LanraVia.Db;
using LanraVia.Navi.Profiles;
using LanraVia.Helper;

namespace LanraVia.Navi
{

    public static class ItineroHelper
    {

        //set flag when install new Itinero dll
        public const bool ITINERO_DLL_130patch01 = true;
        public const ItineroDll ITINERO_DLL = ItineroDll.v130patch01;

        public const int ITINERO_ROUTERDB_VERSION = 6;     //change routerdb.version
        public const int ITINERO_14_ROUTERDB_VERSION = 9;  //change routerdb14.version

        public enum ItineroDll
        {
            v130patch01 = 0,
            v14beta = 1
        }
    }



    public interface INavi : IDisposable
    {
		OptionFlags Engine { get; }

        Action<NaviStatus> StatusAction { get; set; }

        void CalcRoute(List<RouteWaypoint> rwps, Profile profile);
		Task<NaviStatus> CalcRouteAsync(List<RouteWaypoint> rwps, Profile profile, ReportProgressDelegate progress);

        List<RouteWaypoint> ResultDirectons { get; set; } //supports a trip computer
        Segment ResultTrack { get; }  //supports a trip computer

        NaviStatus Status { get; } //ok , error

        void NewLocation(Coordinate newlocation, Action<NaviStatus> locationaction); //supports a real time directions changed event

        List<Profile> GetSupportedProfiles();
        List<MoreOptionFlags> GetSupportedOptions(Profile profile);
    }
}
