/*
 * Stands in for the tile and image servers (web maps, WMS, Bing quadkeys, icons): any request to a
 * host that no other stand-in serves gets a blank 256x256 PNG, tinted from the numbers (z/x/y) or
 * quadkey in its path, so neighbouring tiles can be told apart.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace WebServices
{
    public static class Tiles
    {
        public static Answer Image(Req r)
        {
            var numbers = Regex.Matches(r.Path + "?" + string.Join("&", r.Query.AllKeys.Select(k => r.Query[k])), @"\d+").Select(m => m.Value);
            uint h = 2166136261;
            foreach (var c in string.Join("/", numbers)) h = (h ^ c) * 16777619;
            int size = r.Path.EndsWith(".png") && !Regex.IsMatch(r.Path, @"/\d+/\d+/\d+") ? 32 : 256;   // icons are small
            return new Answer { ContentType = "image/png", Body = Png(size, (byte)(200 + h % 56), (byte)(200 + (h >> 8) % 56), (byte)(200 + (h >> 16) % 56)) };
        }

        /// <summary>
        /// An RGB PNG of one colour.
        /// </summary>
        public static byte[] Png(int size, byte red, byte green, byte blue)
        {
            var raw = new byte[size * (1 + 3 * size)];
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                {
                    int i = y * (1 + 3 * size) + 1 + 3 * x;
                    raw[i] = red; raw[i + 1] = green; raw[i + 2] = blue;
                }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Be(ihdr, 0, size); Be(ihdr, 4, size); ihdr[8] = 8; ihdr[9] = 2;
            Chunk(png, "IHDR", ihdr);
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Be(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Be(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type).CopyTo(head, 4);
            s.Write(head);
            s.Write(data);
            uint crc = 0xffffffff;
            foreach (var b in head.Skip(4).Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xedb88320 & (uint)-(int)(crc & 1));
            }
            var c = new byte[4];
            Be(c, 0, (int)~crc);
            s.Write(c);
        }
    }
}
