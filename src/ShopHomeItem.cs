/*
 * Displays one entry of a points-priced shop and opens a purchase dialog when it is clicked. Set
 * stores the server entry, the shop type and the activity flag, looks up the matching table row
 * through GetData, then InitInfo fills the item slot, the price labels, the buy button state and
 * the rebate badge. A guild entry whose VipLevel is above the player's clan level counts as
 * locked: its slot is emptied, the prices show an unlock message and clicking shows a popup
 * instead of a dialog. UpdateBuyCount and UpdateIcon refresh parts later, and MakeDestroy clears
 * the stored data so those refreshes return early.
 */
using UnityEngine;

public class ShopHomeItem : MonoBehaviour
{
    [SerializeField]
    GameObject m_GuildUnlockObk;
    [SerializeField]
    GameObject m_IconObj;
    [SerializeField]
    XUIButton m_BuyBtn;
    [SerializeField]
    NGUILabel m_PriceLab01;
    [SerializeField]
    NGUILabel m_PriceLab02;
    [SerializeField]
    GameObject m_NRebatesObj;
    [SerializeField]
    GameObject m_RebatesObj;
    [SerializeField]
    NGUILabel m_RebatesLab;
    [SerializeField]
    BagShowItem m_BagShowItem;

    private ShopHomeType m_ShopHomeType;
    /// <summary>
    /// Table row for m_SShopInfo.Id in the table of the current type; GetData leaves it null for an
    /// unknown id or a type outside the four handled ones, and each Init step then returns at once.
    /// </summary>
    private ShopItem_struct m_SShopInfo;
    private ShopHomeData m_ShopHomeData;
    /// <summary>
    /// Selects the activity purchase limit in InitState, the rebate badge in InitIsGift and the
    /// reward dialog in BuyDelegate.
    /// </summary>
    private bool m_Activite = false;

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
    }

    private void Init()
    {
        m_BuyBtn.AddClickDelegate(BuyDelegate);
    }

    private void InitInfo()
    {
        // InitPrice writes the rate into m_RebatesLab and InitIsGift may overwrite it with the
        // more-gifts text, so InitIsGift has to run after InitPrice.
        InitBagItem();
        InitPrice();
        InitState();
        InitIsGift();
    }

    private void InitBagItem()
    {
        if(null == m_ShopHomeData)
        {
            return;
        }
        // A nonzero ItemID shows that item; otherwise the entry shows GiftId. The gift branch
        // never touches m_GuildUnlockObk, which Set has already hidden.
        if(m_ShopHomeData.ItemID != 0)
        {
            if(IsluckGuild())
            {
                m_BagShowItem.MakeEmpty();
                if (null != m_GuildUnlockObk)
                {
                    m_GuildUnlockObk.SetActive(true);
                }
                if (null != m_IconObj)
                {
                    m_IconObj.SetActive(false);
                }
            }
            else 
            {
                m_BagShowItem.Set(m_ShopHomeData.ItemID, m_ShopHomeData.Count);
                if (null != m_GuildUnlockObk)
                {
                    m_GuildUnlockObk.SetActive(false);
                }
                if (null != m_IconObj)
                {
                    // The marker icon is shown only when CardTool reports that the player needs
                    // this item.
                    m_IconObj.SetActive(CardTool.IsPlayerNeedItem(m_ShopHomeData.ItemID));
                }
            }
        }
        else
        {
            if (IsluckGuild())
            {
                m_BagShowItem.MakeEmpty();
            }
            else 
            {
                m_BagShowItem.Set(m_ShopHomeData.GiftId, m_ShopHomeData.Count);
                if (null != m_IconObj)
                {
                    m_IconObj.SetActive(CardTool.IsPlayerNeedItem(m_ShopHomeData.GiftId));
                }
            }
        }
    }

    private void InitPrice()
    {
        if (null == m_ShopHomeData)
        {
            return;
        }
        // The currency suffix follows the shop type; the first label shows Money and the second
        // shows Sgold, both in that same currency.
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
        {
            m_PriceLab01.text = "" + m_ShopHomeData.Money + GameEnum.GetMoneyType((int)MoneyType.Arena_Merits);
            m_PriceLab02.text = "" + m_ShopHomeData.Sgold + GameEnum.GetMoneyType((int)MoneyType.Arena_Merits);
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
        {
            m_PriceLab01.text = "" + m_ShopHomeData.Money + GameEnum.GetMoneyType((int)MoneyType.Raid_Merits);
            m_PriceLab02.text = "" + m_ShopHomeData.Sgold + GameEnum.GetMoneyType((int)MoneyType.Raid_Merits);
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
        {
            m_PriceLab01.text = "" + m_ShopHomeData.Money + GameEnum.GetMoneyType((int)MoneyType.AtlanteanMerits);
            m_PriceLab02.text = "" + m_ShopHomeData.Sgold + GameEnum.GetMoneyType((int)MoneyType.AtlanteanMerits);
        }
		else if(m_ShopHomeType ==ShopHomeType.ShopHOmeType_Guild)
		{
			if(IsluckGuild())
			{
				// A locked guild entry shows its required level, the same VipLevel that
				// IsluckGuild compares with the clan level.
				m_PriceLab01.text =string.Format(StringLoc.Loc("UI_lockGuild"), m_ShopHomeData.VipLevel);
				m_PriceLab02.text =string.Format(StringLoc.Loc("UI_lockGuild"), m_ShopHomeData.VipLevel);
			}
			else
			{
            	m_PriceLab01.text = "" + m_ShopHomeData.Money + GameEnum.GetMoneyType((int)MoneyType.GuildPoint);
            	m_PriceLab02.text = "" + m_ShopHomeData.Sgold + GameEnum.GetMoneyType((int)MoneyType.GuildPoint);
			}
        }
		else 
		{
            m_PriceLab01.text = "" + m_ShopHomeData.Money + GameEnum.GetMoneyType((int)MoneyType.RedJewelry);
            m_PriceLab02.text = "" + m_ShopHomeData.Sgold + GameEnum.GetMoneyType((int)MoneyType.RedJewelry);
		}
        // For example, Rate 20 gives "20%OFF".
        m_RebatesLab.text = "" + m_ShopHomeData.Rate +"%OFF";
    }

    private void InitIsGift()
    {
        if (null == m_ShopHomeData)
        {
            return;
        }
        // The gift text replaces the rebate text whatever m_Activite is, but the rebate object
        // holding it is visible only during an activity.
        if (m_ShopHomeData.ActivitiesGiveGiftId > 0)
        {
            m_RebatesLab.text = StringLoc.Loc("tMoregifts");
        }
        if (m_Activite)
        {
            m_NRebatesObj.SetActive(false);
            m_RebatesObj.SetActive(true);
        }
        else
        {
            m_NRebatesObj.SetActive(true);
            m_RebatesObj.SetActive(false);
        }
    }

    private void InitState()
    {
        if (null == m_ShopHomeData || null == m_SShopInfo)
        {
            return;
        }
        // The button stays enabled while the bought count differs from the limit: Normalbuycount
        // outside an activity, Ebuycount during one. For example, a limit of 3 with BuyCount 3
        // disables it.
        bool flag=false;
        if (!m_Activite)
        {
            flag = m_ShopHomeData.Normalbuycount != m_SShopInfo.BuyCount;
        }
        else
        {
            flag = m_ShopHomeData.Ebuycount != m_SShopInfo.BuyCount;
        }
        m_BuyBtn.isEnabled = flag;
    }

    /// <summary>
    /// Returns null when the id is not in the table or the type is not boss, lost island, PVP or
    /// guild.
    /// </summary>
    private ShopHomeData GetData()
    {
        if (m_ShopHomeType == ShopHomeType.ShopHomeType_Boss)
        {
            if (DataManager.Instance.ShopHomeBoss.ContainsKey(m_SShopInfo.Id))
            {
                return DataManager.Instance.ShopHomeBoss[m_SShopInfo.Id];
            }
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_LostIsLand)
        {
            if (DataManager.Instance.ShopHomeLostisland.ContainsKey(m_SShopInfo.Id))
            {
                return DataManager.Instance.ShopHomeLostisland[m_SShopInfo.Id];
            }
        }
        else if (m_ShopHomeType == ShopHomeType.ShopHomeType_PVP)
        {
            if (DataManager.Instance.ShopHomePVP.ContainsKey(m_SShopInfo.Id))
            {
                return DataManager.Instance.ShopHomePVP[m_SShopInfo.Id];
            }
        }
		else if(m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild)
		{
			if(DataManager.Instance.ShopHomeGuild.ContainsKey(m_SShopInfo.Id))
			{
				return DataManager.Instance.ShopHomeGuild[m_SShopInfo.Id];
			}
		}
        return null;
    }

    private void BuyDelegate(GameObject gObj)
    {
		// Locked guild entries only show a popup naming the needed level, and no purchase dialog
		// opens.
		if(m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild && IsluckGuild())
		{            
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tBuyItemNeedGuild"), m_ShopHomeData.VipLevel), null);
		}
		else
		{
	        // An activity entry with a gift opens the reward dialog; every other entry opens the
	        // plain one, and both receive the same entry, type and flag.
	        if (m_Activite && m_ShopHomeData.ActivitiesGiveGiftId != 0)
	        {
	            PanelManagerCtrl.ShowDialog("BuyVIPItemReward_Dlg");
	            PanelManagerCtrl.GetDialogComponent<Panel_BuyVIPItem>("BuyVIPItemReward_Dlg").Set(m_SShopInfo, m_ShopHomeType, m_Activite);
	        }
	        else
	        {
	            PanelManagerCtrl.ShowDialog("BuyVIPItem_Dlg");
	            PanelManagerCtrl.GetDialogComponent<Panel_BuyVIPItem>("BuyVIPItem_Dlg").Set(m_SShopInfo, m_ShopHomeType, m_Activite);
	        }
		}
    }

    public void Set(ShopItem_struct pVipShopItem, ShopHomeType pShopHomeType, bool pActivite)
    {
		// Hides the unlock marker before the refresh; InitBagItem shows it again only for a locked
		// guild entry with an ItemID.
		if (null != m_GuildUnlockObk)
        {
            m_GuildUnlockObk.gameObject.SetActive(false);
        }
        m_SShopInfo = pVipShopItem;
        m_ShopHomeType = pShopHomeType;

        m_Activite = pActivite;
        // GetData reads m_SShopInfo and m_ShopHomeType, so both must be assigned before this call.
        m_ShopHomeData = GetData();

        InitInfo();
    }

    /// <summary>
    /// Matches on both id and position; an item after MakeDestroy never matches.
    /// </summary>
    public bool IsEqual(int pPosition, int ID)
    {
        if(null == m_SShopInfo)
        {
            return false;
        }
        if(m_SShopInfo.Id == ID && m_SShopInfo.Postion == pPosition)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores the server's new count and re-evaluates only the buy button against the current
    /// limit.
    /// </summary>
    public void UpdateBuyCount(int buy)
    {
        if (null != m_SShopInfo)
        {
            m_SShopInfo.BuyCount = buy;
        }
        InitState();
    }

    /// <summary>
    /// After this, IsEqual returns false and InitState and UpdateIcon return early until Set is
    /// called again.
    /// </summary>
    public void MakeDestroy()
    {
        m_SShopInfo = null;
        m_ShopHomeData = null;
        m_BagShowItem.MakeEmpty();
        
    }

    /// <summary>
    /// Returns false without a clan and true only for a guild entry whose VipLevel exceeds the clan
    /// level, e.g. VipLevel 5 with clan level 3 is locked. It reads m_ShopHomeData, so it is called
    /// only after that row is loaded.
    /// </summary>
    private bool IsluckGuild()
    {
		if(PlayerInfomation.Instance.Clan == null)
			return false;
        int LV = PlayerInfomation.Instance.Clan.Level;
        if (m_ShopHomeType == ShopHomeType.ShopHOmeType_Guild && m_ShopHomeData.VipLevel > LV)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Repeats the icon choice of InitBagItem without touching the item slot, so the need marker
    /// can be refreshed on its own.
    /// </summary>
    public void UpdateIcon()
	{
		if(m_ShopHomeData==null ||m_SShopInfo==null )
		{
			return;
		}
		if(m_ShopHomeData.ItemID != 0)
		{
			if(IsluckGuild())
			{
				if (null != m_IconObj)
				{
					m_IconObj.SetActive(false);
				}
			}
			else if (null != m_IconObj)
			{
				m_IconObj.SetActive(CardTool.IsPlayerNeedItem(m_ShopHomeData.ItemID));
			}
		}
		else
		{
			if(IsluckGuild())
			{
			}
			else if (null != m_IconObj)
			{
				m_IconObj.SetActive(CardTool.IsPlayerNeedItem(m_ShopHomeData.GiftId));
			}
		}
    }
}
