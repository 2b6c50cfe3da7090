/*
 * Hands out HttpClient instances built by a replaceable factory, caching one default client and
 * one with a 20-second timeout, and can rewrite URLs onto the ServicesUrl base. InitNative must
 * run before the first GetInstance or GetInstanceShortTimeout call, because cached clients keep
 * the factory they were made with. Each client gets a User-Agent chosen by the PlatformDependant
 * flags.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace LanraVia
{
    public class MyHttpClient
    {
        static HttpClient _client;
        static HttpClient _clientShort;

        /// Generic HttpClientFactory
        public delegate HttpClient CreateHttpClientDelegate(bool autodecompress);

        private static CreateHttpClientDelegate _clientCreateFunc = DefaultCreateHttpClientFunc;

        public static void InitNative(CreateHttpClientDelegate nativecreateclientfunc)
        {
            _clientCreateFunc = nativecreateclientfunc;
        }

        public static void WebException(Exception ex)
        {
        }

        /// <summary>
        /// Base address of a local stand-in for the web services (e.g. "http://127.0.0.1:5080"), set
        /// by the start; null or empty: requests go to the services themselves.
        /// </summary>
        public static string ServicesUrl { get; set; }

        /// <summary>
        /// url with scheme and host replaced by ServicesUrl, the host kept as first path segment:
        /// "https://host/path?q" becomes "ServicesUrl/host/path?q". Unchanged without ServicesUrl.
        /// </summary>
        public static string ServiceUri(string url)
        {
            // A URL that already starts with ServicesUrl, or that lacks "://", is returned as is.
            // With no path, the host gets a trailing '/', and a query directly after the host gets
            // '/' before its '?'.
            if (string.IsNullOrEmpty(ServicesUrl) || url == null || url.StartsWith(ServicesUrl))
                return url;
            int start = url.IndexOf("://");
            if (start < 0)
                return url;
            int end = url.IndexOfAny(new[] { '/', '?' }, start + 3);
            string host = end < 0 ? url.Substring(start + 3) : url.Substring(start + 3, end - start - 3);
            string rest = end < 0 ? "/" : (url[end] == '?' ? "/" : "") + url.Substring(end);
            return ServicesUrl.TrimEnd('/') + "/" + host + rest;
        }

        /// <summary>
        /// Without authorisation the shared client is returned. With it, a new client is created on
        /// each call so the header never reaches shared requests, and that client belongs to the
        /// caller.
        /// </summary>
        public static HttpClient GetInstance(AuthenticationHeaderValue authorisation = null)
        {
            if (_client == null)
            {
                _client = CreateClient();
            }
            if (authorisation != null)
            {
                HttpClient authorised = CreateClient();
                authorised.DefaultRequestHeaders.Authorization = authorisation;
                return authorised;
            }
            return _client;
        }

        /// <summary>
        /// A separate cached client, so the shorter timeout does not affect the default one.
        /// </summary>
        public static HttpClient GetInstanceShortTimeout()
        {
            if (_clientShort == null)
            {
                _clientShort = CreateClient();
                _clientShort.Timeout = TimeSpan.FromSeconds(20);
            }
            return _clientShort;
        }

        private static HttpClient CreateClient()
        {
            // false is always passed for autodecompress; the default factory enables GZip and
            // Deflate decompression regardless of it.
            HttpClient client = _clientCreateFunc(false);
            client.DefaultRequestHeaders.UserAgent.Clear();
            if (PlatformDependant.IsLanraVia)
                
                client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("LANRAVIA", "1.0.0"));
            else if (PlatformDependant.IsQv7)
                client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("QV", "7.3.0"));
            else
                client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue("QVM", "3.0.0"));
            return client;
        }

        private static HttpClient DefaultCreateHttpClientFunc(bool autodecompress)
        {
            return new HttpClient(new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
            });
        }
    }
}
