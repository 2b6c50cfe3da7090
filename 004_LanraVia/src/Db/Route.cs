/*
 * Holds a planned route as a sqlite-net row: name, style, route profile and summary statistics.
 * Display-relevant fields notify listeners only on an actual change. Style, links and profile are
 * kept as XML strings and turned into objects by wrapper properties. Profile also converts routes
 * whose settings exist only in Flags into profile XML on the first read.
 */
using System;
using System.ComponentModel;
using SQLite;
using LanraVia.Geo;
using LanraVia.Navi.Profiles;

namespace LanraVia.Db
{
  public class Route : IMark, IMarkStyle, INotifyPropertyChanged, IStatistic
  {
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
        // Cached after the first deserialisation; assigning MarkStyleExXml directly afterwards
        // does not refresh the cached object.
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
    public string Name
    {
      get { return _name; }
      set { if (value != _name) { _name = value; NotifyPropertyChanged(nameof(Name)); } }
    }
    string _info = null;
    public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged(nameof(Info)); } } }
    bool _visible = false;
    [Indexed]
    public bool Visible { get { return _visible; } set { if (value != _visible) { _visible = value; NotifyPropertyChanged(nameof(Visible)); } } }

    bool _selected;
    [Ignore]
    public
    bool Selected { get { return _selected; } set { if (value != _selected) { _selected = value; NotifyPropertyChanged(nameof(Selected)); } } }

    string _summary = null;
    public string Summary { get { return _summary; } set { if (value != _summary) { _summary = value; NotifyPropertyChanged(nameof(Summary)); } } }
    public string Source { get; set; }
    public int Flags { get; set; }
    public int Rating { get; set; }
    public int Layer { get; set; }
    DateTime _datetime;
    public DateTime Datetime { get { return _datetime; } set { if (_datetime != value) { _datetime = value; NotifyPropertyChanged(nameof(Datetime)); } } }
    public DateTime Created { get; set; }
    public DateTime Modified { get; set; }
    [Ignore]
    public DateTime DatetimeLocal
    {
      get
      {
        return default(DateTime);
      }
    }
    [Ignore]
    public IMark Clone { get { var clone = MemberwiseClone() as Route; clone.Id = 0; clone.IdCat = 0; return clone; } }

    [Ignore]
    public Links Links
    {
      // A new Links object is built from LinksXml on every read, so edits to it persist only when
      // assigned back; assigning null stores null XML.
      get { return Links.Create(LinksXml); }
      set { LinksXml = value?.ToXml(); }
    }
    public string LinksXml { get; set; }

    // new members
    public byte[] Navitrack { get; set; }
    [Ignore]
    public string Qmr { get; set; }
    public string ProfileInfoXml { get; set; }
    [Ignore]
    public Profile Profile
    {
      // Not cached: each read deserialises a fresh Profile, so changes must be written back
      // through the setter. Stored XML is tried first. If that gives nothing and Flags is
      // non-zero, a Profile is built from Flags and Qmr and its XML is written to ProfileInfoXml,
      // so later reads take the XML path; otherwise a default Profile is returned. Example: empty
      // XML with Flags 3 builds Profile(3, Qmr) once; the row still has to be saved to keep it.
      get
      {
        Profile p = null;
        if (!string.IsNullOrEmpty(ProfileInfoXml))
          p = HelperX.DeserialiseXmlString<Profile>(ProfileInfoXml, out _);
        if (p == null && Flags != 0)
        {
          // convert Flags to Profile
          p = new Profile(Flags, Qmr);
          ProfileInfoXml = HelperX.SerialiseXmlString(p, out _);
        }
        if (p == null)
          p = new Profile();
        return p;
      }
      set
      {
        ProfileInfoXml = HelperX.SerialiseXmlString(value, out _);
      }
    }
    int _datetimeMode = 0;
    public int DatetimeMode { get => _datetimeMode; set { if (_datetimeMode != value) { _datetimeMode = value; NotifyPropertyChanged(nameof(DatetimeMode)); } } }

    // interface IStatistic
    public double LengthMeters { get; set; }
    public double DurationSeconds { get; set; }
    public DateTime StartTime { get; set; }
    public int CountPoints { get; set; }
    public int AscentMeters { get; set; }
    public int DescentMeters { get; set; }
    public int Calories { get; set; }
    public int AvgCadence { get; set; }
    public double MaxSpeed { get; set; }

    // interface INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    void NotifyPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
