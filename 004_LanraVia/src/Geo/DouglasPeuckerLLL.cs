/*
 * Simplifies a latitude/longitude polyline with the Douglas-Peucker method, treating longitude and
 * latitude as plane x and y. Reduce trims trailing repeats of the first point, seeds the kept
 * indices with the two range ends, and calls DoReduce, which recursively adds the farthest point
 * of each span. Distances are squared, so they are compared against the squared tolerance. The
 * kept indices are sorted back into input order, and the elapsed wall time is reported in
 * milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Cyterix;
using LanraVia.Db;

namespace LanraVia.Geo
{
    public class DouglasPeuckerLLL
    {
        public static List<LatLon> Reduce(List<LatLon> points,
            double tolerance, out double milliseconds)
        {
            // Input with fewer than five points returns null, and milliseconds stays 0 on every
            // early return.
            int min_count = 5;

            milliseconds = 0.0;
            if (points == null || points.Count < min_count)
            {
                return null;
            }

            DateTime dt1 = DateTime.Now;
            int firstPoint = 0;
            int lastPoint = points.Count - 1;
            List<int> pointIndexsToKeep = new List<int>();

            //remove duplicate
            while (lastPoint > firstPoint && points[firstPoint].Equals(points[lastPoint]))
            {
                // Trailing points equal to the first are kept in the output but excluded from the
                // range the recursion works on.
                pointIndexsToKeep.Add(lastPoint);
                lastPoint--;
            }

            // Ten points whose last five repeat the first leave lastPoint at 4, and 4 - 0 < 5, so
            // null is returned.
            if (lastPoint - firstPoint < min_count)
            {
                return null;
            }

            //Add the last and the first point
            pointIndexsToKeep.Add(lastPoint);
            pointIndexsToKeep.Add(firstPoint);

            double tolearance_pow2 = tolerance * tolerance;
            DoReduce(points, firstPoint, lastPoint, tolearance_pow2, ref pointIndexsToKeep);

            List<LatLon> returnPoints = new List<LatLon>();
            // Indices arrive in recursion order, so sorting restores the original point order.
            pointIndexsToKeep.Sort();

            foreach (int index in pointIndexsToKeep)
            {
                returnPoints.Add(points[index]);
            }

            DateTime dt2 = DateTime.Now;
            milliseconds = (dt2 - dt1).TotalMilliseconds;

            return returnPoints;

        }

        /// <summary>
        /// Finds the point farthest from the chord between the span ends. If its squared distance
        /// exceeds the squared tolerance and its index is not 0, it is kept and both halves are
        /// reduced the same way; otherwise all interior points of the span are dropped.
        /// </summary>
        private static void DoReduce(List<LatLon> points, int firstPoint, int lastPoint, double tolearance_pow2, 
            ref List<int> pointIndexsToKeep)
        {
            double maxDistance = 0;
            int indexFarthest = 0;

            for (int index = firstPoint; index < lastPoint; index++)
            {
                double distance = PerpendicularDistance(points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            if (maxDistance > tolearance_pow2 && indexFarthest != 0)
            {
                pointIndexsToKeep.Add(indexFarthest);

                DoReduce(points, firstPoint, indexFarthest, tolearance_pow2, ref pointIndexsToKeep);
                DoReduce(points, indexFarthest, lastPoint, tolearance_pow2, ref pointIndexsToKeep);
            }
        }

        /// <summary>
        /// Returns the squared distance from point to segment point1-point2. param is the
        /// projection fraction along the segment, clamped to the nearer end outside 0..1, and a
        /// zero-length segment (param -1) measures to point1. Example: ends (lon 0, lat 0) and (lon
        /// 2, lat 0) with point (lon 1, lat 1) give dot 2, len_sq 4, param 0.5, foot (1, 0), result
        /// 1.
        /// </summary>
        private static double PerpendicularDistance(LatLon point1, LatLon point2, LatLon point)
        {
            double A = point.Lon - point1.Lon;
            double B = point.Lat - point1.Lat;
            double C = point2.Lon - point1.Lon;
            double D = point2.Lat - point1.Lat;

            double dot = A * C + B * D;
            double len_sq = C * C + D * D;

            double param = len_sq != 0 ? dot / len_sq : -1;

            double XX, YY;
            if (param < 0)
            {
                XX = point1.Lon;
                YY = point1.Lat;
            }
            else if (param > 1)
            {
                XX = point2.Lon;
                YY = point2.Lat;
            }
            else
            {
                XX = point1.Lon + param * C;
                YY = point1.Lat + param * D;
            }

            double dx = point.Lat - YY;
            double dy = point.Lon - XX;
            return dx * dx + dy * dy;
        }
    }
}
