// Stand-in for UnityEngine.WWW: file:// reads the file at once, http:// does a real GET in the background.
// A bundle (.unity3d) that is not on disk is art that is not in the tree: it loads, blank, without error.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient s_Http = new HttpClient();

        readonly string m_Url;
        readonly Task m_Task;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            m_Url = url;
            // A local file is in before the next frame, so loads started in one frame finish in the order they were asked
            // for (the tables before the boards' Init that reads them).
            bool http = url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
            if (http)
            {
                m_Task = Task.Run(() => Fetch(true));
            }
            else
            {
                Fetch(false);
                m_Task = Task.CompletedTask;
            }
        }

        public string url
        {
            get { return m_Url; }
        }

        void Fetch(bool http)
        {
            try
            {
                if (http)
                {
                    HttpResponseMessage r = s_Http.GetAsync(m_Url).Result;
                    if (!r.IsSuccessStatusCode)
                    {
                        m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                        return;
                    }
                    m_Bytes = r.Content.ReadAsByteArrayAsync().Result;
                    return;
                }
                string path = m_Url;
                if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    path = path.Substring(7);
                }
                if (File.Exists(path))
                {
                    m_Bytes = File.ReadAllBytes(path);
                }
                else if (path.EndsWith(".unity3d", StringComparison.OrdinalIgnoreCase))
                {
                    m_Bytes = new byte[0];
                }
                else
                {
                    m_Error = "Couldn't open file " + path;
                }
            }
            catch (Exception e)
            {
                m_Error = (e.InnerException ?? e).Message;
            }
        }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public string error
        {
            get { return isDone ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; }
        }

        public string text
        {
            get
            {
                if (!isDone || m_Bytes == null)
                {
                    return string.Empty;
                }
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && isDone && m_Error == null)
                {
                    string path = m_Url.Split('?')[0];
                    m_Bundle = AssetBundle.FromBytes(Path.GetFileNameWithoutExtension(path), m_Bytes);
                }
                return m_Bundle;
            }
        }

        public void Dispose()
        {
        }
    }
}
