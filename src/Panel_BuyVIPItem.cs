/*
 * Confirmation dialog for buying one shop entry. Set stores the entry and the shop type, looks up
 * that type's ShopHomeData row by the entry's Id, and then fills the price, remaining purchases,
 * VIP requirement, item icon and name. The isActivite flag switches the price and limit columns
 * from Money and Normalbuycount to Sgold and Ebuycount. OK closes the dialog, shows the wait
 * indicator and sends the buy request for the shop type. Cancel only closes the dialog.
 */
using UnityEngine;

public class Panel_BuyVIPItem : MonoBehaviour
{
	[SerializeField]
	private NGUILabel m_ItemName;

	[SerializeField]
	private BagShowItem m_BagItem;

	[SerializeField]
	private NGUILabel m_PriceLabe;

	[SerializeField]
	private NGUILabel m_Timeslabel;

	[SerializeField]
	private NGUILabel m_VIPLabel;	

	[SerializeField]
	private XUIButton m_CancelBtn;
	
	[SerializeField]
	private XUIButton m_OKBtn;

    [SerializeField]
    private BagShowItem m_ExtraBagItem;

	/// <summary>
	/// The shop type selects the data table, the currency suffix and the buy request.
	/// </summary>
	private ShopHomeType m_ShopType;

	private ShopItem_struct m_VIPInfoItem;

	private ShopHomeData m_ShopData;
	
	/// <summary>
	/// Chooses the price and limit columns, and whether the extra gift icon may show.
	/// </summary>
	private bool m_IsActivite;
	
