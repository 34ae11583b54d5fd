// Part of the stand-in game servers: a listener on 127.0.0.1 that serves each connection on its own thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public abstract class TcpPart
    {
        protected readonly StandInServer m_Server;
        readonly string m_Kind;
        readonly int m_Port;
        readonly List<Connection> m_Live = new List<Connection>();
        TcpListener m_Listener;
        Thread m_Accept;
        int m_Count;
        volatile bool m_Stopping;

        protected TcpPart(StandInServer server, string kind, int port)
        {
            m_Server = server;
            m_Kind = kind;
            m_Port = port;
        }

        public string Kind
        {
            get { return m_Kind; }
        }

        public int Port
        {
            get { return m_Port; }
        }

        // Whether open and close of each connection go to the log (HTTP logs one line per request instead).
        protected virtual bool LogsOpenClose
        {
            get { return true; }
        }

        public void Start()
        {
            m_Stopping = false;
            m_Listener = new TcpListener(IPAddress.Loopback, m_Port);
            m_Listener.Start();
            m_Accept = new Thread(AcceptLoop);
            m_Accept.IsBackground = true;
            m_Accept.Name = m_Kind + " accept";
            m_Accept.Start();
        }

        public void Stop()
        {
            m_Stopping = true;
            if (m_Listener != null)
            {
                m_Listener.Stop();
                m_Listener = null;
            }
            foreach (Connection c in Live())
            {
                c.Close();
            }
            if (m_Accept != null)
            {
                m_Accept.Join(2000);
                m_Accept = null;
            }
        }

        // The connections open now.
        public List<Connection> Live()
        {
            lock (m_Live)
            {
                return new List<Connection>(m_Live);
            }
        }

        void AcceptLoop()
        {
            TcpListener listener = m_Listener;
            while (!m_Stopping)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Connection c = new Connection(m_Kind, Interlocked.Increment(ref m_Count), client);
                lock (m_Live)
                {
                    m_Live.Add(c);
                }
                Thread t = new Thread(() => Run(c));
                t.IsBackground = true;
                t.Name = c.Name;
                t.Start();
            }
        }

        void Run(Connection c)
        {
            if (LogsOpenClose)
            {
                m_Server.Write("[" + c.Name + "] open");
            }
            try
            {
                Serve(c);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                m_Server.Write("[" + c.Name + "] error: " + e);
            }
            c.Close();
            lock (m_Live)
            {
                m_Live.Remove(c);
            }
            if (LogsOpenClose)
            {
                m_Server.Write("[" + c.Name + "] closed");
            }
        }

        // Serves one connection until it closes; returning closes it.
        protected abstract void Serve(Connection c);
    }
}
