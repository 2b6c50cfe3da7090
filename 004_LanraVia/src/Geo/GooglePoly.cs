/*
 * Converts a Segment of Trackpoints to and from the compact ASCII encoded polyline format, keeping
 * five decimal places. EncodeSegment rounds each point to integer units of 1e-5 degrees. It passes
 * each latitude and longitude difference from the previous point to EncodeCoordinate, which turns
 * one signed value into printable characters. DecodePolyline reverses both steps: it reads
 * character groups in latitude, longitude pairs and adds each decoded difference to running
 * totals. The two Test methods run a round trip through both directions.
 */
using System;
using System.Linq;
using System.Text;
using LanraVia.Db;
using LanraVia.Cyterix;

namespace LanraVia.Geo
{
    public class GooglePoly
    {
        /// <summary>
        /// Scale between degrees and the integer units stored in the encoding; -22.123456 degrees
        /// becomes -2212345.6 and is rounded to -2212346.
        /// </summary>
        private const double MULTIPLIER = 100000d;
        private const int FIVE_BIT_MASK = 31;

        public static void Test()
        {
            var segin = new Segment()
            {
                new Trackpoint() {Lat = -22, Lon = 17},
                new Trackpoint() {Lat = -23, Lon = 18},
                new Trackpoint() {Lat = -24, Lon = 19},
            };
            var poly = GooglePoly.EncodeSegment(segin);
            var segout = GooglePoly.DecodePolyline(poly);
        }


        public static void Test(string poly)
        {
            var seg1 = GooglePoly.DecodePolyline(poly);
            var poly2 = EncodeSegment(seg1);
            if (poly2!=poly)
            {
                var seg2 = GooglePoly.DecodePolyline(poly2);

                var c1 = seg1.Count();
                var c2 = seg2.Count();


               for (int i = 0; i < c1; i++)
               {
               }
            }
        }


        public static string EncodeSegment(Segment seg)
        {
            var str = new StringBuilder();

            var lastLat = 0D;
            var lastLon = 0D;

            foreach (var mp in seg)
            {
                // Rounding before taking differences keeps lastLat and lastLon exact integers, so
                // rounding errors do not build up along the segment. The first point is encoded
                // against 0: Lat -22 gives -2200000, and a following Lat -23 gives a difference of
                // -100000.
                var lat = Math.Round(mp.Lat * MULTIPLIER);
                var lon = Math.Round(mp.Lon * MULTIPLIER);
                str.Append(
                           GooglePoly.EncodeCoordinate((lat - lastLat) / MULTIPLIER) +
                           GooglePoly.EncodeCoordinate((lon - lastLon) / MULTIPLIER)
                          );
                lastLat = lat;
                lastLon = lon;
            }
            return str.ToString();
        }


        private static string EncodeCoordinate(double coordinate)
        {
            var str = new StringBuilder();
            bool next;

            coordinate *= MULTIPLIER;
            var value = (int)Math.Round(coordinate);
            // Shifting left and inverting negative values puts the sign in the lowest bit, so 1
            // becomes 2 and -1 becomes 1.
            value <<= 1;

            if (value < 0)
                value = ~value;

            // Emits five-bit groups starting from the least significant. 0x20 marks that another
            // group follows, and adding 0x3f moves each group into printable ASCII, so 2 encodes
            // as 'A' and 1 as '@'.
            do
            {
                var nvalue = value >> 5;
                next = nvalue > 0;
                var numb = value & FIVE_BIT_MASK;
                if (next)
                    numb |= 0x20;
                numb += 0x3f;
                value = nvalue;
                str.Append((char)numb);
            } while (next);

            return str.ToString();
        }


        public static Segment DecodePolyline(string poly)
        {
            var seg = new Segment();

                // Each run of four backslashes is collapsed to two before decoding starts.
                var str = poly.Replace(@"\\\\", @"\\");
                var index = 0;
                var len = str.Length;
                double lat = 0;
                double lon = 0;

                while (index < len)
                {
                    int numb;
                    var flag = 0;
                    int result = 0;
                    // Collects five-bit groups until one lacks the 0x20 continuation bit or the
                    // string runs out.
                    do
                    {
                        numb = str[index] - 0x3f;
                        index++;
                        result |= (numb & FIVE_BIT_MASK) << flag;
                        flag += 5;
                    } while (numb >= 0x20 && index < len);

                    // An odd result holds a negative value in inverted form: 1 decodes to ~0,
                    // which is -1, while 2 decodes to 1.
                    lat += (result & 1) == 1 ? ~(result >> 1) : result >> 1;

                    flag = 0;
                    result = 0;

                    // A latitude with no longitude after it at the end of the string is dropped
                    // instead of being added as a point.
                    if (index >= len)
                        break;

                    do
                    {
                        numb = str[index] - 0x3f;
                        index++;
                        result |= (numb & FIVE_BIT_MASK) << flag;
                        flag += 5;
                    } while (numb >= 0x20 && index < len);

                    lon += (result & 1) == 1 ? ~(result >> 1) : result >> 1;

                    // The running totals stay whole units, so dividing only here avoids carrying
                    // rounding from point to point.
                    seg.Add(new Trackpoint() {Lon = lon / MULTIPLIER, Lat = lat / MULTIPLIER});

                }

            return seg;
        }


    }
}
