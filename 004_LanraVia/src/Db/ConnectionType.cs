/*
 * Groups connection kinds into decades: the cloud providers are 11 and 12 and FtpServer is 21, so
 * value / 10 gives the family.
 */
namespace LanraVia.Db
{
    public enum ConnectionType
    {
        Folder = 0,
        Cloud = 1 * 10,
        DropBox = Cloud+1,
        OneDrive = Cloud+2,
        Ftp = 2 * 10,
        FtpServer = Ftp+1,
        GpsDeviceList = 3 * 10
    }
}
