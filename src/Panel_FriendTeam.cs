/*
 * Dialog titled with a player's nickname; Set stores the player and fills the title, and the close
 * button destroys the dialog by its object name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FriendTeam : MonoBehaviour {
	[SerializeField]
	private NGUILabel m_Title;
	[SerializeField]
	private List<Cardholder> m_CardList;
	[SerializeField]
	private XUIButton m_Close;

    private PlayerInfo m_PlayerInfo;
	
	void Start () {
		Init();
	}

	void Init()
	{
		m_Close.AddClickDelegate(CloseDelegate);
	}

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    public void Set(PlayerInfo pPlayerInfo)
    {
        m_PlayerInfo = pPlayerInfo;

        m_Title.text = pPlayerInfo.Nickname;

        CreateAllCard();
    }

    private void CreateAllCard()
    {

    }
}
