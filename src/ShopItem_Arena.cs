/*
 * Displays one item from the PVP, boss or lost-island merit shop and sends its purchase request.
 * Set stores the shop ID, fills the item and price from the table row for m_Shoptype, and enables
 * the buy button from a bit mask of item types already bought. The static CurrentBuyID records the
 * last item clicked across all instances, so when a purchase result arrives UpdateBuyState changes
 * only the instance that sent it.
 */
using UnityEngine;

public class ShopItem_Arena : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_PriceLabel;
    [SerializeField]
    private XUIButton m_BuyBtn;

    [SerializeField]
    private BagShowItem m_BagShowItem;

    public ShopType m_Shoptype = ShopType.PVP;

    private int m_BuyShopID;

    static private int CurrentBuyID;

	void Start () {
        Init();
	}

    private void Init()
    {
        m_BuyBtn.AddClickDelegate(BuyDelegate);
    }

    private void InitInfo()
    {
        m_BagShowItem.Set(GetShopData().ItemID, GetShopData().Count);
        if(m_Shoptype == ShopType.PVP)
        {
			m_PriceLabel.text = "" + GetShopData().Money + GameEnum.GetMoneyType((int)MoneyType.Arena_Merits);
        }
        else if(m_Shoptype == ShopType.BOSSState)
        {
			m_PriceLabel.text = "" + GetShopData().Money + GameEnum.GetMoneyType((int)MoneyType.Raid_Merits);
        }
        else if(m_Shoptype == ShopType.LostIsland)
        {
			m_PriceLabel.text = "" + GetShopData().Money + GameEnum.GetMoneyType((int)MoneyType.AtlanteanMerits);
        }
    }

    public void InitBuyBtn(int state)
    {
        int _type = GetShopData().Type;
        // Type t maps to bit t-1, e.g. Type 3 gives 4; the button is disabled when that bit is
        // set, so a state of 5 disables types 1 and 3.
        int _state = (1 << (_type - 1 ));

        if ((_state & state) == 0)
        {
            m_BuyBtn.isEnabled = true;
        }
        else 
        {
            m_BuyBtn.isEnabled = false;
        }
    }

    public void UpdateBuyState(int state)
    {
        if (m_BuyShopID == CurrentBuyID)
        {
            int _type = GetShopData().Type;
            int _state = (1 << (_type - 1));

            // Adds this item's own bit to the given mask, so the button turns off after a
            // confirmed purchase.
            int _nextState = _state | state;
            InitBuyBtn(_nextState);
        }
    }

    private void BuyDelegate(GameObject gObj)
    {
        if(m_Shoptype == ShopType.PVP)
        {
            PanelManagerCtrl.ShowWait();
            // Recorded before sending, so the reply's UpdateBuyState call can find this instance.
            CurrentBuyID = m_BuyShopID;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyPvpShopItem(m_BuyShopID));
        }
        else if(m_Shoptype == ShopType.BOSSState)
        {
            PanelManagerCtrl.ShowWait();
            CurrentBuyID = m_BuyShopID;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BossShop(BossShopType.PVP, m_BuyShopID));
        }
        else if(m_Shoptype == ShopType.LostIsland)
        {
            PanelManagerCtrl.ShowWait();
            CurrentBuyID = m_BuyShopID;
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyLostShopItem(m_BuyShopID));
        }
    }

    private ShopData GetShopData()
    {
        if(m_Shoptype == ShopType.PVP)
        {
            // The dictionary indexer throws when the ID is missing. An unknown shop type logs an
            // error and falls back to the PVP table.
            return DataManager.Instance.ShopPVPData[m_BuyShopID];
        }
        else if(m_Shoptype == ShopType.BOSSState)
        {
            return DataManager.Instance.ShopBossData[m_BuyShopID];
        }
        else if(m_Shoptype == ShopType.LostIsland)
        {
            return DataManager.Instance.ShopLostIslandData[m_BuyShopID];
        }
        Debug.LogError("Shop Type Error");
        return DataManager.Instance.ShopPVPData[m_BuyShopID];
    }

    public void Set(int pID, int state)
    {
        m_BuyShopID = pID;
        InitInfo();
        InitBuyBtn(state);
    }
}
