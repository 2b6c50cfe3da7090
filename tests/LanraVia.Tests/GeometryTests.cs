/*
 * Tests the track geometry code: the blob form of a Segment, the split of trackpoints into
 * Segments at points flagged Fp, track statistics that only sum inside segments, and the spreading
 * of route maneuver times over the trackpoints between maneuvers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia.Db;
using LanraVia.Geo;
using Xunit;

namespace LanraVia.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void NavitrackBlobRoundTrip()
        {
            var seg = new Segment
            {
                new Trackpoint { Lat = 48.1, Lon = 11.5, Alt = 520, Course = 90, Speed = 30, TotalMeters = 0, TotalSeconds = 0 },
                new Trackpoint { Lat = 48.2, Lon = 11.6, Alt = 530, TotalMeters = 13300.5, TotalSeconds = 812, Surface = "unpaved" },
            };
            // The second point leaves Course and Speed at their defaults, and the first point has
            // no Surface. The round trip must therefore keep unset values as well as set ones.
            var back = new Segment(seg.ToBlob());

            Assert.Equal(2, back.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(new object[] { seg[i].Lat, seg[i].Lon, seg[i].Alt, seg[i].Course, seg[i].Speed, seg[i].TotalMeters, seg[i].TotalSeconds, seg[i].Surface },
                             new object[] { back[i].Lat, back[i].Lon, back[i].Alt, back[i].Course, back[i].Speed, back[i].TotalMeters, back[i].TotalSeconds, back[i].Surface });
            }
        }

        [Fact]
        public void PointsSplitIntoSegmentsAtFirstPointFlag()
        {
            // The Fp flags at indices 0 and 3 start the segments, which gives sizes 3 and 2.
            // Latitudes step by 0.001, so GetPoint(3), counting across segments, must return
            // 48.003.
            var points = new[] { true, false, false, true, false }.Select((fp, i) => new Trackpoint { Lat = 48 + i * 0.001, Lon = 11, Fp = fp });
            var segs = new Segments(points);

            Assert.Equal(new[] { 3, 2 }, segs.Select(s => s.Count));
            Assert.Equal(48.003, segs.GetPoint(3).Lat, 6);
            // Renumbering marks every segment start again, so the list splits the same way.
            Assert.Equal(new[] { 3, 2 }, new Segments(segs.GetRenumberedList(7)).Select(s => s.Count));
        }

        [Fact]
        public void TrackStatisticsSumInsideSegmentsOnly()
        {
            var t0 = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            // 0.01° of latitude is about 1112 m; the jump to the second segment is not counted.
            var segs = new Segments(new[]
            {
                new Trackpoint { Lat = 48.00, Lon = 11, Alt = 500, Datetime = t0, Fp = true },
                new Trackpoint { Lat = 48.01, Lon = 11, Alt = 560, Datetime = t0.AddSeconds(600) },
                new Trackpoint { Lat = 49.00, Lon = 11, Alt = 540, Datetime = t0.AddSeconds(3600), Fp = true },
                new Trackpoint { Lat = 49.01, Lon = 11, Alt = 530, Datetime = t0.AddSeconds(4200) },
            });
            var track = new Track();
            PointsStatistic.UpdateTrackStatistic(track, segs);

            // Each segment spans 0.01° of latitude, so the expected length is two of those spans.
            Assert.InRange(track.LengthMeters, 2 * 1100, 2 * 1125);
            // Each segment lasts 600 s, which gives 1200 s; the 3000 s between the segments is
            // left out.
            Assert.Equal(1200, track.DurationSeconds);
            // The ascent of 60 is 500 to 560 in the first segment, and the descent of 10 is 540 to
            // 530 in the second. The drop from 560 to 540 across the gap is not counted.
            Assert.Equal((60, 10, 4), (track.AscentMeters, track.DescentMeters, track.CountPoints));
            Assert.Equal(t0, track.StartTime);
            Assert.Contains(" End", track.Summary);
        }

        [Fact]
        public void RouteTimesAreSharedOutByDistanceBetweenManeuvers()
        {
            var seg = new Segment();
            // Five points, 0.01° of latitude apart, so the two maneuvers at 48.00 and 48.04
            // enclose four equal steps.
            for (int i = 0; i <= 4; i++) seg.Add(new Trackpoint { Lat = 48 + i * 0.01, Lon = 11 });
            var maneuvers = new List<RouteWaypoint>
            {
                new RouteWaypoint { Lat = 48.00, Lon = 11, TotalSeconds = 0 },
                new RouteWaypoint { Lat = 48.04, Lon = 11, TotalSeconds = 400 },
            };
            // The test recalculates distances first, because the times are shared out by distance
            // between the maneuvers.
            seg.RecalcDistanceCourse();
            seg.RecalcTrpIdx2RwpIdx(maneuvers);
            seg.RecalcTimes(maneuvers);

            // The first point sits on maneuver 0. Every later point, up to and including the one
            // on the second maneuver, points to maneuver 1.
            Assert.Equal(new[] { 0, 1, 1, 1, 1 }, Enumerable.Range(0, 5).Select(seg.GetNextRwpIdx));
            // Point 2 lies halfway between the maneuvers at 0 s and 400 s, so it gets 200 s. Point
            // 4 lies on the second maneuver and gets its 400 s.
            Assert.Equal(200, seg[2].TotalSeconds, 1);
            Assert.Equal(400, seg[4].TotalSeconds, 6);
        }
    }
}
