/*
 * Contract for drop handling: callers first ask DropAllowSelection or DropAllowFiles which action
 * applies, then pass that action to DropSelection or hand the files to DropFiles.
 */
using System.Threading.Tasks;
using LanraVia.Db;

namespace LanraVia.DragDrop
{
    /// <summary>
    /// The work for drag and drop operations is separated from UI item classes and pretended to all services
    /// </summary>
    public interface IDragDrop
    {
        /// <summary>
        /// Check if the drop is allowed. If Import is the last action then dropaction is retuned too.
        /// </summary>
        /// <returns>DropAction.None if not allowed, finally the dragaction must be specified</returns>
        DropAction DropAllowSelection(Selection sourceselection, IMarkEx destination, DropAction requestedaction);
        /// <summary>
        /// Files get no requested action, so the implementation picks one from the files and the
        /// destination.
        /// </summary>
        DropAction DropAllowFiles(string[] files, IMarkEx destination);

        // Dop selection
        Task DropSelection(Selection selection, IMarkEx destination, DropAction dropaction, int insertindex);

        // Drop files
        Task DropFiles(string[] files, IMarkEx destination);

        bool AllowInsert { get; }
    }

}
