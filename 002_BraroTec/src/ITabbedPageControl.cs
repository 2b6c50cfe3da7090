/*
 * Declares commands for tabbed pages and the contract each tab implements: a bound extended mark,
 * view setup, display, help, async save and commands.
 */
using LanraVia.Db;
using System.Threading.Tasks;

namespace BraroTec
{
    public enum eTabbedPageCommand
    {
        UpdateSummary,
        Showinmap,
        Delete,
        Init,
        UnInit,
    }


    internal interface ITabbedPageControl
    {
        IMarkEx Markex { get; set; }

        void InitView();
        void Show();
        void Help();
        Task<bool> Save();
        Task<bool> DoCommand(eTabbedPageCommand cmd);
    }
}
