/*
 * Defines the data exchanged with the cloud tables. AzureResult carries the state of the latest
 * operation back to callers. The record classes are serialized with Newtonsoft.Json as request
 * bodies or filled from query replies. LocationRecordShort and LocationRecordLong are the two
 * upload shapes, position only or with name, message and key list, while LocationRecordFull holds
 * the columns that reads select. The internal namespace adds two log records and a helper that
 * posts them to fixed tables, reporting only success or failure.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Helper;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.IO.Compression;
using System.Xml.Serialization;

namespace LanraVia.Live.Azure
{
    /// <summary>
    /// Ok holds the outcome and Done is set when the request has finished. Status is the text for
    /// the user, NewRecordId the id of a row just created, and Locations the rows from the last
    /// query.
    /// </summary>
    public class AzureResult
    {
        public bool Ok;
        public bool Busy;
        public bool Done;
        public string Status;
        public string NewRecordId;
        public List<LocationRecordFull> Locations;
    }

    /// <summary>
    /// Body of position-only uploads, so only the location field is sent.
    /// </summary>
    public class LocationRecordShort
    {
        public string Location { get; set; }
    }

    public class LocationRecordLong
    {
        public string Location { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Comma-separated share keys, stored in lower case so lowercased key filters match.
        /// </summary>
        public string SharedWith { get; set; }
    }

    public class LocationRecordFull
    {
        public string Id { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Filled from the table's __updatedat column; it drives the incremental filter and the
        /// waypoint times.
        /// </summary>
        public DateTime __updatedAt { get; set; }
    }
}

namespace LanraVia.Live.Azure.Internal {
    class QvInternalRecord
    {
        public string Sender { get; set; }
        public string Ip { get; set; }
        public string Message { get; set; }
        public string Info { get; set; }
        public DateTime Time { get; set; }
    }
    class QvUsageRecord
    {
        public string Serial { get; set; }
        public string Module { get; set; }
        public string Version { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// Each method posts one record to a fixed table using the default app key. Any failure,
    /// whether thrown or a non-success status, returns false and is not reported further.
    /// </summary>
    public class QvInternal
    {
        public static async Task<bool> AddQvInternalRecord(string sender, string ip, string message, string info)
        {
            try
            {
                // The timestamp is taken in UTC at the time of the call.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(
                   new QvInternalRecord() { Sender = sender, Ip = ip, Message = message, Info = info, Time = DateTime.UtcNow });

                string url = $"https://mobile-app.example/tables/QvInternal";
                using (var request = new HttpClient())
                {
                    request.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", AzureRestClient.appKeyQvmDefault);
                    request.Timeout = TimeSpan.FromSeconds(10);
                    HttpContent httpcont = new StringContent(json, Encoding.UTF8, "application/json");
                    var response = await request.PostAsync(url, httpcont);
                    if (response != null && response.IsSuccessStatusCode)
                        return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }

        public static async Task<bool> AddQvUsage(string serial, string module, string version)
        {
            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(
                   new QvUsageRecord() { Serial = serial, Module = module, Version = version, Time = DateTime.UtcNow });

                string url = $"https://mobile-app.example/tables/QvUsage";
                using (var request = new HttpClient())
                {
                    request.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", AzureRestClient.appKeyQvmDefault);
                    request.Timeout = TimeSpan.FromSeconds(10);
                    HttpContent httpcont = new StringContent(json, Encoding.UTF8, "application/json");
                    var response = await request.PostAsync(url, httpcont);
                    if (response != null && response.IsSuccessStatusCode)
                        return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }
    }
}
