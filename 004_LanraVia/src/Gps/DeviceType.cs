/*
 * Ways a GPS device is attached or read, with implicit values 0 to 5.
 */
namespace LanraVia.Gps
{
    public enum DeviceType
    {
        DriveLetter,
        WPD,
        Serial,
        USB,
        Sensor,
        WindowsLocation
    }
}
