/*
 * Lets an object of any type T stand in a list of mark entries. The object is kept in MarkObject
 * and supplies the display text. The mark members are plain properties that hold whatever is set
 * on them. Datatype and IsReadOnly have no setter, so they keep their default values, and
 * IsReadOnly is always false.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class ObjectEx<T>: IMarkEx
    {
        public T MarkObject { get; set; }
        public ObjectEx(T markobject)
        {
            MarkObject = markobject;
        }

        public EnumsConsts.eDatatypes Datatype { get; }
        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
        public bool IsReadOnly { get; }
        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        public IMarkEx Clone { get => throw new NotImplementedException(); }
        public Coordinate Startpoint { get => throw new NotImplementedException(); }
        public MouseHit MouseHit { get; set; }

        public void SetVectorStart(Coordinate coo){}

        public override string ToString()
        {
            // The display text comes from the wrapped object, not from Mark.
            return MarkObject.ToString();
        }

        public int CompareTo(object obj)
        {
            // The other side is read with null-conditional access, so an argument that is not a
            // mark compares against a null name, which string.CompareTo ranks below any name.
            return Mark.Name.CompareTo((obj as IMarkEx)?.Mark?.Name);
        }

        public void Save(bool full_save)
        {
        }
    }
}
