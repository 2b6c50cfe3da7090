// Stands in for the EXIF library's ImageFile: FromFile reads the EXIF tags of a JPEG, TIFF or PNG
// file through MetadataExtractor; Save writes the GPS tags back into a JPEG file.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace ExifLibrary
{
    public class ImageFile
    {
        private static readonly string[] _dateFormats = { "yyyy:MM:dd HH:mm:ss", "yyyy:MM:dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };

        private byte[] _bytes;

        public ImageFileFormat Format { get; private set; }
        public ExifPropertyCollection Properties { get; } = new ExifPropertyCollection();

        public static ImageFile FromFile(string filename)
        {
            var file = new ImageFile { _bytes = File.ReadAllBytes(filename) };
            file.Format = GetFormat(file._bytes);
            if (file.Format == ImageFileFormat.Unknown)
                throw new NotSupportedException("Not a JPEG, TIFF or PNG file: " + filename);

            using (var stream = new MemoryStream(file._bytes))
            {
                foreach (var dir in ImageMetadataReader.ReadMetadata(stream))
                {
                    IFD ifd = dir is ExifIfd0Directory ? IFD.Zeroth : dir is ExifSubIfdDirectory ? IFD.EXIF : dir is GpsDirectory ? IFD.GPS
                        : dir is ExifInteropDirectory ? IFD.Interop : dir is ExifThumbnailDirectory ? IFD.First : IFD.Unknown;
                    if (ifd == IFD.Unknown)
                        continue;
                    foreach (var tag in dir.Tags)
                        file.Properties.Add(ToProperty((ExifTag)((int)ifd + tag.Type), dir.GetObject(tag.Type)));
                }
            }
            return file;
        }

        /// <summary>
        /// Writes the GPS tags of Properties into the file's EXIF block (JPEG only); the other tags
        /// and the image stay as they were read.
        /// </summary>
        public void Save(string filename)
        {
            if (Format != ImageFileFormat.JPEG)
                throw new NotSupportedException("Only JPEG files can be saved.");
            // Only the GPS properties reach the file, so changes to any other property are lost on
            // saving. ExifLibrary, unlike this stub, writes its whole property collection back.
            _bytes = JpegExif.SetGpsTags(_bytes, Properties.Where(p => p.IFD == IFD.GPS).ToList());
            File.WriteAllBytes(filename, _bytes);
        }

        private static ImageFileFormat GetFormat(byte[] b)
        {
            if (b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF) return ImageFileFormat.JPEG;
            if (b.Length > 3 && ((b[0] == 'I' && b[1] == 'I' && b[2] == 42 && b[3] == 0) || (b[0] == 'M' && b[1] == 'M' && b[2] == 0 && b[3] == 42))) return ImageFileFormat.TIFF;
            if (b.Length > 3 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') return ImageFileFormat.PNG;
            return ImageFileFormat.Unknown;
        }

        private static ExifProperty ToProperty(ExifTag tag, object value)
        {
            if (value is StringValue sv)
                value = sv.ToString();
            switch (value)
            {
                case Rational r when r.Numerator >= 0 && r.Denominator > 0:
                    return new ExifURational(tag, new MathEx.UFraction32((uint)r.Numerator, (uint)r.Denominator));
                case Rational[] ra when ra.All(r => r.Numerator >= 0 && r.Denominator > 0):
                    return new ExifProperty(tag, ra.Select(r => new MathEx.UFraction32((uint)r.Numerator, (uint)r.Denominator)).ToArray());
                case string s:
                    s = s.TrimEnd('\0', ' ');
                    if ((tag == ExifTag.DateTime || tag == ExifTag.DateTimeOriginal || tag == ExifTag.DateTimeDigitized || tag == ExifTag.GPSDateStamp)
                        && DateTime.TryParseExact(s, _dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                        return new ExifDateTime(tag, dt);
                    if (s.Length == 1 && (int)tag - (int)tag % 100000 == (int)IFD.GPS)
                        return new ExifProperty(tag, (byte)s[0]);
                    return new ExifProperty(tag, s);
                default:
                    return new ExifProperty(tag, value);
            }
        }
    }
}
