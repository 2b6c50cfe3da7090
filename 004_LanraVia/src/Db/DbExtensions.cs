/*
 * Extension methods on marks, mark wrappers and view models: the data type and position of a
 * mark, the connection or outside data provider behind a wrapper, identity of wrappers and view
 * models, shared-location and pending-download tests, the stations of a route, and random
 * temporary ids for wrappers of unsaved marks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Geo;

namespace LanraVia.Db
{
    public static class DbExtensions
    {
        public static long NewRandomID => Random.Shared.NextInt64(1, long.MaxValue);

        public static EnumsConsts.eDatatypes Datatype(this IMark mark) => DbHelper.Datatype(mark);

        /// <summary>
        /// The position of a point mark, null for other marks.
        /// </summary>
        public static Coordinate Coordinate(this IMark mark) => (mark as IMarkPoint)?.Coordinate;

        public static Coordinate Coordinate(this IMarkEx markex) => markex.Mark.Coordinate();

        public static bool IsStandardDb(this IMark mark) => (mark as FileItem)?.IsStandardDb == true;

        public static Connection Connection(this IMarkEx markex) => markex.Mark as Connection;

        public static IExternalDataProvider ExternalDataProvider(this IMarkEx markex)
        {
            if (markex is ConnectionEx) return (markex as ConnectionEx).ExternalDataProvider;
            return (markex.Mark as FileItem)?.ExternalDataProvider;
        }

        /// <summary>
        /// Same kind of mark in the same database with the same row id; unsaved marks compare by
        /// their temporary ID.
        /// </summary>
        public static bool IsSame(this IMarkEx markex, IMarkEx other)
        {
            if (markex == other) return true;
            if (markex == null || other == null) return false;
            if (markex.Datatype != other.Datatype || !markex.Viewmodel.IsSame(other.Viewmodel)) return false;
            return markex.Mark.Id != 0 ? markex.Mark.Id == other.Mark.Id : markex.ID == other.ID;
        }

        public static bool IsSame(this ViewModel viewmodel, ViewModel other)
        {
            return viewmodel == other || (viewmodel != null && other != null && viewmodel.Path == other.Path);
        }

        public static bool IsSharedLocation(this IMarkEx markex) => (markex.Mark as Waypoint)?.IsSharedLocation == true;

        /// <summary>
        /// A search result (track or route) whose points still have to be downloaded from Source,
        /// as OnlinePortal.DownloadFullData tests it.
        /// </summary>
        public static bool IsTourNeedFullDownload(this IMarkEx markex)
        {
            return markex.Mark.Flags == 65536 && !string.IsNullOrEmpty(markex.Mark.Source);
        }

        /// <summary>
        /// The route waypoints that are stations: neither intermediate (shaping) points nor points
        /// marked as not relevant.
        /// </summary>
        public static List<RouteWaypoint> JustStations(this List<RouteWaypoint> rwps)
        {
            return rwps.Where(r => !r.IsIntermediatePoint && r.IsRelevant).ToList();
        }
    }
}
