/*
 * Wraps an IMark with its geometry, its owning ViewModel and its editing state: bounding box,
 * track segments, a direction vector and mouse-hit data. Save writes it back, either fully or in
 * part.
 */
using LanraVia.Geo;
using LanraVia.Maps;

namespace LanraVia.Db
{
    public interface IMarkEx
    {
        LocationArea BoundingBox { get; }
        Segments Track { get; set; }
        IMark Mark { get; set; }
        ViewModel Viewmodel { get; set; }

        EnumsConsts.eDatatypes Datatype { get; }
        void Save(bool full_save);
        bool NeedRecalc { get; set; }
        bool Hidden { get; set; }
        bool IsReadOnly { get; }
        string Name2 { get; set; }   // Description second line
        /// <summary>
        /// A long row id, separate from the int Id that IMark carries.
        /// </summary>
        long ID { get; set; }   // Row ID In database
        LocationVector Vector { get; set; }  // single vector with start and direction

        // same as vector but from clone
        void SetVectorStart(Coordinate coo);

        // creates a clone for virtual operations (vector etc.)
        IMarkEx Clone { get; }

        // First poit of POI or segment start for vectormap tracks
        Coordinate Startpoint {get;}

        MouseHit MouseHit { get; set; }
    }
}
