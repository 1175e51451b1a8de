/*
 * Shows a gift's contents in a fixed set of item slots. Set stores the id, writes the gift name
 * from ItemData and fills the slots from the matching GiftData entry. The close button destroys
 * the dialog under its GameObject name.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Panel_ToolTipsGift : MonoBehaviour
{

    [SerializeField]
    private List<BagShowItem> m_List;
    [SerializeField]
    private List<NGUILabel> m_NameList;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private NGUILabel m_GiftName;
    private int m_ID;

    public static Panel_ToolTipsGift Instance = null;
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Init();
    }

    void Init()
    {

        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void InitInfo()
    {
        // An id without GiftData keeps the new name but leaves the slots as they were from the
        // previous fill.
        if (!DataManager.Instance.GiftData.ContainsKey(m_ID)) return;
        GiftData giftdata = DataManager.Instance.GiftData[m_ID];
        // Slots beyond the gift's content are emptied and hidden, so m_NameList needs at least as
        // many labels as m_List. Each content entry passes its first two values to its slot.
        for (int i = 0, j = m_List.Count; i < j; i++)
        {
            if (i < giftdata.Content.Count)
            {
                var con = m_List[i];
                con.gameObject.SetActive(true);
                con.Set(giftdata.Content[i][0], giftdata.Content[i][1]);
                m_NameList[i].text = con.ItemName;
            }
            else
            {
                var con = m_List[i];
                con.MakeEmpty();
                m_NameList[i].text = string.Empty;
                con.gameObject.SetActive(false);
            }
        }
    }
    public void Set(int pID)
    {
        m_ID = pID;
        // The id must exist in ItemData; the indexer throws otherwise.
        m_GiftName.text = DataManager.Instance.ItemData[m_ID].Name;
        m_GiftName.FitLabel();
        InitInfo();
    }
}
