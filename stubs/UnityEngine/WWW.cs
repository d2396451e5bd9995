// Stand-in for the Unity engine: WWW, a real HTTP GET whose isDone (from the next frame on) waits up to 5 s for the answer.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Reading isDone blocks the calling thread while it waits, which Unity's WWW never does. A
    /// non-success status keeps its body and sets error to the status code and reason.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly Task<(byte[] bytes, string error)> m_task;
        byte[] m_bytes = Array.Empty<byte>();
        string m_error;
        bool m_done;
        readonly int m_frame = Time.frameCount;

        public WWW(string url)
        {
            m_task = Get(url);
        }

        static async Task<(byte[], string)> Get(string url)
        {
            try
            {
                using (HttpResponseMessage r = await s_client.GetAsync(url).ConfigureAwait(false))
                {
                    byte[] body = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    return r.IsSuccessStatusCode ? (body, null) : (body, (int)r.StatusCode + " " + r.ReasonPhrase);
                }
            }
            catch (Exception e) { return (Array.Empty<byte>(), e is TaskCanceledException ? "Request timeout" : e.Message); }
        }

        public bool isDone
        {
            get
            {
                if (m_done) return true;
                if (Time.frameCount <= m_frame) return false;   // an answer never comes within the frame of the request
                if (!m_task.Wait(TimeSpan.FromSeconds(5))) { m_error = "Request timeout"; m_done = true; return true; }
                (m_bytes, m_error) = m_task.Result;
                m_done = true;
                return true;
            }
        }

        public override bool keepWaiting => !isDone;
        public string error => isDone ? m_error : null;
        public byte[] bytes => isDone ? m_bytes : Array.Empty<byte>();
        public string text => Encoding.UTF8.GetString(bytes);
        public void Dispose() { }
    }
}
