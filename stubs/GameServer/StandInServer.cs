// Part of the stand-in game servers: the whole stand-in (HTTP, billing, login server, gateway) in one object, usable
// in-process: Start/Stop, a thread-safe log with an event per line, and Push to send a scripted message line.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public class StandInServer : IDisposable
    {
        readonly ServerOptions m_Options;
        readonly List<string> m_Log = new List<string>();
        readonly object m_RulesLock = new object();
        Script m_Script;
        HttpPart m_Http;
        BillingPart m_Billing;
        GamePart m_Login;
        GamePart m_Gateway;

        public StandInServer(ServerOptions options)
        {
            m_Options = options;
        }

        // Raised once per log line, on the thread that logged it (a connection's thread, or the caller's).
        public event Action<string> LineLogged;

        // A copy of the log so far.
        public string[] Log
        {
            get
            {
                lock (m_Log)
                {
                    return m_Log.ToArray();
                }
            }
        }

        public bool Running
        {
            get { return m_Http != null; }
        }

        // Loads the scripts (default first) and opens the four listeners. Throws on a bad script or a port in use.
        public void Start()
        {
            if (Running)
            {
                return;
            }
            Script script = new Script();
            List<string> files = new List<string>();
            files.Add(m_Options.ResolveDefaultScript());
            files.AddRange(m_Options.Scripts);
            foreach (string f in files)
            {
                script.LoadFile(f);
                Write("script " + f);
            }
            lock (m_RulesLock)
            {
                m_Script = script;
            }
            string www = m_Options.ResolveWwwDir();
            string tables = m_Options.ResolveTablesDir();
            m_Http = new HttpPart(this, m_Options.HttpPort, www, tables);
            m_Billing = new BillingPart(this, m_Options.BillingPort);
            m_Login = new GamePart(this, "login", m_Options.LoginPort);
            m_Gateway = new GamePart(this, "gateway", m_Options.GatewayPort);
            try
            {
                foreach (TcpPart p in Parts())
                {
                    p.Start();
                    Write(p.Kind + " on 127.0.0.1:" + p.Port);
                }
            }
            catch (Exception)
            {
                Stop();
                throw;
            }
            Write("www " + www);
            Write("tables " + tables + (Directory.Exists(tables) ? "" : " (not found)"));
        }

        public void Stop()
        {
            if (!Running)
            {
                return;
            }
            foreach (TcpPart p in Parts())
            {
                p.Stop();
            }
            m_Http = null;
            m_Billing = null;
            m_Login = null;
            m_Gateway = null;
            Write("stopped");
        }

        public void Dispose()
        {
            Stop();
        }

        // Sends one scripted line (`send ID fields...` or `billing {json}`) to every live login and gateway
        // connection (send) or billing connection (billing). Returns how many connections it went to.
        public int Push(string line)
        {
            Reply r = Reply.Parse(line);
            if (!r.IsBilling && r.Fields == null)
            {
                throw new FormatException("push takes `send` or `billing` lines: " + line);
            }
            int sent = 0;
            if (r.IsBilling)
            {
                BillingPart b = m_Billing;
                if (b != null)
                {
                    foreach (Connection c in b.Live())
                    {
                        if (TrySend(c, () => b.Send(c, r)))
                        {
                            sent++;
                        }
                    }
                }
                return sent;
            }
            foreach (GamePart g in new GamePart[] { m_Login, m_Gateway })
            {
                if (g == null)
                {
                    continue;
                }
                foreach (Connection c in g.Live())
                {
                    if (TrySend(c, () => g.Send(c, r)))
                    {
                        sent++;
                    }
                }
            }
            return sent;
        }

        bool TrySend(Connection c, Action send)
        {
            try
            {
                send();
                return true;
            }
            catch (Exception e)
            {
                Write("[" + c.Name + "] push failed: " + e.Message);
                return false;
            }
        }

        // The replies for a trigger (and the message's fields as the log shows them), or null.
        internal List<Reply> Rules(string trigger, string fields)
        {
            lock (m_RulesLock)
            {
                return m_Script == null ? null : m_Script.Find(trigger, fields);
            }
        }

        // Adds a line to the log and raises LineLogged.
        internal void Write(string line)
        {
            lock (m_Log)
            {
                m_Log.Add(line);
                Action<string> handler = LineLogged;
                if (handler != null)
                {
                    try
                    {
                        handler(line);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        IEnumerable<TcpPart> Parts()
        {
            return new TcpPart[] { m_Http, m_Billing, m_Login, m_Gateway };
        }
    }
}
