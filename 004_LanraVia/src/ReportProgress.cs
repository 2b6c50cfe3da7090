/*
 * Defines the callback that long-running work uses to report a message, a status kind and a
 * percent; status defaults to Info and percent to 0.
 */
namespace LanraVia
{
    public delegate bool ReportProgressDelegate(string message, eReportStatus status = eReportStatus.Info, int percent = 0);

    /// <summary>
    /// Explicit numbers keep the values stable wherever they are stored or compared.
    /// </summary>
    public enum eReportStatus
    {
        Info = 0,
        Busy = 1,
        Done = 2,
        DoneClear = 3,
        Progress = 4,
        Error = 5,
        NoInternetForTiles = 6,
        MustRender = 7,
        DebugInfo = 8,
        MessageBox = 9,
        PinchZoom = 10,
        DebugStartTimer = 11,
        DebuStopTimer = 12,
        SqliteException = 13,
        ModalWait = 14,
        ModalDone = 15,
        Cancel = 16,
        AutoClose10 = 17,
        Busy1 = 18,
        Done1 = 19
    }
}
