/*
 * Wraps a map item for lists and map views. The bounding box is the MapItem area at index 0, and
 * Startpoint is its centre. Saving goes through the view model only when there is one and the map
 * belongs to a category, that is, when IdCat is not 0. POI category visibility is kept as a list
 * of category keys in the map's vector map settings. GetCatVisible reads that list, SetCatVisible
 * edits it, writes the settings back and saves, and VisiblePoiCategories filters the POI source's
 * categories by it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanraVia;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Pois;
using LanraVia.Portal;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class MapEx : IMarkEx, IComparable
    {
        /// <summary>
        /// Cache setting of a map as MapItem.CacheModeOptionPicker offers it.
        /// </summary>
        public enum CacheMode { undefined, online, onlineAndCache, offline, cached }

        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }

        public bool IsReadOnly
        {
            get
            {
                if (Viewmodel == null) return false;
                return Viewmodel.IsReadOnly;
            }
        }

        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Map;
        /// <summary>
        /// Every read returns a new, empty Segments, and assignments are dropped.
        /// </summary>
        public Segments Track { get => new Segments(); set { } }

        public LocationArea BoundingBox
        {
            get
            {
                var map = Mark as MapItem;
                return map.Area(0);
            }
        }

        public Coordinate Startpoint => BoundingBox.Center;

        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }

        public MapEx(MapItem map, ViewModel viewmodel)
        {
            Viewmodel = viewmodel;
            Mark = map; 
        }

        public void Save(bool full_save)
        {
            if (Viewmodel == null || Mark.IdCat == 0) return;
            Viewmodel.SaveMark(Mark);
        }
        public LocationVector Vector { get; set; }

        /// <summary>
        /// The coordinate argument is not used; the vector is replaced by one built from two nulls.
        /// </summary>
        public void SetVectorStart(Coordinate coo)
        {
            Vector = new LocationVector(null, null);
        }

        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            return Mark.Name.CompareTo((obj as MapEx).Mark.Name);
        }

        public IMarkEx Clone => new MapEx(Mark.Clone as MapItem, Viewmodel);
        public MouseHit MouseHit { get; set; }

        public bool ShowCalpoints { get; set; }

        public IPoiSource PoiSource { get; set; }
        /// <summary>
        /// Recomputed on each read from PoiSource, which has to be set first.
        /// </summary>
        public List<Category> VisiblePoiCategories => PoiSource.PoiCategories.Where(c => GetCatVisible(c)).ToList();
        public bool GetCatVisible(Category cat)
        {
            return (Mark as MapItem).Vecmapsettings.VisiblePoiCategories.Contains(cat.Key);
        }

        /// <summary>
        /// The key is added only when missing and removed only when present, so repeated calls with
        /// the same value leave the list as it is. Then the settings are assigned back and a
        /// non-full save follows.
        /// </summary>
        public void SetCatVisible(Category cat, bool visible)
        {
            var vms = ((MapItem) Mark).Vecmapsettings;
            if (visible && !vms.VisiblePoiCategories.Contains(cat.Key)) vms.VisiblePoiCategories.Add(cat.Key);
            if (!visible && vms.VisiblePoiCategories.Contains(cat.Key)) vms.VisiblePoiCategories.Remove(cat.Key);
            ((MapItem) Mark).Vecmapsettings = vms;
            Save(false);
        }
    }
}
