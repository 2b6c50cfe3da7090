/*
 * Static utility functions grouped by region. They cover embedded-resource reading, byte-level
 * image checks and PNG header edits, stream conversion, ARGB colour packing, string filters and
 * HTML link building, XML, JSON and BSON (de)serialisation with a restricted type binder for JSON
 * input, clamping and angle wrapping, bit flags, and file-name and assembly-name helpers. No state
 * is shared apart from the date base used by the OA date conversions. A few helpers call each
 * other: the resource readers list resource names on failure, the PNG resolution editor relies on
 * IsImagePng and IsPngChunkType, and the colour helpers funnel into Argb2Color. Many methods catch
 * exceptions and return null, an empty string or default(T) instead of throwing, so callers have
 * to test the result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace LanraVia
{
    public class HelperX
    {
        #region  IMAGES / RESOURCE / FILES

        /// <summary>
        /// Writes each manifest resource name of the given assembly, or of HelperX's own assembly
        /// when none is passed, to the debug output, so that the valid names can be seen after a
        /// lookup fails.
        /// </summary>
        public static void PrintAllResources(Assembly assembly = null)
        {
            if (assembly == null)
            {
                assembly = typeof(HelperX).GetTypeInfo().Assembly;
            }
            foreach (string res_name in assembly.GetManifestResourceNames())
            {
                Debug.WriteLine("" + res_name);
            }
        }

        /// <summary>
        /// Returns the whole resource as text read by a StreamReader, which honours a byte order
        /// mark and otherwise decodes UTF-8. An unknown name yields a null stream, the reader
        /// constructor then throws, and the catch lists the available names and returns null.
        /// </summary>
        public static string ReadTextFromResource(string resourcename, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                {
                    assembly = typeof(HelperX).GetTypeInfo().Assembly;
                }
                Stream stream = assembly.GetManifestResourceStream(resourcename);
                string resourceText = "";
                using (StreamReader reader = new StreamReader(stream))
                {
                    resourceText = reader.ReadToEnd();
                }
                return resourceText;
            }
            catch (Exception)
            {
                PrintAllResources(assembly);
                return null;
            }
        }

        /// <summary>
        /// Returns the raw bytes of any embedded resource, not only images, or null when the name
        /// is unknown or reading throws; the buffer size comes from stream.Length, so the resource
        /// stream must report its length.
        /// </summary>
        public static byte[] ReadImageFromResource(string resourcename, Assembly assembly = null)
        {
            try
            {
                if (assembly == null)
                {
                    assembly = typeof(HelperX).GetTypeInfo().Assembly;
                }
                using (Stream stream = assembly.GetManifestResourceStream(resourcename))
                {
                    if (stream == null)
                    {
                        // Lists the names in HelperX's own assembly and, when a debugger is
                        // attached, stops here so that a wrong resource name is noticed at once.
                        PrintAllResources(null);
                        if (Debugger.IsAttached) Debugger.Break();
                        return null;
                    }
                    byte[] returnvalue = new byte[stream.Length];
                    stream.Read(returnvalue, 0, returnvalue.Length);
                    return returnvalue;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Scales an image uniformly so that it fits wholly inside a box, then centres it; the
        /// smaller of the two axis ratios wins, so neither side overflows. Example: a 200x100 image
        /// in a 100x100 box gives factor min(0.5, 1) = 0.5, size 100x50, left 0 and top 25.
        /// </summary>
        public static void CenterFitImage(float image_w, float image_h, float fitin_w, float fitin_h, out float left,
            out float top, out float width, out float height)
        {
            float i = fitin_w / image_w;
            float f = fitin_h / image_h;
            float factor = Math.Min(i, f);
            width = image_w * factor;
            height = image_h * factor;
            left = (fitin_w - width) / 2;
            top = (fitin_h - height) / 2;
        }

        /// <summary>
        /// Recognises JPEG and PNG only; TIFF data returns false here even though IsImageTif
        /// exists.
        /// </summary>
        public static bool IsImage(byte[] bytes)
        {
            return IsImageJpg(bytes) || IsImagePng(bytes);
        }

        /// <summary>
        /// Reads width and height from the IHDR chunk, which PNG requires to come first, so its
        /// data starts at byte 16. Each field's four bytes are reversed before BitConverter,
        /// because PNG stores big-endian integers while BitConverter uses the machine's byte order,
        /// which is little-endian on the usual platforms. Non-PNG input returns false with both
        /// sizes 0.
        /// </summary>
        public static bool GetPngSize(byte[] bytes, out int width, out int height)
        {
 //          0  1  2  3  4  5  6  7  8  9  0  1   2   3   4   5   6   7   8   9   0   1   2   3   4
 // IHDR:  137 80 78 71 13 10 26 10 0 0  0  13  73 72 68 82 0   32  0   0   0   32  0   0   0   0   9
           if (IsImagePng(bytes))
            {
                width = BitConverter.ToInt32(new byte[] {bytes[19], bytes[18], bytes[17], bytes[16]}, 0);
                height = BitConverter.ToInt32(new byte[] {bytes[23], bytes[22], bytes[21], bytes[20]}, 0);
                // 16,17,18,19 abt width
                // 20,21,22,23 abt height
                // if bytes[25] = 2  => RGB, 3 = indexed RGB, 0 = Greyscale, 6 = RGBA
                return true;
            }
            width = 0;
            height = 0;
            return false;
        }

        /// <summary>
        /// True for an indexed-colour PNG: byte 25 is the IHDR colour type field, and the value 3
        /// denotes a palette image.
        /// </summary>
        public static bool IsPngPalette(byte[] bytes)
        {
            if (IsImagePng(bytes))
            {
                byte bitdepth = bytes[24];
                byte colortype = bytes[25];
                return colortype == 3;
            }
            return false;
        }

        // first chunk must be IDHR the searched pHYs at p33
        public static bool PngUpdateResolutionDpi(ref byte[] bytes, int newdpi)
		{
            // Sets the physical pixel density of a PNG to newdpi on both axes. A single pHYs chunk
            // with unit 1 is rewritten in place and its CRC recomputed; otherwise a new pHYs chunk
            // is spliced in after IHDR and the ref array is replaced by a longer copy. Returns
            // true only when the bytes changed; non-PNG input, a pHYs with another unit, or one
            // already at newdpi returns false.
            if (IsImagePng(bytes))
            {
                // The four ASCII bytes of the chunk type name pHYs.
                byte[] magic = {0x70, 0x48, 0x59, 0x73};
                byte[] png = bytes;
                // PatternAt supplies candidate offsets of those bytes, and IsPngChunkType keeps
                // only those that fall exactly on a chunk type field, so the same bytes inside
                // compressed image data are not taken for the chunk.
                List<int> positions = png.PatternAt(magic).Where(p => IsPngChunkType(png, p)).ToList();

                // Any count other than one, including several confirmed pHYs chunks, goes to the
                // insert branch.
                if (positions.Count == 1)
                {
                    // 16,17,18,19 abt width
                    int xpos = positions[0] + 4;
                    // positions[0] is the type field, so the X pixels-per-unit value sits 4 bytes
                    // after it, Y at 8, the unit byte at 12 and the CRC at 13, matching the 9-byte
                    // pHYs data layout.
                    int width = BitConverter.ToInt32(new byte[] {bytes[xpos + 3], bytes[xpos + 2], bytes[xpos + 1], bytes[xpos]}, 0);

                    // 20,21,22,23 abt height
                    int ypos = positions[0] + 8;
                    int height = BitConverter.ToInt32(new byte[] {bytes[ypos + 3], bytes[ypos + 2], bytes[ypos + 1], bytes[ypos]}, 0);

                    int unitpos = positions[0] + 12;
                    byte unittype = bytes[unitpos];

                    int crcpos = positions[0] + 13;
                    uint crc = BitConverter.ToUInt32(new byte[] {bytes[crcpos + 3], bytes[crcpos + 2], bytes[crcpos + 1], bytes[crcpos]}, 0);

                    byte[] data = new byte[13];
                    Array.Copy(bytes, positions[0], data, 0, 13);
                    Crypt.Crc32 crc32 = new Crypt.Crc32();
                    crc32.AddData(data);

                    // Only unit 1 (per metre in the PNG standard) is converted; for unit 0 the
                    // chunk is left alone and the method ends with false.
                    if (unittype == 1)
                    {
                        // Stored values become dpi by multiplying by 0.025403546 and rounding; the
                        // write path divides by the same factor and truncates. Example: newdpi 300
                        // writes 11809, which reads back as 299.99 and rounds to 300, so a second
                        // call sees no change and returns false.
                        int dpix = (int)Math.Round(width * 0.025403546f, 0);
                        int dpiy = (int)Math.Round(height * 0.025403546f, 0);

                        if (dpix != newdpi || dpiy != newdpi)
                        {
                            byte[] newsize = BitConverter.GetBytes((int)(newdpi / 0.025403546f));
                            // newsize arrives in machine order; copying index 0 into the last
                            // position stores the big-endian form PNG needs, and the same value
                            // goes into both X and Y.
                            bytes[xpos + 3] = newsize[0];
                            bytes[xpos + 2] = newsize[1];
                            bytes[xpos + 1] = newsize[2];
                            bytes[xpos] = newsize[3];
                            bytes[ypos + 3] = newsize[0];
                            bytes[ypos + 2] = newsize[1];
                            bytes[ypos + 1] = newsize[2];
                            bytes[ypos] = newsize[3];

                            // The CRC covers the 4 type bytes plus the 9 data bytes, so it is
                            // recomputed after the edit and written back big-endian; a stale CRC
                            // would make PNG readers reject the chunk.
                            data = new byte[13];
                            Array.Copy(bytes, positions[0], data, 0, 13);
                            crc32 = new Crypt.Crc32();
                            crc32.AddData(data);
                            byte[] crcbytes = BitConverter.GetBytes(crc32.Crc32Value);
                            bytes[crcpos + 3] = crcbytes[0];
                            bytes[crcpos + 2] = crcbytes[1];
                            bytes[crcpos + 1] = crcbytes[2];
                            bytes[crcpos] = crcbytes[3];
                            return true;
                        }
                    }
                }
                else
                {// no pHYs chunk found, a new one is inserted after the IHDR chunk
                    // chunklength name     data                        checksum
                    // 00 00 00 09          70 48 59 73 00 00 00 0f ea 00 00 0f ea 01 01 a2 ee
                    // 00 00 00 09          70 48 59 73 00 00 0b 13 00 00 0b 13 01 f6 35 2c a7
                    magic = new byte[]{0x00, 0x00, 0x00, 0x09, 0x70, 0x48, 0x59, 0x73, 0x00, 0x00, 0x00, 0x00,
                                       0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00};
                    // The template chunk holds length 9, then the type, X at offset 8, Y at 12,
                    // unit byte 1 at 16 and the CRC at 17, 21 bytes in all; X and Y are filled
                    // from newdpi in the same way as in the rewrite path.
                    byte[] newsize = BitConverter.GetBytes((int)(newdpi / 0.025403546f));
                    int xpos = 8; // position of width
                    int ypos = 12; // pos of height
                    magic[xpos + 3] = newsize[0];
                    magic[xpos + 2] = newsize[1];
                    magic[xpos + 1] = newsize[2];
                    magic[xpos] = newsize[3];
                    magic[ypos + 3] = newsize[0];
                    magic[ypos + 2] = newsize[1];
                    magic[ypos + 1] = newsize[2];
                    magic[ypos] = newsize[3];
                    // Copying from offset 4 skips the length field, so the CRC covers only type
                    // and data.
                    byte[] newchunk = new byte[13];
                    Array.Copy(magic, 4, newchunk, 0, 13);
                    Crypt.Crc32 crc32new = new Crypt.Crc32();
                    crc32new.AddData(newchunk);
                    byte[] newcrcbytes = BitConverter.GetBytes(crc32new.Crc32Value);
                    int crcpos = 17;
                    magic[crcpos + 3] = newcrcbytes[0];
                    magic[crcpos + 2] = newcrcbytes[1];
                    magic[crcpos + 1] = newcrcbytes[2];
                    magic[crcpos] = newcrcbytes[3];
                    // 33 is the 8-byte signature plus IHDR at its standard 25 bytes (length, type,
                    // 13 data bytes, CRC); placing pHYs right after IHDR keeps it ahead of the
                    // image data, as PNG requires.
                    int headlength = 33; // signature plus IHDR chunk
                    int taillength = bytes.Length - headlength;

                    // here we expand!
                    byte[] tempbytes = new byte[headlength + magic.Length + taillength];
                    Array.Copy(bytes, 0, tempbytes, 0, headlength);
                    Array.Copy(magic, 0, tempbytes, headlength, magic.Length);
                    Array.Copy(bytes, headlength, tempbytes, headlength + magic.Length, taillength);
                    // Assigning to the ref parameter is what hands the enlarged image back; other
                    // references to the old array still see the file without pHYs.
                    bytes = tempbytes;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks the chunk chain from offset 8, each chunk taking 12 bytes plus its data length,
        /// until it reaches or passes typepos, and reports whether typepos is exactly a chunk's
        /// type field. Example: with IHDR at 8 (length 13) the next chunk starts at 33, so a match
        /// at 37 is confirmed while one at 40 is not. pos is a long, so a huge length field in
        /// damaged data cannot wrap the sum.
        /// </summary>
        private static bool IsPngChunkType(byte[] bytes, int typepos)
        {
            long pos = 8; // first chunk after the signature
            while (pos + 4 < typepos && pos + 8 <= bytes.Length)
            {
                uint len = ((uint)bytes[pos] << 24) | ((uint)bytes[pos + 1] << 16) | ((uint)bytes[pos + 2] << 8) | bytes[pos + 3];
                pos += 12L + len;
            }
            return pos + 4 == typepos;
        }

        /// <summary>
        /// Checks only the first four PNG signature bytes and needs more than five bytes in total;
        /// null gives false.
        /// </summary>
        public static bool IsImagePng(byte[] bytes)
        {
            if (bytes == null)
            {
                return false;
            }
            if (bytes.Length > 5 && bytes[0] == 137 && bytes[1] == 80 && bytes[2] == 78 && bytes[3] == 71)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts both TIFF byte orders: II followed by 42 little-endian, or MM followed by 42
        /// big-endian.
        /// </summary>
        public static bool IsImageTif(byte[] bytes)
        {
            if (bytes == null)
            {
                return false;
            }
            if (bytes.Length > 5 && ((bytes[0] == 73 && bytes[1] == 73 && bytes[2] == 42 && bytes[3] == 0) ||
                (bytes[0] == 77 && bytes[1] == 77 && bytes[2] == 0 && bytes[3] == 42)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires the JPEG start marker FF D8 at the front and the end marker FF D9 as the last
        /// two bytes, so data with anything after the end marker fails this test.
        /// </summary>
        public static bool IsImageJpg(byte[] bytes)
        {
            if (bytes == null)
            {
                return false;
            }
            int len = bytes.Length;
            if (len > 5 && bytes[0] == 255 && bytes[1] == 216 && bytes[len - 2] == 255 && bytes[len - 1] == 217)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region STREAM CONVERSION HELPERS

        /// <summary>
        /// Writes the string's UTF-8 bytes, without a byte order mark, into writestream at its
        /// current position; the target stream is not closed.
        /// </summary>
        public static void CopyStringStream(string utf8string, Stream writestream)
        {
            try
            {
                using (MemoryStream readstream = new MemoryStream(new UTF8Encoding().GetBytes(utf8string)))
                {
                    readstream.CopyTo(writestream);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads sourcestream from its current position to the end and decodes it as UTF-8; a
        /// leading byte order mark stays in the result as a character, since GetString does not
        /// strip it.
        /// </summary>
        public static string CopyStringStream(Stream sourcestream)
        {
            try
            {
                using (MemoryStream newMS = new MemoryStream())
                {
                    sourcestream.CopyTo(newMS);
                    return new UTF8Encoding().GetString(newMS.ToArray(), 0, (int)newMS.Length);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Disposing the StreamReader also closes the passed stream, and any failure is swallowed
        /// and returns an empty string instead of an exception.
        /// </summary>
        public static string ReadStringStream(Stream stream)
        {
            try
            {
                string result;
                using (StreamReader reader = new StreamReader(stream))
                {
                    result = reader.ReadToEnd();
                }
                return result;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Lazy: nothing is read until the sequence is enumerated, and the stream is closed when
        /// enumeration ends or the enumerator is disposed, so a second enumeration fails on the
        /// closed stream.
        /// </summary>
        public static IEnumerable<string> ReadLinesStream(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Copies from the stream's current position to the end; the source stream is not closed.
        /// </summary>
        public static byte[] CopyStreamToByteArray(Stream sourcestream)
        {
            try
            {
                using (MemoryStream newMS = new MemoryStream())
                {
                    sourcestream.CopyTo(newMS);
                    return newMS.ToArray();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region COLORS

        /// <summary>
        /// Packs four channels into one int laid out as AARRGGBB, masking each to its low 8 bits,
        /// so 256 becomes 0. Example: a 255, r 16, g 32, b 48 gives 0xFF102030, which is negative
        /// as an int because the alpha byte sets the sign bit.
        /// </summary>
        public static int Argb2Color(int a, int r, int g, int b)
        {
            return (0 | ((a & 255) << 24)) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
        }

        /// <summary>
        /// Same packing with alpha fixed at 255, fully opaque.
        /// </summary>
        public static int Rgb2Color(int r, int g, int b)
        {
            int alpha = 255;
            return (0 | ((alpha & 255) << 24)) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255);
        }

        /// <summary>
        /// Channels are expected in 0 to 1 and are scaled by 255 with truncation, so 0.5 becomes
        /// 127 and 1.0 becomes 255.
        /// </summary>
        public static int Argb2Color(double a, double r, double g, double b)
        {
            return Argb2Color((int) (a * 255), (int) (r * 255), (int) (g * 255), (int) (b * 255));
        }

        /// <summary>
        /// Converts hue in degrees plus saturation and brightness in 0 to 1 to a packed colour
        /// using the six-sector HSV formula. Example: hue 120, saturation 1 and brightness 1 give
        /// sector 2, f 0, p 0 and t 0, so red 0, green 1, blue 0: pure green. A hue below 0, or at
        /// 360 and above, reaches the default case and leaves all channels 0.
        /// </summary>
        public static int Hsb2Color(float hue, float saturation, float brightness, float alpha = 1.0f)
        {
            float red = 0;
            float green = 0;
            float blue = 0;

            // Zero saturation is grey, so all three channels take the brightness.
            if (saturation <= 0.0f)
            {
                float v = brightness;
                blue = v;
                green = v;
                red = v;
            }
            else
            {
                float h = hue / 60.0f;
                int i = (int)Math.Floor(h);
                float f = h - i;
                float p = brightness * (1.0f - saturation);
                float q = brightness * (1.0f - (saturation * f));
                float t = brightness * (1.0f - (saturation * (1.0f - f)));

                switch (i)
                {
                    case 0:
                        red = brightness;
                        green = t;
                        blue = p;
                        break;
                    case 1:
                        red = q;
                        green = brightness;
                        blue = p;
                        break;
                    case 2:
                        red = p;
                        green = brightness;
                        blue = t;
                        break;
                    case 3:
                        red = p;
                        green = q;
                        blue = brightness;
                        break;
                    case 4:
                        red = t;
                        green = p;
                        blue = brightness;
                        break;
                    case 5:
                        red = brightness;
                        green = p;
                        blue = q;
                        break;
                    default:
                        break;
                }
            }
            return HelperX.Argb2Color(alpha, red, green, blue);
        }

        /// <summary>
        /// alpha is applied inverted: the new alpha byte is (1 - alpha) * 255, so 0 gives an opaque
        /// 255 and 1 gives 0. Red, green and blue are taken from Color2Argb, where red is at index
        /// 2 and blue at index 0.
        /// </summary>
        public static int ApplyAlpha2Color(int color, double alpha)
        {
            byte[] argb = Color2Argb(color);
            return Argb2Color((int)((1 - alpha) * 255), argb[2], argb[1], argb[0]);
        }

        /// <summary>
        /// BitConverter returns the int's bytes in machine order; on little-endian platforms that
        /// is B, G, R, A, so index 0 is blue and index 3 is alpha.
        /// </summary>
        public static Byte[] Color2Argb(int color)
        {
            return (BitConverter.GetBytes(color));
        }

        /// <summary>
        /// Reorders those bytes into R, G, B, A and scales each to 0 to 1.
        /// </summary>
        public static float[] Color2FloatRGBA(int color)
        {
            Byte[] c = BitConverter.GetBytes(color);
            return new[] {c[2] / 255.0f, c[1] / 255.0f, c[0] / 255.0f, c[3] / 255.0f};
        }

        public static byte Color2Alpha(int color)
        {
            return (BitConverter.GetBytes(color))[3];
        }
        #endregion

        #region STRINGS AND TEXT


        /// <summary>
        /// Count() walks the whole sequence when it is not a collection, so a lazy or one-shot
        /// enumerable is consumed by this test.
        /// </summary>
        public static bool IsListNotEmpty<T>(IEnumerable<T> list)
        {
            return list != null && list.Count() > 0;
        }

        public static bool IsListEmpty<T>(IEnumerable<T> list)
        {
            return list == null || list.Count() == 0;
        }

        public static string HtmlLink(string link, string name = null, bool always = false)
        {
            if (name == null)
                name = link;
            if (link.Contains("@"))
                return string.Format("<a href=\"mailto:{0}\" target=\"_blank\">{1}</a>", link, name);
            if (link.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                return string.Format("<a href=\"{0}\" target=\"_blank\">{1}</a>", link, name);
            if (always || link.StartsWith("www.", StringComparison.CurrentCultureIgnoreCase))
                return string.Format("<a href=\"http://{0}\" target=\"_blank\">{1}</a>", link, name);
            return null;
        }

        /// <summary>
        /// Finds the first occurrence of start and takes the following word, up to a comma, space,
        /// CR, LF or the end of the text. That word is replaced by an HtmlLink forced with always =
        /// true, and start itself is kept. end_pos is advanced before it is tested, so the first
        /// two characters after start are always part of the word. Returns false and leaves info
        /// untouched when start is absent.
        /// </summary>
        public static bool ReplaceLinkHtml(ref string info, string start)
        {
            int start_pos = info.IndexOf(start);
            if (start_pos == -1)
                return false;
            start_pos += start.Length;
            int end_pos = start_pos + 1;
            do
            {
                end_pos++;
            } while (end_pos < info.Length && info[end_pos] != ',' && info[end_pos] != ' ' && info[end_pos] != '\n' && info[end_pos] != '\r');
            // Clamps end_pos when the scan ran past the text, as happens when start sits at the
            // very end.
            end_pos = Math.Min(end_pos, info.Length);
            string weblink = HelperX.HtmlLink(info.Substring(start_pos, end_pos - start_pos), null, true);
            string new_info = info.Substring(0, start_pos);
            string new_info2 = end_pos < info.Length ? info.Substring(end_pos) : "";
            info = new_info + weblink + new_info2;
            return true;
        }

        /// <summary>
        /// Appends addtext after seperator. A null or empty addtext changes nothing, and a null,
        /// empty or whitespace-only text is replaced by addtext with no separator.
        /// </summary>
        public static void AddToString(ref string text, string seperator, string addtext)
        {
            if (string.IsNullOrEmpty(addtext))
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                text = addtext;
            }
            else
            {
                text = text + seperator + addtext;
            }
        }

        public static void AddLine(ref string text, string addtext)
        {
            AddToString(ref text, Environment.NewLine, addtext);
        }
        
        /// <summary>
        /// Keeps only ASCII digits and drops every other character, so "12-3.4" becomes "1234".
        /// </summary>
        public static string Filter_09(string value)
        {
            string allowed = "01234567890";
            string result = "";
            foreach (Char ch in value)
            {
                if (allowed.IndexOf(ch) >= 0)
                {
                    result += ch;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps digits, '.' and '-' wherever they appear; the result is not checked to be a valid
        /// number, so "1-2.3.4" passes through unchanged.
        /// </summary>
        public static string Filter_digit(string value)
        {
            string allowed = "01234567890.-";
            string result = "";
            foreach (Char ch in value)
            {
                if (allowed.IndexOf(ch) >= 0)
                {
                    result += ch;
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps ASCII letters, digits, '.' and '_'; spaces and accented letters are removed.
        /// </summary>
        public static string Filter_09azAZ(string value)
        {
            string allowed = "._01234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string result = "";
            foreach (Char ch in value)
            {
                if (allowed.IndexOf(ch) >= 0)
                {
                    result += ch;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like Filter_09azAZ, but each rejected character is replaced by the replace text,
        /// which may be longer than one character or empty.
        /// </summary>
        public static string Filter_09azAZ_replace(string value, string replace)
        {
            string allowed = "._01234567890abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string result = "";
            foreach (Char ch in value)
            {
                if (allowed.IndexOf(ch) >= 0)
                {
                    result += ch;
                }
                else
                {
                    result += replace;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a lowercase identifier from a-z, 0-9 and '_': without allow_blank, spaces first
        /// become '_'; with it, spaces survive. Example: "My File-2" gives "my_file2". ToLower
        /// follows the current culture, and any character that lowers to something outside the
        /// valid set is dropped.
        /// </summary>
        public static string StringAZ_09(string s, bool allow_blank = false)
        {
            string result = "";
            string valid = "0123456789abcdefghijklmnopqrstuvwxyz_"; // all lower
            foreach (char cs in (allow_blank ? s : s.Replace(" ", "_")).ToLower().ToCharArray())
            {
                if (valid.Contains(cs.ToString()) || (allow_blank && cs == ' '))
                {
                    result = result + cs;
                }
            }
            return result;
        }

        /// <summary>
        /// Local time in the form yyyyMMdd_HHmmss, which sorts chronologically as text;
        /// AddNowToFilename uses it.
        /// </summary>
        public static string NowToString()
        {
            return DateTime.Now.ToString("yyyyMMdd_HHmmss");
        }

        /// <summary>
        /// Drops the characters reported by Path.GetInvalidFileNameChars, a set that depends on the
        /// platform; on Windows the example in the loop comment gives "ABCDefHijkl".
        /// </summary>
        public static string ProperFilename(string filename)
        {
            char[] invalids = Path.GetInvalidFileNameChars();
            string result = "";
            foreach (char cc in filename) // "ABC:/Def/Hij?kl"
            {
                if (!invalids.Contains(cc))
                {
                    result += cc;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds every UTF-8 byte to the seed 123456789 and formats the sum as uppercase hex,
        /// left-padded with zeros to 8 digits. The sum ignores byte order, so anagrams share a
        /// value. Example: "A" (byte 65) gives 123456854, hex 75BCD56, padded to "075BCD56".
        /// </summary>
        public static string GetHash8(string text)
        {
            int hash = 123456789;
            byte[] data = Encoding.UTF8.GetBytes(text);
            foreach (var b in data)
            {
                hash = hash + b;
            }
            string result = hash.ToString("X4");
            if (result.Length < 8)
            {
                result = new string('0', 8 - result.Length) + result;
            }
            return result;
        }

        /// <summary>
        /// Splits on CRLF, LF or CR, keeps at most maxlines lines and rejoins them with
        /// Environment.NewLine, so line endings are normalised as well; a maxlines of 0 or less
        /// gives an empty string.
        /// </summary>
        public static string TruncMaxLines(string value, int maxlines)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            string[] lines = value.Split(new string[] {"\r\n", "\n", "\r"}, StringSplitOptions.None).Take(maxlines).ToArray();
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// Turns exact lowercase &lt;br&gt; and &lt;p&gt; into newlines and collapses doubled
        /// newlines in a single pass, so four in a row become two. Every remaining tag is then
        /// stripped with a non-greedy match. Since '.' does not match a newline here, a tag
        /// spanning lines is left in place. Null comes back as null.
        /// </summary>
        public static string RemoveHtmlTags(string value)
        {
            if (value != null)
            {
                value = value.Replace("<br>", "\n").Replace("<p>", "\n").Replace("\n\n", "\n");
                value = Regex.Replace(value, "<.*?>", string.Empty);
            }
            return value;
        }
        #endregion

        #region JSON/XML DESERIALIZE  SERIALIZE

        /// <summary>
        /// Parses XML text with an XmlSerializer for T; any failure returns default(T) with the
        /// exception in the out parameter, which is null on success.
        /// </summary>
        public static T DeserialiseXmlString<T>(string xml, out Exception exception)
        {
            try
            {
                exception = null;
                using (MemoryStream newMS = new MemoryStream(new UTF8Encoding().GetBytes(xml)))
                {
                    XmlSerializer s = new XmlSerializer(typeof (T));
                    return (T) s.Deserialize(newMS);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                return default(T);
            }
        }

        /// <summary>
        /// Serialises data to XML text; a failure returns an empty string with the exception in the
        /// out parameter.
        /// </summary>
        public static string SerialiseXmlString<T>(T data, out Exception exception)
        {
            try
            {
                exception = null;
                using (MemoryStream newMS = new MemoryStream())
                {
                    XmlSerializer s = new XmlSerializer(typeof (T));
                    s.Serialize(newMS, data);
                    return new UTF8Encoding().GetString(newMS.ToArray(), 0, (int)newMS.Length);
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                return "";
            }
        }

        /// <summary>
        /// Like the overload above, but failures propagate to the caller; when namespaces is given,
        /// it controls the xmlns declarations written.
        /// </summary>
        public static string SerialiseXmlString<T>(T data, XmlSerializerNamespaces namespaces = null)
        {
            try
            {
                using (MemoryStream newMS = new MemoryStream())
                {
                    XmlSerializer s = new XmlSerializer(typeof (T));
                    if (namespaces == null)
                    {
                        s.Serialize(newMS, data);
                    }
                    else
                    {
                        s.Serialize(newMS, data, namespaces);
                    }
                    return new UTF8Encoding().GetString(newMS.ToArray(), 0, (int) newMS.Length);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the object as BSON with Json.NET's default serializer settings and returns the
        /// bytes, or null if serialising throws.
        /// </summary>
        public static byte[] SerialiseJsonBinary<T>(T original_object)
        {
            try
            {
                using (MemoryStream jsonStream = new MemoryStream())
                {
                    using (Newtonsoft.Json.Bson.BsonWriter writer = new Newtonsoft.Json.Bson.BsonWriter(jsonStream))
                    {
                        Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                        serializer.Serialize(writer, original_object);
                        return jsonStream.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Reverses SerialiseJsonBinary; null input or any read failure gives default(T).
        /// </summary>
        public static T DeserialiseJsonBinary<T>(byte[] bytes)
        {
            try
            {
                if (bytes == null)
                    return default(T);

                using (MemoryStream inputStream = new MemoryStream(bytes))
                using (Newtonsoft.Json.Bson.BsonReader reader = new Newtonsoft.Json.Bson.BsonReader(inputStream))
                {
                    Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                    return serializer.Deserialize<T>(reader);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Parses JSON text into T and returns default(T) when the text lacks either brace or
        /// parsing throws, null text included; a top-level array with no object inside is rejected
        /// by that brace test. Anything after the last '}' or ']' is cut off first, so trailing
        /// bytes do not break the parse. Embedded $type names are honoured, but LocalTypeBinder
        /// limits them to permitted types.
        /// </summary>
        public static T DeserialiseJsonString<T>(string json)
        {
            try
            {
                if (!json.Contains("{") || !json.Contains("}"))
                    return default(T);
                int lastcurly = json.LastIndexOf('}');
                int lastsquare = json.LastIndexOf(']');
                int pos = Math.Max(lastcurly, lastsquare);
                if (pos < json.Length - 1)
                {
                    json = json.Substring(0, pos + 1);
                }
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json, new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                    SerializationBinder = new LocalTypeBinder(typeof(T).GetTypeInfo().Assembly),
                    NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                }
                );
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Resolves $type names through the default binder, then throws JsonSerializationException
        /// unless IsAllowed accepts the result; DeserialiseJsonString catches that and returns
        /// default(T).
        /// </summary>
        private class LocalTypeBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
        {
            private readonly Assembly _extra;

            public LocalTypeBinder(Assembly extra)
            {
                _extra = extra;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new Newtonsoft.Json.JsonSerializationException("Type not allowed: " + typeName);
                return type;
            }

            /// <summary>
            /// Accepts primitives, string, types from HelperX's assembly, and types from the extra
            /// assembly unless that assembly is the core library defining object. Arrays are judged
            /// by their element type. A constructed generic needs its definition either in
            /// System.Collections.Generic or allowed itself, and every type argument allowed.
            /// Example: List&lt;string&gt; passes, while List&lt;Process&gt; fails on its argument.
            /// </summary>
            private bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsConstructedGenericType)
                {
                    Type def = type.GetGenericTypeDefinition();
                    return (def.Namespace == "System.Collections.Generic" || IsAllowed(def)) && type.GenericTypeArguments.All(IsAllowed);
                }
                TypeInfo info = type.GetTypeInfo();
                if (info.IsPrimitive || type == typeof(string))
                    return true;
                Assembly asm = info.Assembly;
                return asm == typeof(HelperX).GetTypeInfo().Assembly || (asm == _extra && asm != typeof(object).GetTypeInfo().Assembly);
            }
        }

        /// <summary>
        /// Writes indented JSON with $type entries wherever a runtime type differs from the
        /// declared one, so DeserialiseJsonString can rebuild it; reference loops are skipped
        /// instead of failing, and any error gives an empty string.
        /// </summary>
        public static string SerialiseJsonString<T>(T data)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto,
                    ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                });
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion

        #region MATHS

        /// <summary>
        /// Clamps n to the range; if minValue exceeds maxValue, maxValue wins because Min is
        /// applied last. Example: ClipD(5, 0, 3) returns 3.
        /// </summary>
        public static double ClipD(double n, double minValue, double maxValue)
        {
            return Math.Min(Math.Max(n, minValue), maxValue);
        }

        /// <summary>
        /// In-place versions of ClipD for double, float and int.
        /// </summary>
        public static void Clip(ref double n, double minValue, double maxValue)
        {
            n = Math.Min(Math.Max(n, minValue), maxValue);
        }

        public static void Clip(ref float n, float minValue, float maxValue)
        {
            n = Math.Min(Math.Max(n, minValue), maxValue);
        }

        public static void Clip(ref int n, int minValue, int maxValue)
        {
            n = Math.Min(Math.Max(n, minValue), maxValue);
        }

        /// <summary>
        /// Inclusive range test that accepts the bounds in either order, so IsBetween(5, 10, 0) is
        /// true.
        /// </summary>
        public static bool IsBetween(int x, int xu, int xo)
        {
            if (xu > xo)
                return x >= xo && x <= xu;
            return x >= xu && x <= xo;
        }

        public static bool IsBetween(double x, double xu, double xo)
        {
            if (xu > xo)
                return x >= xo && x <= xu;
            return x >= xu && x <= xo;
        }

        /// <summary>
        /// Values beyond ±1000 are treated as invalid and set to 0. Others are moved into [-360,
        /// 360) by whole turns, keeping their sign: 725 becomes 5, -400 becomes -40 and -30 stays
        /// -30.
        /// </summary>
        public static void Fix360(ref double d)
        {
            if (d < -1000 || d > 1000)
            {
                d = 0;
            }
            else
            {
                while (d >= 360)
                {
                    d = d - 360;
                }
                while (d < -360)
                {
                    d = d + 360;
                }
            }
        }

        /// <summary>
        /// Same guard, but wraps into [-180, 180]: 190 becomes -170, while 180 and -180 are both
        /// kept as they are.
        /// </summary>
        public static void Fix180(ref double d)
        {
            if (d < -1000 || d > 1000)
            {
                d = 0;
            }
            else
            {
                while (d > 180)
                {
                    d = d - 360;
                }
                while (d < -180)
                {
                    d = d + 360;
                }
            }
        }
        #endregion

        #region DATE TIME

        /// <summary>
        /// Builds a key=value block, one entry per line, from the optional title, local time,
        /// exception type, message, the first inner exception only and, if requested, the stack
        /// trace.
        /// </summary>
        public static string CreateExeptionMessage(Exception ex, bool incl_stacktrace = true, string title = null)
        {
            StringBuilder info = new StringBuilder();

            if (!string.IsNullOrEmpty(title))
            {
                info.AppendLine("title=" + title);
            }
            info.AppendLine("date=" + DateTime.Now.ToString());
            info.AppendLine("type=" + ex.GetType().ToString());
            if (ex.Message != null)
            {
                info.AppendLine("message=" + ex.Message);
            }
            if (ex.InnerException != null)
            {
                info.AppendLine("innertypee" + ex.InnerException.GetType().ToString());
                info.AppendLine("innermessage=" + ex.InnerException.Message);
            }
            if (incl_stacktrace)
            {
                info.AppendLine("stacktrace=" + ex.StackTrace);
            }
            return info.ToString();
        }

        /// <summary>
        /// Converts OLE Automation day counts (whole days plus a fraction for the time of day)
        /// relative to OADateBase; FromOADate and ToOADate are inverses. Example: 1.5 is noon on
        /// the day after the base.
        /// </summary>
        public static DateTime FromOADate(double oadate)
        {
            return OADateBase.AddDays(oadate);
        }

        public static double ToOADate(DateTime date)
        {
            return (date - OADateBase).TotalDays;
        }

        /// <summary>
        /// A static field, initialised before any static member of the class is used, so both
        /// conversions can rely on it.
        /// </summary>
        private static DateTime OADateBase = new DateTime(1899, 12, 30);

        public static string TodayToString()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }

        public static string DateToString(DateTime _date)
        {
            return _date.ToString("yyyyMMdd_HHmmss");
        }

        /// <summary>
        /// Clears the bits of flag whatever their prior state: OR first sets them, then XOR flips
        /// them to 0. Example: v 0110 with flag 0010 gives 0110, then 0100.
        /// </summary>
        public static void FlagClear(ref int v, int flag)
        {
            v = v | flag;
            v = v ^ flag;
        }

        public static void FlagSet(ref int v, int flag)
        {
            v = v | flag;
        }

        public static void FlagSet(ref long v, long flag)
        {
            v = v | flag;
        }

        /// <summary>
        /// Sets or clears flag with the same OR-then-XOR step as FlagClear.
        /// </summary>
        public static void FlagSet(ref int v, int flag, bool setflag)
        {
            v = v | flag;
            if (!setflag)
            {
                v = v ^ flag;
            }
        }

        public static void FlagSet(ref long v, long flag, bool setflag)
        {
            v = v | flag;
            if (!setflag)
            {
                v = v ^ flag;
            }
        }

        /// <summary>
        /// True only when every bit of flag is set; a flag of 0 always counts as set.
        /// </summary>
        public static bool IsFlagSet(int v, int flag)
        {
            return (v & flag) == flag;
        }

        public static bool IsFlagSet(long v, long flag)
        {
            return (v & flag) == flag;
        }

        /// <summary>
        /// True only when no bit of flag is set, so a multi-bit flag that is partly set makes both
        /// IsFlagSet and IsFlagNotSet return false.
        /// </summary>
        public static bool IsFlagNotSet(int v, int flag)
        {
            return (v & flag) == 0;
        }
        #endregion

        #region FILENAMES

        /// <summary>
        /// Formats number with a .NET numeric format string, so "000" turns 7 into "007"; an
        /// invalid format falls back to the plain digits.
        /// </summary>
        public static string NewWpName(int number, string format)
        {
            try
            {
                return number.ToString(format);
            }
            catch (Exception)
            {
                return number.ToString();
            }
        }

        /// <summary>
        /// Replaces backslashes and colons with '_', then collapses "__" in one pass: "C:\Data\x"
        /// becomes "C__Data_x" and then "C_Data_x"; longer runs of underscores are only shortened.
        /// </summary>
        public static string NameFromFilename(string filename)
        {
            return filename.Replace("\\", "_").Replace(":", "_").Replace("__", "_");
        }

        /// <summary>
        /// Keeps only the file name, dropping any directory, and inserts the NowToString stamp
        /// before the extension.
        /// </summary>
        public static string AddNowToFilename(string file)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            string extension = Path.GetExtension(file);
            return fileName + "_" + NowToString() + extension;
        }

        /// <summary>
        /// Returns the assembly full name up to ", Culture", leaving name and version; a name
        /// without that part is returned whole.
        /// </summary>
        public static string CutCulture(string assembly_fullname)
        {
            int i = assembly_fullname.IndexOf(", Culture");
            if (i > 0)
            {
                return assembly_fullname.Substring(0, i);
            }
            return assembly_fullname;
        }

        /// <summary>
        /// Returns the text between ", Version=" (10 characters, hence the +10) and ", Culture",
        /// which is the version alone; if either marker is missing, the full name comes back
        /// unchanged.
        /// </summary>
        public static string GetVersion(string assembly_fullname)
        {
            int i = assembly_fullname.IndexOf(", Version");
            int j = assembly_fullname.IndexOf(", Culture");
            if (i > 0 && j > 0)
            {
                return assembly_fullname.Substring(i + 10, j - i - 10);
            }
            return assembly_fullname;
        }

        public static string GetAssemblyVersion(Assembly assembly)
        {
            return GetVersion(assembly.FullName);
        }
        #endregion

        #region GENERAL HELPERS

        /// <summary>
        /// Busy-waits by polling the clock until the interval has passed, keeping the calling
        /// thread and a CPU core occupied; zero or negative values return after one check.
        /// </summary>
        public static void Wait(int milliseconds)
        {
            DateTime blockto = DateTime.Now;
            TimeSpan ts;
            do
            {
                ts = DateTime.Now - blockto;
            } while (ts.TotalMilliseconds < milliseconds);
        }

        public static bool IsGerman
        {
            get
            {
                // True when ContainsCaseInvariant finds "de" in the resource language string.
                return Localization.AppResources.ResourceLanguage.ContainsCaseInvariant("de");
            }
        }

        /// <summary>
        /// A rough check: a trimmed length above 7 plus an @ and a '.' anywhere; null input throws.
        /// </summary>
        public static bool IsProperEmail(string email)
        {
            return email.Trim().Length > 7 && email.Contains("@") && email.Contains(".");
        }

        /// <summary>
        /// The "http" prefix also matches https, while ftp needs the colon.
        /// </summary>
        public static bool IsWebFile(string file)
        {
            return file.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) || file.StartsWith("ftp:", StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion
    }
}
