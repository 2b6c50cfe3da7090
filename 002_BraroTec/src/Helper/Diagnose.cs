/*
 * Implements IDiagnose by showing a message box only when asked; events are not stored, so
 * HasEvents always returns false and GetAllMessages returns a fixed string.
 */
using LanraVia.Diagnose;

namespace BraroTec.Helper
{
    class Diagnose : IDiagnose
    {
        #region IDiagnose Members

        public void AddEvent(string source, EventType whichtype, string message, bool showmessagebox)
        {
            if (showmessagebox)
            {
                // Title joins the source and the type name with a space, for example "Sync "
                // followed by the event type.
                HelperXF.Message(message, source + " " + whichtype.ToString());
            }
        }

        public string GetAllMessages(EventType whichtype, string source)
        {
            return "BraroTec.Helper.Diagnose.GetAllMessages: TODO";
        }

        public bool HasEvents(EventType whichtype, string source)
        {
            return false;
        }

        #endregion
    }
}
