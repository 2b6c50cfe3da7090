/*
 * Collects diagnostic events by source and EventType; the type argument can combine flags to query
 * several kinds at once.
 */
namespace LanraVia.Diagnose
{
    public interface IDiagnose
    {
        string GetAllMessages(EventType whichtype, string source);
        bool HasEvents(EventType whichtype, string source);
        void AddEvent(string source, EventType whichtype, string message, bool showmessagebox);
    }


}
