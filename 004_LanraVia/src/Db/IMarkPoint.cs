/*
 * One point with its position held both as Lat/Lon doubles and as a Coordinate, plus altitude,
 * depth, course, speed, totals, time and ids for its position and parent.
 */
using System;
using LanraVia.Geo;

namespace LanraVia.Db
{
    public interface IMarkPoint
    {
        int Pos { get; set; }
        int Id { get; set; }
        int IdParent { get; set; }

        double Lat { get; set; }
        double Lon { get; set; }
        double Alt { get; set; }
        double Depth { get; set; }
        double Course { get; set; }
        double Speed { get; set; }
        double TotalMeters { get; set; }
        double TotalSeconds {get;set;}
        DateTime Datetime { get; set; }
        Coordinate Coordinate { get; set; }
    }
}
