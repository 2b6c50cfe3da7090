/*
 * Wraps one track point for the shared mark interfaces, tied to the TrackEx that owns it. The
 * recalculation state and the parent's segment cache are reached through Parent, which only the
 * TrackEx constructor sets. It reports distance and duration to another point of the same track
 * from the points' running totals. It throws NotSupportedException for the mark features that a
 * single point does not have.
 */
using System;
using System.Linq;
using LanraVia.Geo;
using LanraVia.Maps;

namespace LanraVia.Db
{
    public class TrackpointEx : IMarkEx, IMarkPointEx
    {
        [Obsolete("Use this from now on: TrackpointEx(Trackpoint point, TrackEx parenttrack)")]
        public TrackpointEx(Trackpoint point, ViewModel viewmodel)
        {
            this.Mark = point;
            this.Viewmodel = viewmodel;
        }
        public TrackpointEx(Trackpoint point, TrackEx parenttrack)
        {
            this.Mark = point;
            this.Parent = parenttrack;
            this.Viewmodel = parenttrack.Viewmodel;
        }

        public ViewModel Viewmodel { get; set; }
        public IMark Mark { get; set; }
        public long ID { get; set; }
        public IMarkEx Parent { get; set; }
        /// <summary>
        /// Shares the recalculation state of the whole track, so a Parent is required.
        /// </summary>
        public bool NeedRecalc { get { return this.Parent.NeedRecalc; } set { this.Parent.NeedRecalc = value; } }
        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.Trackpoint; } }
        public bool IsReadOnly { get { if (Viewmodel == null)return false; else return Viewmodel.IsReadOnly; } }
        public LocationArea BoundingBox
        {
            get { return new LocationArea(Mark.Coordinate()); }
        }

        public Coordinate Startpoint { get { return Mark.Coordinate(); } }

        public void Save(bool full_save)
        {
            // A full save drops the parent's loaded segments, so the next read of Parent.Track
            // loads them again from the store with this point's new values.
            if (full_save && Parent != null) Parent.Track = null;
            this.Viewmodel.SavePoint(Mark as IMarkPoint);
        }

        public string PointDistInfo(IMarkEx otherpoint)
        {
            var mp = Mark as Trackpoint;
            var result = mp.ToString();
            // Distance and duration are reported only between two points of the same parent track,
            // and otherwise just the point's own text is returned.
            if (otherpoint is TrackpointEx && ((IMarkPointEx)this).Parent == (otherpoint as IMarkPointEx).Parent)
            {
                var otherp = otherpoint.Mark as Trackpoint;

                if (mp.Pos != otherp.Pos)
                {
                    // Running totals make the gap a subtraction: a point at 1200 m and one at 3500
                    // m give 2300 m in either order, because of the absolute value.
                    var dist = Math.Abs(otherp.TotalMeters - mp.TotalMeters);
                    var dur = Math.Abs(otherp.TotalSeconds - mp.TotalSeconds);

                    // When both gaps are zero between different positions, the running totals have
                    // not been computed, so a recalculation hint is added instead.
                    if (dist > 0 || dur > 0)
                    {
                        var str = string.Format("#{0} <-> #{1}: {2}, {3}", mp.Pos, otherp.Pos, Units.ToStringDist(dist), Units.ToStringDuration(dur));
                        HelperX.AddLine(ref result, str);
                    }
                    else
                    {
                        var str = "Time and dist not available, pls recalc track";
                        HelperX.AddLine(ref result, str);
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Independent of the parent's segments, and nothing in this class fills it.
        /// </summary>
        public Segments Track { get; set; }

        public bool Hidden
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public string Name2
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public LocationVector Vector
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }
        }

        public IMarkEx Clone
        {
            get
            {
                var parenttrack = Parent as TrackEx;
                if (parenttrack == null) return new TrackpointEx(Mark.Clone as Trackpoint, Viewmodel);
                return new TrackpointEx(Mark.Clone as Trackpoint, parenttrack);
            }
        }
        public MouseHit MouseHit { get; set; }

        public void SetVectorStart(Coordinate coo)
        {
            throw new NotSupportedException();
        }
    }

}
