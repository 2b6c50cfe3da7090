/*
 * Plain location data holders, visible only inside this assembly. The longer shape adds name,
 * sharing and message text.
 */
namespace LanraVia.Live.Azure
{
    internal class LocationRecordLong
    {
        public string? Location { get; set; }
        public string? Name { get; set; }
        public string? SharedWith { get; set; }
        public string? Message { get; set; }
    }
    internal class LocationRecordShort
    {
        public string? Location { get; set; }
    }
}
