// Part of the stand-in game servers: the login server or the gateway (binary framing), answering by the script's rules.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GamePart : TcpPart
    {
        public GamePart(StandInServer server, string kind, int port) : base(server, kind, port)
        {
        }

        protected override void Serve(Connection c)
        {
            Answer(c, Script.ConnectTrigger(Kind), null, null);
            byte[] buf = new byte[65536];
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
                while (count - p >= GameCodec.HeaderSize)
                {
                    int id = BitConverter.ToUInt16(buf, p);
                    int size = BitConverter.ToInt16(buf, p + 2);
                    if (size < GameCodec.HeaderSize)
                    {
                        m_Server.Write("[" + c.Name + "] <- " + id + " bad total length " + size + "; closing");
                        return;
                    }
                    if (count - p < size)
                    {
                        break;
                    }
                    string fields = GameCodec.Describe(buf, p, p + size);
                    m_Server.Write("[" + c.Name + "] <- " + id + fields);
                    p += size;
                    Answer(c, Script.GameTrigger(id), id.ToString(), fields);
                }
                Array.Copy(buf, p, buf, 0, count - p);
                count -= p;
            }
        }

        void Answer(Connection c, string trigger, string id, string fields)
        {
            List<Reply> replies = m_Server.Rules(trigger, fields);
            if (replies == null)
            {
                if (id != null)
                {
                    m_Server.Write("[" + c.Name + "] (no rule for " + id + ")");
                }
                return;
            }
            foreach (Reply r in replies)
            {
                if (r.Fields == null)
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
            c.Send(r.Message);
        }
    }
}
