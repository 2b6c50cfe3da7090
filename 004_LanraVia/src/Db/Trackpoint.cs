/*
 * Stores one recorded point of a track as a sqlite-net row with position, time, running distance
 * and duration, and sensor values. Besides the mapped columns it offers hand-written SQL text and
 * an argument array for bulk inserts, a column list for selects, and formatted strings for lists
 * and display. IMark members that a point does not need are marked Ignore and only satisfy the
 * interface.
 */
using System;
using LanraVia;
using LanraVia.Geo;
using SQLite;

namespace LanraVia.Db
{
  public class Trackpoint : IMarkPoint, IMark
  {
    /// <summary>
    /// Deleted, Depth, Temperature, Pressure and Surface are not listed, so points read with this
    /// list keep their default values there.
    /// </summary>
    public static string SqlSelectAll { get { return "id,idparent,pos,lat,lon,alt,fp,datetime,speed,course,flags,totalmeters,totalseconds,heartbeatsperminute,stepsperminute,info,linksxml"; } }

    //                                                                                        1  2      3   4   5   6     7  8        9     10     11     12       13    14              15             16          17       18
    public static string SqlInsertInto => "INSERT INTO Trackpoint (Pos,IdParent,Lat,Lon,Alt,Depth,Course,Speed,Datetime,Info,Flags,Fp,HeartBeatsPerMinute,StepsPerMinute,Temperature,Pressure,TotalMeters,TotalSeconds) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
    /// <summary>
    /// Must list values in exactly the column order of SqlInsertInto, since the 18 placeholders
    /// bind by position. Id is left out so SQLite assigns it, and Deleted, LinksXml and Surface are
    /// not written.
    /// </summary>
    public object[] SqlInsertIntoArgs => new object[] { Pos, IdParent, Lat, Lon, Alt, Depth, Course, Speed, Datetime, Info, Flags, Fp, HeartBeatsPerMinute, StepsPerMinute, Temperature, Pressure, TotalMeters, TotalSeconds };

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    [Indexed]
    public int Pos { get; set; }
    [Indexed]
    public int IdParent { get; set; }
    [Indexed]
    public bool Deleted { get; set; }
    [Indexed]
    public double Lat { get; set; }
    [Indexed]
    public double Lon { get; set; }
    public double Alt { get; set; }
    public double Depth { get; set; }
    public double Course { get; set; }
    public double Speed { get; set; }
    public DateTime Datetime { get; set; }
    public double TotalMeters { get; set; }
    public double TotalSeconds { get; set; }
    [Ignore]
    public Coordinate Coordinate
    {
      get
      {
        return new Coordinate(Lat, Lon, Alt, Course, Speed, Datetime, 0, 0, Depth);
      }
      set
      {
        Lat = value.Latitude; Lon = value.Longitude; Alt = value.Altitude; Speed = value.Speed; Course = value.Course; Datetime = value.Datetime; Depth = value.Depth;
      }
    }

    /// <summary>
    /// Derived from Pos and not stored; the setter discards the value, so Pos 12 always reads
    /// "#12".
    /// </summary>
    [Ignore] public string Name { get { return "#" + Pos.ToString();  } set { } }
    public string Info { get; set; }
    public int Flags { get; set; }

    [Ignore]
    public DateTime DatetimeLocal
    {
      get
      {
        return Datetime.ToLocalTime();
      }
    }
    /// <summary>
    /// Shallow copy with Id and IdParent zeroed so it can be inserted as a new row.
    /// </summary>
    [Ignore] public IMark Clone { get { var clone = MemberwiseClone() as Trackpoint; clone.Id = 0; clone.IdParent = 0; return clone; } }


    [Ignore]
    public Links Links
    {
      get { return Links.Create(LinksXml); }
      set { LinksXml = value?.ToXml(); }
    }
    public string LinksXml { get; set; }
    public bool Fp { get; set;}
    public UInt16 HeartBeatsPerMinute { get; set; }
    public UInt16 StepsPerMinute { get; set; }
    public float Temperature { get; set; }
    public float Pressure { get; set; }
    [Ignore]
    public bool Passed { get; set; }
    [Ignore]
    public string ListInfo
    {
      get
      {
        // A leading "-" marks points with Fp set, e.g. Pos 7 shows as "-7"; ListInfo2 gives the
        // same text without the coordinate.
        return string.Format("{0}  {1}  {2} {3} {4} {5}", (Fp ? "-" : "") + Pos.ToString(), Datetime.ToLocalTime().ToString(), Geo.Units.ToStringSpeed(Speed,false,false), Geo.Units.ToStringCourse(Course), Geo.Units.ToStringAlt(Alt,false), Geo.Coordinatesystems.ToStringCoo(Coordinate));
      }
    }

    [Ignore]
    public string ListInfo2
    {
      get
      {
        return string.Format("{0}  {1}  {2} {3} {4}", (Fp ? "-" : "") + Pos.ToString(), Datetime.ToLocalTime().ToString(), Geo.Units.ToStringSpeed(Speed, false, false), Geo.Units.ToStringCourse(Course), Geo.Units.ToStringAlt(Alt, false));
      }
    }
    public string Surface { get; set; }

    /// <summary>
    /// Starts with "#" and Pos and hands each part that passes its check to HelperX.AddToString
    /// with ", " as separator. E.g. Pos 3 with no time, zero speed and Alt 120 yields "#3" followed
    /// by only the altitude text.
    /// </summary>
    public override string ToString()
    {
      string s = "#"+Pos;
      // A year of 1900 or earlier excludes an unset DateTime (year 1), so a point without a time
      // shows no date.
      if (DatetimeLocal.Year > 1900)
        HelperX.AddToString(ref s, ", ", DatetimeLocal.ToString());
      if (Speed > 0)
        HelperX.AddToString(ref s, ", ", Geo.Units.ToStringSpeed(Speed,false,false));
      // Only positive altitude, distance and duration are shown, so a point at or below zero
      // altitude gets no altitude text.
      if (Alt > 0 )
        HelperX.AddToString(ref s, ", ", Geo.Units.ToStringAlt(Alt,false));
      if (TotalMeters > 0)
        HelperX.AddToString(ref s, ", ", Geo.Units.ToStringDist(TotalMeters, false, false,false,false));
      if (TotalSeconds > 0)
        HelperX.AddToString(ref s, ", ", Geo.Units.ToStringDuration(TotalSeconds));
      return s;
    }

    [Ignore]
    public string Source { get;set; }
    [Ignore]
    public string Summary { get; set; }
    [Ignore]
    public int IdCat { get; set; }
    [Ignore]
    public bool Visible { get; set; }
    [Ignore]
    public bool Selected { get; set; }
    [Ignore]
    public int Rating { get; set; }
    [Ignore]
    public int Layer { get; set; }
    [Ignore]
    public DateTime Modified { get; set; }
    [Ignore]
    public DateTime Created { get; set; }

  }

}
