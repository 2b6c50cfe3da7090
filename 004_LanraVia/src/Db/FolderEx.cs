/*
 * Represents a file-system folder within the same mark model as files. Create wraps a path in a
 * one-item Selection, and ParentFolder builds a new wrapper for the directory above. CopyMoveFiles
 * copies or moves the source file of each selected item into this folder through IDbOperations.
 * Save renames the folder on disk to Mark.Name within the same parent directory. The folder always
 * reports itself as not read-only.
 */
using System;
using LanraVia.Localization;
using LanraVia.Maps;
using LanraVia.Geo;
using LanraVia.Cyterix;
using System.Threading.Tasks;
using System.IO;

namespace LanraVia.Db
{
    public class FolderEx : IMarkEx, IComparable
    {
        private readonly IDbOperations _dbOperations;
        public static Selection Create(string path, IDbOperations dboperations)
        {
            return new Selection { new FolderEx(new FolderItem { Source = path},dboperations) };
        }

        public FolderEx(FolderItem folder, IDbOperations dboperations)
        {
            _dbOperations = dboperations;
            Mark = folder;
        }

        /// <summary>
        /// Virtual, so a derived type can report a different datatype.
        /// </summary>
        public virtual EnumsConsts.eDatatypes Datatype => EnumsConsts.eDatatypes.Folder;
        public IMarkEx ParentFolder
        {
            get
            {
                return new FolderEx(new FolderItem { Source = Path.GetDirectoryName(Mark.Source) }, _dbOperations);
            }
        }

        /// <summary>
        /// Each file keeps its name and extension. With duplicate set, the localized duplicate text
        /// is appended after a space, so trip.db becomes "trip &lt;text&gt;.db" in this folder.
        /// </summary>
        public async Task CopyMoveFiles(Selection source_selection, bool movefile, bool duplicate)
        {
            var folderpath = this.Mark.Source;
            foreach (var ex in source_selection)
            {
                var source = ex.Mark.Source;
                var name = Path.GetFileNameWithoutExtension(source);
                var ext = Path.GetExtension(source);
                if (duplicate) name = name + " " + AppResources.TextDuplicate;
                var target = Path.Combine(folderpath, name + ext);
                _dbOperations.CopyDb(source,target, movefile);
            }
        }
        public void Save(bool full_save)
        {
            // The target is the parent directory joined with Mark.Name. If it already equals
            // Source, ignoring case, nothing is moved.
            var target_folder = Path.Combine(Path.GetDirectoryName(Mark.Source), this.Mark.Name);
            if (target_folder.EqualCaseInvariant(this.Mark.Source)) return;
            try
            {
                // Source is updated only after Directory.Move succeeds, and any exception from the
                // move reaches the caller.
                Directory.Move(this.Mark.Source, target_folder);
                this.Mark.Source = target_folder;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool IsReadOnly => false;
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
