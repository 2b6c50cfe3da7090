/*
 * Selects removing an item outright, only flagging it as deleted, or flagging a parent (route,
 * track) together with its points; the implicit values are 0, 1 and 2.
 */
namespace LanraVia.Db
{
    public enum DeleteMode
    {
        Delete,
        MarkAsDeleted,
        SoftparentChildren
    }
}
