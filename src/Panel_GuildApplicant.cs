/*
 * Lists the clan's applicants as draggable items in a grid. Init destroys the previous items and
 * creates one per entry in PlayerInfomation.Instance.Clan.ApplicantList. It runs at Start and
 * again on every onClanApplicant event, which is unsubscribed in OnDestroy. The back button and
 * the registered back input return to GuildHome_Panel, and leaving the clan switches to
 * GuildHomeEmpty_Panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 申請名單
/// </summary>
public class Panel_GuildApplicant : MonoBehaviour
{
    #region 屬性
    [SerializeField]
    GameObject m_ItemPrefab;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    NGUIDraggablePanel m_Panel;
    [SerializeField]
    XUIButton m_BackBtn;
    List<GuildApplicantItem> m_Items = new List<GuildApplicantItem>();
    #endregion
    #region 主程式
    private void Start()
    {
        Init();
        MenuObject.Instance.onClanApplicant += Init;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        InputManager.Instance.Register(IBackDelegate);
    }
    private void OnDestroy()
    {
        MenuObject.Instance.onClanApplicant -= Init;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    #endregion
    #region 私有方法
    public void Init()
    {
        // Old items are detached before Destroy so the grid reposition at the end of this method
        // leaves them out.
        foreach (GuildApplicantItem tItem in m_Items)
        {
            tItem.transform.parent = null;
            Destroy(tItem.gameObject);
        }
        m_Items.Clear();
        int i = 0;
        // Reads Clan.ApplicantList directly, so Clan must be non-null whenever Init runs.
        foreach (KeyValuePair<long, PlayerInfo> pair in PlayerInfomation.Instance.Clan.ApplicantList)
        {
            GameObject member = Instantiate(m_ItemPrefab) as GameObject;
            GuildApplicantItem tItem = member.GetComponent<GuildApplicantItem>();
            member.transform.parent = m_Grid.transform;
            member.transform.localScale = Vector3.one;
            member.transform.localPosition = Vector3.zero;
            // Names are the zero-padded creation index (Item000, Item001 and so on) in the
            // dictionary's enumeration order.
            member.name = string.Format("Item{0:000}", i);
            member.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
            tItem.Set(pair.Value);
            m_Items.Add(tItem);
            // m_Items[i] is the item just added, because the counter matches the list that was
            // cleared above; its NGUIPanel component is removed.
            Destroy(m_Items[i].GetComponent<NGUIPanel>());
            i++;
        }
        m_Grid.Reposition();
    }
    #endregion
    #region 按鈕
    private void BackBtnDelegate(GameObject Obj)
    {
        IBackDelegate();
    }
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn(PanelName.GuildHome_Panel.ToString(), SwitchType.None);
    }
    #endregion
    #region 事件
    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();

        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn(PanelName.GuildHomeEmpty_Panel.ToString(), SwitchType.None);
            return;
        }
    }
    #endregion
}
