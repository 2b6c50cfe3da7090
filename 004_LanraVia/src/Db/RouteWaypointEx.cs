/*
 * Wraps one route waypoint for the shared mark interfaces, tied to the RouteEx that owns it. The
 * recalculation state and the parent's waypoint list are reached through Parent, which only the
 * RouteEx constructor sets. It throws NotSupportedException for the mark features that a single
 * point does not have.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;

namespace LanraVia.Db
{
    public class RouteWaypointEx : IMarkEx, IMarkPointEx
    {
        public RouteWaypointEx(RouteWaypoint point, ViewModel viewmodel)
        {
            this.Mark = point;
            this.Viewmodel = viewmodel;
        }
        public RouteWaypointEx(RouteWaypoint point, RouteEx parentroute)
        {
            this.Mark = point;
            this.Parent = parentroute;
            this.Viewmodel = parentroute.Viewmodel;
        }

        public ViewModel Viewmodel { get; set; }
        public IMark Mark { get; set; }
        public long ID { get; set; }
        public IMarkEx Parent { get; set; }
        public RouteEx ParentRoute => Parent as RouteEx;
        /// <summary>
        /// Shares the recalculation state of the whole route, so a Parent is required.
        /// </summary>
        public bool NeedRecalc { get { return this.Parent.NeedRecalc; } set { this.Parent.NeedRecalc = value; } }
        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.RouteWP; } }
        public bool IsReadOnly { get { if (Viewmodel == null) return false; else return Viewmodel.IsReadOnly; } }
        public LocationArea BoundingBox
        {
            get { return new LocationArea(Mark.Coordinate()); }
        }

        public Coordinate Startpoint { get { return Mark.Coordinate(); } }

        public void Save(bool full_save)
        {
            // A full save drops the parent's loaded waypoints, so the next read of
            // ParentRoute.RWPs loads them again from the store with this point's new values.
            if (full_save && ParentRoute != null) ParentRoute.RWPs = null;
            this.Viewmodel.SavePoint(Mark as IMarkPoint);
        }

        /// <summary>
        /// Independent of the parent's track, and nothing in this class fills it.
        /// </summary>
        public Segments Track { get; set; }

        public bool Hidden
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public string Name2
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public LocationVector Vector
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public IMarkEx Clone
        {
            get
            {
                return new RouteWaypointEx(Mark.Clone as RouteWaypoint, ParentRoute);
            }
        }
        public MouseHit MouseHit { get; set; }

        public void SetVectorStart(Coordinate coo)
        {
            throw new NotSupportedException();
        }
    }
}
