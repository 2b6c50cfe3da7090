/*
 * Wraps GPS device entries as read-only map items, so they can appear in the same lists as other
 * marks.
 */
using System;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Maps;

namespace LanraVia.Gps
{
    /// <summary>
    /// List entry for a device; it displays and sorts by the wrapped mark's name.
    /// </summary>
    public class GpsDeviceListEx : IMarkEx, IComparable
    {
        public GpsDeviceListEx(GpsDeviceListItem item)
        {   
            Mark = item;
        }
        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.None;
        public bool IsReadOnly => true;
        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
        public Segments Track {get; set; }
        public LocationArea BoundingBox { get; }
        public LanraVia.Cyterix.VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public void SetVectorStart(Coordinate coo) { }
        public IMarkEx Clone => new GpsDeviceListEx(Mark as GpsDeviceListItem);
        public Coordinate Startpoint => null;
        public MouseHit MouseHit { get; set; }
        public void Save(bool full_save) { }

        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            // The other object is read as IMarkEx, so a sorted list can mix in other mark wrappers
            // and still order by name, using culture-sensitive string comparison.
            return Mark.Name.CompareTo((obj as IMarkEx).Mark.Name); 
        }
    }
    public class GpsDeviceEx : IMarkEx
    {
        public GpsDeviceEx(GpsDevice item)
        {
            Mark = item;
        }
        /// <summary>
        /// Wraps a data provider by building a GpsDevice around it.
        /// </summary>
        public GpsDeviceEx(IGpsDataProvider item)
        {
            Mark = new GpsDevice(item);
        }
        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.GpsDevice;
        public bool IsReadOnly => true;
        public ViewModel Viewmodel { get; set; }
        public IMark Mark { get; set; }
        public long ID { get; set; }
        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public LocationVector Vector { get; set; }
        public void SetVectorStart(Coordinate coo) { }
        public IMarkEx Clone => new GpsDeviceEx(Mark as GpsDevice);
        public Coordinate Startpoint => null;
        public MouseHit MouseHit { get; set; }
        /// <summary>
        /// A device entry is read-only, so there is nothing to save.
        /// </summary>
        public void Save(bool full_save) { }
    }

    /// <summary>
    /// Holds a device's route limits; with 250 and 50, ToString gives "MaxRoutePts: 250,
    /// MaxShapingPtsBetweenVias: 50".
    /// </summary>
    public class GpsDeviceLimits
    {
        public int MaxRoutePts { get; set; }
        public int MaxShapingPtsBetweenVias { get; set; }
        public override string ToString()
        {
            return $"MaxRoutePts: {MaxRoutePts}, MaxShapingPtsBetweenVias: {MaxShapingPtsBetweenVias}";
        }
    }
}
