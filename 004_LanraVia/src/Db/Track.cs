/*
 * Holds a recorded track as a sqlite-net row: name, style, links and summary statistics. Name,
 * Info, Visible, Selected and Summary raise PropertyChanged only when the new value differs; the
 * other fields are plain stored properties. Extra style and links are stored as XML strings and
 * wrapped by object properties.
 */
using System;
using System.ComponentModel;
using SQLite;
using LanraVia;
using LanraVia.Geo;

namespace LanraVia.Db
{
  public class Track : IMark, IMarkStyle, INotifyPropertyChanged, IStatistic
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
        // Deserialised once and cached; assigning MarkStyleEx updates both the cache and
        // MarkStyleExXml, but assigning the XML alone leaves the cache as it was.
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
    string _name=null;
    [Indexed]
    public string Name
    {
      get { return _name; }
      set { if (value != _name) { _name = value; NotifyPropertyChanged("Name"); } }
    }
    string _info=null;
    public string Info { get { return _info; } set { if (value != _info) { _info = value; NotifyPropertyChanged("Info"); } } }
    bool _visible = false;
    [Indexed]
    public bool Visible { get { return _visible; } set { if (value != _visible) { _visible = value; NotifyPropertyChanged("Visible"); } } }

    bool _selected;
    /// <summary>
    /// Not stored in the table, but still notifies on change.
    /// </summary>
    [Ignore]
    public
    bool Selected { get { return _selected; }  set{ if (value != _selected) { _selected = value; NotifyPropertyChanged("Selected"); }  } }

    string _summary = null;
    public string Summary { get { return _summary; } set { if (value != _summary) { _summary = value; NotifyPropertyChanged("Summary"); } } }
    public string Source { get; set; }
    public int Flags { get; set; }
    public int Rating { get; set; }
    public int Layer { get; set; }
    public DateTime Datetime { get; set; }
    public DateTime Created { get; set; }
    public DateTime Modified { get; set; }
    [Ignore]
    public DateTime DatetimeLocal
    {
      get
      {
        return Datetime.ToLocalTime();
      }
    }

    [Ignore]
    public IMark Clone { get { var clone = MemberwiseClone() as Track;clone.Id = 0;clone.IdCat = 0;clone.PropertyChanged = null;clone._markstyleex = null;return clone; } }

    [Ignore]
    public Links Links
    {
      // Rebuilt from LinksXml on each read; edits to the returned object are kept only when
      // assigned back.
      get { return Links.Create(LinksXml); }
      set { LinksXml = value?.ToXml(); }
    }
    public string LinksXml { get; set; }


    // INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;
    void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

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

  }

}
