/*
 * Statistics of a track computed from its points: length, duration, start time, point count,
 * ascent, descent, highest recorded speed and mean cadence. Distance and time are summed inside
 * each segment only, so the gap between two segments counts for neither. While walking the points
 * it also sets their running TotalMeters and TotalSeconds. The summary text always ends with the
 * start and end time (" End"), which ViewModel.GetSummary takes as the sign of a finished summary.
 */
using System;
using LanraVia.Geo;

namespace LanraVia.Db
{
    public class PointsStatistic : IStatistic
    {
        public double LengthMeters { get; set; }
        public double DurationSeconds { get; set; }
        public DateTime StartTime { get; set; }
        public int CountPoints { get; set; }
        public int AscentMeters { get; set; }
        public int DescentMeters { get; set; }
        public int Calories { get; set; }
        public int AvgCadence { get; set; }
        public double MaxSpeed { get; set; }

        public string Summary { get; private set; }

        public PointsStatistic(Segments segments)
        {
            double ascent = 0, descent = 0, cadencesum = 0;
            int cadencecount = 0;
            DateTime endtime = default(DateTime);
            foreach (var seg in segments)
            {
                Trackpoint last = null;
                foreach (var p in seg)
                {
                    CountPoints++;
                    // A year of 1900 or earlier is an unset time.
                    bool hastime = p.Datetime.Year > 1900;
                    if (hastime)
                    {
                        if (StartTime.Year <= 1900) StartTime = p.Datetime;
                        endtime = p.Datetime;
                    }
                    if (last != null)
                    {
                        LengthMeters += Calculations.CalcDistanceMeter(last.Lat, last.Lon, p.Lat, p.Lon);
                        if (p.Alt > last.Alt) ascent += p.Alt - last.Alt;
                        else descent += last.Alt - p.Alt;
                        if (hastime && last.Datetime.Year > 1900)
                            DurationSeconds += (p.Datetime - last.Datetime).TotalSeconds;
                    }
                    MaxSpeed = Math.Max(MaxSpeed, p.Speed);
                    if (p.StepsPerMinute > 0)
                    {
                        cadencesum += p.StepsPerMinute;
                        cadencecount++;
                    }
                    p.TotalMeters = LengthMeters;
                    p.TotalSeconds = DurationSeconds;
                    last = p;
                }
            }
            AscentMeters = (int)Math.Round(ascent);
            DescentMeters = (int)Math.Round(descent);
            if (cadencecount > 0) AvgCadence = (int)Math.Round(cadencesum / cadencecount);

            Func<DateTime, string> time = t => t.Year > 1900 ? Units.ToStringDateShort(t.ToLocalTime()) : "-";
            Summary = $"{Units.ToStringDist(LengthMeters)}, {Units.ToStringDuration(DurationSeconds)}, +{Units.ToStringAlt(AscentMeters)} -{Units.ToStringAlt(DescentMeters)}, {CountPoints} P, Start {time(StartTime)} End {time(endtime)}";
        }

        /// <summary>
        /// Writes the figures into the other statistic. Speed and cadence are written only when the
        /// points carried them, and calories never, so values read from a file's own statistics
        /// stay.
        /// </summary>
        public void CopyStatistics(IStatistic dest)
        {
            if (dest == null) return;
            dest.LengthMeters = LengthMeters;
            dest.DurationSeconds = DurationSeconds;
            dest.StartTime = StartTime;
            dest.CountPoints = CountPoints;
            dest.AscentMeters = AscentMeters;
            dest.DescentMeters = DescentMeters;
            if (MaxSpeed > 0) dest.MaxSpeed = MaxSpeed;
            if (AvgCadence > 0) dest.AvgCadence = AvgCadence;
        }

        /// <summary>
        /// Computes the statistics of the points and stores them and the summary in the track.
        /// </summary>
        public static void UpdateTrackStatistic(Track track, Segments segments)
        {
            var pstat = new PointsStatistic(segments);
            track.Summary = pstat.Summary;
            pstat.CopyStatistics(track);
        }
    }
}
