/*
 * Uploads this device's position to a cloud table over HTTP and reads the positions others have
 * shared under a key. Every public operation replaces LastResult and reports it through a status
 * callback before and after the request. The outcome is left in LastResult.Ok and Status, not in
 * the returned bool. Uploads go through InsertOrUpdate, which posts a new row when no uid is known
 * and patches the existing row otherwise; reads go through QueryRecords with an OData filter on
 * the sharedwith column. Two timestamps carry state between calls: one throttles automatic uploads
 * and the other remembers the newest record already fetched.
 */
using Newtonsoft.Json;
using LanraVia.Db;
using LanraVia.Geo;
using LanraVia.Live.Azure.Internal;
using LanraVia.Localization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace LanraVia.Live.Azure
{

    public class AzureRestClient : ILiveLocation
    {
        internal const string appUrlQvmDefault  = "https://mobile-app.example/";
        internal const string appKeyQvmDefault = "YOUR_APP_KEY";
        const string tableQvmDefault = "SharedLocations";

        private string appUrl;
        private string appKey;
        private string appTable;

        public AzureRestClient()
        {
            this.appUrl = MyHttpClient.ServiceUri(appUrlQvmDefault);
            this.appKey = appKeyQvmDefault;
            this.appTable = tableQvmDefault;
        }

        /// <summary>
        /// Only the service address and key vary between instances; every instance uses the same
        /// table.
        /// </summary>
        public AzureRestClient(string appurl, string appkey)
        {
            this.appUrl = MyHttpClient.ServiceUri(appurl);
            this.appKey = appkey;
            this.appTable = tableQvmDefault;
        }


        /// <summary>
        /// Set at construction, so a throttled upload is skipped until one interval has passed
        /// since the client was created.
        /// </summary>
        DateTime _lastautoupload = DateTime.Now;
        /// <summary>
        /// Starts two days back, so the first incremental read returns records updated within the
        /// last two days; GetAllShared moves it forward after each successful incremental read.
        /// </summary>
        DateTime _lastselect = DateTime.Now.AddDays(-2);

        /// <summary>
        /// Replaced at the start of each operation and shared by all of them. Callbacks receive
        /// this object, so a caller holding an older instance does not see later results.
        /// </summary>
        public AzureResult LastResult = new AzureResult();
        public string LastError => LastResult.Done && !LastResult.Ok ? LastResult.Status : null;


        /// <summary>
        /// Throttled, position-only upload. With an interval of 0 it uploads on every call;
        /// otherwise only when more than intervall_seconds have passed since the last attempt. With
        /// interval 30 and a last attempt at 12:00:00, a call at 12:00:31 uploads and one at
        /// 12:00:20 does not. A skipped call returns true.
        /// </summary>
        internal async Task<bool> ShareMyLocation(string uid, Coordinate location, int intervall_seconds, string message)
        {
            if (intervall_seconds == 0 || (DateTime.Now - _lastautoupload).TotalSeconds > intervall_seconds)
            {
                _lastautoupload = DateTime.Now;
                LastResult = new AzureResult { Status = "Uploading.." };
                LastResult.Ok = await InsertOrUpdate(uid, location, false, null, null, message);
                LastResult.Done = true;
                if (!LastResult.Ok)
                {
                    // Moves the last attempt back by one interval, so after a failure the next
                    // call retries at once instead of waiting a full interval.
                    _lastautoupload = _lastautoupload.AddSeconds(-intervall_seconds);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unthrottled, position-only upload. It always returns true, and statusaction must not be
        /// null because it is invoked directly.
        /// </summary>
        public async Task<bool> ShareMyLocation(string uid, Coordinate location, Action<AzureResult> statusaction, string message)
        {
            LastResult = new AzureResult { Status = "Uploading.." };
            statusaction.Invoke(LastResult);
            LastResult.Ok = await InsertOrUpdate(uid, location, false, null, null, message);
            LastResult.Done = true;
            statusaction.Invoke(LastResult);
            return true;
        }

        /// <summary>
        /// Sends name, message and the share-key list together with the position. With an empty uid
        /// this creates a new row, whose id is left in LastResult.NewRecordId.
        /// </summary>
        public async Task<bool> ShareMyLocation(string uid, Coordinate location, string myname, string sharedwith, Action<AzureResult> statusaction, string message)
        {
            LastResult = new AzureResult { Status = "Uploading.." };
            statusaction.Invoke(LastResult);
            LastResult.Ok = await InsertOrUpdate(uid, location, true, myname, sharedwith, message);
            LastResult.Done = true;
            statusaction.Invoke(LastResult);
            return true;
        }

        /// <summary>
        /// Returns false only for an improper key; a failed query still returns true, with
        /// LastResult.Ok false. With new_records_only it asks only for rows updated after
        /// _lastselect.
        /// </summary>
        public async Task<bool> GetAllShared(string shared_key, bool new_records_only, Action<AzureResult> statusaction)
        {
            LastResult = new AzureResult { Status = "Reading.." };
            statusaction.Invoke(LastResult);

            if (!HelperAzure.IsProperKey(shared_key))
            {
                LastResult.Status = AppResources.ShareKeyHint;
                statusaction.Invoke(LastResult);
                return false;
            }

            string filter;
            // The key is lowercased to match the lowercased SharedWith list that InsertOrUpdate
            // stores, and substringof finds it anywhere in that comma list.
            if (new_records_only)
                filter = string.Format("$filter=substringof('{0}',sharedwith) and __updatedat gt datetime'{1}Z'", shared_key.ToLower(), _lastselect.ToString("s"));
            else
                filter = string.Format("$filter=substringof('{0}',sharedwith) ", shared_key.ToLower());
            string select = "$select=id,location,name,message,__updatedat";
            LastResult.Ok = await QueryRecords(filter, select);
            // Advances _lastselect to one second past the newest update seen: rows updated at
            // 10:00:05 and 10:02:00 leave it at 10:02:01, so those rows are not returned again.
            if (LastResult.Ok & new_records_only)
                foreach (var loc in LastResult.Locations)
                    if (loc.__updatedAt > _lastselect)
                        _lastselect = loc.__updatedAt.AddSeconds(1.0);

            LastResult.Done = true;
            statusaction.Invoke(LastResult);
            return true;
        }

        /// <summary>
        /// Fetches the one row behind a waypoint again and applies it only if the row changed after
        /// the waypoint's time; statusaction may be null here.
        /// </summary>
        public async Task<bool> UpdateLocation(Waypoint wp, Action<AzureResult> statusaction)
        {
            string Id = HelperAzure.GetId(wp.Source);
            string Key = HelperAzure.GetKey(wp.Source);
            if (string.IsNullOrEmpty(Id) || string.IsNullOrEmpty(Key))
                return false;
            // Quotes are doubled because id and key go inside quoted OData string literals.
            string filter = string.Format("$filter=id eq '{0}' and substringof('{1}',sharedwith) and __updatedat gt datetime'{2}Z'", 
                   Id.Replace("'", "''"), Key.Replace("'", "''"), wp.Datetime.ToString("s"));
            string select = "$select=location,name,message,__updatedat";
            LastResult = new AzureResult { Status = "Updating " + wp.Name + ".." };
            if (statusaction != null)
                statusaction.Invoke(LastResult);
            
            LastResult.Ok = await QueryRecords(filter, select);
            LastResult.Done = true;
            if (LastResult.Ok)
            {
                // Exactly one row means a newer version exists. Zero rows is the usual case when
                // nothing changed, because the waypoint time sits one second past the last update;
                // it is reported as no new data with Ok false.
                if (LastResult.Locations.Count == 1)
                {
                    HelperAzure.UpdateWpFromRecord(wp, LastResult.Locations[0]);
                    LastResult.Status = wp.Name + " was updated " + wp.DatetimeLocal;
                }
                else
                {
                    LastResult.Status = "No new data for " + wp.Name;
                    LastResult.Ok = false;
                }
            }
            if (statusaction != null)
                statusaction.Invoke(LastResult);

            return LastResult.Ok;
        }


#region Request calls
        /// <summary>
        /// Runs a GET against the table with the given filter and select. On success it puts the
        /// deserialized rows into LastResult.Locations and a count into Status. On failure it
        /// returns false: a non-success response puts the response body into Status, and an
        /// exception puts its message there.
        /// </summary>
        async Task<bool> QueryRecords(string filter, string select)
        {
            try
            {
                // Only the filter is escaped; the select part is appended as it is.
                string safe_filter = Uri.EscapeUriString(filter);  //the url include spaces!
                string url = appUrl + "tables/" + appTable + "?" + safe_filter + "&" + select;
                using (var client = new HttpClient())
                {
                    // Each call creates its own client, sends the app key in this header and waits
                    // at most ten seconds.
                    client.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", appKey);
                    client.Timeout = TimeSpan.FromSeconds(10);
                    var response = await client.GetAsync(url);
                    if (response != null)
                    {
                        var receiveStream = await response.Content.ReadAsStreamAsync();
                        if (receiveStream != null)
                            using (var readStream = new StreamReader(receiveStream, Encoding.UTF8))
                            {
                                string content = readStream.ReadToEnd();
                                if (response.IsSuccessStatusCode)
                                {
                                    // The body is read as a JSON array of rows, whose column names
                                    // match the properties regardless of case.
                                    List<LocationRecordFull> readitems = JsonConvert.DeserializeObject<List<LocationRecordFull>>(content,
                                        new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                                    LastResult.Status = readitems.Count + " shared location" + (readitems.Count != 1 ? "s" : "");
                                    LastResult.Locations = readitems;
                                    return true;
                                }
                                else
                                    LastResult.Status = content;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                LastResult.Status = e.Message;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Checks the input, then serializes either the full record or just the location. It POSTs
        /// a new row when uid is empty and PATCHes the existing row otherwise. It returns true
        /// whenever a response was processed, whatever its status, and false only for rejected
        /// input or an exception; the outcome text is in LastResult.Status.
        /// </summary>
        async Task<bool> InsertOrUpdate(string uid, Coordinate location, bool update_full_data, string myname, string sharedwith, string message)
        {
            try
            {
                // An invalid position is rejected before anything is sent.
                if (!location.IsOk)
                {
                    LastResult.Status = AppResources.TextInvalidLocation;
                    return false;
                }

                string json = "";
                if (update_full_data)
                {
                    if (string.IsNullOrWhiteSpace(myname))
                    {
                        LastResult.Status = "Please specify your name.";
                        return false;
                    }
                    if (!HelperAzure.IsProperKeyList(sharedwith))
                    {
                        LastResult.Status = AppResources.ShareKeyHint;
                        return false;
                    }
                    json = Newtonsoft.Json.JsonConvert.SerializeObject(new LocationRecordLong()
                    {
                        Location = HelperAzure.LocationToString(location),
                        Name = myname,
                        Message = message,
                        SharedWith = sharedwith.ToLower()
                    });
                }
                else 
                {
                    // A position-only update needs an existing row to patch, since the short
                    // record carries no name or keys to create one with.
                    if (string.IsNullOrWhiteSpace(uid))
                    {
                        LastResult.Status = "Please configure first on the Live-Share-Page.";
                        return false;
                    }
                    json = Newtonsoft.Json.JsonConvert.SerializeObject(new LocationRecordShort() { Location = HelperAzure.LocationToString(location) });
                }

                string url = appUrl + "tables/" + appTable;
                // Only full-data uploads can reach here without a uid, and they create a row.
                bool isnew = string.IsNullOrEmpty(uid);
                if (!isnew)
                    url += "/" + uid;

                using (var client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", appKey);
                    client.Timeout = TimeSpan.FromSeconds(10);
                    HttpContent httpcont = new StringContent(json, Encoding.UTF8, "application/json");
                    HttpResponseMessage response;
                    if (isnew)
                        response = await client.PostAsync(url, httpcont);
                    else
                    {
                        // HttpClient in .NET Standard 2.0 has no PatchAsync, so the PATCH request
                        // is built from the method name.
                        var httpRequestMessage = new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = httpcont };
                        response = await client.SendAsync(httpRequestMessage);
                    }
                    if (response != null)
                    {
                        var receiveStream = await response.Content.ReadAsStreamAsync();
                        if (receiveStream != null)
                            using (var readStream = new StreamReader(receiveStream, Encoding.UTF8))
                            {
                                string content = readStream.ReadToEnd();
                                if (response.IsSuccessStatusCode)
                                {
                                    if (isnew)
                                    {
                                        var newloc = JsonConvert.DeserializeObject<LocationRecordFull>(content,
                                            new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None });
                                        // The reply to a POST holds the new row with its id;
                                        // passing that id back as uid makes later calls patch the
                                        // same row.
                                        LastResult.NewRecordId = newloc.Id;
                                    }
                                    // On success the status is the local time of the upload.
                                    LastResult.Status = DateTime.Now.ToString();
                                }
                                else if (content.Contains("404"))
                                {
                                    LastResult.NewRecordId = ""; //id was deleted, will create a new entry next call
                                    LastResult.Status = "New id on next call";
                                }
                                else
                                    LastResult.Status = content;
                            }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LastResult.Status = e.Message;
                return false;
            }
        }

#endregion
#region ILiveLocation

        /// <summary>
        /// Turns each status callback into a progress report, marked Done once the result is
        /// finished.
        /// </summary>
        async Task<bool> ILiveLocation.UpdateWaypoint(WaypointEx wpex, ReportProgressDelegate reportprogress)
        {   
            var myaction = new Action<AzureResult>((result) =>
            {
                reportprogress?.Invoke(result.Status, result.Done ? eReportStatus.Done : eReportStatus.Busy, 0);
            });

            return await UpdateLocation(wpex.Mark as Waypoint, myaction);

        }

        /// <summary>
        /// Returns null for an improper key; otherwise it returns the waypoints for all rows shared
        /// with the key, possibly an empty list. This is always a full read, so _lastselect is not
        /// changed.
        /// </summary>
        async Task<List<Waypoint>> ILiveLocation.GetAllShared(string key, ReportProgressDelegate reportprogress)
        {
            if (!HelperAzure.IsProperKey(key))
            {
                reportprogress?.Invoke(AppResources.ShareKeyHint, eReportStatus.Done, 0);
                return null;
            }
            List<Waypoint> sharedwps = new List<Waypoint>();
            var myaction = new Action<AzureResult>((result) =>
            {
                reportprogress?.Invoke(LastResult.Status, eReportStatus.Busy, 0);
                // Waypoints are built only on the final callback of a successful read, with
                // category 0.
                if (result.Ok && result.Done)
                    foreach (var entry in result.Locations)
                    {
                        var wp = HelperAzure.RecordToWp(entry, key, 0);
                        sharedwps.Add(wp);
                    }
            });

            reportprogress?.Invoke("Checking new shares...", eReportStatus.Busy, 0);
            await GetAllShared(key, false, myaction);
            reportprogress?.Invoke(LastResult.Status, eReportStatus.Done, 0);
            return sharedwps;
        }

        /// <summary>
        /// Shows the name followed by the age of the waypoint's last update.
        /// </summary>
        public string GetLabel(Waypoint wp)
        {
            return wp.Name + " " + Units.ToStringAge(wp.Datetime);
        }
        #endregion
    }
}
