/*
 * Deck selection item for lost island teams that blocks cards marked invalid there. Set stores the
 * inverse of cardInfo.LostIslandValid in m_IsDead, which both switches the death overlay and makes
 * CanSelect return false.
 */
using UnityEngine;
using DataCenter;

public class LostIsLandCardItem : DeckItem_Select
{
    [SerializeField]
    private XUIButton m_ActivateBtn ;
    [SerializeField]
    private GameObject m_InDeahGroup ;
    private bool m_IsDead ;
	// Use this for initialization
	protected override void Start () 
    {
        base.Start() ;
	}
	
	protected override void OnDestroy () 
    {
        base.OnDestroy() ;
	}
    /// <summary> 判断选择某个id的方法，返回true时才能添加。
    /// </summary>
    public override bool CanSelect()
    {
        if (m_IsDead)
        {
            return false ; 
        }
        return true ; 
    }
    public override void Set(CardInfo cardInfo)
    {
        base.Set(cardInfo) ; 
        m_IsDead = !cardInfo.LostIslandValid ; 
        if (m_IsDead)
        {
            m_InDeahGroup.SetActive(true);
        }
        else 
        {
            m_InDeahGroup.SetActive(false);
        }
    }
    void ActivateDelegate(GameObject obj)
    {
        if (m_IsDead)
        {
            // For a dead card, the activate button's PreClickValid is cleared before DoActivate
            // runs.
            m_ActivateBtn.PreClickValid = false ; 
        }
        DoActivate();
    }
    void DoActivate()
    {
    }
    void On_CooldownPopupEnd(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            // Only on OK: sends a cooldown speed-up request keyed by the card's bag id and slot,
            // then shows the wait indicator.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SpeedUpCardPvPCooldown((byte)Card.Info.BagID, (uint)Card.Info.bagSlot));
            PanelManagerCtrl.ShowWait();
        }
    }
}
