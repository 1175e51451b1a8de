/*
 * Dialog for restoring five-battle attack attempts, either once by spending hope or fully by
 * paying gold. Each button shows the wait indicator and sends its request. Success closes the
 * dialog; failure first offers to buy more hope through a VIP-gated confirm, then closes.
 */
using UnityEngine;

public class Panel_FiveBattleAttackRecover_Dlg : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_HopeLabel;
    [SerializeField]
    private NGUILabel m_GoldLabel;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_OnCeBtn;
    [SerializeField]
    private XUIButton m_MaxBtn;

    
    // Use this for initialization
	void Start () 
    {
        MenuObject.Instance.onFight5_ExchangeAttackCount += onFight5_FightCount_Response;
        MenuObject.Instance.onFight5_ExchangeAttackCount_failed += onFight5_ExchangeAttackCount_failed;
        Init();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onFight5_ExchangeAttackCount -= onFight5_FightCount_Response;
        MenuObject.Instance.onFight5_ExchangeAttackCount_failed -= onFight5_ExchangeAttackCount_failed;
    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_OnCeBtn.AddClickDelegate(OnceDelegate);
        m_MaxBtn.AddClickDelegate(MaxDelegate);
        InitMoney();
        InitState();
    }

    void InitState()
    {
        // The max-restore button is usable only when no attacks remain, e.g. NumberOfAttack 0
        // enables it and 1 disables it.
        bool l_Flag = PlayerInfomation.Instance.Fight5Data.NumberOfAttack == 0;
        m_MaxBtn.isEnabled = l_Flag;
    }
    void InitMoney()
    {
        // The cost figures are fixed GameEnum values formatted into localized text.
        m_HopeLabel.text = string.Format(StringLoc.Loc("tFiveBattleRecoverOnce"), GameEnum.FiveBattleHope);
        m_GoldLabel.text = string.Format(StringLoc.Loc("tFiveBattleRecoverMax"), GameEnum.FiveBattleGold);
    }



    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    
    void OnceDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_UseHopeExchangeAttackCount_request());
    }

    void MaxDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_BuyFightCount_request());
    }

    void OnPopUpEnergy()
    {
        // Without the VIP privilege for buying hope, only a tip appears; otherwise a confirm shows
        // the price, and its OK sends BuyHopeReq.
        if (!PlayerInfoDataTool.FindVip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum))
        {
            // Show VIP Tip
            PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
            return;
        }
        string strMessage = PlayerInfoDataTool.PoupUpVipBuyItemNeedMoney(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_BuyHopeNum);
        PanelManagerCtrl.ShowConfirm(strMessage, AddHopeNum);
        return;
    }

    void AddHopeNum(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyHopeReq());
        }
    }

    #region 服务器返回
    void onFight5_FightCount_Response()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void onFight5_ExchangeAttackCount_failed()
    {
        // Every failed exchange is treated as a lack of hope, so the buy-hope path is offered
        // before the dialog closes.
        OnPopUpEnergy();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    #endregion
}
