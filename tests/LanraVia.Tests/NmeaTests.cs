/*
 * Feeds NMEA sentences to NMEA.ParseWp and checks the waypoint it fills, the status it returns and
 * its checksum handling. A second class drives CurrentLocation with coordinates and checks the
 * order of its events and the trackpoints it logs into a temporary SQLite track database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Gps.NMEA;
using SQLite;
using Xunit;

namespace LanraVia.Tests
{
    public class NmeaTests
    {
        [Fact]
        public void RmcAndGgaSentencesGivePositionAndStatus()
        {
            var wp = new Waypoint();
            // With the third argument true, the sentence must carry a valid checksum.
            // BadChecksumIsRefused shows that a missing checksum gives no_fix then, but is
            // accepted with false.
            Assert.Equal(eStatus.qvpos_ok, NMEA.ParseWp(wp, "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A", true));
            // 4807.038 is degrees and minutes: 48 plus 7.038/60, about 48.1173.
            Assert.Equal(48 + 7.038 / 60, wp.Lat, 9);
            Assert.Equal(11 + 31.0 / 60, wp.Lon, 9);
            // The speed in knots is converted to km/h by the factor 1.852: 22.4 knots becomes
            // 41.4848.
            Assert.Equal(22.4 * 1.852, wp.Speed, 6);
            Assert.Equal(84.4, wp.Course, 6);
            Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 19, DateTimeKind.Utc), wp.Datetime);

            // the altitude comes from GGA, and the time is taken on the day of the waypoint
            Assert.Equal(eStatus.qvpos_ok, NMEA.ParseWp(wp, "$GPGGA,123520,4807.038,S,01131.000,W,1,08,0.9,545.4,M,46.9,M,,*42", true));
            // The S and W hemisphere letters make both values negative.
            Assert.Equal(-(48 + 7.038 / 60), wp.Lat, 9);
            Assert.Equal(-(11 + 31.0 / 60), wp.Lon, 9);
            Assert.Equal(545.4, wp.Alt, 6);
            Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 20, DateTimeKind.Utc), wp.Datetime);

            // no fix: receiver warning in RMC, fix quality 0 in GGA; the position stays
            Assert.Equal(eStatus.no_fix, NMEA.ParseWp(wp, "GPRMC,123519,V,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W", false));
            Assert.Equal(eStatus.no_fix, NMEA.ParseWp(wp, "$GPGGA,123520,4807.038,N,01131.000,E,0,00,,,M,,M,,", false));
            Assert.Equal(545.4, wp.Alt, 6);
        }

        [Fact]
        public void BadChecksumIsRefused()
        {
            var wp = new Waypoint();
            // A checksum that is present but wrong gives no_fix even when no checksum is required.
            Assert.Equal(eStatus.no_fix, NMEA.ParseWp(wp, "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6B", false));
            Assert.Equal(eStatus.no_fix, NMEA.ParseWp(wp, "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W", true));
            // The refused sentences left Lat at its default 0.
            Assert.Equal(0, wp.Lat);
            Assert.Equal(eStatus.qvpos_ok, NMEA.ParseWp(wp, "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W", false));
        }
    }

    public class CurrentLocationTests : IDisposable
    {
        readonly string _file = Path.Combine(Path.GetTempPath(), "lvgps_" + Guid.NewGuid().ToString("N") + ".qvmdb");
        readonly ViewModel _logs;

        public CurrentLocationTests()
        {
            _logs = new ViewModel(new SQLiteConnectionEx(_file, false), _file, "gps", EnumsConsts.eDatatypes.Track);
        }

        public void Dispose()
        {
            _logs.Close();
            if (File.Exists(_file)) File.Delete(_file);
        }

        [Fact]
        public void NewFixRaisesEventsAndLogsTheTrack()
        {
            // With resolution 0, each fix taken while logging is on is saved as a trackpoint.
            var settings = new MemorySettings { TracklogResolution = 0, TracklogActive = false };
            var location = new CurrentLocation(settings, _logs);
            var events = new List<string>();
            location.OnNewStatus += s => events.Add("status " + s);
            location.OnNewLocation += c => events.Add("location " + c.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
            location.OnNewTrackpointSaved += () => events.Add("trackpoint");
            Assert.False(location.IsOk);

            location.NewLocation(new Coordinate(47, 11));
            Assert.True(location.IsOk);
            // The first fix reports the Fix status before the location. With logging off, no
            // trackpoint is saved.
            Assert.Equal(new[] { "status Fix", "location 47" }, events);

            events.Clear();
            // Switching logging on through the location writes through to the settings. From then
            // on, each fix saves its trackpoint before the location event.
            location.TracklogActive = true;
            Assert.True(settings.TracklogActive);
            location.NewLocation(new Coordinate(47.001, 11));
            location.NewLocation(new Coordinate(47.002, 11));
            Assert.Equal(new[] { "trackpoint", "location 47.001", "trackpoint", "location 47.002" }, events);
            // The logged track holds only the two fixes made while logging was on, not the one at
            // 47.
            var track = _logs.GetOnlineTrack(null, false);
            Assert.Equal(new[] { 47.001, 47.002 }, _logs.GetTrackPoints(track).Select(p => p.Lat));

            events.Clear();
            location.NewStatus(CurrentLocation.eStatus.NoFix);
            location.ResendCurrentLocation();
            // After NoFix, ResendCurrentLocation raises no location event, yet ToWaypointStart
            // still holds the last position, 47.002.
            Assert.Equal(new[] { "status NoFix" }, events);
            Assert.Equal(47.002, location.ToWaypointStart.Lat);
        }
    }
}
