/*
 * Lets the player pick guild members to invite. Set drops the player's own entry, sorts the rest
 * by last online time with the most recent first, and adds one MineInvitationItem each. The invite
 * button collects the MemberName of every selected item, destroys the dialog, then passes the
 * names to onOkDelegate subscribers.
 */
using UnityEngine;
using System.Collections.Generic;
public class Panel_MineInvitation : MonoBehaviour {

    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private XUIButton m_InvitationBtn;
    [SerializeField]
    private XUIButton m_FriendBtn;
    [SerializeField]
    private XUIButton m_SelectAllBtn;

    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private MineInvitationItem m_PrefabInvitationItem;

    private List<MineInvitationItem> m_MineInvitationList = new List<MineInvitationItem>();

    public delegate void OnOkDelegate(List<string> tSelectName);
    public event OnOkDelegate onOkDelegate;
	void Start () {
        Init();
	}

    void OnDestroy()
    {

    }

    void Init()
    {
        m_SelectAllBtn.AddClickDelegate(SelectAllDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
        m_InvitationBtn.AddClickDelegate(InvitationDelegate);
        m_FriendBtn.AddClickDelegate(FriendDelegate);
    }

    void SelectAllDelegate(GameObject gObj)
    {
        NGUICheckbox tBox = m_SelectAllBtn.GetComponent<NGUICheckbox>();

        for (int i = 0, max = m_MineInvitationList.Count; i < max; i++)
        {
            // Every item gets the opposite of the checkbox's current value; for example, a box
            // reading false sets all items to true.
            m_MineInvitationList[i].UpdateSelectFlag(!tBox.isChecked);            
        }
    }

    void CancelDelegate(GameObject gObj)
    {
        ClosePanel();       
    }

    void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void InvitationDelegate(GameObject gObj)
    {
        List<string> tSelectNameList = new List<string>();
        for (int i = 0, max = m_MineInvitationList.Count; i < max; i++)
        {
            MineInvitationItem tItme =  m_MineInvitationList[i];
            if (tItme.OnSelectFalg())
            {
                tSelectNameList.Add(tItme.Info.MemberName);
            }
        }
        // The names are collected before closing, so destroying the dialog does not lose them. The
        // event then fires with a possibly empty list.
        ClosePanel();

        if (onOkDelegate != null)
        {
            onOkDelegate(tSelectNameList);
        }     
    }

    void FriendDelegate(GameObject gObj)
    {
    }

    void InitItem(List<GuildMemberInfo> tPlayerList)
    {

        // Sorts the caller's list in place.
        tPlayerList.Sort(InvitationSort);
        for (int i = 0, max = tPlayerList.Count; i < max; i++)
        {
            GuildMemberInfo tInfo = tPlayerList[i];
            GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabInvitationItem.gameObject);
            // Two-digit names such as "00" or "07"; from 100 on they grow to three digits.
            tObj.name = string.Format("{0:00}", i);

            MineInvitationItem tItem = tObj.GetComponent<MineInvitationItem>();
            tItem.Set(tInfo);
            m_MineInvitationList.Add(tItem);
            // Only the last item gets HideObj().
            if (i == max - 1)
            {
                tItem.HideObj();
            }
        }
    }


    void InitInfo(List<GuildMemberInfo> tPlayerList)
    {
        InitItem(tPlayerList);

    }


    int InvitationSort(GuildMemberInfo pA, GuildMemberInfo pB)
    {
        // Returns -1 when pA is more recent, so larger MemberLastOnlineTime values sort first; for
        // example, 500 comes before 300.
        if (pA.MemberLastOnlineTime > pB.MemberLastOnlineTime)
        {
            return -1;
        }
        else if (pA.MemberLastOnlineTime < pB.MemberLastOnlineTime)
        {
            return 1;
        }
        return 0;
    }

    public void Set(List<GuildMemberInfo> tPlayerList)
    {
        RemoveSelf(tPlayerList);
        InitInfo(tPlayerList);
    }

    void RemoveSelf(List<GuildMemberInfo> tPlayerList)
    {
        // Removes only the first entry whose MemberId equals CharacterID, then stops. The caller's
        // list is changed.
        for (int i = 0; i < tPlayerList.Count; i++)
        {
            GuildMemberInfo tInfo = tPlayerList[i];
            if (tInfo.MemberId == PlayerInfomation.Instance.CharacterID)
            {
                tPlayerList.Remove(tInfo);
                break;
            }
        }
    }

}
