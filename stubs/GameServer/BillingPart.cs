// Part of the stand-in game servers: billing over TCP, JSON framing both ways (`{"len":N}` then N bytes of UTF-8 JSON
// carrying _msg_id), answering by the script's rules; the connection stays open until the client closes it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
    public class BillingPart : TcpPart
    {
        static readonly Regex s_Len = new Regex("\"len\"\\s*:\\s*\"?(\\d+)");
        static readonly Regex s_MsgId = new Regex("\"_msg_id\"\\s*:\\s*\"?\\s*(-?\\d+)");

        public BillingPart(StandInServer server, int port) : base(server, "billing", port)
        {
        }

        // `{"len":N}` immediately followed by the JSON, N being its UTF-8 byte length.
        public static byte[] Frame(string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            byte[] head = Encoding.UTF8.GetBytes("{\"len\":" + body.Length.ToString(CultureInfo.InvariantCulture) + "}");
            byte[] frame = new byte[head.Length + body.Length];
            Array.Copy(head, frame, head.Length);
            Array.Copy(body, 0, frame, head.Length, body.Length);
            return frame;
        }

        protected override void Serve(Connection c)
        {
            byte[] buf = new byte[1 << 20];
            int count = 0;
            while (true)
            {
                if (count == buf.Length)
                {
                    m_Server.Write("[" + c.Name + "] receive buffer full; closing");
                    return;
                }
                int n = c.Read(buf, count, buf.Length - count);
                if (n <= 0)
                {
                    return;
                }
                count += n;
                int p = 0;
                while (p < count)
                {
                    int close = Array.IndexOf(buf, (byte)'}', p, count - p);
                    if (close < 0)
                    {
                        break;
                    }
                    string head = Encoding.UTF8.GetString(buf, p, close + 1 - p);
                    Match m = s_Len.Match(head);
                    if (!head.TrimStart().StartsWith("{", StringComparison.Ordinal) || !m.Success)
                    {
                        m_Server.Write("[" + c.Name + "] <- bad frame head " + head + "; closing");
                        return;
                    }
                    int len = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                    if (count - (close + 1) < len)
                    {
                        if (len > buf.Length - (close + 1 - p))
                        {
                            m_Server.Write("[" + c.Name + "] <- frame of " + len + " bytes is too long; closing");
                            return;
                        }
                        break;
                    }
                    string json = Encoding.UTF8.GetString(buf, close + 1, len);
                    p = close + 1 + len;
                    Match id = s_MsgId.Match(json);
                    string msgId = id.Success ? int.Parse(id.Groups[1].Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) : "?";
                    m_Server.Write("[" + c.Name + "] <- " + msgId + " " + json);
                    Answer(c, msgId);
                }
                Array.Copy(buf, p, buf, 0, count - p);
                count -= p;
            }
        }

        void Answer(Connection c, string msgId)
        {
            List<Reply> replies = m_Server.Rules(Script.BillingTrigger(msgId), null);
            if (replies == null)
            {
                m_Server.Write("[" + c.Name + "] (no rule for billing " + msgId + ")");
                return;
            }
            foreach (Reply r in replies)
            {
                if (!r.IsBilling)
                {
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(r.WaitSeconds));
                    continue;
                }
                Send(c, r);
            }
        }

        public void Send(Connection c, Reply r)
        {
            m_Server.Write("[" + c.Name + "] -> " + r.Shown);
            c.Send(Frame(r.Json));
        }
    }
}
