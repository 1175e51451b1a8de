using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A page of the activity dialog, one per activity UI type: the activity's title, text and dates,
/// and a list of rows of the kind its row prefab carries. Recharge rows (ActivityChargeItem) come
/// from the reward data the dialog hands over; month card gifts (ActivityGiftItem) and event shop
/// goods (ActivityBuyItem) are asked from the server when the page shows
/// (GetFunctionMonthCardDataReq, EventShop_request) and refreshed after each claim or purchase.
/// </summary>
public class ActivityInfoBase : MonoBehaviour
{
    // Item IDs of what the month card gives each day (coin, arena coin, boss coin, island coin).
    private const int CoinID = 99999;
    private const int ArenaCoinID = 100004;
    private const int BossCoinID = 100002;
    private const int LostIslandCoinID = 100003;

    [SerializeField]
    private NGUILabel m_TitleText;
    [SerializeField]
    private NGUILabel m_ContentText;
    [SerializeField]
    private NGUILabel m_TimeText;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private GameObject m_ItemPrefab;

    private SActivityControlData m_Control;
    private MapActivityRewardData m_RewardMap;
    private SActivityRecData m_RecData;
    private List<GameObject> m_Rows = new List<GameObject>();

    void Awake()
    {
        MenuObject.Instance.onGetActivityReward += OnGetActivityReward;
        MenuObject.Instance.onGetFunctionMonthCardData += OnGetFunctionMonthCardData;
        MenuObject.Instance.onGetActivityShopData += OnGetActivityShopData;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetActivityReward -= OnGetActivityReward;
        MenuObject.Instance.onGetFunctionMonthCardData -= OnGetFunctionMonthCardData;
        MenuObject.Instance.onGetActivityShopData -= OnGetActivityShopData;
    }

    public void Set(SActivityControlData control, MapActivityRewardData rewardMap, SActivityRecData recData)
    {
        m_Control = control;
        m_RewardMap = rewardMap;
        m_RecData = recData;
    }

    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
        m_TitleText.text = m_Control.title;
        m_ContentText.text = m_Control.content;
        m_TimeText.text = string.Format("{0} - {1}", PlayerInfoDataTool.TimeToString(m_Control.beginTime), PlayerInfoDataTool.TimeToString(m_Control.endTime));

        ClearRows();
        if (m_ItemPrefab.GetComponent<ActivityChargeItem>() != null)
        {
            ShowChargeRows();
        }
        else if (m_ItemPrefab.GetComponent<ActivityGiftItem>() != null)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFunctionMonthCardDataReq());
        }
        else if (m_ItemPrefab.GetComponent<ActivityBuyItem>() != null)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EventShop_request());
        }
    }

    private bool Showing(System.Type rowType)
    {
        return m_Control != null && gameObject.activeInHierarchy && m_ItemPrefab.GetComponent(rowType) != null;
    }

    private void ShowChargeRows()
    {
        foreach (KeyValuePair<long, SActivityRewardData> pair in m_RewardMap)
        {
            if (pair.Value.type.Get() != m_Control.type.Get())
            {
                continue;
            }
            ActivityChargeItem row = AddRow().GetComponent<ActivityChargeItem>();
            row.Set(pair.Value);
            row.SetState(m_RecData);
        }
        m_Grid.Reposition();
    }

    private void OnGetActivityReward(int id)
    {
        if (Showing(typeof(ActivityChargeItem)))
        {
            // The dialog has marked the reward claimed in the record the rows read.
            foreach (GameObject row in m_Rows)
            {
                row.GetComponent<ActivityChargeItem>().SetState(m_RecData);
            }
        }
        else if (Showing(typeof(ActivityGiftItem)))
        {
            // A month card claim keeps the wait up; the fresh data below clears it.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFunctionMonthCardDataReq());
        }
    }

    /// <summary>
    /// One row per thing the month card gives at the player's VIP level; getRecMap holds the item
    /// IDs already claimed today.
    /// </summary>
    private void OnGetFunctionMonthCardData(MapVipFunctionMonthCard dataMap, mapIntInt getRecMap)
    {
        if (!Showing(typeof(ActivityGiftItem)))
        {
            return;
        }
        PanelManagerCtrl.HideWait();
        ClearRows();
        SVipFunctionMonthCard data;
        if (dataMap.TryGetValue(PlayerInfomation.Instance.VIPLevel, out data))
        {
            AddGiftRow(CoinID, data.coin, getRecMap);
            AddGiftRow(ArenaCoinID, data.pvp, getRecMap);
            AddGiftRow(BossCoinID, data.raidBoss, getRecMap);
            AddGiftRow(LostIslandCoinID, data.lostIsland, getRecMap);
        }
        m_Grid.Reposition();
    }

    private void AddGiftRow(int itemID, int num, mapIntInt getRecMap)
    {
        if (num <= 0)
        {
            return;
        }
        ActivityGiftItem row = AddRow().GetComponent<ActivityGiftItem>();
        row.Set(itemID, num);
        row.SetState(getRecMap);
    }

    private void OnGetActivityShopData(MapEventShop items)
    {
        if (!Showing(typeof(ActivityBuyItem)))
        {
            return;
        }
        PanelManagerCtrl.HideWait();
        ClearRows();
        foreach (KeyValuePair<int, EventShopItem> pair in items)
        {
            // Goods the shop table doesn't list can't be shown.
            if (DataManager.Instance.ShopEventData.ContainsKey(pair.Value.Id))
            {
                AddRow().GetComponent<ActivityBuyItem>().Set(pair.Value);
            }
        }
        m_Grid.Reposition();
    }

    private GameObject AddRow()
    {
        GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab);
        obj.name = string.Format("Item{0:000}", m_Rows.Count);
        m_Rows.Add(obj);
        return obj;
    }

    private void ClearRows()
    {
        foreach (GameObject row in m_Rows)
        {
            row.transform.parent = null;
            Destroy(row);
        }
        m_Rows.Clear();
    }
}
