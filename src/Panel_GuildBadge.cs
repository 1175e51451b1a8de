/*
 * Dialog for picking one of 16 guild badges, reached through the static Instance. Set builds the
 * items numbered 1 to 16 and preselects the default; clicking an unselected item moves the single
 * selection to it. OK writes the selected number to Panel_GuildCreate.m_Badge, calls
 * Panel_GuildCreate.Instance.Init and destroys the dialog. Close and the registered back input
 * only destroy it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 創建公會16個標誌選擇
/// </summary>
public class Panel_GuildBadge : MonoBehaviour
{
    #region 實列
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no badge dialog exists.
    /// </summary>
    public static Panel_GuildBadge Instance = null;

    void Awake()
    {
        Instance = this;
    }
    #endregion
    #region 屬性
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private List<GuildBadgeItem> m_Items;
    [SerializeField]
    private GameObject m_DeckItemPrefab;
    [SerializeField]
    XUIButton m_OkBtn;
    [SerializeField]
    XUIButton m_ClostBtn;
    /// <summary>
    /// Holds at most one item, the current selection.
    /// </summary>
    List<GuildBadgeItem> m_SelectItems = new List<GuildBadgeItem>();
    #endregion
    #region 繼承
    private void Start()
    {
        m_OkBtn.AddClickDelegate(OkBtnDelegate);
        m_ClostBtn.AddClickDelegate(CloseDelegate);
        InputManager.Instance.Register(ICloseDelegate);
    }
    void OnDestroy()
    {
        Instance = null;
        InputManager.Instance.UnRegister(ICloseDelegate);
    }
    #endregion
    #region 公開方法
    public void Set(int DefaultBadgeNum)
    {
        Init(DefaultBadgeNum);
    }

    #endregion
    #region Private Method
    void Init(int DefaultBadgeNum)
    {
        m_Items.Clear();
        // Badge numbers are i + 1, so index 0 becomes badge 1 and index 15 becomes badge 16; a
        // DefaultBadgeNum outside 1 to 16 leaves nothing selected.
        for (var i = 0; i < 16; i++)
        {
            GameObject member = Instantiate(m_DeckItemPrefab) as GameObject;
            GuildBadgeItem tItem = member.GetComponent<GuildBadgeItem>();
            member.transform.parent = m_Grid.transform;
            member.transform.localScale = Vector3.one;
            member.transform.localPosition = Vector3.zero;
            member.name = string.Format("GuildBadge{0:000}", i);
            member.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
            member.AddComponent<NGUIDragPanelContents>();
            member.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
            tItem.Set((i + 1));
            m_Items.Add(tItem);
            if ((i + 1) == DefaultBadgeNum)
            {
                m_Items[i].UpdateState(true);
                m_SelectItems.Add(m_Items[i]);
            }
            else
                m_Items[i].UpdateState(false);
            Destroy(m_Items[i].GetComponent<NGUIPanel>());
        }
        m_Grid.Reposition();
    }

    #endregion
    #region 按鈕
    private void ItemClickDelegate(GameObject obj)
    {
        GuildBadgeItem tItem = obj.GetComponent<GuildBadgeItem>();
        // Clicking the item that is already selected does nothing, so the selection can only be
        // moved, never cleared.
        if (!tItem.isSelected)
        {
            if (m_SelectItems.Count > 0)
            {
                m_SelectItems[0].UpdateState(false);
                m_SelectItems.Clear();
            }
            tItem.UpdateState(true);
            m_SelectItems.Add(tItem);
        }
    }
    private void OkBtnDelegate(GameObject Obj)
    {
        // Takes the badge number from the first entry of m_SelectItems.
        Panel_GuildCreate.m_Badge = m_SelectItems[0].BadgeNum;
        Panel_GuildCreate.Instance.Init();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    private void CloseDelegate(GameObject Obj)
    {
        ICloseDelegate();
    }
    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    #endregion
}
