/*
 * One polyline of track points: a route result, a part of a recorded track, or the header of a
 * route segment (RouteWP). It packs into the blob stored in Route.Navitrack and back, fills the
 * running distance, course and time of its points from the route's maneuvers, maps every point to
 * the maneuver that comes next, and can add points along a great circle or between points that
 * lie too far apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanraVia.Db;

namespace LanraVia.Geo
{
    public class Segment : List<Trackpoint>
    {
        /// <summary>
        /// Largest step between two points that AddOrthodrome adds.
        /// </summary>
        const double OrthodromeStepMeter = 10000;

        /// <summary>
        /// Track index of each maneuver, and for each track index the index of the next maneuver;
        /// both filled by RecalcTrpIdx2RwpIdx.
        /// </summary>
        int[] _rwpTrpIdx;
        int[] _trpIdx2RwpIdx;

        public RouteWaypoint RouteWP { get; set; }

        public Segment()
        {
        }

        /// <summary>
        /// Reads the blob written by ToBlob: the point count, then per point Lat, Lon, Alt, Course,
        /// Speed, TotalMeters, TotalSeconds and Surface.
        /// </summary>
        public Segment(byte[] blob)
        {
            using (var reader = new BinaryReader(new MemoryStream(blob)))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    var p = new Trackpoint { Lat = reader.ReadDouble(), Lon = reader.ReadDouble(), Alt = reader.ReadDouble(), Course = reader.ReadDouble(), Speed = reader.ReadDouble(), TotalMeters = reader.ReadDouble(), TotalSeconds = reader.ReadDouble() };
                    var surface = reader.ReadString();
                    if (surface.Length > 0) p.Surface = surface;
                    base.Add(p);
                }
            }
        }

        public byte[] ToBlob()
        {
            var stream = new MemoryStream();
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write(Count);
                foreach (var p in this)
                {
                    writer.Write(p.Lat); writer.Write(p.Lon); writer.Write(p.Alt);
                    writer.Write(p.Course); writer.Write(p.Speed);
                    writer.Write(p.TotalMeters); writer.Write(p.TotalSeconds);
                    writer.Write(p.Surface ?? "");
                }
            }
            return stream.ToArray();
        }

        /// <summary>
        /// A Trackpoint is added as it is, any other point as a new Trackpoint with its position
        /// and running totals.
        /// </summary>
        public void Add(IMarkPoint point)
        {
            base.Add(ToTrackpoint(point));
        }

        internal static Trackpoint ToTrackpoint(IMarkPoint point)
        {
            return point as Trackpoint ?? new Trackpoint { Coordinate = point.Coordinate, TotalMeters = point.TotalMeters, TotalSeconds = point.TotalSeconds };
        }

        /// <summary>
        /// Adds the great circle from the last point to the route waypoint, in steps of at most
        /// OrthodromeStepMeter, ending on the waypoint itself. An empty segment gets just the
        /// waypoint.
        /// </summary>
        public void AddOrthodrome(RouteWaypoint rwp)
        {
            var dest = rwp.Coordinate;
            if (Count > 0)
            {
                var current = this[Count - 1].Coordinate;
                int steps = (int)Math.Ceiling(Calculations.CalcDistanceMeter(current, dest) / OrthodromeStepMeter) - 1;
                for (int i = 0; i < steps; i++)
                {
                    // Heading for the destination anew from every step keeps to the great circle.
                    current = Calculations.CalcPointDistCourse(current, OrthodromeStepMeter, Calculations.CalcCourse(current, dest));
                    base.Add(new Trackpoint { Coordinate = current });
                }
            }
            base.Add(new Trackpoint { Coordinate = dest });
        }

        /// <summary>
        /// Inserts points on the straight line between neighbours that are more than maxdistmeter
        /// apart, so that no gap is longer than that.
        /// </summary>
        public void SubDivideMaxDist(double maxdistmeter)
        {
            for (int i = Count - 1; i > 0; i--)
            {
                var p0 = this[i - 1];
                var p1 = this[i];
                int parts = (int)Math.Ceiling(Calculations.CalcDistanceMeter(p0.Lat, p0.Lon, p1.Lat, p1.Lon) / maxdistmeter);
                for (int k = parts - 1; k > 0; k--)
                {
                    double f = (double)k / parts;
                    Insert(i, new Trackpoint { Lat = p0.Lat + (p1.Lat - p0.Lat) * f, Lon = p0.Lon + (p1.Lon - p0.Lon) * f, Alt = p0.Alt + (p1.Alt - p0.Alt) * f });
                }
            }
        }

        /// <summary>
        /// Sets TotalMeters of every point to the distance along the segment from its first point,
        /// and Course to the course from the point before (the first point gets the course to the
        /// second).
        /// </summary>
        public void RecalcDistanceCourse()
        {
            double meters = 0;
            for (int i = 0; i < Count; i++)
            {
                if (i > 0)
                {
                    meters += Calculations.CalcDistanceMeter(this[i - 1].Lat, this[i - 1].Lon, this[i].Lat, this[i].Lon);
                    this[i].Course = Calculations.CalcCourse(this[i - 1].Coordinate, this[i].Coordinate);
                }
                else if (Count > 1)
                    this[i].Course = Calculations.CalcCourse(this[0].Coordinate, this[1].Coordinate);
                this[i].TotalMeters = meters;
            }
        }

        /// <summary>
        /// Finds each maneuver on the segment (the nearest point at or after the previous
        /// maneuver's point) and maps every point to the first maneuver at or after it; points
        /// after the last maneuver map to the last one.
        /// </summary>
        public void RecalcTrpIdx2RwpIdx(List<RouteWaypoint> rwps)
        {
            _rwpTrpIdx = new int[rwps?.Count ?? 0];
            int start = 0;
            for (int k = 0; k < _rwpTrpIdx.Length; k++)
            {
                double mindist = double.MaxValue;
                int best = start;
                for (int i = start; i < Count; i++)
                {
                    double dist = Calculations.CalcDistDegreeQuick(rwps[k].Lat, rwps[k].Lon, this[i].Lat, this[i].Lon);
                    if (dist < mindist)
                    {
                        mindist = dist;
                        best = i;
                    }
                }
                _rwpTrpIdx[k] = start = best;
            }
            _trpIdx2RwpIdx = new int[Count];
            int r = 0;
            for (int i = 0; i < Count; i++)
            {
                while (r < _rwpTrpIdx.Length - 1 && _rwpTrpIdx[r] < i) r++;
                _trpIdx2RwpIdx[i] = r;
            }
        }

        /// <summary>
        /// Index of the maneuver that comes next at the given point; 0 before RecalcTrpIdx2RwpIdx.
        /// </summary>
        public int GetNextRwpIdx(int trpidx)
        {
            if (_trpIdx2RwpIdx == null || _trpIdx2RwpIdx.Length == 0) return 0;
            return _trpIdx2RwpIdx[Math.Min(Math.Max(trpidx, 0), _trpIdx2RwpIdx.Length - 1)];
        }

        /// <summary>
        /// Sets TotalSeconds of every point from the running times of the maneuvers, shared out by
        /// distance between the maneuver before and after the point. Needs TotalMeters from
        /// RecalcDistanceCourse; maps the maneuvers first if that has not been done for this list.
        /// </summary>
        public void RecalcTimes(List<RouteWaypoint> rwps)
        {
            if (rwps == null || rwps.Count == 0) return;
            if (_rwpTrpIdx == null || _rwpTrpIdx.Length != rwps.Count || _trpIdx2RwpIdx.Length != Count)
                RecalcTrpIdx2RwpIdx(rwps);
            for (int i = 0; i < Count; i++)
            {
                int k = _trpIdx2RwpIdx[i];
                int i1 = _rwpTrpIdx[k];
                if (k == 0 || i >= i1)
                {
                    this[i].TotalSeconds = rwps[k].TotalSeconds;
                    continue;
                }
                int i0 = _rwpTrpIdx[k - 1];
                double m0 = this[i0].TotalMeters;
                double m1 = this[i1].TotalMeters;
                double f = m1 > m0 ? (this[i].TotalMeters - m0) / (m1 - m0) : 1;
                this[i].TotalSeconds = rwps[k - 1].TotalSeconds + (rwps[k].TotalSeconds - rwps[k - 1].TotalSeconds) * f;
            }
        }
    }
}
