/*
 * Lets the player search for a character by nickname and lists the results. A search click sends
 * the request and shows the wait overlay. Results arrive through onGetRandomFriendList, and Init
 * reuses existing item objects, creates more as needed and destroys leftovers, so the grid matches
 * the latest result list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FriendSearch : MonoBehaviour {
	[SerializeField]
	private XUIButton m_SearchBtn;
	[SerializeField]
	private NGUIInput m_InputName;

	[SerializeField]
	private GameObject m_FriendItemPrefab;
	[SerializeField]
	private NGUIGrid m_Grid;
	[SerializeField]
	private NGUIDraggablePanel m_Panel;

	[SerializeField]
	private XUIButton m_CloseBtn;

    private List<FriendSearchItem> m_Items = new List<FriendSearchItem>();

	// Use this for initialization
	void Start () {
        MenuObject.Instance.onGetRandomFriendList += On_SearchResult;
		Init();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onGetRandomFriendList -= On_SearchResult;
    }
	
	void Init()
	{
		m_SearchBtn.AddClickDelegate(SearchDelegate);
		m_CloseBtn.AddClickDelegate(CloseDelegate);
	}

	void SearchDelegate(GameObject gObj)
	{
		string name = m_InputName.text;
		// Empty input sends nothing and shows no wait overlay.
		if(name.Length <= 0)
		{
			return;
		}

		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetCharInfoByNickname(name));
		PanelManagerCtrl.ShowWait();
	}

	public void Init(List<PlayerInfo> friendList)
	{
        int count = 0;
		foreach(PlayerInfo one in friendList)
		{
            FriendSearchItem info;
            // Items are recycled by position: result n reuses m_Items[n] when it exists.
            if (count < m_Items.Count)
            {
                info = m_Items[count];
            }
            else
            {
                GameObject tObj = Object.Instantiate(m_FriendItemPrefab) as GameObject;
                info = tObj.GetComponent<FriendSearchItem>();

                tObj.transform.parent = m_Grid.transform;
                tObj.transform.localScale = Vector3.one;
                tObj.transform.localPosition = Vector3.zero;
                tObj.name = string.Format("Item{0:000}", count);
                m_Items.Add(info);
            }
			
			info.Set(one);
            count++;
		}

        // Removing at the same index shifts the next leftover into it; e.g. five items and three
        // results remove index 3 twice. An empty result list clears every item.
        while(count < m_Items.Count)
        {
            Destroy(m_Items[count].gameObject);
            m_Items.RemoveAt(count);
        }

		m_Grid.Reposition();
		m_Panel.ResetPosition();
	}

    private void On_SearchResult(List<PlayerInfo> playerlist)
    {
        Init(playerlist);
    }

    void onApplyFriendResult(EServerErrorType result)
    {
    }
	
	void CloseDelegate(GameObject tObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
