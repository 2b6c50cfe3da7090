/*
 * Lists GPS devices as folder items; GpsDevice takes the provider's name and returns the provider
 * through Gps.
 */
using LanraVia.Files;
using LanraVia.Gps;

namespace LanraVia.Db
{
    public class GpsDeviceListItem : FolderItem
    {
        public GpsDeviceListItem() {}
    }
    public class GpsDevice : FolderItem
    {
        public GpsDevice(IGpsDataProvider gps)
        {
            // Properties must be set because Modified reads it.
            Properties = new FileProperties(false);
            ExternalDataProvider = gps;
            Name = gps.Name;
        }
        public IGpsDataProvider Gps { get => this.ExternalDataProvider as IGpsDataProvider; }
    }
}
