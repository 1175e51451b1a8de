/*
 * Shows a pick-one reward dialog for the guild daily event and sends the player's choice to the
 * server. Start only wires the buttons, so the cards are filled when a caller passes the reward
 * map to Set, which numbers the entries from 1 and refreshes the card views. A choose button sends
 * a shop box request for its slot's item key, with the event index taken from the guild daily
 * event selected by LivenessInfoItem.sBoxIndex. When the server answers, the dialog closes itself
 * and asks for a fresh guild daily status.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//公会签到奖励
public class Panel_GuildSummonReward : MonoBehaviour 
{

    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private List<BagShowItem> m_Cardlist;
    [SerializeField]
    private List<XUIButton> m_ChooseBtnList;

    /// <summary>
    /// Slot number (1-based, in the order the reward map enumerates) to a two-element array: [0] is
    /// the map key sent as the item id, [1] is the map value passed to the card view.
    /// </summary>
    private Dictionary<int,int[]> m_Data = new Dictionary<int, int[]>();

	void Start () 
    {   
        MenuObject.Instance.onGetShopBoxItem += onGetShopBoxItem;
        Init();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onGetShopBoxItem -= onGetShopBoxItem;
    }

    void Init()
    {
        InitDelegate();
    }

    void InitInfo()
    {
        InitCardInfo();
    }

    void InitCardInfo()
    {
        for (int i = 0; i < m_Cardlist.Count; i++)
        {
            // Card i reads slot i + 1 because slots start at 1; a card with no slot keeps its old
            // view, but its choose button at the same index is turned off.
            if (m_Data.ContainsKey(i + 1))
            {
                int[] Id = m_Data[i + 1];
                m_Cardlist[i].Set(Id[0],Id[1]);

            }
            else
            {
                m_ChooseBtnList[i].gameObject.SetActive(false);
            }
        }
    }

    void InitDelegate()
    {
        for (int i = 0; i < m_ChooseBtnList.Count; i++)
        {
            m_ChooseBtnList[i].AddClickDelegate(ChooseDelegate);
        }

        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void ChooseDelegate(GameObject _Obj)
    {
        var btnName = _Obj.name;
        // The button's GameObject name picks the slot: "01", "02" and "03" map to slots 1, 2 and
        // 3, and any other name does nothing.
        if (btnName.Equals("01"))
        {
            PanelManagerCtrl.ShowWait();
            GuildDailyEventData mData = DataManager.Instance.GuildDailyEventData[LivenessInfoItem.sBoxIndex];
            // The wait indicator shown above stays up until the server reply reaches
            // onGetShopBoxItem, which closes the dialog.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getShopBoxItem(mData.Index, m_Data[1][0]));
        }
        else if (btnName.Equals("02"))
        {
            PanelManagerCtrl.ShowWait();
            GuildDailyEventData mData = DataManager.Instance.GuildDailyEventData[LivenessInfoItem.sBoxIndex];
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getShopBoxItem(mData.Index, m_Data[2][0]));
        }
        else if (btnName.Equals("03"))
        {
            PanelManagerCtrl.ShowWait();
            GuildDailyEventData mData = DataManager.Instance.GuildDailyEventData[LivenessInfoItem.sBoxIndex];
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getShopBoxItem(mData.Index, m_Data[3][0]));
        }
    }

    void CloseDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// Rebuilds m_Data from scratch so repeated calls do not collide on keys; for example {501:1,
    /// 502:3} becomes {1:[501,1], 2:[502,3]}, which fills the first two cards and hides the third
    /// choose button.
    /// </summary>
    public void Set(mapIntInt _mapIntIntData)
    {
        m_Data.Clear();
        int i = 1;
        foreach (var r in _mapIntIntData)
        {
            int[] temp = new int[2];
            temp[0] = r.Key;
            temp[1] = r.Value;
            m_Data.Add(i,temp);
            i++;
        }

        InitInfo();
    }

    /// <summary>
    /// Closes the dialog before asking for guild daily status again; RequestStatus then shows the
    /// wait indicator for that second request.
    /// </summary>
    public void onGetShopBoxItem()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        RequestStatus();
    }
    private void RequestStatus()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDailyStatus_request());
        PanelManagerCtrl.ShowWait();
    }
}
