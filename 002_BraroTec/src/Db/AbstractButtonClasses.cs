/*
 * Declares a callback carrying the new selected state when a selection check changes.
 */
using LanraVia.Db;
using LanraVia.User;

namespace BraroTec.Db
{
    public delegate void SelectCheckChangedDelegate(bool selected);
}
