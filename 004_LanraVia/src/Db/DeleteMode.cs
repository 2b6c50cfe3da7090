/*
 * Selects removing an item outright or only flagging it as deleted; the implicit values are 0 and
 * 1.
 */
namespace LanraVia.Db
{
    public enum DeleteMode
    {
        Delete,
        MarkAsDeleted
    }
}
