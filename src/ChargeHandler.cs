/// <summary>
/// The login and payment channel of one kind of build, driven by ChargeManager: ChargeWeb for the
/// mobile build, ChargeWebPlayer for the web player. It runs its coroutines on ChargeManager.
/// </summary>
public abstract class ChargeHandler
{
    public abstract string DefaultNickName { get; }

    /// <summary>True when the start panel shows its own login form with a server address field.</summary>
    public abstract bool ShowLogin { get; }

    public abstract string CurrencyName { get; }

    /// <summary>Base address of the login web service, empty until it is known.</summary>
    public abstract string LoginURL { get; }

    public abstract void Init();

    public abstract void ReConnect();

    /// <summary>Logs in to the login service; its server list comes back through MenuObject.On_GetServerList.</summary>
    public abstract void Login();

    /// <summary>Asks the login service for the address of server id and connects to it.</summary>
    public abstract void SelectServer(int id);

    /// <summary>Sends the login request once the game server connection is up.</summary>
    public abstract void LoginServer();

    public abstract void LogOut();

    /// <summary>A message from the hosting page (web player only).</summary>
    public abstract void WebMessage(string msg);

    public abstract void ShowCharge(bool show);

    public abstract void Charge(int id);

    public abstract void ShowCommunity();

    public abstract void UpgradeGuest();

    public abstract void InitPost();

    /// <summary>Reports a game event ("login", "charge", ...) to the analytics services.</summary>
    public abstract void PostMessage(string type, params object[] par);
}
