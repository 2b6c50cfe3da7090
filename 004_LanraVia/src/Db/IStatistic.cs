/*
 * Summary figures for a track: lengths in meters, durations in seconds, and ascent and descent as
 * whole meters in int.
 */
using System;

namespace LanraVia.Db
{
    public interface IStatistic
    {
        double LengthMeters { get; set; }
        double DurationSeconds { get; set; }
        DateTime StartTime { get; set; }
        int CountPoints { get;set; }
        int AscentMeters { get; set; }
        int DescentMeters{ get; set; }
        int Calories { get; set; }
        int AvgCadence { get; set; }
        double MaxSpeed { get; set; }
    }
}
