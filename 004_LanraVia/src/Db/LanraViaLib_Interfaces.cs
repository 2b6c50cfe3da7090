/*
 * Tags where a Selection comes from and what kind of change is under way; each value has an
 * explicit number, with 0 as the unspecified default.
 */
using LanraVia;
using LanraVia.Db;

namespace LanraVia.Db
{
    public enum SelectionCreator
    {
        None = 0,
        XplorerTree = 1,
        XplorerList = 2,
        XplorerDetail = 3,
        XplorerDetailTrpList = 4,
        ProjectManager = 5,
        SearchControl = 6,
        RoutingControl = 7,
        MapControl = 8,
    }

    public enum WhatsChanging
    {
        Unspecified = 0,
        SaveNew = 1,
        EditInfo = 2,
        EditGeometry = 3,
        Delete = 4,
        DeleteFromMap = 5,
        MarkDeleted = 6,
        ImportPaste = 7,
        HideMarkInMap = 8,
        Calibration = 9,

        TogglePoiVisible = 10,

        /// <summary>
        /// Mouse-over and auto-zoom come as on and off pairs rather than as one toggle value.
        /// </summary>
        SetMouseOverEffectOn = 11,
        SetMouseOverEffectOff = 12,
        AutoZoomOn = 13,
        AutoZoomOff = 14
    }

}
