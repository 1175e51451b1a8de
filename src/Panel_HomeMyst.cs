using UnityEngine;

/// <summary>
/// The guild myst home (HomeMyst_Panel). DefCardArray holds the defence cards last sent to the
/// server; the reply that confirms them copies them into GuildMystFightInfo.
/// </summary>
public class Panel_HomeMyst : MonoBehaviour
{
    public static vectorInt DefCardArray = new vectorInt();
}
