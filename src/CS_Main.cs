using ClientCSharp.Logic;
using UnityEngine;

/// <summary>
/// Root of the start scene, kept across scenes: owns the connection to the game server and the
/// receivers its messages go to, and checks the connection with Ping/Pong.
/// </summary>
public class CS_Main : MonoBehaviour
{
    private const double PING_INTERVAL = 10;
    // With no Pong for this long the connection counts as lost.
    private const double PONG_TIMEOUT = 30;

    public static CS_Main Instance = null;

    public CommModule g_commModule;

    /// <summary>Set by the battle scene while a fight runs; battle messages without it are dropped.</summary>
    public ProtocolBattle_ICallbackReceiver BattleReceiver;

    private SessionGameClient m_GameClient;
    private SessionMystClent m_MystClient;
    // Wall-clock time, so the timeout does not depend on the frame rate.
    private System.Diagnostics.Stopwatch m_Clock = System.Diagnostics.Stopwatch.StartNew();
    private double m_LastPingTime;
    private double m_LastPongTime;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            // The start scene was loaded again: the first root keeps the connection.
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        m_GameClient = new SessionGameClient();
        m_MystClient = new SessionMystClent();
        g_commModule = new CommModule();
        g_commModule.onConnected = OnConnected;
        g_commModule.onConnectFailed = OnConnectFailed;
        g_commModule.onDisconnected = OnDisconnected;
        g_commModule.onReceive = OnReceive;
    }

    void Update()
    {
        g_commModule.DispatchReceived();

        double now = m_Clock.Elapsed.TotalSeconds;
        if (g_commModule.IsConnected && now - m_LastPingTime >= PING_INTERVAL)
        {
            if (now - m_LastPongTime > PONG_TIMEOUT)
            {
                LogManager.Log_Warn("CS_Main: no pong for " + PONG_TIMEOUT + "s, connection lost");
                g_commModule.Shutdown();
                MenuObject.Instance.On_LogOutGame();
                return;
            }
            m_LastPingTime = now;
            g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Ping());
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            g_commModule.Shutdown();
            Instance = null;
        }
    }

    public void OnPong()
    {
        m_LastPongTime = m_Clock.Elapsed.TotalSeconds;
    }

    private void OnConnected()
    {
        m_LastPingTime = m_LastPongTime = m_Clock.Elapsed.TotalSeconds;
        ChargeManager.Instance.LoginServer();
    }

    private void OnConnectFailed()
    {
        MenuObject.Instance.On_ConnectServerFailed();
    }

    private void OnDisconnected()
    {
        LogManager.Log_Warn("CS_Main: connection to the game server lost");
        MenuObject.Instance.On_LogOutGame();
    }

    private void OnReceive(short protocol, Packet body)
    {
        bool known;
        switch (protocol)
        {
            case CommModule.PROTOCOL_GAME:
                known = ProtocolGame_ReceiveCallback.Parse(m_GameClient, body);
                break;
            case CommModule.PROTOCOL_BATTLE:
                if (BattleReceiver == null)
                {
                    LogManager.Log_Warn("CS_Main: battle message with no battle running, dropped");
                    return;
                }
                known = ProtocolBattle_ReceiveCallback.Parse(BattleReceiver, body);
                break;
            case CommModule.PROTOCOL_GUILDMYST:
                known = ProtocolGuildMyst_Game_Client_ReceiveCallback.Parse(m_MystClient, body);
                break;
            default:
                known = false;
                break;
        }
        if (!known)
        {
            LogManager.Log_Warn("CS_Main: unknown message, protocol " + protocol);
        }
    }
}
