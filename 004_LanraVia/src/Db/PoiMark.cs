/*
 * Stores a point of interest as a Waypoint subclass in its own sqlite-net table, with hand-written
 * SQL for bulk inserts. Name and category are derived lazily from Info and Source and cached in
 * fields.
 */
using System;
using LanraVia;
using LanraVia.Cyterix;
using SQLite;
using LanraVia.Db.Style;

namespace LanraVia.Db
{
  // database
  public class PoiMark : Waypoint
  {
    string _name = null;
    string _poicat = null;

    public static string SqlSelectAllPoi { get { return "Lat,Lon,Alt,Info,Name,Symbol"; } }
    /// <summary>
    /// OriginalId is unique, so INSERT OR IGNORE skips points already loaded. The nine placeholders
    /// bind by position to SqlInsertIntoArgsPoi, which must keep the same order.
    /// </summary>
    public static string SqlInsertIntoPoi { get { return "INSERT OR IGNORE INTO PoiMark (IdCat,OriginalId,TileKey,Lat,Lon,Alt,Info,Name,Symbol)   VALUES (?,?, ?,?,?,?,?,?,?)"; } }
    public object[] SqlInsertIntoArgsPoi { get { return new object[] { IdCat, OriginalId, TileKey, Lat, Lon, Alt, Info, Name, Symbol }; } }

    [Unique]
    public long OriginalId { get;set; }
    [Indexed]
    public string TileKey { get; set; }

    [Ignore]
    public int StyleId { get; set; }
    [Ignore]
    public string Tags { get; set; }

    [Indexed]
    public override string Name
    {
      get
      {
        // Derived once: a null name takes the "name" label out of Info, shortened by Ellipse with
        // 40, or else becomes "-". Later Info changes do not update it; assigning null makes the
        // next read derive it again.
        if (_name == null)
        {
          if (this.Info != null && this.Info.Contains("name"))
            _name = CyterixHelper.GetLabelK(this.Info, "name").Ellipse(40, false, true);
          if (string.IsNullOrEmpty(_name))
            _name = "-";
        }
        return _name;
      }
      set
      {
        // Any value containing "name" is treated as labelled text, and only its name label is
        // kept.
        if (value != null && value.Contains("name"))
        {
          _name = CyterixHelper.GetLabelK(value, "name").Ellipse(40, false, true);
          return;
        }

        _name = value;
      }
    }

    public override string ToString()
    {
      return Name;
    }

    [Ignore]
    public string PoiCategory
    {
      get
      {
        // Cached on first read. With Source "A/B" it is "B" when HelperX.IsGerman holds and "A"
        // otherwise; a Source without '/' is used whole.
        if (_poicat == null)
        {
          if (!string.IsNullOrEmpty(Source) && Source.Contains("/"))
          {
            var a = Source.Split('/');
            _poicat = HelperX.IsGerman ? a[1] : a[0]; // de: Kategorie1/Kategorie2

          }
          else
            _poicat = Source;

        }
        return _poicat;
      }
    }

    [Ignore]
    public string LinksXml { get; set; }
    [Ignore]
    public Byte[] Sketch { get; set; }

    public Waypoint ToWp
    {
      get
      {
        // Keeps Id and IdCat. The coordinate goes through Coordinate.Clone and the style fields
        // are copied by CopyStyleToStyle.
        var wp = new Waypoint() { Id = this.Id, IdCat = this.IdCat, Name = this.Name, Info = this.Info, Coordinate = this.Coordinate.Clone(), Flags = this.Flags, Source = this.Source };
        this.CopyStyleToStyle(wp);
        return wp;
      }
    }

    public IMark Clone { get { return MemberwiseClone() as Waypoint; } }

  }
}
