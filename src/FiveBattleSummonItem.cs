using UnityEngine;

/// <summary>
/// A card pack of the five-battle shop, bought with five-battle money: its icon, the text of its
/// shop slot (GameEnum.FiveBattleSummon1 to 10) and its price. Buying sends BuyCardBag; the shop
/// handles the reply.
/// </summary>
public class FiveBattleSummonItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_TitleLab;
    [SerializeField]
    private NGUILabel m_PriceLab;
    [SerializeField]
    private XUIButton m_BuyBtn;

    private SBuyItemInfo m_BuyInfo = new SBuyItemInfo();

    void Start()
    {
        m_BuyBtn.AddClickDelegate(BuyDelegate);
    }

    /// <summary>
    /// index is the shop slot, counted from 1.
    /// </summary>
    public void Set(SShopItemInfo info, int index)
    {
        m_BuyInfo.itemID = info.ID;
        m_BuyInfo.currencyType = (sbyte)info.moneyType;
        m_BuyInfo.count = 1;
        if (DataManager.Instance.ItemData.ContainsKey(info.ID))
        {
            ResourceManager.LoadTexture(m_Icon, DataManager.Instance.ItemData[info.ID].BundleName, true);
        }
        m_TitleLab.text = SlotText(index);
        m_PriceLab.text = info.price + GameEnum.GetMoneyType(info.moneyType);
    }

    private static string SlotText(int index)
    {
        switch (index)
        {
            case 1: return GameEnum.FiveBattleSummon1;
            case 2: return GameEnum.FiveBattleSummon2;
            case 3: return GameEnum.FiveBattleSummon3;
            case 4: return GameEnum.FiveBattleSummon4;
            case 5: return GameEnum.FiveBattleSummon5;
            case 6: return GameEnum.FiveBattleSummon6;
            case 7: return GameEnum.FiveBattleSummon7;
            case 8: return GameEnum.FiveBattleSummon8;
            case 9: return GameEnum.FiveBattleSummon9;
            case 10: return GameEnum.FiveBattleSummon10;
        }
        return string.Empty;
    }

    private void BuyDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBag(m_BuyInfo, 0));
    }
}
