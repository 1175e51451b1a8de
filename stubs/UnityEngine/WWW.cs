// Stand-in for UnityEngine.WWW: a real HTTP request (GET, or POST of a form or bytes) run in the background.
// When $GAME_WEB_HOST is set (e.g. http://127.0.0.1:7080), a URL whose host is not a loopback host is sent to
// that origin instead, its path and query kept. file:// URLs are read from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly Task m_Task;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url) : this(url, (HttpContent)null) { }

        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.m_Fields)) { }

        public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData)) { }

        WWW(string url, HttpContent content)
        {
            this.url = url;
            m_Task = Task.Run(() => Fetch(Redirect(url), content));
        }

        public string url { get; private set; }
        public bool isDone { get { return m_Task.IsCompleted; } }
        public float progress { get { return isDone ? 1f : 0f; } }

        // Reading the results waits for the request to end.
        public string error { get { m_Task.Wait(); return m_Error; } }
        public byte[] bytes { get { m_Task.Wait(); return m_Bytes; } }
        public string text { get { m_Task.Wait(); return new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF'); } }
        public int size { get { return bytes.Length; } }
        public AssetBundle assetBundle { get { m_Task.Wait(); return m_Error == null ? new AssetBundle { name = url } : null; } }

        public void Dispose() { }

        internal static string Redirect(string url)
        {
            string host = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
            Uri u;
            if (string.IsNullOrEmpty(host) || !Uri.TryCreate(url, UriKind.Absolute, out u) || u.IsFile || u.IsLoopback) return url;
            return host.TrimEnd('/') + u.PathAndQuery;
        }

        async Task Fetch(string target, HttpContent content)
        {
            try
            {
                Uri u = new Uri(target);
                if (u.IsFile)
                {
                    m_Bytes = File.ReadAllBytes(u.LocalPath);
                    return;
                }
                using (HttpResponseMessage r = content == null ? await s_Client.GetAsync(u) : await s_Client.PostAsync(u, content))
                {
                    m_Bytes = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e is HttpRequestException || e is TaskCanceledException ? "Couldn't connect to server: " + e.Message : e.Message;
            }
        }
    }
}
