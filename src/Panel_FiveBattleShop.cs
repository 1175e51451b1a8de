/*
 * Runs the five-battle currency shop. Start subscribes to the shop-info and purchase events and to
 * back input, then sends a shop request behind a wait indicator. Each reply keeps only items of
 * type 41 and rebuilds the grid from them. Update rewrites the remaining-time label every frame. A
 * successful purchase opens the purchase result panel, giving it this panel's name as its back
 * target.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_FiveBattleShop : MonoBehaviour {
    
    [SerializeField]
    private NGUILabel m_Points;
    
    [SerializeField]
    private NGUILabel m_LeftTime;
    
    [SerializeField]
    private XUIButton m_BackBtn;
    
    [SerializeField]
    private FiveBattleSummonItem m_PrefabSummon;
    
    [SerializeField]
    private NGUIGrid m_Grid;
    
	void Start () {
        AddMenuObject();
        
        Init();
	}
    
    void OnDestroy() {
        RemoveMenuObject();
    }
    
    void Update() {
        InitLeftTime();
    }
    
    private void AddMenuObject() {
        MenuObject.Instance.onSendShopRareitemTrackInfo += On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onBuyItemSuccAck += On_BuyItemSuccAck;
        
        InputManager.Instance.Register(IBackDelegate);
    }

    private void RemoveMenuObject() {
        MenuObject.Instance.onSendShopRareitemTrackInfo -= On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onBuyItemSuccAck -= On_BuyItemSuccAck;
        
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    
    
    
    void Init() {
        InitDelegate();

        InitInfo();
        
        RequestShopData();
        
        InitMoney();
    }
    
    void InitMoney() {
        string tMoney = string.Format(StringLoc.Loc("tIhvaeACmoney"), PlayerInfomation.Instance.Fight5Money);
        
        // The currency ID value is appended directly after the localized amount text.
        m_Points.text = string.Format("{0}{1}", tMoney, GameEnum.FiveBattleMoneyID);
    }
    
    void InitDelegate() {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
    }
    
    void InitInfo() {
    }

    /// <summary>
    /// The null check lets the panel work without a time label, since this runs every frame.
    /// </summary>
    void InitLeftTime() {
        if (m_LeftTime == null) {
            return;
        }
        
        m_LeftTime.text = PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.ParzeOverTime);
    }
    
    void InitAllItem(List<SShopItemInfo> lShopList) {
        // The loop walks backwards because detaching a child shifts the indices of the rest.
        // Detaching before Destroy keeps the dying rows out of Reposition, because Unity destroys
        // objects only at the end of the frame.
        for (int k = m_Grid.transform.childCount - 1; k >= 0; k--) {
            Transform child = m_Grid.transform.GetChild(k);
            child.parent = null;
            Destroy(child.gameObject);
        }
        
        for (int i = 0, j = lShopList.Count; i < j; i++) {
            GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabSummon.gameObject);
            FiveBattleSummonItem item = obj.GetComponent<FiveBattleSummonItem>();
            
            // Rows are numbered from 1, so the first item gets 1.
            item.Set(lShopList[i], i + 1);
        }
        
        m_Grid.Reposition();
    }
    
    void BackBtnDelegate(GameObject gObj) {
        IBackDelegate();
    }
    
    void IBackDelegate() {
        PanelManagerCtrl.BringIn("FiveBattleHome_Panel", SwitchType.None);
    }

    void RequestShopData() {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPlayerShopInfo(1));
    }
    
    void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem) {
        // Only a non-update reply hides the wait indicator.
        if (!isUpdate) {
            PanelManagerCtrl.HideWait();
        }

        List<SShopItemInfo> item = new List<SShopItemInfo>();
        
        for (int i = 0, j = vectorShopItem.Count; i < j; i++) {
            SShopItemInfo tItem = (SShopItemInfo)vectorShopItem[i];
            
            // Items of any type other than 41 are dropped.
            if (tItem.type == 41) {
                item.Add(tItem);
            }
        }
        
        // Old rows are removed and the children are rebuilt on each reply.
        InitAllItem(item);
    }
    
    public void On_BuyItemSuccAck(SBuyItemInfo info, VecItemInfoSimple cardVec) {
        // Stores the new card state, hides the top bar, and then opens the result panel with the
        // received cards.
        PlayerInfoDataTool.SaveNewCard();
        Panel_Top.Instance.Hide(0);
        PanelManagerCtrl.BringIn("BuyShopResult_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_BuyShopResult>("BuyShopResult_Panel").Set(cardVec);
        PanelManagerCtrl.GetPanelComponent<Panel_BuyShopResult>("BuyShopResult_Panel").SetBackPanel(gameObject.name);
    }
}
