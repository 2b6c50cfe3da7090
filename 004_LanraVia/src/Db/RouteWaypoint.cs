/*
 * Stores one waypoint of a planned route as a sqlite-net row and serves it through the IMark,
 * IMarkPoint and IMarkStyle interfaces. Position fields are separate columns that are packed into
 * a Coordinate on demand. Extra styling is kept as XML text and deserialised lazily, and several
 * boolean states are bits inside Flags. Info, TotalMeters and PauseSeconds raise PropertyChanged
 * only when their value changes.
 */
using Newtonsoft.Json;
using LanraVia;
using LanraVia.Geo;
using SQLite;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanraVia.Db
{
  public class RouteWaypoint : IMark, IMarkPoint, IMarkStyle, INotifyPropertyChanged
  {
    public int Color1 { get; set; }
    public int Color2 { get; set; }

    public int Size1 { get; set; }
    public int Size2 { get; set; }

    string _sym = null;
    public string Symbol
    {
      get { return _sym; }
      set { _sym = value; }
    }
    public int Flagstyle { get; set; }
    MarkStyleEx _markstyleex = null;
    [Ignore]
    public MarkStyleEx MarkStyleEx
    {
      get
      {
        // Deserialises only on the first read with non-empty XML and then keeps the object. Once
        // it is cached, it is returned even if MarkStyleExXml is later assigned directly;
        // assigning MarkStyleEx keeps both in step.
        if (_markstyleex == null && !string.IsNullOrEmpty(MarkStyleExXml))
          _markstyleex = HelperX.DeserialiseXmlString<MarkStyleEx>(MarkStyleExXml, out _);
        return _markstyleex;
      }
      set
      {
        _markstyleex = value;
        MarkStyleExXml = HelperX.SerialiseXmlString(value, out _);
      }
    }
    public string MarkStyleExXml { get; set; }

    // interface IMark
    [AutoIncrement, PrimaryKey]
    public int Id { get; set; }
    [Ignore]
    public int IdCat { get; set; }
    [Indexed]
    public bool Deleted { get; set; }
    [Indexed]
    public string Name { get; set; }
    string _info = null;
    public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged("Info"); } } }
    [Ignore]
    public string Summary { get; set; }
    public string Source { get; set; }
    public bool Visible { get; set; }
    public int Flags { get; set; }
    public int Rating { get; set; }
    public int Layer { get; set; }
    public DateTime Created { get; set; }
    public DateTime Modified { get; set; }
    [Ignore]
    public DateTime DatetimeLocal
    {
      get
      {
        // DateTime.ToLocalTime treats a value of unspecified kind as UTC, so Datetime has to hold
        // UTC for this to be right.
        return Datetime.ToLocalTime();
      }
    }
    [Ignore]
    public IMark Clone
    {
      get
      {
        // MemberwiseClone is shallow: the byte arrays, Links, the cached style object and the
        // PropertyChanged subscribers are shared with the original. Zeroing the keys lets the copy
        // be inserted as a new row with no parent until IdParent is set.
        var clone = MemberwiseClone() as RouteWaypoint;
        clone.Id = 0;
        clone.IdCat = 0;
        clone.IdParent = 0;
        return clone;
      }
    }
    [Ignore]
    public bool Selected { get; set; }
    [Indexed]
    public int Pos { get; set; }
    [Indexed]
    public int IdParent { get; set; }

    // interface IMarkPoint
    [Indexed]
    public double Lat { get; set; }
    [Indexed]
    public double Lon { get; set; }
    public double Alt { get; set; }
    public double Depth { get; set; }
    public double Course { get; set; }
    public double Speed { get; set; }
    public DateTime Datetime { get; set; }
    double _totalMeters = 0.0;
    /// <summary>
    /// Changes of 0.1 m or less are dropped, not just left unannounced. With 100.0 stored,
    /// assigning 100.05 keeps 100.0, while 100.2 is stored and notified.
    /// </summary>
    public double TotalMeters { get { return _totalMeters; } set { if (Math.Abs(value - _totalMeters) > 0.1) { _totalMeters = value; NotifyPropertyChanged("TotalMeters"); } } }
    public double TotalSeconds { get; set; }
    [Ignore]
    public Coordinate Coordinate
    {
      // Builds a new Coordinate on every read, so changing the returned object does not touch this
      // waypoint; assign it back to store it.
      get { return new Coordinate(Lat, Lon, Alt, Course, Speed, Datetime, 0, 0, Depth); }
      set { Lat = value.Latitude; Lon = value.Longitude; Alt = value.Altitude; Speed = value.Speed; Course = value.Course; Datetime = value.Datetime; Depth = value.Depth; }
    }
    public byte[] RbImage { get; set; }
    public byte[] RbData { get; set; }
    public byte[] Sketch { get; set; }
    public int Maneuver { get; set; }

    public bool IsRelevant { get { return HelperX.IsFlagNotSet(Flags, 262144); } }


    [Ignore]
    public bool IsIntermediatePoint
    { get { return HelperX.IsFlagSet(Flags, 4194304); } set { int f = Flags; HelperX.FlagSet(ref f, 4194304, value); Flags = f; } }
    [Ignore]
    public bool IsStartpointRoundtrip
    {
      get { return HelperX.IsFlagSet(Flags, 8388608); }
      set
      {
        int f = Flags; HelperX.FlagSet(ref f, 8388608, value); Flags = f;
        // Clearing the roundtrip start also zeroes TotalMeters and Course; TotalMeters then
        // notifies if it was above 0.1.
        if (value == false)
        { TotalMeters = 0; Course = 0; }
      }
    }

    /// <summary>
    /// Clears the bit read by IsIntermediatePoint and the bit tested by IsRelevant, so IsRelevant
    /// is true afterwards; all other bits in Flags are kept.
    /// </summary>
    public void MakeStation()
    {
      int f = Flags;
      HelperX.FlagClear(ref f, 4194304);
      HelperX.FlagClear(ref f, 262144);
      Flags = f;
    }
    int _pause = 0;
    public int PauseSeconds { get { return _pause; } set { if (_pause != value) { _pause = value; NotifyPropertyChanged("PauseSeconds"); } } }

    [Ignore]
    public Links Links { get; set; }

    
    // INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;
    void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    public RouteWaypoint()
    {
    }

    /// <summary>
    /// A null Name or Info concatenates as empty text, so the result always keeps its three
    /// separating spaces.
    /// </summary>
    public override string ToString()
    {
      return Name + " " + LanraVia.Geo.Units.ToStringDist(TotalMeters, false, false, false, false) + " " + LanraVia.Geo.Units.ToStringDuration(TotalSeconds) + " " + Info;
    }

  }

}
