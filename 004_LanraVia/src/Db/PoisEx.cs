/*
 * Wraps a POI waypoint with its view model so that it can be listed, edited and saved. Save passes
 * the mark straight to the view model. Read-only state comes from the view model and is false when
 * none is set.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class PoisEx : IMarkEx, IComparable
    {
        public PoisEx(Waypoint poi, ViewModel viewmodel)
        {
            Viewmodel = viewmodel;
            Mark = poi;
            // Only a waypoint whose Id is 0 gets a random wrapper ID. For any other waypoint, ID
            // stays at its default 0 and is not copied from the mark.
            if (Mark.Id == 0) ID = DbExtensions.NewRandomID;
        }
        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Poi;

        public void Save(bool full_save)
        {
            // There is no null check here, unlike in CatEx and MapEx, so a view model has to be
            // set before saving.
            Viewmodel.SaveMark(Mark);
        }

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

        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public IMarkEx Clone { get => throw new System.NotImplementedException(); }
        public Coordinate Startpoint { get => throw new System.NotImplementedException(); }
        public MouseHit MouseHit { get; set; }

        public void SetVectorStart(Coordinate coo) { }

        public override string ToString()
        {
            return Mark.Name;
        }

        public int CompareTo(object obj)
        {
            return Mark.Name.CompareTo((obj as IMarkEx).Mark.Name);
        }
    }
}
