using UnityEngine;

/// <summary>
/// Start-scene singleton, kept across scenes: holds the game server address and forwards login,
/// server choice and payments to the ChargeHandler of this build, whose coroutines it runs.
/// </summary>
public class ChargeManager : MonoBehaviour
{
    public static ChargeManager Instance = null;

    public string ServerIP = string.Empty;

    public short ServerPort;

    private ChargeHandler m_Handler;

    public bool ShowLogin
    {
        get { return m_Handler.ShowLogin; }
    }

    public string LoginURL
    {
        get { return m_Handler.LoginURL; }
    }

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);

        if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
            m_Handler = new ChargeWebPlayer();
        else
            m_Handler = new ChargeWeb();
        m_Handler.Init();
    }

    void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    public void Login()
    {
        m_Handler.Login();
    }

    public void SelectServer(int id)
    {
        m_Handler.SelectServer(id);
    }

    /// <summary>Called once the game server connection is up.</summary>
    public void LoginServer()
    {
        m_Handler.LoginServer();
    }

    public void ReConnect()
    {
        m_Handler.ReConnect();
    }

    public void Charge(int id)
    {
        m_Handler.Charge(id);
    }

    public void PostMessage(string type, params object[] par)
    {
        m_Handler.PostMessage(type, par);
    }

    public void UpgradeGuest()
    {
        m_Handler.UpgradeGuest();
    }

    /// <summary>Sent by the hosting page of the web player to this object by name.</summary>
    public void WebMessage(string msg)
    {
        m_Handler.WebMessage(msg);
    }
}
