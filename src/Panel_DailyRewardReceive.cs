/*
 * Shows one day's sign-in reward in a dialog and lets the player claim it. Set stores the day,
 * then InitInfo fills the item icon, name, count and VIP doubling label. UpdateState then decides
 * from the per-day status vector whether the receive button is enabled. Claiming through the
 * receive button or the back key sends GetDayeReward for the stored day, shows the wait indicator
 * and destroys the dialog. When the button is disabled, the same path only destroys the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DailyRewardReceive : MonoBehaviour {
    [SerializeField]
    private XUIButton m_ReceiveBtn;
    [SerializeField]
    private NGUILabel m_NumLable;
    [SerializeField]
    private NGUILabel m_VipLable;
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private GameObject m_Content;

    private SDayReward m_DayReward;
    /// <summary>
    /// Set stores this before calling UpdateState, because EarlierDaysReceived reads this field
    /// rather than taking a parameter.
    /// </summary>
    private int DayID;

    void Start()
    {
        InputManager.Instance.Register(BackDelegate);
        m_ReceiveBtn.AddClickDelegate(ReceiveBtnDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
    }

    public void Set(int DayId)
    {
        DayID = DayId;
        InitInfo(DayId);
        UpdateState(DayId);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog("DailyRewardReceive_Dlg");
    }

    void InitInfo(int dayid)
    {
        // dayid must be a key of itemInfoSimpleMap, or this lookup throws.
        mapIntInt tItemInfoSimpleMap = PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[dayid];

        foreach (KeyValuePair<int, int> pair in tItemInfoSimpleMap)
        {
            // Only the first entry with a non-zero item ID is shown; the break below ends the loop
            // after it.
            if (pair.Key != 0)
            {
                int tId = pair.Key;
                m_BagShowItem.Set(pair.Key, 0);

                if (DataManager.Instance.ItemData.ContainsKey(tId))
                {
                    // The item's MergeId is looked up first as a card, then as equipment, with the
                    // item's own name as the fallback. A card named Knight with count 2 shows
                    // "Knight x2".
                    if (DataManager.Instance.CardData.ContainsKey(DataManager.Instance.ItemData[tId].MergeId))
                    {
                        string tName = DataManager.Instance.CardData[DataManager.Instance.ItemData[tId].MergeId].Name;
                        m_NumLable.text = string.Format("{0} x{1}", tName, pair.Value);
                    }
                    else if (DataManager.Instance.EquipmentData.ContainsKey(DataManager.Instance.ItemData[tId].MergeId))
                    {
                        string tName = DataManager.Instance.EquipmentData[DataManager.Instance.ItemData[tId].MergeId].Name;
                        m_NumLable.text = string.Format("{0} x{1}", tName, pair.Value);
                    }
                    else
                    {

                        string tName = DataManager.Instance.ItemData[tId].Name;
                        m_NumLable.text = string.Format("{0} x{1}", tName, pair.Value);
                    }
                }
                else
                {
                    // Item IDs missing from ItemData show only the count, such as " x3".
                    m_NumLable.text = string.Format(" x{0}", pair.Value);
                }

                break;
            }
        }

        if (PlayerInfomation.Instance.dayRewardVipMap.ContainsKey(dayid))
        {
            int tVipLevel =  PlayerInfomation.Instance.dayRewardVipMap[dayid];
            // A VIP level of zero is handled like a day missing from the map: the label is hidden
            // and the content moves to local (0, 60, 0).
            if (tVipLevel != 0)
            {
                NGUITools.SetActive(m_VipLable.gameObject, true);
                m_VipLable.text = string.Format("Your Reward doubled when [eeee00]VIP{0}[-]", tVipLevel);
            }
            else
            {
                NGUITools.SetActive(m_VipLable.gameObject, false);
                m_Content.transform.localPosition = new Vector3(0, 60, 0);
            }
        }
        else
        {
            NGUITools.SetActive(m_VipLable.gameObject, false);
            m_Content.transform.localPosition = new Vector3(0, 60, 0);
        }

       
    }

    void UpdateState(int dayid)
    {
        // The status vector is zero-based, so day 1 reads index 0. dayid must lie between 1 and
        // the vector's length.
        if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[dayid - 1] == 1)
        {
            // Status 1 enables the button for day 1, or for a later day when every earlier day has
            // status 2.
            if (dayid == 1 || EarlierDaysReceived())
            {
                m_ReceiveBtn.isEnabled = true;
            }
            else
            {
                m_ReceiveBtn.isEnabled = false;
            }
        }
        else
        {
            m_ReceiveBtn.isEnabled = false;
        }

        if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[dayid - 1] == 0)
        {
            m_ReceiveBtn.isEnabled = false;
        }

        if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[dayid - 1] == 2)
        {
            m_ReceiveBtn.isEnabled = false;
        }
    }

    bool EarlierDaysReceived() 
    {
        bool tCanGet = false;

        // Checks days 1 to DayID - 1 in order and returns false at the first status other than 2.
        // For DayID 3, statuses 2, 2, 1 give true and 2, 1, 1 give false. For DayID 1 the loop
        // doesn't run and false comes back, which is why UpdateState tests day 1 on its own.
        for (int i = 1; i < DayID; i++)
        {
            if ((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i - 1] == 2)
            {
                tCanGet = true;
            }
            else
            {
                tCanGet = false;
                return tCanGet;
            }
        }

        return tCanGet;
    }

    /// <summary>
    /// Both the receive button and the back key claim the reward when it is claimable, since both call BackDelegate.
    /// </summary>
    void ReceiveBtnDelegate(GameObject tObj)
    {
        BackDelegate();
    }

    void BackDelegate()
    {
        // The button's enabled state decides between claiming and just closing.
        if (!m_ReceiveBtn.isEnabled)
        {
            PanelManagerCtrl.DestroyDialog("DailyRewardReceive_Dlg");
            return;
        }
        PanelManagerCtrl.ShowWait();
        // The request carries DayID, and the dialog is destroyed straight after without waiting
        // for a reply.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetDayeReward(DayID));
        PanelManagerCtrl.DestroyDialog("DailyRewardReceive_Dlg");
    }
}
