/*
 * Wraps a category mark together with its view model. Saving hands the mark to the view model.
 * GetAllItems asks the view model for the records that have the category's datatype and sit under
 * this category's Id, and turns each record into its own mark wrapper through DbHelper.NewMarkEx.
 * BoundingBox is computed from that selection. Without a view model, Save does nothing and the
 * entry reports itself as not read-only.
 */
using System;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class CatEx : IMarkEx, IComparable
    {
        public CatEx(Categorie cat, ViewModel viewmodel)
        {
            Mark = cat;
            Viewmodel = viewmodel;
        }
        public EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Categorie;

        public void Save(bool full_save)
        {
            if (Viewmodel == null) return;
            Viewmodel.SaveMark(Mark);
        }

        /// <summary>
        /// Builds a fresh Selection on each call, querying by the datatype stored on the category,
        /// so the returned items are of that kind.
        /// </summary>
        public Selection GetAllItems()
        {
            var sel = new Selection();
            var records = Viewmodel.GetCategorieRecords(((Categorie) this.Mark).Datatype, Mark.Id, null);
            foreach (var record in records)
            {
                var markex = DbHelper.NewMarkEx(record, Viewmodel, null, null);
                sel.Add(markex);
            }
            return sel;
        }

        /// <summary>
        /// Not cached: every read queries and wraps all items again before taking the box of the
        /// selection.
        /// </summary>
        public LocationArea BoundingBox => GetAllItems().BoundingBox;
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
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public long ID { get; set; }
        public LocationVector Vector { get; set; }
        /// <summary>
        /// The category mark is cloned, and the clone shares the same view model.
        /// </summary>
        public IMarkEx Clone => new CatEx((Categorie)Mark.Clone, Viewmodel);
        public Coordinate Startpoint => Coordinate.Empty;

        public MouseHit MouseHit
        {
            get => throw new System.NotImplementedException();
            set => throw new System.NotImplementedException();
        }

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
