/*
 * Reads and writes EXIF metadata of one image through ExifLibrary. The constructor loads the file
 * and sets Ok. TryCreateWp turns the metadata into a waypoint: all properties go into its info
 * text, and the GPS data gives its coordinate and time. GetCoordinate turns degree/minute/second
 * rationals and hemisphere tags into signed decimals. For each JPG link of a mark,
 * TrySaveCoordinate writes the mark's coordinate back into the file when it differs, using
 * SetCoordinate and then Save.
 */
using ExifLibrary;
using LanraVia.Geo;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace LanraVia.Exif
{
    public class ExifFile
    {
        private ImageFile _data;
        private string _file;

        public bool Ok { get; } = false;

        public ExifFile(string file)
        {
            try
            {
                _data = ImageFile.FromFile(file);
                _file = file;
            }
            catch (System.Exception)
            {
            }
            // Ok is false when loading threw or the format is unrecognised; the other members use
            // _data directly, so callers check Ok first.
            Ok = _data != null && _data.Format != ImageFileFormat.Unknown;
        }

        public bool TryCreateWp(out Db.WaypointEx wpex)
        {
            try
            {
                wpex = null;
                string info = _file;

                // Properties are sorted by tag name, so the info text has the same order for every
                // file.
                var props = (from p in _data.Properties.ToList() orderby p.Tag.ToString() select p);
                foreach (var item in props)
                {
                    HelperX.AddLine(ref info, item.Name + ":\t\t\t" + item.ToString());
                }

                string name = Path.GetFileNameWithoutExtension(_file);
                var wp = new Db.Waypoint() { Coordinate = GetCoordinate(), Name = name, Info = info, Links = Db.Links.Create(name, _file), Datetime = GetTime() };
                wpex = new Db.WaypointEx(wp, null);
                // The waypoint is built even without usable GPS data; the return value only
                // reports whether its coordinate is valid.
                return wp.Coordinate.IsOk;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Prefers the GPS date plus the GPS time of day: a time of 13:30:15 adds 48615 seconds.
        /// Without a GPS date it falls back to DateTimeOriginal, then to default(DateTime).
        /// </summary>
        DateTime GetTime()
        {
            var d = GetProperty(ExifTag.GPSDateStamp);
            if (d != null)
            {
                var t = PropertySecondsOfDay(ExifTag.GPSTimeStamp);
                var dd = (DateTime)d.Value;
                return dd.AddSeconds(t);
            }

            var d1 = GetProperty(ExifTag.DateTimeOriginal);
            if (d1 != null)
            {
                return (d1 as ExifDateTime).Value;
            }

            return new DateTime();
        }

        /// <summary>
        /// A missing hemisphere tag gives a factor of 0, so that axis reads 0 whatever the degrees
        /// say; a missing altitude or course also reads 0.
        /// </summary>
        public Coordinate GetCoordinate()
        {
            return new Coordinate()
            {
                Latitude = PropertyDegree(ExifTag.GPSLatitude) * PropertyHemi(ExifTag.GPSLatitudeRef),
                Longitude = PropertyDegree(ExifTag.GPSLongitude) * PropertyHemi(ExifTag.GPSLongitudeRef),
                Altitude = PropertyFloat(ExifTag.GPSAltitude),
                Course = PropertyFloat(ExifTag.GPSImgDirection)
            };
        }
        
        ExifProperty GetProperty(ExifTag tag)
        {
            return _data.Properties.FirstOrDefault(p => p.Tag == tag);
        }
        string PropertyString(ExifTag tag)
        {
            var p = GetProperty(tag);
            return p== null ? string.Empty:p.ToString();
        }
        float PropertyFloat(ExifTag tag)
        {
            var p = GetProperty(tag);
            return p == null ? 0f : (p as ExifURational).ToFloat();
        }
        DateTime PropertyDate(ExifTag tag)
        {
            var p = GetProperty(tag);
            return p == null ? new DateTime() : (p as ExifDateTime).Value;
        }
        /// <summary>
        /// Degrees, minutes and seconds to decimal degrees: 48, 30, 36 gives 48 + 0.5 + 0.01 =
        /// 48.51.
        /// </summary>
        double PropertyDegree(ExifTag tag)
        {
            var p = GetProperty(tag);
            if (p != null)
            {
                MathEx.UFraction32[] values = p.Value as MathEx.UFraction32[];
                if (values != null)
                {
                    return (double)values[0] + (double)values[1] / 60 + (double)values[2] / 3600;
                }
            }
            return 0;
        }
        double PropertySecondsOfDay(ExifTag tag)
        {
            var p = GetProperty(tag);
            if (p != null)
            {
                MathEx.UFraction32[] values = p.Value as MathEx.UFraction32[];
                if (values != null)
                {
                    return (double)values[0] * 3600 + (double)values[1] * 60 + (double)values[2];
                }
            }
            return 0;
        }
        /// <summary>
        /// The tag holds a single byte read as a character: S or W give -1, any other present value
        /// +1, and an absent tag 0.
        /// </summary>
        int PropertyHemi(ExifTag tag)
        {
            var p = GetProperty(tag);
            if (p != null)
            {
                char c = (char)((byte)p.Value);
                if (c == 'S' || c == 'W')
                {
                    return -1;
                }
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Removes only the first property with this tag.
        /// </summary>
        void RemoveProperty(ExifTag tag)
        {
            var p = _data.Properties.FirstOrDefault(q => q.Tag == tag);
            if (p != null)
            {
                _data.Properties.Remove(p);
            }
        }

        /// <summary>
        /// Each tag is removed before it is added, so the file never carries two copies of one tag.
        /// The reference bytes are the ASCII letters N/S and E/W, which PropertyHemi maps back to
        /// +1 or -1.
        /// </summary>
        public void SetCoordinate(Coordinate coo)
        {
            RemoveProperty(ExifTag.GPSAltitude);
            _data.Properties.Add(ExifTag.GPSAltitude, (float)coo.Altitude);

            float[] lat_dms = Coordinate.ToDms(coo.Latitude);
            RemoveProperty(ExifTag.GPSLatitude);
            _data.Properties.Add(ExifTag.GPSLatitude, lat_dms[0], lat_dms[1], lat_dms[2]);
            RemoveProperty(ExifTag.GPSLatitudeRef);
            _data.Properties.Add(ExifTag.GPSLatitudeRef, coo.Latitude >= 0 ? (byte)78 : (byte)83);

            float[] lon_dms = Coordinate.ToDms(coo.Longitude);
            RemoveProperty(ExifTag.GPSLongitude);
            _data.Properties.Add(ExifTag.GPSLongitude, lon_dms[0], lon_dms[1], lon_dms[2]);
            RemoveProperty(ExifTag.GPSLongitudeRef);
            _data.Properties.Add(ExifTag.GPSLongitudeRef, coo.Longitude >= 0 ? (byte)69 : (byte)87);
        }

        /// <summary>
        /// Reloads after writing, so later reads on this instance see the file as saved.
        /// </summary>
        public void Save()
        {
            _data.Save(_file);
            _data = ImageFile.FromFile(_file);
        }

        /// <summary>
        /// Both conditions are needed: the mark has links and carries the SyncGeoExif flag.
        /// </summary>
        public static bool NeedSave(Db.IMark mark)
        {
            return mark.Links != null && HelperX.IsFlagSet(mark.Flags, (long)Db.EnumsConsts.eFlags.SyncGeoExif);
        }

        /// <summary>
        /// The mark is treated as an IMarkPoint for its coordinate. Each link's errors are
        /// swallowed, so one bad file does not stop the rest. Returns true if any file was
        /// rewritten.
        /// </summary>
        public static bool TrySaveCoordinate(Db.IMark mark)
        {
            bool is_changed = false;
            foreach (var link in mark.Links)
            {
                try
                {
                    if (link.IsJpg)
                    {
                        var f = new Exif.ExifFile(link.Address);
                        if (f.Ok)
                        {
                            var c1 = (mark as Db.IMarkPoint).Coordinate;
                            var c2 = f.GetCoordinate();
                            // A file is rewritten only when it differs beyond the tolerances
                            // passed here, so unchanged images are not saved again.
                            if (!Coordinate.IsLatLonAltClose(c1, c2, 0.0001, 1f))
                            {
                                f.SetCoordinate(c1);
                                f.Save();
                                f.GetCoordinate();
                                is_changed = true;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return is_changed;
        }

        string InfoString()
        {
            var sb = new StringBuilder();
            return sb.ToString();
        }
    }
}
