/*
 * Result object whose setters are internal, so only code in this assembly fills it. Callers read a
 * status text that starts empty rather than null, two flags, an id and optional locations.
 */
namespace LanraVia.Live.Azure
{
    using System.Xml.Serialization;
    using static HelperWeb.HelperWeb;
    using LanraVia.Db;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class AzureResult
    {
        public string Status { get; internal set; }
        public string NewRecordId { get; internal set; }
        public bool Ok { get; internal set; }
        public bool Done { get; internal set; }
        public List<LocationRecordFull>? Locations { get; internal set; }

        public AzureResult()
        {
            this.Status = "";
        }
    }
}
