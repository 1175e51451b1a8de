/*
 * Shows the candidate in PlayerInfomation.Instance.NewFriend and lets the player send a friend
 * request or cancel; the dialog closes on any onFriendOperate event, and destroying it clears
 * NewFriend.
 */
using UnityEngine;

public class Panel_FriendNew : MonoBehaviour {
	[SerializeField]
    private FriendApplyItem m_FriendApplyItem;
	[SerializeField]
	private XUIButton m_AddBtn;
	[SerializeField]
	private XUIButton m_Canel;
    private PlayerInfo m_PlayerInfo;

	// Use this for initialization
	void Start () {
		m_Canel.AddClickDelegate(CanelDelegate);
		m_AddBtn.AddClickDelegate(AddDelegate);
		MenuObject.Instance.onFriendOperate += onFriendOperate;
        Set(PlayerInfomation.Instance.NewFriend);
	}

	void AddDelegate(GameObject gObj)
	{
		PanelManagerCtrl.ShowWait();
		// The request is sent by nickname, taken from the player info stored by Set in Start.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ApplyFriend(m_PlayerInfo.Nickname));
	}

	void CanelDelegate(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

    void OnDestroy()
    {
        MenuObject.Instance.onFriendOperate -= onFriendOperate;
        // Clearing it here means a later dialog only shows a candidate set after this one closed.
        PlayerInfomation.Instance.NewFriend = null;
    }

    void onFriendOperate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    void Set(PlayerInfo pPlayerInfo)
    {
        m_PlayerInfo = pPlayerInfo;
        m_FriendApplyItem.Set(m_PlayerInfo);
    }
}
