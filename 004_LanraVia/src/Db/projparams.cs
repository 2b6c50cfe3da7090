using System;
using System.Linq;
using LanraVia.Geo;
using SQLite;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class ProjParams : IMark
    {
        [PrimaryKey, AutoIncrement]  public int Id { get; set; }
        [Indexed]  public int IdCat { get; set; } = 0;                                    //(interne:) Parent-Kategorie
        [Indexed] public string Name { get; set; }                                        //Meinmal eine Epgs-Nummer
        public string Source { get; set; }                              //From TimeLost-ProjParams-Database  (o P4BStructs)                          
        public string Info { get; set; }
        public int Flags { get; set; }
        public int Number { get; set; }                                 //optional           
        public bool Deleted { get; set; } = false;                           //set if deleted        

        public override string ToString()
        {
            return Info;
        }
        public override bool Equals(object obj)
        {
            var pp = obj as ProjParams;
            if (pp == null) return false;
            if (pp.Number != 0 && pp.Number == this.Number) return true;            //vergleich P4BStructs.ppcs
            return pp.Source == this.Source || pp.Info == this.Info;                //vergleich CTESTOR's mapcalibrationtoolCs
        }
        public override int GetHashCode()
        {
            return 0;                                                               //Equals vergleicht Number, Source oder Info alternativ
        }

        #region IMark stuff - hier kann man das auch mit erweitertem Filtern in mydb.marks
        /// <summary>
        /// IMark Warum??:
        /// im Kern haben die Projparams ein sub-set von MarkItems. Hier ist aber noch vieles unklar: Unterschiedlich vieles. Was wurde notwendig bisher? Warum doch im Ferdigen gelandet?
        /// aber: bisher hat man nirgends zwischen IMark und Markitem gecastet.
        /// aber: man kann eventuell das meiste leer lassen. 
        /// Sinn: Im Catalog Marks=all mit Sqlitewhereabfrage und einer virtuellen Project-Root einbinden zu können. Falsch wäreProject='projektparams' als Abfrage zu nehmen, 
        /// weil damit projektparams besondere sind and sich mit anderen vermischen müssen.
        /// bei 6.xx: var marks = mydb.ProjParams.LoadFiltered<MarkItem>(MarksFilter, Order, MarksLimitMarks);
        /// </summary>
        public IMark Clone { get { return null; } }
        [Ignore]
        public DateTime DatetimeLocal { get { return default(DateTime); } }
        [Ignore]
        public int Layer { get; set; }
        [Ignore]
        public int Rating { get; set; }
        [Ignore]
        public bool Selected { get; set; }
        [Ignore]
        public string Summary { get; set; }
        [Ignore]
        public bool Visible { get { return false;} set {} }
        [Ignore]
        public DateTime Modified { get; set; }
        [Ignore]
        public DateTime Created { get; set; }
        [Ignore]
        public Links Links { get; set; }
        #endregion
    }
    public class ProjParamsEx : IMarkEx
    {
        public ProjParamsEx(ProjParams pp, ViewModel viewmodel)
        {
            this.Viewmodel = viewmodel;
            this.Mark = pp;
			if (Mark?.Id == 0) ID = Db.DbExtensions.NewRandomID;
        }


        public EnumsConsts.eDatatypes Datatype { get { return EnumsConsts.eDatatypes.ProjParams; } }
        /// <summary>
        /// for Interface; simply save the projparam
        /// </summary>
        /// <param name="full_save"></param>
        public void Save(bool full_save)
        {
            Viewmodel.SaveMark(Mark);
        }

        public ProjParams FindEpsg(int epsg)
        {
            var pps = Viewmodel.GetMarks<ProjParams>(0, null, "name='" + epsg + "'").FirstOrDefault();
            if (pps == null)
                return new ProjParams { Info = string.Format("({0} unknown)", epsg) };
            return pps;
        }
        #region implementing IMarkEx
        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
        public bool IsReadOnly { get { if (Viewmodel == null) return false; return this.Viewmodel.IsReadOnly; } }
        public Segments Track { get; set; }
        public LocationArea BoundingBox { get; }
        public VectorMap VectorMap { get; set; }
        public bool Hidden { get; set; }
        public string Name2 { get; set; }
        public bool NeedRecalc { get; set; }
        public Int64 ID { get; set; }

        public LocationVector Vector { get; set; }
        public IMarkEx Clone { get { return null; } }

        public Coordinate Startpoint { get { return default(Coordinate); } }
        public MouseHit MouseHit { get; set; }
        public void SetVectorStart(Coordinate coo) { }   

        #region stuff which is for other things or does not work for this
        public override string ToString() { return this.Mark.Name; }
        public int CompareTo(object obj)
        {
            return this.Mark.Name.CompareTo((obj as IMarkEx)?.Mark?.Name);
        }
        #endregion
        #endregion
    }
}
