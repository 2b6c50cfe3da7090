/*
 * Represents a database file, or a cloud file when the FileItem has an external data provider.
 * Create opens the database through IDbOperations and wraps the result in a one-item Selection.
 * Renaming works through Save: the file is moved to a name built from Mark.Name plus the old
 * extension, in the same folder, and Source is updated only when that move reports success.
 * Read-only state is kept in the FileItem properties, and SetReadonly also pushes it to the store.
 */
using System;
using System.IO;
using LanraVia.Geo;
using LanraVia.Maps;
using LanraVia.Cyterix;

namespace LanraVia.Db
{
    public class FileEx : IMarkEx, IComparable
    {
        /// <summary>
        /// Provides file copy, move and read-only operations, and is passed on to the FolderEx
        /// built by ParentFolder.
        /// </summary>
        private readonly IDbOperations _dbOperations; 
        public static Selection Create(string file, IDbOperations dboperations)
        {
            // The view model returned by OpenDatabase becomes the Viewmodel of the new wrapper.
            var fileex = new FileEx(new FileItem { Source = file }, dboperations.OpenDatabase(file, false, EnumsConsts.eDatatypes.None, true), dboperations);
            return new Selection { fileex };
        }

        public FileEx(FileItem file, ViewModel viewmodel, IDbOperations dboperations)
        {
            Mark = file;
            Viewmodel = viewmodel;
            _dbOperations = dboperations;
        }

        public EnumsConsts.eDatatypes Datatype
        {
            get
            {
                var fileitem = Mark as FileItem;
                if (fileitem.ExternalDataProvider != null) return EnumsConsts.eDatatypes.CloudFile;
                return EnumsConsts.eDatatypes.Database;
            }
        }

        /// <summary>
        /// Builds a new FolderEx for the directory that holds the file each time it is read.
        /// </summary>
        public IMarkEx ParentFolder => new FolderEx(new FolderItem { Source = Path.GetDirectoryName(Mark.Source) }, _dbOperations); 

        public void CopyMoveFile(string newpathname, bool movefile)
        {
            _dbOperations.CopyDb(Mark.Source, newpathname, movefile);
        }
        /// <summary>
        /// Example: Source C:\maps\old.db with Name "trip" gives the target C:\maps\trip.db. The
        /// move runs only when the target differs, compared ordinally and case-sensitively, and
        /// Source stays unchanged if CopyDb returns false.
        /// </summary>
        public void Save(bool full_save)
        {
            var folderpath = Path.GetDirectoryName(Mark.Source);
            var ext = Path.GetExtension(Mark.Source);
            var target = Path.Combine(folderpath, Mark.Name+ext);
            if (Mark.Source!= target && _dbOperations.CopyDb(Mark.Source, target, true)) Mark.Source = target;          
        }
        public void SetReadonly(bool read_only)
        {
            (Mark as FileItem).Properties.ReadOnly = read_only;
            _dbOperations.SetReadonly(Mark.Source, read_only);
        }
        /// <summary>
        /// A file with no Properties counts as read-only.
        /// </summary>
        public bool IsReadOnly => (Mark as FileItem).Properties == null || (Mark as FileItem).Properties.ReadOnly;
        public IMark Mark { get; set; }
        public ViewModel Viewmodel { get; set; }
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
        public MouseHit MouseHit { get => throw new System.NotImplementedException(); set => throw new System.NotImplementedException(); }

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
