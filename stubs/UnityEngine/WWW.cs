// Stand-in for the Unity engine: WWW, reading file:// addresses and http on 127.0.0.1 / localhost only
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient _http = new HttpClient();

        // how long one look at isDone waits for an answer still on its way: the frame loop runs faster than
        // real time, so without it a 127.0.0.1 answer could miss a timeout counted in frames
        private const int PollWaitMilliseconds = 10;

        private readonly string _url;
        private readonly System.Threading.ManualResetEventSlim _done = new System.Threading.ManualResetEventSlim(false);
        private volatile bool _isDone;
        private byte[] _bytes = new byte[0];
        private string _error;
        private string _text;

        public WWW(string url) : this(url, (byte[])null)
        {
        }

        public WWW(string url, byte[] postData)
        {
            _url = url ?? "";
            threadPriority = ThreadPriority.Normal;
            responseHeaders = new Dictionary<string, string>();
            Start(postData);
        }

        private void Start(byte[] postData)
        {
            string url = _url.Trim();
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || (url.Length > 0 && Path.IsPathRooted(url) && !url.Contains("://")))
            {
                string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
                // a query or fragment (e.g. "?t=123" against caches) is not part of the file name
                int cut = path.IndexOfAny(new[] { '?', '#' });
                if (cut >= 0) path = path.Substring(0, cut);
                path = Uri.UnescapeDataString(path);
                if (path.StartsWith("//")) path = path.Substring(1);
                ReadFile(path);
                return;
            }
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                Finish(null, "Malformed URL: " + url);
                return;
            }
            if (!(uri.Host == "127.0.0.1" || uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase)))
            {
                // only this machine is reachable
                Finish(null, "Cannot resolve destination host: " + uri.Host);
                return;
            }
            Task.Run(() => Fetch(uri, postData));
        }

        private void ReadFile(string path)
        {
            try
            {
                Finish(File.ReadAllBytes(path), null);
            }
            catch (Exception)
            {
                Finish(null, "Couldn't open file " + path);
            }
        }

        private async Task Fetch(Uri uri, byte[] postData)
        {
            try
            {
                HttpResponseMessage response = postData == null
                    ? await _http.GetAsync(uri).ConfigureAwait(false)
                    : await _http.PostAsync(uri, new ByteArrayContent(postData)).ConfigureAwait(false);
                byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                lock (responseHeaders)
                {
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                    {
                        responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                    }
                }
                if (!response.IsSuccessStatusCode)
                {
                    Finish(body, (int)response.StatusCode + " " + response.ReasonPhrase);
                }
                else
                {
                    Finish(body, null);
                }
            }
            catch (Exception e)
            {
                Finish(null, e.Message);
            }
        }

        private void Finish(byte[] bytes, string error)
        {
            _bytes = bytes ?? new byte[0];
            _error = error;
            _isDone = true;
            _done.Set();
        }

        public string url { get { return _url; } }

        public bool isDone
        {
            get
            {
                if (!_isDone) _done.Wait(PollWaitMilliseconds);
                return _isDone;
            }
        }

        public string error { get { return _isDone ? _error : null; } }

        public byte[] bytes { get { return _isDone ? _bytes : new byte[0]; } }

        public string text
        {
            get
            {
                if (!_isDone) return "";
                if (_text == null) _text = TextAsset.Decode(_bytes);
                return _text;
            }
        }

        public Dictionary<string, string> responseHeaders { get; private set; }

        // no asset bundles on the desktop player
        public AssetBundle assetBundle { get { return null; } }

        public ThreadPriority threadPriority { get; set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// The version is ignored and nothing is cached, so each call starts a fresh load of the
        /// url. Unity keeps downloaded asset bundles in a versioned cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                {
                    sb.Append(c);
                }
                else if (c == ' ')
                {
                    sb.Append('+');
                }
                else
                {
                    sb.Append('%').Append(((int)b).ToString("x2"));
                }
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '+')
                {
                    bytes.Add((byte)' ');
                }
                else if (c == '%' && i + 2 < s.Length)
                {
                    bytes.Add(System.Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(e.GetBytes(c.ToString()));
                }
            }
            return e.GetString(bytes.ToArray());
        }
    }
}
