// Part of the stand-in game servers: one accepted TCP connection (kind and number for the log, locked sends).
using System;
using System.Net.Sockets;

namespace GameServer
{
    public class Connection
    {
        readonly TcpClient m_Client;
        readonly NetworkStream m_Stream;
        readonly object m_SendLock = new object();

        public Connection(string kind, int number, TcpClient client)
        {
            Kind = kind;
            Number = number;
            m_Client = client;
            m_Client.NoDelay = true;
            m_Stream = client.GetStream();
        }

        public string Kind { get; private set; }

        public int Number { get; private set; }

        public string Name
        {
            get { return Kind + "#" + Number; }
        }

        // Reads what has arrived (blocking); 0 when the peer has closed.
        public int Read(byte[] buf, int offset, int count)
        {
            return m_Stream.Read(buf, offset, count);
        }

        // Sends bytes whole; safe from any thread. Throws when the connection is gone.
        public void Send(byte[] data)
        {
            lock (m_SendLock)
            {
                m_Stream.Write(data, 0, data.Length);
                m_Stream.Flush();
            }
        }

        public void Close()
        {
            try
            {
                m_Client.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
