// Part of the stand-in for the EXIF library: writes a GPS directory into the EXIF block (APP1) of
// a JPEG file. The TIFF data of the block is kept as it is; the new GPS directory and a copy of
// the first directory (pointing to it) are appended, so every offset already in the block stays valid.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ExifLibrary
{
    internal static class JpegExif
    {
        private const ushort GpsPointerTag = 0x8825;

        // TIFF field type of the GPS tags 0..31 (EXIF 2.3)
        private const string GpsTypes = "12525155222525252522525252577235";

        internal static InterOpType GpsType(int id) => id < GpsTypes.Length ? (InterOpType)(GpsTypes[id] - '0') : InterOpType.UNDEFINED;

        /// <summary>
        /// Only the GPS tags passed in are written to the file. All other tags, and any changes
        /// made to them, stay as the EXIF block already holds them, whereas the library's own Save
        /// writes out the whole property set.
        /// </summary>
        internal static byte[] SetGpsTags(byte[] jpeg, List<ExifProperty> gps)
        {
            // find APP1 "Exif\0\0" among the segments before the image data; else insert one after SOI (and a JFIF APP0)
            int start = 2, end = 2, pos = 2;
            bool found = false;
            while (pos + 4 <= jpeg.Length && jpeg[pos] == 0xFF)
            {
                byte marker = jpeg[pos + 1];
                if (marker == 0xDA || marker == 0xD9)
                    break;
                int len = (jpeg[pos + 2] << 8) | jpeg[pos + 3];
                if (marker == 0xE0 && pos == 2)
                    start = end = pos + 2 + len;
                if (marker == 0xE1 && len >= 8 && Encoding.ASCII.GetString(jpeg, pos + 4, 4) == "Exif" && jpeg[pos + 8] == 0 && jpeg[pos + 9] == 0)
                {
                    start = pos;
                    end = pos + 2 + len;
                    found = true;
                    break;
                }
                pos += 2 + len;
            }

            byte[] tiff = found ? jpeg.Skip(start + 10).Take(end - start - 10).ToArray()
                : new byte[] { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            tiff = SetGpsDirectory(tiff, gps);

            int seglen = tiff.Length + 8;
            if (seglen > 0xFFFF)
                throw new InvalidOperationException("The EXIF block would exceed 64 KB.");
            var result = new List<byte>(jpeg.Length + seglen);
            result.AddRange(jpeg.Take(start));
            result.AddRange(new byte[] { 0xFF, 0xE1, (byte)(seglen >> 8), (byte)seglen });
            result.AddRange(Encoding.ASCII.GetBytes("Exif\0\0"));
            result.AddRange(tiff);
            result.AddRange(jpeg.Skip(end));
            return result.ToArray();
        }

        private static byte[] SetGpsDirectory(byte[] tiff, List<ExifProperty> gps)
        {
            bool le = tiff[0] == 'I';
            var t = new List<byte>(tiff);
            int ifd0 = (int)U32(tiff, 4, le);
            int n = U16(tiff, ifd0, le);
            var entries = Enumerable.Range(0, n).Select(i => tiff.Skip(ifd0 + 2 + 12 * i).Take(12).ToArray())
                .Where(e => U16(e, 0, le) != GpsPointerTag).ToList();
            uint next = U32(tiff, ifd0 + 2 + 12 * n, le);

            if (gps.Count > 0)
            {
                if (!gps.Any(p => p.Tag == ExifTag.GPSVersionID))
                    gps.Add(new ExifProperty(ExifTag.GPSVersionID, new byte[] { 2, 2, 0, 0 }));
                gps = gps.OrderBy(p => (int)p.Tag % 100000).ToList();
                Align(t);
                int gpsOffset = t.Count;
                int data = gpsOffset + 2 + 12 * gps.Count + 4;
                var values = new List<byte>();
                t.AddRange(B16((ushort)gps.Count, le));
                foreach (ExifProperty p in gps)
                {
                    int id = (int)p.Tag % 100000;
                    InterOpType type = GpsType(id);
                    byte[] value = Encode(type, p.Value, le, out int count);
                    t.AddRange(B16((ushort)id, le));
                    t.AddRange(B16((ushort)type, le));
                    t.AddRange(B32((uint)count, le));
                    if (value.Length <= 4)
                        t.AddRange(value.Concat(new byte[4 - value.Length]));
                    else
                    {
                        t.AddRange(B32((uint)(data + values.Count), le));
                        values.AddRange(value);
                        Align(values);
                    }
                }
                t.AddRange(B32(0, le));
                t.AddRange(values);
                entries.Add(B16(GpsPointerTag, le).Concat(B16((ushort)InterOpType.LONG, le)).Concat(B32(1, le)).Concat(B32((uint)gpsOffset, le)).ToArray());
            }

            // the first directory again, with the new GPS pointer, and the header pointing to it
            Align(t);
            int newIfd0 = t.Count;
            t.AddRange(B16((ushort)entries.Count, le));
            foreach (byte[] e in entries.OrderBy(e => U16(e, 0, le)))
                t.AddRange(e);
            t.AddRange(B32(next, le));
            byte[] result = t.ToArray();
            B32((uint)newIfd0, le).CopyTo(result, 4);
            return result;
        }

        private static byte[] Encode(InterOpType type, object value, bool le, out int count)
        {
            byte[] bytes;
            switch (type)
            {
                case InterOpType.ASCII:
                    string s = value is byte b ? ((char)b).ToString()
                        : value is DateTime dt ? dt.ToString("yyyy:MM:dd", CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                    bytes = Encoding.ASCII.GetBytes(s + "\0");
                    count = bytes.Length;
                    return bytes;
                case InterOpType.RATIONAL:
                    var fr = value as MathEx.UFraction32[] ?? new[] { (MathEx.UFraction32)value };
                    count = fr.Length;
                    return fr.SelectMany(f => B32(f.Numerator, le).Concat(B32(f.Denominator, le))).ToArray();
                case InterOpType.SHORT:
                    var sh = Values(value).Select(v => Convert.ToUInt16(v)).ToArray();
                    count = sh.Length;
                    return sh.SelectMany(v => B16(v, le)).ToArray();
                default:
                    bytes = value as byte[] ?? Values(value).Select(v => Convert.ToByte(v)).ToArray();
                    count = bytes.Length;
                    return bytes;
            }
        }

        private static IEnumerable<object> Values(object value) => value is Array a ? a.Cast<object>() : new[] { value };

        private static void Align(List<byte> b)
        {
            if (b.Count % 2 == 1) b.Add(0);
        }

        private static ushort U16(byte[] b, int i, bool le) => le ? (ushort)(b[i] | b[i + 1] << 8) : (ushort)(b[i] << 8 | b[i + 1]);

        private static uint U32(byte[] b, int i, bool le) => le ? (uint)(U16(b, i, le) | U16(b, i + 2, le) << 16) : (uint)(U16(b, i, le) << 16 | U16(b, i + 2, le));

        private static byte[] B16(ushort v, bool le) => le ? new[] { (byte)v, (byte)(v >> 8) } : new[] { (byte)(v >> 8), (byte)v };

        private static byte[] B32(uint v, bool le) => le ? B16((ushort)v, le).Concat(B16((ushort)(v >> 16), le)).ToArray() : B16((ushort)(v >> 16), le).Concat(B16((ushort)v, le)).ToArray();
    }
}
