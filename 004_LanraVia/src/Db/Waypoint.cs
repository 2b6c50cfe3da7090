/*
 * Stores a user waypoint as a sqlite-net row and serves it through the IMark, IMarkPoint and
 * IMarkStyle interfaces. Position fields are separate columns that are packed into a Coordinate on
 * demand. Besides the mapped columns it offers hand-written SQL text and an argument array for
 * inserts and a column list for selects (the fast path of SQLiteConnectionEx). Name, Info, Visible
 * and Selected raise PropertyChanged only when their value changes.
 */
using System;
using System.ComponentModel;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Db.Style;
using SQLite;

namespace LanraVia.Db
{
  public class Waypoint : IMark, IMarkPoint, IMarkStyle, INotifyPropertyChanged
  {
    /// <summary>
    /// Every stored column, so rows read with this list are complete.
    /// </summary>
    public static string SqlSelectAll { get { return "Id,IdCat,Deleted,Name,Info,Source,Visible,Flags,Rating,Layer,Created,Modified,Lat,Lon,Alt,Depth,Course,Speed,Datetime,Color1,Color2,Size1,Size2,Symbol,Flagstyle,MarkStyleExXml,LinksXml,Sketch"; } }

    //                                                    1     2       3    4    5      6      7     8     9      10      11       12  13  14  15    16     17    18       19     20     21    22    23     24        25             26       27
    public static string SqlInsertInto => "INSERT INTO Waypoint (IdCat,Deleted,Name,Info,Source,Visible,Flags,Rating,Layer,Created,Modified,Lat,Lon,Alt,Depth,Course,Speed,Datetime,Color1,Color2,Size1,Size2,Symbol,Flagstyle,MarkStyleExXml,LinksXml,Sketch) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
    /// <summary>
    /// Lists the values in exactly the column order of SqlInsertInto; Id is left out so SQLite
    /// assigns it.
    /// </summary>
    public object[] SqlInsertIntoArgs => new object[] { IdCat, Deleted, Name, Info, Source, Visible, Flags, Rating, Layer, Created, Modified, Lat, Lon, Alt, Depth, Course, Speed, Datetime, Color1, Color2, Size1, Size2, Symbol, Flagstyle, MarkStyleExXml, LinksXml, Sketch };

    // interface IMarkStyle
    public int Color1 { get; set; }
    public int Color2 { get; set; }
    public int Size1 { get; set; }
    public int Size2 { get; set; }
    public string Symbol { get; set; }
    public int Flagstyle { get; set; }
    MarkStyleEx _markstyleex = null;
    [Ignore]
    public MarkStyleEx MarkStyleEx
    {
      get
      {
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
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }
    [Indexed]
    public int IdCat { get; set; }
    [Indexed]
    public bool Deleted { get; set; }
    string _name = null;
    [Indexed]
    public virtual string Name
    {
      get { return _name; }
      set { if (value != _name) { _name = value; NotifyPropertyChanged(nameof(Name)); } }
    }
    string _info = null;
    public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged(nameof(Info)); } } }
    public string Source { get; set; }
    bool _visible = false;
    [Indexed]
    public bool Visible { get { return _visible; } set { if (value != _visible) { _visible = value; NotifyPropertyChanged(nameof(Visible)); } } }
    bool _selected;
    [Ignore]
    public bool Selected { get { return _selected; } set { if (value != _selected) { _selected = value; NotifyPropertyChanged(nameof(Selected)); } } }
    [Ignore]
    public string Summary { get; set; }
    public int Flags { get; set; }
    public int Rating { get; set; }
    public int Layer { get; set; }
    public DateTime Created { get; set; }
    public DateTime Modified { get; set; }
    [Ignore]
    public DateTime DatetimeLocal { get { return Datetime.ToLocalTime(); } }
    /// <summary>
    /// Shallow copy with Id and IdCat zeroed, so it can be inserted as a new row.
    /// </summary>
    [Ignore]
    public IMark Clone { get { var clone = MemberwiseClone() as Waypoint; clone.Id = 0; clone.IdCat = 0; return clone; } }
    [Ignore]
    public Links Links
    {
      get { return Links.Create(LinksXml); }
      set { LinksXml = value?.ToXml(); }
    }
    public string LinksXml { get; set; }
    public byte[] Sketch { get; set; }

    // interface IMarkPoint (a waypoint has no parent, position or running totals)
    [Ignore]
    public int Pos { get; set; }
    [Ignore]
    public int IdParent { get; set; }
    [Ignore]
    public double TotalMeters { get; set; }
    [Ignore]
    public double TotalSeconds { get; set; }
    [Indexed]
    public double Lat { get; set; }
    [Indexed]
    public double Lon { get; set; }
    public double Alt { get; set; }
    public double Depth { get; set; }
    public double Course { get; set; }
    public double Speed { get; set; }
    public DateTime Datetime { get; set; }
    [Ignore]
    public Coordinate Coordinate
    {
      get { return new Coordinate(Lat, Lon, Alt, Course, Speed, Datetime, 0, 0, Depth); }
      set { Lat = value.Latitude; Lon = value.Longitude; Alt = value.Altitude; Speed = value.Speed; Course = value.Course; Datetime = value.Datetime; Depth = value.Depth; }
    }

    /// <summary>
    /// Not stored: live-location sources keep the raw record they built the waypoint from.
    /// </summary>
    [Ignore]
    public object Tag { get; set; }

    /// <summary>
    /// Not stored: set on a new man-over-board waypoint named with the next MOB number, so that
    /// saving it advances that number.
    /// </summary>
    [Ignore]
    public bool MobSaveAutoIncrement { get; set; }

    [Ignore]
    public bool IsSharedLocation { get { return HelperX.IsFlagSet(Flags, (int)EnumsConsts.eFlags.SharedLocation); } }

    /// <summary>
    /// A new route waypoint at this position with name, info, links, flags and style.
    /// </summary>
    [Ignore]
    public RouteWaypoint ToRwp
    {
      get
      {
        var rwp = new RouteWaypoint { Coordinate = Coordinate, Name = Name, Info = Info, Links = Links, Flags = Flags };
        this.CopyStyleToStyle(rwp);
        return rwp;
      }
    }

    // INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;
    void NotifyPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public override string ToString()
    {
      return Name;
    }
  }
}
