/*
 * An IMarkEx whose points can be appended or cleared, with an attached tour planner.
 */
namespace LanraVia.Db
{
    public interface IMarkWithPointsEx : IMarkEx
    {
        void AddPoint(IMarkPoint point);
        void ClearPoints();

        ITourPlanner TourPlanner { get; set; }
    }
}
