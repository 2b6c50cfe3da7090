using LanraVia.Db;
using System.Collections.Generic;

namespace LanraVia.Cyterix
{
	public class ZOrder
	{
    // https://de.wikipedia.org/wiki/Z-Order-Kurve

    static Dictionary<long, double[]> cache = new Dictionary<long, double[]>();

    internal static long Compute(Line line)
    {
      var center = line.LatLons.Center;
      return Compute3(center.Lat, center.Lon, line.LatLons.Boundingbox.Z0);
    }

    internal static long Compute(Poi poi)
    {
      return Compute3(poi.Lat, poi.Lon, poi.Z);
    }

    private static long Compute3(double lat, double lon, double level)
    {
      var multi = 1000000;
      var vlon = (long)((lon + 180) * multi);
      var vlat = (long)((lat + 90) * multi);
      var vlev = (long)(level * multi);
      long z = ComputeN(vlev, vlon, vlat);
      if (!cache.ContainsKey(z))
      {
        cache.Add(z, new double[] { lat, lon, level });
      }
      else
      {
        for (int i = 1; ; i++)
        {
          if (!cache.ContainsKey(z + i))
          {
            cache.Add(z + i, new double[] { lat, lon, level });
            return z + i;
          }
        }
      }
      return z;
    }

    /// <summary>
    /// Computes an interleaved long (64 bit) value from all args
    /// Order of (and number of) arguments is free to choose
    /// Example ComputeN(long0x, long0y, long1x, long1y, ..., longnx, longny);
    /// </summary>
    /// <param name="args">any variable number of arguments</param>
    /// <returns>A single long value having all args z-factor interleaved</returns>
    private static long ComputeN(params long[] args)
    {
      long result = 0;
      var parts = new long[63];
      int numOfArgs = args.Length;

      for (int i = 0; i < numOfArgs; i++)
        parts[i] = args[i];

      for (int shiftBit = 0; shiftBit < 63; shiftBit++)
      {
        int arrayIndex = shiftBit % numOfArgs;
        result |= ((parts[arrayIndex] & 1) << shiftBit);
        parts[arrayIndex] >>= 1;
      }

      return result;
    }
  }
}
