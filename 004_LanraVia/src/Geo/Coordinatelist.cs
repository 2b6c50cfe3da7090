/*
 * Densifies a coordinate path by inserting evenly spaced points along each leg longer than the
 * given distance. The input points are kept in order, and an empty list yields an empty result.
 */
using System;
using System.Collections.Generic;

namespace LanraVia.Geo
{
    public class CoordinateList : List<Coordinate>
    {
        public static List<Coordinate> CreateListMaxdist(List<Coordinate> points, double maxdist_meter)
        {
            var ret = new List<Coordinate>();

            for (int i = 0; i < points.Count; i++)
            {
                if (i == 0)
                {
                    ret.Add(points[0]);
                    continue;
                }
                double dist = Calculations.CalcDistanceMeter(points[i - 1], points[i]);
                if (dist > maxdist_meter)
                {
                    // The n inserted points split the leg into n+1 equal steps in latitude and
                    // longitude. For example, a 250 m leg with a 100 m limit gets n=2 points at
                    // its thirds, about 83 m apart.
                    int n = (int)Math.Floor(dist / maxdist_meter);
                    double diflat = (points[i].Latitude - points[i - 1].Latitude) / (n + 1);
                    double diflon = (points[i].Longitude - points[i - 1].Longitude) / (n + 1);
                    for (int j = 1; j <= n; j++)
                    {
                        // Inserted points carry only latitude and longitude; altitude, time and
                        // the other values keep their defaults.
                        ret.Add(new Coordinate((points[i - 1].Latitude + j * diflat), points[i - 1].Longitude + j * diflon));
                    }
                }
                ret.Add(points[i]);
            }
            return ret;
        }

    }
}
