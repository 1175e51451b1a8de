using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    /// <summary>Accepts the game connections on 127.0.0.1; each runs on a thread of its own.</summary>
    public class GameListener
    {
        private readonly World m_World;
        private readonly int m_Port;
        private int m_Connections;

        public GameListener(World world, int port)
        {
            m_World = world;
            m_Port = port;
        }

        public void Run()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, m_Port);
            listener.Start();
            Console.WriteLine("game: handling " + string.Join(", ", GameSession.HandledRequests()));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                GameSession session = new GameSession(m_World, client, ++m_Connections);
                Thread thread = new Thread(session.Run);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
