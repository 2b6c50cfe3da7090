/*
 * Holds a polyline or multi-part polygon as a list of LatLon points and converts it to and from
 * packed float byte arrays. In the byte form, parts are separated by LatLon.Empty records, which
 * CreateFromBytes turns into the OuterInnerIdx boundary array; AddList inserts such markers in
 * memory. The join helpers stitch unsorted segments end to end within 10 m, Reduce simplifies each
 * part with Douglas-Peucker, and Cut splits the list into overlapping segments. The bounding box
 * is cached on first read and is not recomputed when points change later. Line decodes its Coords
 * lazily into this type.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LanraVia.Geo;
using LanraVia.Crypt;
using LanraVia.Crypt.Zip;
using System.Text;

namespace LanraVia.Cyterix
{

    public class ListLatLon : List<LatLon>
    {
        private static int total0 = 0;
        private static int total1 = 0;

        /// <summary>
        /// Part boundaries: entries i and i+1 give the start and end (exclusive) of one part. The
        /// first entry is 0 and the last is Count.
        /// </summary>
        private int[] _outerInnerIdx;

        /// <summary>
        /// Reads 8-byte records of two floats, lat then lon, in platform byte order. A record equal
        /// to LatLon.Empty is not stored and marks a part break instead. Example: A,B,Empty,C,D
        /// gives points A,B,C,D with OuterInnerIdx [0,2,4]. A byte count that is not a multiple of
        /// 8 makes BitConverter.ToSingle throw on the last record. Null input gives an empty list.
        /// </summary>
        public static ListLatLon CreateFromBytes(byte[] coords)
        {
            if (coords == null)
                return new ListLatLon();

            ListLatLon listlatlon = new ListLatLon();
            List<int> outerinnerindex = null;

            for (int i = 0; i < coords.Length; )
            {
                LatLon point = new LatLon();
                point.Lat = BitConverter.ToSingle(coords, i); i += 4;
                point.Lon = BitConverter.ToSingle(coords, i); i += 4;
                if (point.Equals(LatLon.Empty))
                {
                    if (outerinnerindex == null)
                        outerinnerindex = new List<int>() { 0 };
                    outerinnerindex.Add(listlatlon.Count);
                }
                else
                {
                    listlatlon.Add(point);
                }
            }

            if (outerinnerindex != null)
            {
                outerinnerindex.Add(listlatlon.Count);
                listlatlon.OuterInnerIdx = outerinnerindex.ToArray();
            }
            return listlatlon;
        }

        /// <summary>
        /// Delta form: a 4-byte int width tag (1 or 2), the first point as floats, then for each
        /// later point the lon and lat differences scaled by 100000 and rounded, then the last
        /// point as floats. Rounding limits deltas to steps of 0.00001 degrees. Under 4 points, or
        /// when any delta is outside the 16-bit range, the plain float form is returned instead.
        /// Example: a step of 0.0005 degrees becomes 50, which fits the 8-bit mode.
        /// </summary>
        public byte[] ToBytesArrayTestCompress()
        {
            if (Count < 4)
                return ToBytesArray();

            int scale = 100000;

            List<int> Lon = new List<int>();
            List<int> Lat = new List<int>();

            LatLon point = this[0];
            for (int i = 1; i < Count; i++)
            {
                int lon = (int)Math.Round((this[i].Lon - point.Lon) * scale, 0);
                int lat = (int)Math.Round((this[i].Lat - point.Lat) * scale, 0);
                Lon.Add(lon);
                Lat.Add(lat);

                point = this[i];
            }

            int min = Math.Min(Lon.Min(), Lat.Min());
            int max = Math.Max(Lon.Max(), Lat.Max());

            bool use8bit = (min >= -128 && max <= 127);
            bool use16bit = (min >= -32768 && max <= 32767);

            if (use8bit == false && use16bit == false)
                return ToBytesArray();

            List<byte> bytes = new List<byte>();

            if (use8bit)
                bytes.AddRange(BitConverter.GetBytes(1));
            else if (use16bit)
                bytes.AddRange(BitConverter.GetBytes(2));

            bytes.AddRange(BitConverter.GetBytes(this[0].Lat));
            bytes.AddRange(BitConverter.GetBytes(this[0].Lon));

            for (int i = 0; i < Lon.Count; i++)
            {
                if (use8bit)
                {
                    // In 8-bit mode each delta is offset by 128 into 0..255 but is still written
                    // as a 2-byte Int16, so both modes emit 4 bytes per point.
                    bytes.AddRange(BitConverter.GetBytes((Int16)(byte)(Lon[i]+128)));
                    bytes.AddRange(BitConverter.GetBytes((Int16)(byte)(Lat[i]+128)));
                }
                else if (use16bit)
                {
                    bytes.AddRange(BitConverter.GetBytes((Int16)Lon[i]));
                    bytes.AddRange(BitConverter.GetBytes((Int16)Lat[i]));
                }
            }

            bytes.AddRange(BitConverter.GetBytes(this[Count - 1].Lat));
            bytes.AddRange(BitConverter.GetBytes(this[Count - 1].Lon));

            return bytes.ToArray();
        }

        public byte[] ToBytesArrayNew_zip()
        {
            return ZipTools.Compress(ToBytesArray());
        }

        /// <summary>
        /// Greedily grows one chain. Each pass attaches the first remaining list that JoinDirected
        /// accepts within 10 m and removes it from the caller's list; the loop ends when none
        /// attaches. The first list always attaches because the chain starts empty. Lists still in
        /// unsorted_listlatlon afterwards are the ones that could not be joined.
        /// </summary>
        public static ListLatLon PolygonSingleFromUnsortedList(List<ListLatLon> unsorted_listlatlon)
        {
            ListLatLon polygonsingle = new ListLatLon();

            while (unsorted_listlatlon.Count > 0)
            {
                bool added = false;
                for (int i = 0; i < unsorted_listlatlon.Count; i++)
                {
                    added = polygonsingle.JoinDirected(unsorted_listlatlon[i], 10);
                    if (added)
                    {
                        unsorted_listlatlon.RemoveAt(i);
                        break;
                    }
                }
                if (added == false)
                    break;
            }
            return polygonsingle;
        }

        /// <summary>
        /// For each non-null entry, a new chain is started and every later entry is tried once, in
        /// order; joined entries are set to null in the caller's list. A list that only comes
        /// within reach after a later join in the same scan is not revisited, so it starts its own
        /// chain. Each chain is appended with AddList, so chains are separated by LatLon.Empty.
        /// </summary>
        public static ListLatLon PolyMultiFromUnsortedList(List<ListLatLon> unsorted_listlatlon)
        {
            ListLatLon polygonmulti = new ListLatLon();
            int notnulls = 0;
            for (int i = 0; i < unsorted_listlatlon.Count; i++)
            {
                if (unsorted_listlatlon[i] != null)
                {
                    ListLatLon polygonsingle = new ListLatLon();

                    for (int j = i; j < unsorted_listlatlon.Count; j++)
                    {
                        if (polygonsingle.JoinDirected(unsorted_listlatlon[j], 10))
                        {
                            unsorted_listlatlon[j] = null;
                            notnulls++;
                        }
                    }
                    polygonmulti.AddList(polygonsingle);
                }
            }

            return polygonmulti;
        }

        /// <summary>
        /// The Empty separator goes only between non-empty parts. Example: adding [A,B] and then
        /// [C] gives A,B,Empty,C. Null or empty input is ignored.
        /// </summary>
        public void AddList(ListLatLon lll)
        {
            if (lll != null && lll.Count > 0)
            {
                if (Count > 0)
                    Add(LatLon.Empty);
                AddRange(lll);
            }
        }

        /// <summary>
        /// connects to another ListLatLon lll, if possible, and return true if successful. 
        /// </summary>
        private bool JoinDirected(ListLatLon lll, double maxdist_meter)
        {
            if (lll == null)
                return false;

            // An empty list takes lll whole, which is why the first join always succeeds.
            if (Count == 0)
            {
                AddRange(lll);
                return true;
            }

            // Index order: 0 first-first, 1 first-last, 2 last-first, 3 last-last. The nearest
            // pairing decides the orientation, and IndexOf picks the earliest on ties. Case 0
            // reverses this list so its old start becomes the tail; case 1 reverses both lists;
            // case 3 reverses lll, which also changes the caller's list. No point is dropped at
            // the seam, so both joining endpoints stay in the result.
            List<double> distances = new List<double>();
            distances.Add(Calculations.CalcDistanceMeter(FirstPoint.Lat, FirstPoint.Lon, lll.FirstPoint.Lat, lll.FirstPoint.Lon));
            distances.Add(Calculations.CalcDistanceMeter(FirstPoint.Lat, FirstPoint.Lon, lll.LastPoint.Lat, lll.LastPoint.Lon));
            distances.Add(Calculations.CalcDistanceMeter(LastPoint.Lat, LastPoint.Lon, lll.FirstPoint.Lat, lll.FirstPoint.Lon));
            distances.Add(Calculations.CalcDistanceMeter(LastPoint.Lat, LastPoint.Lon, lll.LastPoint.Lat, lll.LastPoint.Lon));

            double minimum = distances.Min();
            if (minimum > maxdist_meter)
                return false;

            int index = distances.IndexOf(minimum);
            if (index == 0)
            {
                Reverse();
                AddRange(lll);
            }
            else if (index == 1)
            {
                Reverse();
                lll.Reverse();
                AddRange(lll);
            }
            else if (index == 2)
            {
                AddRange(lll);
            }
            else if (index == 3)
            {
                lll.Reverse();
                AddRange(lll);
            }
            return true;
        }

        public int[] OuterInnerIdx
        {
            get
            {
                return _outerInnerIdx;
            }
            set
            {
                _outerInnerIdx = value;
            }
        }

        /// <summary>
        /// Writes each point as two 4-byte floats, lat then lon, the layout CreateFromBytes reads.
        /// Altitude is not stored. Empty markers from AddList are written as ordinary records, so a
        /// round trip turns them into OuterInnerIdx.
        /// </summary>
        public byte[] ToBytesArray()
        {
            byte[] ret = new byte[Count * 8];
            int idx = 0;
            foreach (LatLon latlon in this)
            {
                BitConverter.GetBytes(latlon.Lat).CopyTo(ret, idx); idx += 4;
                BitConverter.GetBytes(latlon.Lon).CopyTo(ret, idx); idx += 4;
            }
            return ret;
        }

        public List<ListLatLon> Cut(int points_per_segment)
        {
            List<ListLatLon> retlist = new List<ListLatLon>();
            int segments = ((Count / points_per_segment) + 1);
            int points_per_new_segment = (Count / segments) + 1;
            int todo = 0;
            while (todo < Count - 1)
            {
                int remaining = (todo + points_per_new_segment) < Count ? points_per_new_segment : (Count - todo);

                List<LatLon> range = GetRange(todo, remaining);

                ListLatLon newlll = new ListLatLon();
                newlll.AddRange(range);
                // Only the Z range is copied. Reading newlll.Boundingbox first builds its X and Y
                // from the segment's own points.
                newlll.Boundingbox.Z0 = Boundingbox.Z0;
                newlll.Boundingbox.Z1 = Boundingbox.Z1;
                retlist.Add(newlll);

                todo += points_per_new_segment - 1; // one-point overlapping
            }
            return retlist;
        }

        private BoundingBox _bb;
        /// <summary>
        /// X is longitude, Y latitude and Z altitude, taken from every point other than
        /// LatLon.Empty. Min and Max throw on a list with no such points. Add, Reduce and the joins
        /// do not reset the cache; only the setter replaces it.
        /// </summary>
        public BoundingBox Boundingbox
        {
            get
            {
                if (_bb == null)
                {
                    List<LatLon> l = this.Where(x => !x.Equals(LatLon.Empty)).ToList();
                    _bb = new BoundingBox
                            {
                                X0 = l.Min(x => x.Lon),
                                X1 = l.Max(x => x.Lon),
                                Y0 = l.Min(x => x.Lat),
                                Y1 = l.Max(x => x.Lat),
                                Z0 = l.Min(x => x.Alt),
                                Z1 = l.Max(x => x.Alt),
                            };
                }
                return _bb;
            }
            set
            {
                _bb = value;
            }
        }

        public LatLon Center
        {
            get
            {
                // The midpoint of the bounding box; Alt is left unset.
                return new LatLon()
                {
                    Lat = (Boundingbox.Y0 + Boundingbox.Y1) / 2,
                    Lon = (Boundingbox.X0 + Boundingbox.X1) / 2,
                };
            }
        }

        public LatLon FirstPoint
        {
            get { return Count > 0 ? this[0] : null; }
        }

        public LatLon LastPoint
        {
            get { return Count > 0 ? this[Count - 1] : null; }    
        }

        public bool IsClosed
        {
            // The ends are compared with LatLon.Equals, and at least three points are required.
            get { return Count > 2 && FirstPoint.Equals(LastPoint); }
        }

        /// <summary>
        /// returns closest point idx and distance to closest point on the given track
        /// </summary>
        public double GetClosestPointDistance(double lat, double lon, out int idx)
        {
            // A linear scan, where the first point wins ties. Distances come from
            // CalcDistDegreeQuick, not from the meter-based CalcDistanceMeter used for joining. An
            // empty list returns double.MaxValue with idx -1.
            double mindist = double.MaxValue;
            idx = -1;
            for (int i = 0; i < Count; i++)
            {
                double dist = Calculations.CalcDistDegreeQuick(lat, lon, this[i].Lat, this[i].Lon);
                if (dist < mindist)
                {
                    mindist = dist;
                    idx = i;
                }
            }
            return mindist;
        }

        public void CloseIfOpen()
        {
            // Needs at least one point. A two-point list gets its first point appended even when
            // both ends are equal, because IsClosed requires more than two points.
            if (!IsClosed)
                Add(this[0]);
        }

        /// <summary>
        /// returns number of new invisible points
        /// </summary>
        public void Reduce(double latperpixel, double lonperpixel, out int countreduced)
        {
            countreduced = 0;
            if (latperpixel == 0 || lonperpixel == 0)
                return;

            // The tolerance is the smaller per-pixel size, doubled above 10000 points. Example:
            // 0.0001 and 0.00015 give 0.0001, or 0.0002 for a larger list.
            double multiple = 1d;
            if (Count > 10000)
                multiple = 2;

            double min_horz_dist = multiple * Math.Min(latperpixel, lonperpixel);

            int oldcount = Count;

            // Each part between consecutive OuterInnerIdx entries is reduced on its own, so no
            // point crosses a part boundary. A null result keeps the part unchanged, and parts
            // left with fewer than two points are dropped. Example: parts of 50 and 30 points
            // reduced to 12 and 1 leave 12 points with OuterInnerIdx [0,12].
            if (OuterInnerIdx != null)
            {
                List<LatLon> newlist = new List<LatLon>();
                List<int> newouterinnerlist = new List<int>() { 0 };

                for (int i = 1; i < OuterInnerIdx.Length; i++)
                {
                    List<LatLon> part = new List<LatLon>();
                    for (int j = OuterInnerIdx[i-1]; j < OuterInnerIdx[i]; j++)
                    {
                        part.Add(this[j]);
                    }

                    double retpercent;
                    List<LatLon> ret = DouglasPeuckerLLL.Reduce(part, min_horz_dist, out retpercent);
                    if (ret == null)
                        ret = part;

                    if (ret.Count > 1)
                    { 
                        newlist.AddRange(ret);
                        newouterinnerlist.Add(newouterinnerlist.Last() + ret.Count);
                    }
                }

                Clear();
                AddRange(newlist);
                OuterInnerIdx = newouterinnerlist.ToArray();
            }
            else
            {
                double retpercent;
                // A null result from DouglasPeuckerLLL leaves the list unchanged.
                List<LatLon> ret = DouglasPeuckerLLL.Reduce(this, min_horz_dist, out retpercent);
                if (ret != null)
                {
                    Clear();
                    AddRange(ret);
                }
            }

            int newcount = Count;
            // Dropped parts also count as reduced points.
            countreduced = oldcount - newcount;
        }

        public void Clip(double north, double south, double east, double west)
        {
        }
    }

    public class BoundingBox
    {
        public float X0 { get; set; }
        public float X1 { get; set; }
        public float Y0 { get; set; }
        public float Y1 { get; set; }
        public float Z0 { get; set; }
        public float Z1 { get; set; }

        public float CenterX { get { return (X0 + X1) / 2; } }
        public float CenterY { get { return (Y0 + Y1) / 2; } }

        /// <summary>
        /// Width plus height, not area.
        /// </summary>
        public float Size { get { return Math.Abs(X1 - X0) + Math.Abs(Y1 - Y0); } }

        /// <summary>
        /// True when the given north/south/east/west box lies inside this one. Values are compared
        /// directly, with no wrap at the antimeridian.
        /// </summary>
        public bool FullyContains(double north, double south, double east, double west)
        {
            if (north > Y1) return false;
            if (south < Y0) return false;
            if (east > X1) return false;
            if (west < X0) return false;
            return true;
        }

        /// <summary>
        /// The reverse test: true when this box lies inside the given bounds.
        /// </summary>
        public bool IsFullyIn(double north, double south, double east, double west)
        {
            if (Y1 > north) return false;
            if (Y0 < south) return false;
            if (X1 > east) return false;
            if (X0 < west) return false;
            return true;
        }
    }

    public class Tile : IVectorMapItem
    {
        public long Id { get; set; }
        public byte[] Bitmap { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
        public BoundingBox Boundingbox { get; set; }
        public string Label { get; set; }
        public int Flags { get; set; }
        public int StyleId { get; set; }
    }

    public class Line : IVectorMapItem
    {
        public long Id { get; set; }
        public string Label { get; set; }
        public byte[] Coords { get; set; }
        public int Flags { get; set; }
        public int StyleId { get; set; }

        private ListLatLon _latlons;
        public ListLatLon LatLons
        {
            get
            {
                // Coords are decoded on first read and cached; changing Coords afterwards does not
                // refresh LatLons unless the setter is used.
                if (_latlons == null)
                {
                    _latlons = ListLatLon.CreateFromBytes(Coords);
                }
                return _latlons;
            }
            set
            {
                _latlons = value;
            }
        }
    }

    public class Poi : IVectorMapItem
    {
        public long Id { get; set; }
        public string Label { get; set; }
        public string Info { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        /// <summary>
        /// Pois.UsePoi shows the poi only when the display zoom is at least this value, unless a
        /// category filter is active.
        /// </summary>
        public float Z { get; set; }
        public int Flags { get; set; }
        public int StyleId { get; set; }
        /// <summary>
        /// SQLite.Ignore keeps Alt and Symbol out of the table mapping, so they exist only in
        /// memory, for example after ToPoi.
        /// </summary>
        [SQLite.Ignore]
        public float Alt { get; set; }
        [SQLite.Ignore]
        public string Symbol { get; set; }
    }
}
