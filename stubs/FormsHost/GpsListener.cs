// Stands in for the Android head's IGpsListener over the location manager: the GPS receiver is the
// 'fix' command or a replayed NMEA or GPX file; each fix goes to LanraVia's CurrentLocation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using LanraVia;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Gps;
using Xamarin.Forms;
using NmeaParser = LanraVia.Gps.NMEA.NMEA;

namespace FormsHost
{
    public class GpsListener : IGpsListener
    {
        readonly AppSettings _settings;

        public GpsListener(AppSettings settings, CurrentLocation mylocation)
        {
            _settings = settings;
            MyLocation = mylocation;
            GpsActive = settings.GpsActive && settings.AllowLocation;
            MyLocation.NewStatus(GpsActive ? CurrentLocation.eStatus.NoFix : CurrentLocation.eStatus.Off);
        }

        public bool GpsActive { get; set; }

        public CurrentLocation MyLocation { get; set; }

        public string SatStatus { get; set; } = string.Empty;

        public Task SetGpsActive(bool active)
        {
            GpsActive = active;
            MyLocation.NewStatus(active ? CurrentLocation.eStatus.NoFix : CurrentLocation.eStatus.Off);
            return Task.CompletedTask;
        }

        /// <summary>
        /// a fix from the receiver, with the satellites in use when known (else -1); none arrives while the GPS is off
        /// </summary>
        public bool Fix(Coordinate coo, int satellites = -1)
        {
            if (!GpsActive)
            {
                return false;
            }
            if (coo.Datetime.Year < 2)
            {
                coo.Datetime = DateTime.UtcNow;
            }
            SatStatus = satellites >= 0 ? satellites.ToString() : "-";
            MyLocation.NewLocation(coo);
            return true;
        }

        /// <summary>
        /// the fixes of a recorded file, each with its satellites (-1: not given): NMEA sentences (RMC/GGA) or the points of a GPX file
        /// </summary>
        public static List<Tuple<Coordinate, int>> ReadFixes(string file)
        {
            var l = new List<Tuple<Coordinate, int>>();
            if (Path.GetExtension(file).Equals(".gpx", StringComparison.OrdinalIgnoreCase))
            {
                foreach (var pt in XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "trkpt" || e.Name.LocalName == "rtept" || e.Name.LocalName == "wpt"))
                {
                    var ele = pt.Elements().FirstOrDefault(e => e.Name.LocalName == "ele");
                    var time = pt.Elements().FirstOrDefault(e => e.Name.LocalName == "time");
                    var c = new Coordinate(double.Parse(pt.Attribute("lat").Value, CultureInfo.InvariantCulture), double.Parse(pt.Attribute("lon").Value, CultureInfo.InvariantCulture));
                    if (ele != null) c.Altitude = double.Parse(ele.Value, CultureInfo.InvariantCulture);
                    if (time != null) c.Datetime = DateTime.Parse(time.Value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    l.Add(Tuple.Create(c, -1));
                }
                return l;
            }
            var wp = new Waypoint();
            int sats = -1;
            double hdop = 0;
            foreach (var line in File.ReadLines(file))
            {
                if (NmeaParser.ParseWp(wp, line, false) == LanraVia.Gps.NMEA.eStatus.qvpos_ok)
                {
                    var f = line.Split(',');
                    if (f[0].EndsWith("GGA"))   // satellites in use and HDOP, which the parser leaves
                    {
                        int.TryParse(f[7], out sats);
                        double.TryParse(f[8], NumberStyles.Float, CultureInfo.InvariantCulture, out hdop);
                    }
                    l.Add(Tuple.Create(new Coordinate(wp.Lat, wp.Lon, wp.Alt, wp.Course, wp.Speed, wp.Datetime, hdop * MetersPerHdop), sats));
                }
            }
            return l;
        }

        /// <summary>
        /// the horizontal accuracy a receiver gives per unit of HDOP (the usual range error of a GPS satellite)
        /// </summary>
        const double MetersPerHdop = 5;

        /// <summary>
        /// feeds the fixes one by one on the main thread, one each interval
        /// </summary>
        public void Replay(List<Tuple<Coordinate, int>> fixes, TimeSpan interval, Action<string> report)
        {
            int i = 0;
            Device.StartTimer(interval, () =>
            {
                if (i >= fixes.Count)
                {
                    return false;
                }
                Fix(fixes[i].Item1, fixes[i].Item2);
                i++;
                if (i == fixes.Count)
                {
                    report("[gps] replay done: " + fixes.Count + " fixes");
                }
                return i < fixes.Count;
            });
        }
    }
}
