using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The client's one TCP connection to the game server. Frames are read on a background thread and
/// queued; DispatchReceived, called from CS_Main.Update, hands them and every change of the
/// connection to the game on the main thread.
/// </summary>
public class CommModule
{
    // Wire framing, both ways: int body length (what Patch writes), short protocol, then the body,
    // which starts with the method id. The short tells the protocols apart: 0 game, 1 battle,
    // 2 guild myst. SendMessageByGameProtocol / SendMessageByBattleProtocol set it to 0 / 1;
    // SendMessage (login, token, UI telemetry) sends the packet as built, so 0. Guild myst requests
    // go out as game protocol (their ids don't clash); the server marks guild myst replies with 2.
    public const short PROTOCOL_GAME = 0;
    public const short PROTOCOL_BATTLE = 1;
    public const short PROTOCOL_GUILDMYST = 2;

    private const int HEADER_SIZE = 6;
    private const int CONNECT_TIMEOUT_MS = 10000;

    public delegate void voidDelegate();
    public delegate void receiveDelegate(short protocol, Packet body);

    public voidDelegate onConnected;
    public voidDelegate onConnectFailed;
    public voidDelegate onDisconnected;
    public receiveDelegate onReceive;

    private enum ENetEvent { Connected, ConnectFailed, Disconnected, Frame }

    private class NetEvent
    {
        public int session;
        public ENetEvent type;
        public NetworkStream stream;
        public short protocol;
        public Packet body;
    }

    private readonly object m_Lock = new object();
    private readonly Queue<NetEvent> m_Events = new Queue<NetEvent>();
    private TcpClient m_Client;
    private NetworkStream m_Stream;
    // Raised by every Connect and Shutdown: whatever an older connection still queues is dropped.
    private int m_Session;

    public bool IsConnected
    {
        get { return m_Stream != null; }
    }

    public void Connect(string ip, int port)
    {
        Shutdown();
        int session = m_Session;
        TcpClient client = new TcpClient();
        m_Client = client;
        Thread thread = new Thread(() => Run(client, ip, port, session));
        thread.IsBackground = true;
        thread.Name = "CommModule";
        thread.Start();
    }

    public void Shutdown()
    {
        m_Session++;
        m_Stream = null;
        if (m_Client != null)
        {
            m_Client.Close();
            m_Client = null;
        }
    }

    public void SendMessage(Packet pak)
    {
        Send(pak.GetBytes());
    }

    public void SendMessageByGameProtocol(Packet pak)
    {
        Send(Mark(pak, PROTOCOL_GAME));
    }

    public void SendMessageByBattleProtocol(Packet pak)
    {
        Send(Mark(pak, PROTOCOL_BATTLE));
    }

    /// <summary>
    /// Runs the queued events in arrival order. A handler may call Shutdown or Connect; the events
    /// of the connection it left are then dropped.
    /// </summary>
    public void DispatchReceived()
    {
        while (true)
        {
            NetEvent e;
            lock (m_Lock)
            {
                if (m_Events.Count == 0)
                {
                    return;
                }
                e = m_Events.Dequeue();
            }
            if (e.session != m_Session)
            {
                continue;
            }
            switch (e.type)
            {
                case ENetEvent.Connected:
                    m_Stream = e.stream;
                    if (onConnected != null) onConnected();
                    break;
                case ENetEvent.ConnectFailed:
                    m_Client = null;
                    if (onConnectFailed != null) onConnectFailed();
                    break;
                case ENetEvent.Disconnected:
                    Shutdown();
                    if (onDisconnected != null) onDisconnected();
                    break;
                case ENetEvent.Frame:
                    if (onReceive != null) onReceive(e.protocol, e.body);
                    break;
            }
        }
    }

    private static byte[] Mark(Packet pak, short protocol)
    {
        byte[] bytes = pak.GetBytes();
        BitConverter.TryWriteBytes(new Span<byte>(bytes, 4, 2), protocol);
        return bytes;
    }

    private void Send(byte[] bytes)
    {
        if (m_Stream == null)
        {
            LogManager.Log_Debug("CommModule: not connected, message dropped");
            return;
        }
        try
        {
            m_Stream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception e)
        {
            // Closing the socket ends the reading thread, which reports the loss.
            LogManager.Log_Warn("CommModule: send failed: " + e.Message);
            m_Stream = null;
            m_Client.Close();
        }
    }

    private void Post(int session, ENetEvent type, NetworkStream stream, short protocol, Packet body)
    {
        NetEvent e = new NetEvent();
        e.session = session;
        e.type = type;
        e.stream = stream;
        e.protocol = protocol;
        e.body = body;
        lock (m_Lock)
        {
            m_Events.Enqueue(e);
        }
    }

    private void Run(TcpClient client, string ip, int port, int session)
    {
        NetworkStream stream;
        try
        {
            if (!client.ConnectAsync(ip, port).Wait(CONNECT_TIMEOUT_MS))
            {
                throw new TimeoutException("no answer in " + CONNECT_TIMEOUT_MS + " ms");
            }
            stream = client.GetStream();
        }
        catch (Exception e)
        {
            LogManager.Log_Warn("CommModule: connect to " + ip + ":" + port + " failed: " + e.Message);
            client.Close();
            Post(session, ENetEvent.ConnectFailed, null, 0, null);
            return;
        }
        Post(session, ENetEvent.Connected, stream, 0, null);

        byte[] header = new byte[HEADER_SIZE];
        try
        {
            while (ReadFully(stream, header))
            {
                int length = BitConverter.ToInt32(header, 0);
                short protocol = BitConverter.ToInt16(header, 4);
                if (length < 0)
                {
                    LogManager.Log_Error("CommModule: bad frame length " + length);
                    break;
                }
                byte[] body = new byte[length];
                if (!ReadFully(stream, body))
                {
                    break;
                }
                Post(session, ENetEvent.Frame, null, protocol, new Packet(body));
            }
        }
        catch (Exception e)
        {
            // Also how Shutdown ends this thread: that session's events are dropped anyway.
            LogManager.Log_Debug("CommModule: connection closed: " + e.Message);
        }
        client.Close();
        Post(session, ENetEvent.Disconnected, null, 0, null);
    }

    /// <summary>Fills the buffer from the stream; false when the stream ends first.</summary>
    private static bool ReadFully(NetworkStream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }
}
