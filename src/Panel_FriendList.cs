/*
 * Shows the player's friends as a sorted, scrollable list of item widgets and keeps it in step
 * with friend events from MenuObject. Start subscribes to those events and builds items from
 * PlayerInfomation.Instance.FriendDict. Later additions, removals and bulk energy results patch
 * the m_Items list instead of rebuilding it. Added or removed items end in a grid reposition and
 * panel reset. Init and UpdateItems recount item gift states to enable the two bulk energy
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_FriendList : MonoBehaviour {
	[SerializeField]
	private GameObject m_PrefabFriend;
	[SerializeField]
	private NGUIGrid m_Grid;
	[SerializeField]
	private NGUIDraggablePanel m_Panel;
	[SerializeField]
	private XUIButton m_SendAllBtn;
	[SerializeField]
	private XUIButton m_GetAllBtn;

    private List<FriendInfoItem> m_Items = new List<FriendInfoItem>();

	// Use this for initialization
	void Start () {
        MenuObject.Instance.onRemoveFriend += onRemoveFriend;
        MenuObject.Instance.onAddFriend += onAddFriend;
        MenuObject.Instance.onGiveAllEnergyResult += UpdateItems;
        MenuObject.Instance.onGetAllEnergyResult += UpdateItems;

        m_GetAllBtn.AddClickDelegate(GetAllDelegate);
        m_SendAllBtn.AddClickDelegate(SendAllDelegate);
        // With no friends both bulk buttons are hidden outright, not just disabled as
        // UpdateBtnState would do.
        if (PlayerInfomation.Instance.FriendDict.Count == 0)
        {
            NGUITools.SetActive(m_GetAllBtn.gameObject, false);
            NGUITools.SetActive(m_SendAllBtn.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(m_GetAllBtn.gameObject, true);
            NGUITools.SetActive(m_SendAllBtn.gameObject, true);
        }
		Init();
	}
	
    void OnDestroy()
    {
        MenuObject.Instance.onRemoveFriend -= onRemoveFriend;
        MenuObject.Instance.onAddFriend -= onAddFriend;
        MenuObject.Instance.onGiveAllEnergyResult -= UpdateItems;
        MenuObject.Instance.onGetAllEnergyResult -= UpdateItems;
    }

	void Init()
	{
		Init(new List<PlayerInfo>(PlayerInfomation.Instance.FriendDict.Values));
	}

	public void Init(List<PlayerInfo> friendList)
	{
		// List.Sort reorders the caller's list in place, so the index passed to CreateItem is the
		// sorted position.
		friendList.Sort(SortFriend);

		for(int i = 0, iMax = friendList.Count; i < iMax; ++i) 
		{
			CreateItem(friendList[i], i);
		}

		m_Grid.Reposition();
		m_Panel.ResetPosition();

        UpdateBtnState();
	}

    private void UpdateBtnState()
    {
        int getNum = 0;
        int sendNum = 0;
        for (int i = 0; i < m_Items.Count; i++)
        {
            // State 1 counts toward the get-all button and 2 toward the send-all button; e.g.
            // states 1, 2 and 0 enable both, all 0 disables both.
            if (m_Items[i].GetGiftState() == 1)
            {
                getNum++;
            }
            else if (m_Items[i].GetGiftState() == 2)
            {
                sendNum++;
            }
        }

        m_GetAllBtn.isEnabled = getNum != 0;
        m_SendAllBtn.isEnabled = sendNum != 0;
    }

    private void UpdateItems()
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            // Items whose account is no longer in FriendDict keep their old data; only matching
            // entries are re-set.
            string account = m_Items[i].GetPlayInfo().Account;
            if (PlayerInfomation.Instance.FriendDict.ContainsKey(account))
            {
                m_Items[i].Set(PlayerInfomation.Instance.FriendDict[account]);
            }
        }

        UpdateBtnState();
    }

    void GetAllDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetAllEnergy());
    }

    void SendAllDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GiveAllEnergy());
    }

    int SortFriend(PlayerInfo pA, PlayerInfo pB)
    {
        // Friends with equal HaveFriendReve results are ordered by ascending LastLogin; otherwise
        // the one returning true sorts first, e.g. A true and B false gives -1 whatever their
        // logins.
        if (PlayerInfoDataTool.HaveFriendReve(pA) == PlayerInfoDataTool.HaveFriendReve(pB))
        {
            return pA.LastLogin.CompareTo(pB.LastLogin);
        }

        if (PlayerInfoDataTool.HaveFriendReve(pA))
        {
            return -1;
        }
        if (PlayerInfoDataTool.HaveFriendReve(pB))
        {
            return 1;
        }
        return pA.LastLogin.CompareTo(pB.LastLogin);
    }

    void CreateItem(PlayerInfo pPlayerInfo,int idx)
    {
        GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabFriend);
        FriendInfoItem info = tObj.GetComponent<FriendInfoItem>();
        info.Set(pPlayerInfo);
        tObj.name = string.Format("Item{0:000}", idx);
        tObj.AddComponent <NGUIPanel>();
        m_Items.Add(info);
    }

    void onRemoveFriend(string charaID)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].Info.Account == charaID)
            {
                // Destroy only takes effect after the current frame, so the item is also
                // unparented right away to keep it out of the grid reposition below.
                Destroy(m_Items[i].gameObject);
                m_Items[i].gameObject.transform.parent = null;
                m_Items.RemoveAt(i);
            }
        }

        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    void onAddFriend(string account)
    {
        if (PlayerInfomation.Instance.FriendDict.ContainsKey(account))
        {
            StartCoroutine(NewFriend(account));
        }
    }

    IEnumerator NewFriend(string account)
    {
        // Waits one frame before creating the item and another before repositioning, so the new
        // child is in place when the grid lays it out.
        yield return null;
        // The friend count only feeds the zero-padded object name, e.g. Item012 with twelve
        // friends.
        CreateItem(PlayerInfomation.Instance.FriendDict[account], PlayerInfomation.Instance.FriendDict.Count);
        yield return null;
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }
}
