/*
 * The segments of a track (or of a route, one per route waypoint). Points are addressed either
 * per segment or by one running index over all segments. A point whose first-point flag (Fp) is
 * set starts a new segment. The bounding box is kept until points are added through this class
 * or SetDirty is called.
 */
using System.Collections.Generic;
using System.Linq;
using LanraVia.Db;

namespace LanraVia.Geo
{
    public class Segments : List<Segment>
    {
        LocationArea _boundingbox;

        public Segments()
        {
        }

        /// <summary>
        /// Splits the points into segments at every point with Fp set.
        /// </summary>
        public Segments(IEnumerable<Trackpoint> points)
        {
            foreach (var p in points) AddPoint(p);
        }

        /// <summary>
        /// Appends to the last segment; a point with Fp set, or the first point, opens a new one.
        /// </summary>
        public void AddPoint(IMarkPoint point)
        {
            if (Count == 0 || ((point as Trackpoint)?.Fp == true && this[Count - 1].Count > 0))
                Add(new Segment());
            this[Count - 1].Add(point);
            _boundingbox = null;
        }

        /// <summary>
        /// Inserts at the running index over all segments; an index past the end appends.
        /// </summary>
        public void InsertPoint(IMarkPoint point, int index)
        {
            foreach (var seg in this)
            {
                if (index <= seg.Count)
                {
                    seg.Insert(index, Segment.ToTrackpoint(point));
                    _boundingbox = null;
                    return;
                }
                index -= seg.Count;
            }
            AddPoint(point);
        }

        /// <summary>
        /// The point at the running index over all segments, or null past the end.
        /// </summary>
        public IMarkPoint GetPoint(int index)
        {
            foreach (var seg in this)
            {
                if (index < seg.Count) return seg[index];
                index -= seg.Count;
            }
            return null;
        }

        public int CountPoints => this.Sum(s => s.Count);

        public Coordinate FirstPoint => this.FirstOrDefault(s => s.Count > 0)?[0].Coordinate;

        /// <summary>
        /// A copy of the cached box, so callers may change it.
        /// </summary>
        public LocationArea BoundingBox
        {
            get
            {
                if (_boundingbox == null)
                {
                    _boundingbox = new LocationArea();
                    foreach (var seg in this)
                        foreach (var p in seg)
                            _boundingbox.Join(p.Lat, p.Lon);
                }
                return _boundingbox.Clone();
            }
        }

        /// <summary>
        /// Copies the segments and their points; the copied points have no Id and no parent.
        /// </summary>
        public Segments Clone
        {
            get
            {
                var clone = new Segments();
                foreach (var seg in this)
                {
                    var newseg = new Segment { RouteWP = seg.RouteWP };
                    foreach (var p in seg) newseg.Add(p.Clone as Trackpoint);
                    clone.Add(newseg);
                }
                return clone;
            }
        }

        /// <summary>
        /// Numbers all points from 0 in order, as the database numbers new points, gives them the
        /// parent and sets Fp on the first point of every segment, so that the list splits into the
        /// same segments again; returns them in one list.
        /// </summary>
        public List<Trackpoint> GetRenumberedList(int idparent)
        {
            var list = new List<Trackpoint>();
            foreach (var seg in this)
                for (int i = 0; i < seg.Count; i++)
                {
                    seg[i].IdParent = idparent;
                    seg[i].Pos = list.Count;
                    seg[i].Fp = i == 0;
                    list.Add(seg[i]);
                }
            return list;
        }

        /// <summary>
        /// Drops the cached bounding box after the points were changed.
        /// </summary>
        public void SetDirty()
        {
            _boundingbox = null;
        }
    }
}
