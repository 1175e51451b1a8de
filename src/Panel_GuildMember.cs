/*
 * Lists every member of the player's guild, sorted by job, then level, then name, and offers
 * buttons to send or collect energy for all members at once. Init rebuilds every row view from the
 * clan's member list; member add, update, remove and job-change events each trigger this full
 * rebuild. Per-member info and energy events only refresh existing rows and the enabled state of
 * the two bulk buttons. Events are hooked in OnEnable and unhooked in OnDisable, while the back
 * handler lives from Start to OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_GuildMember : MonoBehaviour 
{
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUITable m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;   
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_SendAllBtn;
    [SerializeField]
    private XUIButton m_GetAllBtn;


    /// <summary>
    /// Row views in the sorted order last built by Init.
    /// </summary>
    private List<GuildMemberItem> m_Items = new List<GuildMemberItem>();

	void Start () 
    {        
        InputManager.Instance.Register(IBackDelegate);
        Panel_Top.Instance.ShowBottom(false);

        m_GetAllBtn.AddClickDelegate(GetAllDelegate);
        m_SendAllBtn.AddClickDelegate(SendAllDelegate);
        m_BackBtn.AddClickDelegate(BackBtnDelegate);

        // With no members both bulk buttons are hidden; otherwise UpdateBtnState, run at the end
        // of Init, decides whether they are enabled.
        if (PlayerInfomation.Instance.Clan.MemberList.Count == 0)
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

    void OnEnable()
    {
        MenuObject.Instance.onClanNewMember += On_MemberUpdate;
        MenuObject.Instance.onClanUpdateMember += On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember += On_MemberUpdate;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        // A job change can move a member in the sort order, so it triggers a full rebuild rather
        // than a row refresh.
        MenuObject.Instance.onClanUpdateMemberJob += Init;
        MenuObject.Instance.onClanMemberInfoUpdate += On_ClanMemberInfoUpdate;
        MenuObject.Instance.onGiveAllEnergyResult += UpdateItems;
        MenuObject.Instance.onGetAllEnergyResult += UpdateItems;
        MenuObject.Instance.onUdpatePlayerUseInfo += OnUdpatePlayerUseInfo;
        MenuObject.Instance.onGiveEnergyResult += OnUdpatePlayerUseInfo;
        MenuObject.Instance.onGetEnergyResult += OnUdpatePlayerUseInfo;
    }

    void OnDisable()
    {
        MenuObject.Instance.onClanNewMember -= On_MemberUpdate;
        MenuObject.Instance.onClanUpdateMember -= On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        MenuObject.Instance.onClanUpdateMemberJob -= Init;
        MenuObject.Instance.onClanMemberInfoUpdate -= On_ClanMemberInfoUpdate;
        MenuObject.Instance.onGiveAllEnergyResult -= UpdateItems;
        MenuObject.Instance.onGetAllEnergyResult -= UpdateItems;
        MenuObject.Instance.onUdpatePlayerUseInfo -= OnUdpatePlayerUseInfo;
        MenuObject.Instance.onGiveEnergyResult -= OnUdpatePlayerUseInfo;
        MenuObject.Instance.onGetEnergyResult -= OnUdpatePlayerUseInfo;

    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    public void Init()
    {
        //清除以前的数据
        foreach (GuildMemberItem ii in m_Items)
        {
            // Destroy only takes effect at the end of the frame, so rows are detached first to
            // keep the Reposition below from laying out the old rows.
            ii.transform.parent = null;
            Object.Destroy(ii.gameObject);
        }
        m_Items.Clear();
        
        //对数据按职位排序
        List<GuildMemberInfo> items = new List<GuildMemberInfo>();
        foreach (KeyValuePair<long, GuildMemberInfo> mem in PlayerInfomation.Instance.Clan.MemberList)
        {
            items.Add(mem.Value);
        }
        // Sorting a separate list leaves the order of the clan's member collection untouched.
        items.Sort(SortJob);

        //创建Item
        int index = 0;
        foreach (GuildMemberInfo memberInfo in items)
        {
            GameObject go = Object.Instantiate(m_ItemPrefab) as GameObject;
            GuildMemberItem i = go.GetComponent<GuildMemberItem>();
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = string.Format("Item{0:000}", index);
            go.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
            i.Set(memberInfo);
            m_Items.Add(i);
            index++;
        }
        m_Grid.Reposition();
        UpdateBtnState();
    }

    private void On_MemberUpdate(GuildMemberInfo info)
    {
        Init();
    }

    private void On_ClanMemberInfoUpdate(long MemberId)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].Info.MemberId == MemberId)
            {
                // Only the first row with this member id is refreshed from the clan's current
                // data. Rows keep their positions even if a sort key changed.
                m_Items[i].Set(PlayerInfomation.Instance.Clan.MemberList[MemberId]);
                break;
            }
        }
    }

    /// <summary>
    /// Hides the wait indicator and, once the player no longer has a clan, switches to the empty
    /// guild home; if the clan still exists the panel stays.
    /// </summary>
    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }

    private void UpdateItems()
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            long Id = m_Items[i].Info.MemberId;
            // Only rows whose member has an entry in GuildUseCardMap are refreshed, but the button
            // state is then recomputed from all rows.
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(Id))
            {
                m_Items[i].InitOtherInfo();
            }
        }
        UpdateBtnState();
    }

    private void OnUdpatePlayerUseInfo(long PlayerId)
    {
        UpdateItems();
    }

    private void BackBtnDelegate(GameObject Obj)
    {
        IBackDelegate();
    }

    private void IBackDelegate()
    {
        // Back goes to the guild home while the player is in a clan, or to the empty guild home
        // once the clan is gone.
        if (PlayerInfomation.Instance.Clan != null)
        {
            PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
        }
        else
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
        }
    }

    private void UpdateBtnState()
    {
        // Rows in state CanRecieve enable the get-all button and rows in state Sended enable the
        // send-all button, and each button is disabled when its count is 0. For example, 2
        // CanRecieve rows and 0 Sended rows enable only get-all.
        int giveCount = 0;
        int getCount = 0;
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].GetGiftState() == GuildGiftState.CanRecieve)
            {
                giveCount++;
            }
            else if (m_Items[i].GetGiftState() == GuildGiftState.Sended)
            {
                getCount++;
            }
        }
        m_GetAllBtn.isEnabled = giveCount == 0 ? false : true;
        m_SendAllBtn.isEnabled = getCount == 0 ? false : true;
    }

    private void GetAllDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        // Nothing changes locally here; rows and buttons update when the matching result event
        // arrives and calls UpdateItems.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetAllEnergy());
    }

    private void SendAllDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GiveAllEnergy());
    }

    /// <summary>
    /// Orders by job value descending, then level descending, then name ascending. For example, job
    /// 3 comes before job 1, and within one job level 20 comes before level 15.
    /// </summary>
    private int SortJob(GuildMemberInfo a, GuildMemberInfo b)
    {
        if (a.MemberJob.Get() > b.MemberJob.Get())
        {
            return -1;
        }
        else if (a.MemberJob.Get() == b.MemberJob.Get())
        {
            if (a.MemberLevel > b.MemberLevel)
            {
                return -1;
            }
            else if (a.MemberLevel == b.MemberLevel)
            {
                return a.MemberName.CompareTo(b.MemberName);
            }
            else if (a.MemberLevel < b.MemberLevel)
            {
                return 1;
            }
        }
        else if (a.MemberJob.Get() < b.MemberJob.Get())
        {
            return 1;
        }
        return 0;
    }
}
