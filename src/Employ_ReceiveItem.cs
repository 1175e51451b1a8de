using UnityEngine;

/// <summary>
/// A card the player lends to the guild: the card, what it has earned so far (the lending price
/// plus the time income), and a button that takes it back (UnsetHireCard). The screen removes the
/// row when the reply arrives.
/// </summary>
public class Employ_ReceiveItem : MonoBehaviour
{
    [SerializeField]
    private Cardholder m_CardHolder;
    [SerializeField]
    private NGUILabel m_MoneyLab;
    [SerializeField]
    private XUIButton m_RecallBtn;

    public SHireCardInfo Info { get; private set; }

    void Start()
    {
        m_RecallBtn.AddClickDelegate(RecallDelegate);
    }

    void Update()
    {
        if (Info != null)
        {
            m_MoneyLab.text = string.Format(StringLoc.Loc("UI_EmplpyCost"), Info.sellMoney + CardTool.GetEmployTimeMoney(Info));
        }
    }

    public void Set(SHireCardInfo info)
    {
        Info = info;
        m_CardHolder.Set(new CardInfo(info.cardInfo, GameEnum.BAG_GuildEmplpy));
    }

    /// <summary>
    /// The lent card's slot, the key of PlayerInfomation.MyHireCardMap.
    /// </summary>
    public bool IsEquals(int slot)
    {
        return Info != null && Info.cardInfo.slot == slot;
    }

    private void RecallDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cUnsetHireCard"), OnRecallConfirm);
    }

    private void OnRecallConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UnsetHireCard(Info.cardInfo.slot));
        }
    }
}
