// Part of the stand-in game servers: a small HTTP/1.1 responder (GET/HEAD, one request a connection) serving the files
// of www/ (a `Range: bytes=N-` request gets the rest from N, as the level-pack download asks, in pieces as over a slow
// line so that the client's progress shows) and, at any path under /table/ ending in table.unity3d, the table bundle:
// a zip with one entry per table file.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class HttpPart : TcpPart
    {
        const int BundleLimit = 512 * 1024;

        readonly string m_Www;
        readonly string m_Tables;

        public HttpPart(StandInServer server, int port, string www, string tables) : base(server, "http", port)
        {
            m_Www = Path.GetFullPath(www);
            m_Tables = Path.GetFullPath(tables);
        }

        protected override bool LogsOpenClose
        {
            get { return false; }
        }

        protected override void Serve(Connection c)
        {
            string head = ReadHead(c);
            if (head == null)
            {
                return;
            }
            string[] request = head.Substring(0, Math.Max(0, head.IndexOf("\r\n", StringComparison.Ordinal))).Split(' ');
            if (request.Length < 2)
            {
                Respond(c, "?", "?", 400, "text/plain", Encoding.UTF8.GetBytes("bad request\n"), null);
                return;
            }
            string method = request[0];
            string target = request[1];
            string path = target;
            int q = path.IndexOfAny(new char[] { '?', '#' });
            if (q >= 0)
            {
                path = path.Substring(0, q);
            }
            path = Uri.UnescapeDataString(path);
            if (method != "GET" && method != "HEAD")
            {
                Respond(c, method, target, 405, "text/plain", Encoding.UTF8.GetBytes("only GET and HEAD\n"), null);
                return;
            }
            if (path.StartsWith("/table/", StringComparison.Ordinal) && path.EndsWith("table.unity3d", StringComparison.Ordinal))
            {
                if (!Directory.Exists(m_Tables))
                {
                    Respond(c, method, target, 404, "text/plain", Encoding.UTF8.GetBytes("no table folder\n"), "table folder not found: " + m_Tables);
                    return;
                }
                int entries;
                byte[] zip = TableBundle(out entries);
                string note = entries + " tables from " + m_Tables;
                if (zip.Length > BundleLimit)
                {
                    note += "; WARNING: over the client's 512 KiB";
                }
                Respond(c, method, target, 200, "application/octet-stream", zip, note);
                return;
            }
            string file = FilePath(path);
            if (file == null || !File.Exists(file))
            {
                Respond(c, method, target, 404, "text/plain", Encoding.UTF8.GetBytes("not found\n"), null);
                return;
            }
            string type = file.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? "text/plain; charset=utf-8" : "application/octet-stream";
            byte[] body = File.ReadAllBytes(file);
            long from = RangeStart(head);
            if (from >= 0 && from < body.Length)
            {
                byte[] rest = new byte[body.Length - from];
                Array.Copy(body, from, rest, 0, rest.Length);
                Respond(c, method, target, 206, type, rest, "bytes " + from + "-", "Content-Range: bytes " + from + "-" + (body.Length - 1) + "/" + body.Length + "\r\n");
                return;
            }
            Respond(c, method, target, 200, type, body, null);
        }

        // N of a `Range: bytes=N-` header, or -1 when there is none (other range forms get the whole file).
        static long RangeStart(string head)
        {
            foreach (string line in head.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                if (line.StartsWith("Range:", StringComparison.OrdinalIgnoreCase))
                {
                    string v = line.Substring(6).Trim();
                    long n;
                    if (v.StartsWith("bytes=", StringComparison.Ordinal) && v.EndsWith("-", StringComparison.Ordinal)
                        && long.TryParse(v.Substring(6, v.Length - 7), NumberStyles.None, CultureInfo.InvariantCulture, out n))
                    {
                        return n;
                    }
                }
            }
            return -1;
        }

        // The request line and headers (up to the blank line), or null if the client closed first.
        static string ReadHead(Connection c)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buf = new byte[4096];
            while (ms.Length < 65536)
            {
                int n = c.Read(buf, 0, buf.Length);
                if (n <= 0)
                {
                    return null;
                }
                ms.Write(buf, 0, n);
                string text = Encoding.ASCII.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                if (text.Contains("\r\n\r\n"))
                {
                    return text;
                }
            }
            return null;
        }

        // A file under www/, or null for a path that leaves it.
        string FilePath(string path)
        {
            string rel = path.TrimStart('/');
            if (rel.Length == 0)
            {
                return null;
            }
            foreach (string part in rel.Split('/'))
            {
                if (part == ".." || part == ".")
                {
                    return null;
                }
            }
            string full = Path.GetFullPath(Path.Combine(m_Www, rel));
            return full.StartsWith(m_Www + Path.DirectorySeparatorChar, StringComparison.Ordinal) ? full : null;
        }

        // A zip with one entry <name>.txt per table text file, in name order.
        byte[] TableBundle(out int entries)
        {
            string[] files = Directory.GetFiles(m_Tables, "*.txt");
            Array.Sort(files, StringComparer.Ordinal);
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                foreach (string f in files)
                {
                    ZipArchiveEntry e = zip.CreateEntry(Path.GetFileName(f), CompressionLevel.Optimal);
                    using (Stream s = e.Open())
                    {
                        byte[] b = File.ReadAllBytes(f);
                        s.Write(b, 0, b.Length);
                    }
                }
            }
            entries = files.Length;
            return ms.ToArray();
        }

        void Respond(Connection c, string method, string target, int status, string type, byte[] body, string note, string extraHeaders = "")
        {
            string reason = status == 200 ? "OK" : status == 206 ? "Partial Content" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Bad Request";
            StringBuilder h = new StringBuilder();
            h.Append("HTTP/1.1 ").Append(status).Append(' ').Append(reason).Append("\r\n");
            h.Append("Content-Type: ").Append(type).Append("\r\n");
            h.Append("Content-Length: ").Append(body.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            h.Append("Cache-Control: no-cache\r\n");
            h.Append(extraHeaders);
            h.Append("Connection: close\r\n\r\n");
            m_Server.Write("[" + c.Name + "] " + method + " " + target + " -> " + status + " (" + body.Length + " bytes)" + (note != null ? " " + note : ""));
            c.Send(Encoding.ASCII.GetBytes(h.ToString()));
            int piece = status == 206 ? 16 : Math.Max(1, body.Length);
            for (int at = 0; method != "HEAD" && at < body.Length; at += piece)
            {
                Thread.Sleep(at > 0 ? 300 : 0);
                byte[] part = new byte[Math.Min(piece, body.Length - at)];
                Array.Copy(body, at, part, 0, part.Length);
                c.Send(part);
            }
        }
    }
}
