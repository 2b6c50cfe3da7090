/*
 * Contract for an outside source or target of marks: its Capabilities flags advertise which
 * uploads, downloads and deletes it supports, and its async methods move marks or files across.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanraVia.Files;

namespace LanraVia.Db
{
    public interface IExternalDataProvider
    {
        Capabilities Capabilities { get; }
        Task Send(List<IMarkEx> marks);

        Task Remove(IMarkEx markex);

        Task<List<IMarkEx>> Receive();

        Task<bool> Download(FileProperties file, string localpath);

        string Name { get; set; }
        string Info { get; }

        string StatusText { get; }

        object SendParameterControl { get; }
    }
}
