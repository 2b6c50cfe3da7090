using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace LanraVia.Db
{
    /// <summary>
    /// UID needed for all cross-db communications
    /// </summary>
    public class UID
    {
        const char SEPARATOR = '|';
        /// <summary>
        /// Path is always the realpath
        /// </summary>
        public string Path = string.Empty;
        public int IdParent;
        public int IdCat;
        public int Id;
        public Int64 IdTmp;

        public EnumsConsts.eDatatypes Datatype;

        public static UID Empty { get { return new UID(); } }
        public bool IsValid { get { return !string.IsNullOrEmpty(Path); } }

        /// <summary>
        // Determines whether an object is a child of the current object.
        /// </summary>
        public bool IsChildOf(UID otheruid)
        {
            // this: Path           W:\Kundendaten\poi.qvmdb
            // other:                   D:\Datengrab\POIs\migrate\1\header_row1_4_hexacode_ubase85code.qvmpoi
                        
            // check the paths first
            if(otheruid.Path != null)
            {
                if (!this.Path.ContainsCaseInvariant(otheruid.Path))
                    return false;
            }

            if (otheruid.IdCat != 0)
            {
                if (!string.Equals(otheruid.Path, this.Path, StringComparison.CurrentCultureIgnoreCase))
                    return false;
            }

            // then the id's
            if ((otheruid.IdCat != 0) && (this.IdCat != 0))
            {
                if (otheruid.IdCat != this.IdCat)
                    return false;
            }
            if (this.IdParent != 0)
            {
                if (otheruid.Id != this.IdParent)
                    return false;
            }

            return true;
        }

        public bool IsEqual(UID otheruid)
        {
            if ((this.IdTmp != 0) && (otheruid != null) && (otheruid.IdTmp == this.IdTmp))
                return true;

            return
                (otheruid != null) &&
                (string.Equals(otheruid.Path, this.Path, StringComparison.CurrentCultureIgnoreCase)) &&
                (otheruid.IdParent == this.IdParent) &&
                (otheruid.IdCat == this.IdCat) &&
                (otheruid.Id == this.Id) &&
                (otheruid.Datatype == this.Datatype);
        }

        public override string ToString()
        {
            var txt =
                this.Path + SEPARATOR +
                ((int)this.Datatype).ToString() + SEPARATOR +
                this.IdCat.ToString() + SEPARATOR +
                this.Id.ToString() + SEPARATOR +
                this.IdParent.ToString();

            return txt;
        }
        /// <summary>
        /// relative path is only used in db-tables and needs conversion ! use this only when saving uids !
        /// </summary>
        public string ToStringRelativePath(IDbOperations dboperations)
        {
            var realpath = this.Path;
            this.Path = dboperations.ToQvmPath(this.Path);
            var txt = this.ToString(); // use normal ToString()
            this.Path = realpath;
            return txt;
        }

        public static UID Create(IMarkEx markex)
        {
            IMark mark= markex.Mark;
            ViewModel vm = markex.Viewmodel;

            UID uid = new UID();

            uid.IdTmp = markex.ID;

            uid.Datatype = mark.Datatype();

            if(uid.Datatype == EnumsConsts.eDatatypes.Connection)
            {
                uid.Path = $"external:{mark.Name}";
            }
            else if (uid.Datatype == EnumsConsts.eDatatypes.Folder)
            {
                uid.Path = mark.Source;
            }
            else if (uid.Datatype == EnumsConsts.eDatatypes.Database)
            {
                if (markex.ExternalDataProvider() != null)
                {
                    uid.Path = System.IO.Path.Combine("external:", mark.Source, mark.Name);
                }
                else
                {
                    uid.Path = mark.Source;
                } 
            }
            else if(uid.Datatype == EnumsConsts.eDatatypes.Categorie)
            {
                uid.Path = vm?.Path;
                uid.IdCat = mark.Id;
                uid.Id = mark.Id;
            }
            else if(uid.Datatype == EnumsConsts.eDatatypes.GpsDevice)
            {
                uid.Path = $"gpsdevices:" + mark.Name;
            }
            else if (uid.Datatype == EnumsConsts.eDatatypes.Trackpoint)
            {
                uid.Path = vm?.Path;
                uid.Id = mark.Id;
                uid.IdParent = (mark as IMarkPoint).IdParent;
                var parenttrack = vm?.GetTrack(uid.IdParent);
                if(parenttrack != null)
                {
                    uid.IdCat = parenttrack.IdCat;
                }
            }
            else if (uid.Datatype == EnumsConsts.eDatatypes.RouteWP)
            {
                uid.Path = vm?.Path;
                uid.Id = mark.Id;
                uid.IdParent = (mark as IMarkPoint).IdParent;
                var parentroute = vm?.GetRoute(uid.IdParent);
                if (parentroute != null)
                {
                    uid.IdCat = parentroute.IdCat;
                }
            }
            else
            {
                if (vm == null)
                    uid.Path = markex.Mark.Source;
                else
                    uid.Path = vm.Path;

                uid.IdCat = mark.IdCat;
                uid.Id = mark.Id;
            }
            return uid;
        }


        public UID Parent
        {
            get
            {
                // getting parents uid needed for undo-child functions
                switch (this.Datatype)
                {
                    // child of parent is ckecked with uid.IdParent
                    case EnumsConsts.eDatatypes.Trackpoint: return new UID() { Path = this.Path, Datatype = EnumsConsts.eDatatypes.Track, IdCat = this.IdCat, Id = this.IdParent };
                    case EnumsConsts.eDatatypes.RouteWP: return new UID() { Path = this.Path, Datatype = EnumsConsts.eDatatypes.Route, IdCat = this.IdCat, Id = this.IdParent };

                    case EnumsConsts.eDatatypes.Database:
                    case EnumsConsts.eDatatypes.Folder:
                        var parent = System.IO.Path.GetDirectoryName(this.Path);
                        return new UID() { Path = parent, Datatype = parent.StartsWith("external:") ? EnumsConsts.eDatatypes.Folder : EnumsConsts.eDatatypes.Database };
                    case EnumsConsts.eDatatypes.Connection: return Empty;
                    case EnumsConsts.eDatatypes.GpsDevice: return new UID() { Path = $"gpsdevices:", Datatype = EnumsConsts.eDatatypes.Folder };

                    // child of category is ckecked with uid.IdCat
                    case EnumsConsts.eDatatypes.Waypoint: 
                    case EnumsConsts.eDatatypes.Route:
                    case EnumsConsts.eDatatypes.Track:
                    case EnumsConsts.eDatatypes.Map: 
                    case EnumsConsts.eDatatypes.Project:
                        return new UID() { Path = this.Path, Id = this.IdCat, IdCat = this.IdCat, Datatype = EnumsConsts.eDatatypes.Categorie };
                    case EnumsConsts.eDatatypes.Categorie: return new UID() { Path = this.Path, Datatype = EnumsConsts.eDatatypes.Database };

                    default: return Empty;
                }


            }
        }

        /// <summary>
        /// from string-uid convert the path-entry and fill a UID-object, path is string-uids path and realpath
        /// </summary>
        public static UID Create(string uidstring, IDbOperations dboperations)
        {
            if (string.IsNullOrEmpty(uidstring))
                return null;

            var uid = new UID();
            try
            {
                var items = uidstring.Split(SEPARATOR);
                uid.Path = dboperations.ToRealPath(items[0]);                
                uid.Datatype = (EnumsConsts.eDatatypes)int.Parse(items[1]);
                int.TryParse(items[2], out uid.IdCat);
                int.TryParse(items[3], out uid.Id);
                int.TryParse(items[4], out uid.IdParent);
            }
            catch (Exception)
            {
            }
            return uid;

        }
    }

    /// <summary>
    /// Undo-Edit is the simple way to undo an edit operation. Keeping the last mark object untouched, and
    /// do the changes on a clone (or not). Undo replaces the altered mark with the untouched last mark.
    /// this makes sure that the last properties are always kept, instead of undo each single change. 
    /// 
    /// With SaveState a clone of the current state is stored as newest entry; 
    /// the number of kept states is limited.
    /// </summary>
    public class UndoEdit
    {
        //used to restore marks edited, for RouteEx an easy but complete copy
        //Last changes saved here
        private List<IMarkEx> _lastStates;
        private IMarkEx _markex;
        private const int _maxSteps = 5; //UpperLimit of undo steps

        internal UndoEdit(IMarkEx markex)
        {
            _lastStates = new List<IMarkEx>();
            _markex = markex;
        }

        internal bool CanUndo
        {
            get { return _lastStates.Count > 0; }
        }

        /// <summary>
        /// save last values in a new clone
        /// </summary>
        internal void SaveState(IMarkEx markex)
        {
            _lastStates.Insert(0, markex.Clone);
            // Zuvieles aufheben verbieten
            if (_lastStates.Count > _maxSteps)
                _lastStates.RemoveAt(_maxSteps);
        }


        /// <summary>
        /// define a undo function for every database, this is the generic one for RouteEx 
        /// (created cause the original backupobject vanished after push or pop for route editing)
        /// </summary>
        internal bool UndoLast()  
        {
            var flags = false;
            if (CanUndo)  // do not undo empties
            {
                if (_markex.Datatype == EnumsConsts.eDatatypes.Route)  // simple recovery for various objects
                {
                    //alte Version als akt Version einsetzen und lösch diese Version.
                    (_markex as RouteEx).RWPs = (_lastStates[0] as RouteEx).RWPs;
                    _lastStates.RemoveAt(0);
                    flags = true;
                }
                else
                {
                    flags = false;
                }
            }
            return flags;
        }
    }
}