	void Start()
	{
		Init();
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	private void Init()
	{
		// Buttons are wired in Start, so Set can run earlier, right after the dialog is created.
		m_OKBtn.AddClickDelegate(OkDelegate);
		m_CancelBtn.AddClickDelegate(CancelDelegate);
	}
	
	private void CancelDelegate( GameObject gObj)
	{
		ICancelDelegate();
	}

	private void ICancelDelegate()
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
	
	/// <summary>
	/// 购买
	/// </summary>
	private void OkDelegate( GameObject gObj)
	{
		// The dialog is closed before the request is sent. Each of the five listed shop types
		// sends its own request built from the entry's Postion and Id.
		ICancelDelegate();
		PanelManagerCtrl.ShowWait();
		if(m_ShopType == ShopHomeType.ShopHomeType_VIP)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.VipShop_buy(m_VIPInfoItem.Postion, m_VIPInfoItem.Id));
		}
		else if(m_ShopType == ShopHomeType.ShopHomeType_PVP)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ArenaPvpShop_buy(m_VIPInfoItem.Postion, m_VIPInfoItem.Id));
		}
		else if(m_ShopType == ShopHomeType.ShopHomeType_Boss)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RaidBossShop_buy(m_VIPInfoItem.Postion, m_VIPInfoItem.Id));
		}
		else if(m_ShopType == ShopHomeType.ShopHomeType_LostIsLand)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LostIslandShop_buy(m_VIPInfoItem.Postion, m_VIPInfoItem.Id));
		}else if(m_ShopType == ShopHomeType.ShopHOmeType_Guild){
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildShop_buy(m_VIPInfoItem.Postion, m_VIPInfoItem.Id));
		}
	}

	/// <summary>
	/// 初始化信息
	/// </summary>
	private void InitInfo()
	{
		InitPrice();
		
		InitVipInfo();
		
		InitBagItem();
		
		InitInfoName();
	}

	/// <summary>
	/// 初始化价格
	/// </summary>
	private void InitPrice()
	{
		// Currency suffix index by type: PVP 3, Boss 4, LostIsLand 5, Guild 6, and any other type,
		// including VIP, 2.
		if(!m_IsActivite)
		{
			if(m_ShopType == ShopHomeType.ShopHomeType_PVP)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Money + GameEnum.GetMoneyType(3));
			}
			else if(m_ShopType == ShopHomeType.ShopHomeType_Boss)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Money + GameEnum.GetMoneyType(4));
			}
			else if(m_ShopType == ShopHomeType.ShopHomeType_LostIsLand)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Money + GameEnum.GetMoneyType(5));
			}else if(m_ShopType == ShopHomeType.ShopHOmeType_Guild){
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Money + GameEnum.GetMoneyType(6));
			}
			else
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Money + GameEnum.GetMoneyType(2));
			}
			// The arguments are (remaining, limit). For example, a limit of 5 with BuyCount 2
			// passes (3, 5).
			m_Timeslabel.text = string.Format(StringLoc.Loc("tBuyVIPNum"),  m_ShopData.Normalbuycount - m_VIPInfoItem.BuyCount, m_ShopData.Normalbuycount);
		}
		else
		{
			if(m_ShopType == ShopHomeType.ShopHomeType_PVP)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Sgold + GameEnum.GetMoneyType(3));
			}
			else if(m_ShopType == ShopHomeType.ShopHomeType_Boss)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Sgold + GameEnum.GetMoneyType(4));
			}
			else if(m_ShopType == ShopHomeType.ShopHomeType_LostIsLand)
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Sgold + GameEnum.GetMoneyType(5));
			}else if(m_ShopType == ShopHomeType.ShopHOmeType_Guild){
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Sgold + GameEnum.GetMoneyType(6));
			}
			else
			{
				m_PriceLabe.text = string.Format(StringLoc.Loc("UI_Price"), m_ShopData.Sgold + GameEnum.GetMoneyType(2));
			}			
			// Same remaining-of-limit text as above, using the activity limit Ebuycount.
			m_Timeslabel.text = string.Format(StringLoc.Loc("tBuyVIPNum"), m_ShopData.Ebuycount - m_VIPInfoItem.BuyCount, m_ShopData.Ebuycount);
		}
	}

	/// <summary>
	/// 初始化VIP等级
	/// </summary>
	private void InitVipInfo()
	{
		// Only the VIP shop shows a required VIP level; the other types clear the label.
		if(m_ShopType == ShopHomeType.ShopHomeType_VIP)
		{
			m_VIPLabel.text = string.Format(StringLoc.Loc("tBuyItemNeedVIP"), m_ShopData.VipLevel);
		}
		else
		{
			m_VIPLabel.text = string.Empty;
		}
	}
	
	private void InitInfoName()
	{
		// The name is read from m_BagItem, so InitBagItem must run before this, as InitInfo orders
		// it. The label is optional.
		if(m_ItemName != null)
		{
			m_ItemName.text = m_BagItem.ItemName;
		}
	}
	
	/// <summary>
	/// 初始化背包
	/// </summary>
	private void InitBagItem()
	{
		// An ItemID of 0 means the entry is a gift, so GiftId is shown instead, with the same
		// count.
		if(m_ShopData.ItemID != 0)
		{
			m_BagItem.Set(m_ShopData.ItemID, m_ShopData.Count);
		}
		else
		{
			m_BagItem.Set(m_ShopData.GiftId, m_ShopData.Count);
		}

        if (m_ExtraBagItem != null)
        {

            // The extra icon appears only for an activity purchase with a nonzero
            // ActivitiesGiveGiftId, shown with a count of 0. Otherwise the icon is emptied.
            if (m_IsActivite && m_ShopData.ActivitiesGiveGiftId != 0)
            {
                m_ExtraBagItem.Set(m_ShopData.ActivitiesGiveGiftId, 0);
            }
            else
            {
                m_ExtraBagItem.MakeEmpty();
            }
        }
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	private void InitData()
	{
		// PVP, VIP, Boss and Guild have their own tables. Every other type reads
		// ShopHomeLostisland.
		if(m_ShopType == ShopHomeType.ShopHomeType_PVP)
		{
			m_ShopData = DataManager.Instance.ShopHomePVP[m_VIPInfoItem.Id];		
		}
		else if(m_ShopType == ShopHomeType.ShopHomeType_VIP)
		{
			m_ShopData = DataManager.Instance.ShopHomeVIP[m_VIPInfoItem.Id];			
		}
		else if(m_ShopType == ShopHomeType.ShopHomeType_Boss)
		{
			m_ShopData = DataManager.Instance.ShopHomeBoss[m_VIPInfoItem.Id];			
		}else if(m_ShopType == ShopHomeType.ShopHOmeType_Guild)
		{
			m_ShopData = DataManager.Instance.ShopHomeGuild[m_VIPInfoItem.Id];			
		}
		else
		{
			m_ShopData = DataManager.Instance.ShopHomeLostisland[m_VIPInfoItem.Id];
		}
	}

	/// <summary>
	/// 设置VIP信息
	/// </summary>
	public void Set(ShopItem_struct pVipShopItem, ShopHomeType pShopType, bool isActivite)
	{
		// InitData needs the entry and the type first, and m_IsActivite must be set before
		// InitInfo because InitPrice and InitBagItem read it.
		m_VIPInfoItem = pVipShopItem;
		m_ShopType = pShopType;
		
		InitData();
		
		m_IsActivite = isActivite;
		
		InitInfo();
	}
	
	
}
