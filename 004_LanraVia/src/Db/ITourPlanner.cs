/*
 * Builds a mark point by point; AddPoint reports progress and takes a callback that receives a
 * Selection after undo.
 */
using System;
using System.Threading.Tasks;

namespace LanraVia.Db
{
    public interface ITourPlanner
    {
        Task AddPoint(IMarkPoint point, Action<Selection> afterundoaction, ReportProgressDelegate progress);

        Task SetActive(bool active);

        IMarkEx MarkEx { get; }
    }
}
