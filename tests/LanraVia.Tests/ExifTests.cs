/*
 * Writes GPS positions into a minimal JPEG that has no EXIF block, using ExifFile, and reads them
 * back as a waypoint. A second save must replace the first position rather than leave it readable.
 * The file lives in the temp folder and is deleted even when an assertion fails.
 */
using System;
using System.IO;
using LanraVia.Db;
using LanraVia.Exif;
using LanraVia.Geo;
using Xunit;

namespace LanraVia.Tests
{
    public class ExifTests
    {
        // SOI, a JFIF APP0 segment, EOI: a JPEG without EXIF data
        static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0, 0xFF, 0xD9 };

        [Fact]
        public void Jpeg_GivenAPosition_ReadsItBack()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            File.WriteAllBytes(file, Jpeg);
            try
            {
                var exif = new ExifFile(file);
                Assert.True(exif.Ok);
                exif.SetCoordinate(new Coordinate { Latitude = 47.3769, Longitude = 8.5417, Altitude = 408 });
                exif.Save();
                // a second position replaces the first in the EXIF block the first one wrote
                exif.SetCoordinate(new Coordinate { Latitude = -33.8568, Longitude = -151.2153, Altitude = 12 });
                exif.Save();

                // A new ExifFile reads the file from disk again, so the check covers what Save
                // wrote and not state held by the first instance. Latitude and longitude are
                // compared to five decimals, altitude to two.
                Assert.True(new ExifFile(file).TryCreateWp(out WaypointEx wpex));
                var c = ((Waypoint)wpex.Mark).Coordinate;
                Assert.Equal(-33.8568, c.Latitude, 5);
                Assert.Equal(-151.2153, c.Longitude, 5);
                Assert.Equal(12, c.Altitude, 2);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
