/*
 * Maps a server kind or a location-source string to an ILiveLocation client. It also supplies
 * canned key strings and input hints for each server kind. The Azure, Spot and InReach clients are
 * created on first request, kept in static fields and reused for every later call. Tracking
 * gateway clients come from TrackingGateway.GetInstance for the given source. The string overload
 * picks the server from the start of the source string and passes that source on.
 */
using LanraVia.Live.Azure;
using LanraVia.Live.InReach;
using LanraVia.Live.QVTG;
using LanraVia.Live.Spot;
using System;

namespace LanraVia.Live
{
    public class LiveLocation
    {
        /// <summary>
        /// Created on first request in GetServer and then returned for every later request of the
        /// same kind, so all callers share one client's state.
        /// </summary>
        static ILiveLocation serverAzure;
        static ILiveLocation serverSpot;
        static ILiveLocation serverInReach;

        public static ILiveLocation GetServer(eLiveLocationServer server, string source)
        {
            switch (server)
            {
                case eLiveLocationServer.QVM_Azure:
                    if (serverAzure == null) serverAzure = new AzureRestClient();
                    return serverAzure;
                case eLiveLocationServer.Spot:
                    if (serverSpot == null) serverSpot = new GlobalstarSpot();
                    return serverSpot;
                case eLiveLocationServer.InReach:
                    if (serverInReach == null) serverInReach = new InReach.InReach();
                    return serverInReach;
                case eLiveLocationServer.QV_TrackingGateway:
                    return TrackingGateway.GetInstance(source); // no singleton, each user has its own instance:
            }
            // Reached only for an enum value that has no case above, so callers get null.
            return null;
        }

        public static ILiveLocation GetServer(string source)
        {
            eLiveLocationServer e;
            // Prefixes are checked in this order, and anything matching none of them falls back to
            // Azure. For example, the Spot source form "Spot,<glid>,<messenger>" built by
            // GlobalstarSpot.SpotSource selects Spot.
            if (source.StartsWith(eLiveLocationServer.Spot.ToString())) e = eLiveLocationServer.Spot;
            else if (source.StartsWith(eLiveLocationServer.QV_TrackingGateway.ToString())) e = eLiveLocationServer.QV_TrackingGateway;
            else if (source.StartsWith(eLiveLocationServer.InReach.ToString())) e = eLiveLocationServer.InReach;
            else e= eLiveLocationServer.QVM_Azure;

            // The source string is forwarded because the tracking gateway case uses it to choose a
            // per-user instance.
            return GetServer(e, source);
        }

        /// <summary>
        /// Returns a canned key string for a known server and command word pair, in the same
        /// comma-separated layout that GetKeyHelp asks the user for. Any other pair yields
        /// string.Empty.
        /// </summary>
        public static string GetTestId(eLiveLocationServer server, string command)
        {
            switch (server)
            {
                case eLiveLocationServer.QVM_Azure:
                    if (command == "alpha") return "YOUR_TEST_ID_1";
                    if (command == "bravo") return "YOUR_TEST_ID_2";
                    break;
                case eLiveLocationServer.InReach:
                    if (command == "charlie") return "YOUR_PASSWORD,YOUR_MAPSHARE_ID";
                    if (command == "qv") return ",YOUR_MAPSHARE_ID";
                    break;
                case eLiveLocationServer.Spot:
                    if (command == "bravo") return "YOUR_SPOT_GLID";
                    break;
                case eLiveLocationServer.QV_TrackingGateway:
                    if (command == "bravo") return "YOUR_USERNAME,YOUR_PASSWORD";
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Prompt text describing the key format each server expects, such as two comma-separated
        /// values for InReach and the tracking gateway.
        /// </summary>
        public static string GetKeyHelp(eLiveLocationServer server)
        {
            switch (server)
            {
                case eLiveLocationServer.InReach:
                    return "Enter password,mapshare-id of your account sep. by comma";
                case eLiveLocationServer.QVM_Azure:
                    return "Enter ID";
                case eLiveLocationServer.Spot:
                    return "Enter Spot GLID of device";
                case eLiveLocationServer.QV_TrackingGateway:
                    return "Enter username,password of your account sep. by comma";
            }
            // Returned for any server kind without a case above.
            return "";
        }
    }
}
