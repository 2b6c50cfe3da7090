/*
 * Cuts tracks and coordinate lists down to a latitude/longitude rectangle. ClipSegmentsAtTile and
 * Proper scale degrees by TOINT into the integer points the Clipper library needs, intersect the
 * path with a closed rectangle, and scale the result back to degrees. Simple instead just drops
 * points outside the box, without computing where the line crosses its edges.
 */
using System;
using System.Collections.Generic;

using LanraVia.Cyterix;

using LanraVia.Db;

namespace LanraVia.Geo
{
    public class Clipping
	{
		// (Clipper lib works with int64 but not with double)
		// -> cliplib library uses times 1000000 in order to have 6 fractions of position info
		const double TOINT = 1000000.0d;

        /// <summary>
        /// Splits every segment at the area's border, so a segment that leaves and re-enters the
        /// area yields several pieces and the result can hold more segments than the input. A null
        /// area returns the same Segments object unchanged.
        /// </summary>
        public static Segments ClipSegmentsAtTile(Segments segments, LocationArea area)
		{
            if (area == null)
            {
                return segments;
            }
            var clipbox = new List<ClipperLib.IntPoint>() {
                new ClipperLib.IntPoint(area.West*TOINT, area.South*TOINT, 0),
                new ClipperLib.IntPoint(area.East*TOINT, area.South*TOINT, 0),
                new ClipperLib.IntPoint(area.East*TOINT, area.North*TOINT, 0),
                new ClipperLib.IntPoint(area.West*TOINT, area.North*TOINT, 0),
                // repeat first
                new ClipperLib.IntPoint(area.West*TOINT, area.South*TOINT, 0) };

            // Clips one segment as an open path and returns the pieces inside the box, possibly
            // none, or null when Execute reports failure.
            Func <Segment, Segments> clip = (segment) =>
			{
                var subj = new List<ClipperLib.IntPoint>();
				int i = 0;
				foreach (var p in segment)
				{
					// Longitude goes to X and latitude to Y, matching the clip box, and the
					// running point index is kept as Z.
					subj.Add(new ClipperLib.IntPoint(p.Lon * TOINT, p.Lat * TOINT, i++));
				}
                ClipperLib.Clipper cl = new ClipperLib.Clipper(0);
				cl.AddPath(clipbox, ClipperLib.PolyType.ptClip, true);
                cl.AddPath(subj, ClipperLib.PolyType.ptSubject, false);

                var soln = new ClipperLib.PolyTree();

                if (cl.Execute(ClipperLib.ClipType.ctIntersection, soln, ClipperLib.PolyFillType.pftEvenOdd))
				{
                    var segs = new Segments();
					foreach (var node in soln.Childs)
					{
						var seg = new Segment();
						foreach (var ip in node.Contour)
						{
							// Only Lat and Lon are set on the rebuilt points, so no other
							// Trackpoint data from the input is carried over.
							seg.Add(new Trackpoint{ Lat = ip.Y / TOINT, Lon = ip.X / TOINT });
						}
						if (seg.Count > 0)
						{
							segs.Add(seg);
						}
					}
					return segs;
				}
				else
					return null;
			};// func

			var ret = new Segments();
			foreach (var s in segments)
			{
				var l = clip(s);
				// The null-conditional test also skips the null that clip returns on a failed
				// Execute.
				if (l?.Count > 0)
				{
					ret.AddRange(l);
				}
			}
			return ret;
		}

        /// <summary>
        /// Clips one list to the box given by its four edges, treating it as a polygon or as an
        /// open line according to IsClosed. When the intersection yields more than one piece, the
        /// input list is returned as it is, and a failed Execute gives an empty list.
        /// </summary>
        public static ListLatLon Proper(ListLatLon latlonlist, double north, double south, double east, double west)
        {
            var isclosed = latlonlist.IsClosed;
            var clipbox = new List<ClipperLib.IntPoint>();
            clipbox.Add(new ClipperLib.IntPoint(west * TOINT, south * TOINT, 0));
            clipbox.Add(new ClipperLib.IntPoint(east * TOINT, south * TOINT, 0));
            clipbox.Add(new ClipperLib.IntPoint(east * TOINT, north * TOINT, 0));
            clipbox.Add(new ClipperLib.IntPoint(west * TOINT, north * TOINT, 0));
            // repeat first
            clipbox.Add(new ClipperLib.IntPoint(west * TOINT, south * TOINT, 0));

            var subj = new List<ClipperLib.IntPoint>();
            foreach (var p in latlonlist)
            {
                subj.Add(new ClipperLib.IntPoint(p.Lon * TOINT, p.Lat * TOINT, 0));
            }

            ClipperLib.Clipper cl = new ClipperLib.Clipper(0);
            cl.AddPath(clipbox, ClipperLib.PolyType.ptClip, true);
            cl.AddPath(subj, ClipperLib.PolyType.ptSubject, isclosed);

            var soln = new ClipperLib.PolyTree();

            if (cl.Execute(ClipperLib.ClipType.ctIntersection, soln, ClipperLib.PolyFillType.pftEvenOdd))
            {
                if (soln.ChildCount > 1)
                {
                    return latlonlist;
                }
                var ret2 = new ListLatLon();
                foreach (var n in soln.Childs)
                {
                    foreach (var ip in n.Contour)
                    {
                        // The scaled integers are narrowed to float here, so the result can hold
                        // fewer digits than the six decimals kept by TOINT.
                        ret2.Add(new LatLon()
                        {
                            Lat = (float)(ip.Y / TOINT),
                            Lon = (float)(ip.X / TOINT)
                        });
                    }
                }
                return ret2;
            }
            return new ListLatLon();
        }
        /// <summary>
        /// Keeps the points that lie inside the box, edges included, in their original order, and
        /// adds no points at border crossings. When west is greater than east, no point passes both
        /// longitude tests.
        /// </summary>
        public static ListLatLon Simple(ListLatLon latlonlist, double north, double south, double east, double west)
        {
            var ret = new ListLatLon();
            foreach (var p in latlonlist)
            {
                if (p.Lat>north)
                {
                    continue;
                }
                if (p.Lat<south)
                {
                    continue;
                }
                if (p.Lon<west)
                {
                    continue;
                }
                if (p.Lon > east)
                {
                    continue;
                }
                ret.Add(p);
            }
            return ret;
        }
    }
}
