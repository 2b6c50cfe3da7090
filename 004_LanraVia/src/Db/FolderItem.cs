/*
 * A FileItem that also holds a Connection, kept out of SQLite.
 */
using SQLite;

namespace LanraVia.Db
{
    public class FolderItem : FileItem
    {
        [Ignore]
        public Connection Connection { get; set; }

        public FolderItem() { }
    }
}
