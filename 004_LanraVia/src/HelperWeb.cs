/*
 * Fetches web resources over HTTP through the shared client that MyHttpClient hands out. GET and
 * POST requests both pass through Send, which reads the whole body into bytes, decodes it as text
 * unless an image is wanted, and records the status; Send catches exceptions and turns them into a
 * failed result, so callers check IsOk rather than catching. DownloadFile instead streams the body
 * into a caller's stream with progress reports, and DownloadFileSize asks only for headers.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LanraVia
{
    /// <summary>
    /// HTTP downloads through MyHttpClient. A failed request gives IsOk false and ErrorMessage,
    /// and keeps the body the server sent (error texts of routing servers).
    /// </summary>
    public static class HelperWeb
    {
        public enum eWhat { text, xml, image }

        public class DownloadResult
        {
            public bool IsOk { get; set; }
            public string ErrorMessage { get; set; }
            public byte[] ResultAsBytes { get; set; }
            public string ResultAsString { get; set; }
            public XElement ResultAsXml { get; set; }
        }

        /// <summary>
        /// GET url; userPassword "user:password" is sent as basic authentication.
        /// eWhat.xml parses the answer into ResultAsXml.
        /// </summary>
        public static async Task<DownloadResult> DownloadAsyncResult(string url, eWhat what, string userPassword = null)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, MyHttpClient.ServiceUri(url));
            // The "user:password" text is encoded as UTF-8 and then Base64, as the Basic scheme
            // expects.
            if (userPassword != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userPassword)));
            return await Send(request, what);
        }

        /// <summary>
        /// GET url and hand the result to action (also when it failed)
        /// </summary>
        public static async Task<bool> DownloadAsync(string url, eWhat what, Action<DownloadResult> action)
        {
            // The default null userPassword means no authentication header is sent here.
            var result = await DownloadAsyncResult(url, what);
            action(result);
            return result.IsOk;
        }

        /// <summary>
        /// POST content as mediaType; action gets the answer when the request succeeded
        /// </summary>
        public static async Task<bool> DownloadAsyncJsonPost(string url, Action<DownloadResult> action, string content, string mediaType)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, MyHttpClient.ServiceUri(url))
            {
                Content = new StringContent(content, Encoding.UTF8, mediaType)
            };
            var result = await Send(request, eWhat.text);
            // Unlike DownloadAsync, a failed POST never reaches action, so the server's error body
            // is seen only through the returned false.
            if (result.IsOk)
                action(result);
            return result.IsOk;
        }

        /// <summary>
        /// copies url into destination, reporting percent done; false when progress asks to stop.
        /// Throws when the server refuses.
        /// </summary>
        public static async Task<bool> DownloadFile(string url, Stream destination, ReportProgressDelegate progress)
        {
            // ResponseHeadersRead returns once the headers arrive, so the body is copied in chunks
            // rather than buffered whole in memory.
            using (var response = await MyHttpClient.GetInstance().GetAsync(MyHttpClient.ServiceUri(url), HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();
                // A missing Content-Length gives 0, which turns off percentages below.
                long total = response.Content.Headers.ContentLength ?? 0;
                using (var source = await response.Content.ReadAsStreamAsync())
                {
                    var buffer = new byte[81920];
                    long done = 0;
                    int lastpercent = -1;
                    int read;
                    while ((read = await source.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await destination.WriteAsync(buffer, 0, read);
                        done += read;
                        // Computed in long, so done * 100 does not overflow for large files; 40960
                        // of 81920 bytes gives 50.
                        int percent = total > 0 ? (int)(done * 100 / total) : 0;
                        // With a known size, progress is reported only when the percent changes;
                        // with an unknown size it is reported on every chunk with 0.
                        if (percent != lastpercent || total == 0)
                        {
                            lastpercent = percent;
                            // Stopping leaves whatever was already written in destination; the
                            // caller owns that stream and any cleanup.
                            if (progress != null && !progress("Downloading", eReportStatus.Progress, percent))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// size in bytes the server announces for url, 0 when unknown
        /// </summary>
        public static async Task<long> DownloadFileSize(string url)
        {
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Head, MyHttpClient.ServiceUri(url)))
                using (var response = await MyHttpClient.GetInstance().SendAsync(request))
                {
                    // A HEAD answer is used only when it succeeds and carries a length.
                    if (response.IsSuccessStatusCode && response.Content.Headers.ContentLength.HasValue)
                        return response.Content.Headers.ContentLength.Value;
                }
                // Falls back to a headers-only GET for servers that refuse HEAD or omit the length
                // there; the body is not read.
                using (var response = await MyHttpClient.GetInstance().GetAsync(MyHttpClient.ServiceUri(url), HttpCompletionOption.ResponseHeadersRead))
                {
                    if (response.IsSuccessStatusCode)
                        return response.Content.Headers.ContentLength ?? 0;
                }
            }
            catch (Exception ex)
            {
                // Any network error is passed to MyHttpClient.WebException and the size is
                // reported as 0.
                MyHttpClient.WebException(ex);
            }
            return 0;
        }

        private static async Task<DownloadResult> Send(HttpRequestMessage request, eWhat what)
        {
            var result = new DownloadResult();
            try
            {
                // Disposing the request here means a request handed to Send cannot be sent again.
                using (request)
                using (var response = await MyHttpClient.GetInstance().SendAsync(request))
                {
                    // The body is read before the status is checked, so a failed request still
                    // keeps what the server sent.
                    result.ResultAsBytes = await response.Content.ReadAsByteArrayAsync();
                    if (what != eWhat.image)
                        result.ResultAsString = Decode(result.ResultAsBytes, response.Content.Headers.ContentType?.CharSet);
                    result.IsOk = response.IsSuccessStatusCode;
                    if (!result.IsOk)
                        result.ErrorMessage = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                // XML is parsed only on success; malformed XML throws into the catch below, which
                // sets IsOk false but leaves the bytes and text in place.
                if (result.IsOk && what == eWhat.xml)
                    result.ResultAsXml = XElement.Parse(result.ResultAsString);
            }
            catch (Exception ex)
            {
                MyHttpClient.WebException(ex);
                result.IsOk = false;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// text in the charset the server names (UTF-8 if none), a byte order mark wins
        /// </summary>
        private static string Decode(byte[] bytes, string charset)
        {
            Encoding encoding = Encoding.UTF8;
            try
            {
                if (!string.IsNullOrEmpty(charset))
                    encoding = Encoding.GetEncoding(charset.Trim('"'));
            }
            catch (ArgumentException) { }
            // With BOM detection on, a byte order mark at the start overrides the chosen encoding.
            using (var reader = new StreamReader(new MemoryStream(bytes), encoding, true))
                return reader.ReadToEnd();
        }
    }
}
