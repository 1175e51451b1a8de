/*
 * A VIP shop panel that asks the server for its stock on start, fills a fixed set of item slots
 * from the reply, and handles refresh, purchase and back actions. Server replies and errors arrive
 * as events on MenuObject: Start subscribes to them and OnDestroy unsubscribes in matching pairs.
 * After a successful purchase, the matching slot is updated and a coroutine runs. For an
 * equippable card, that coroutine hides this panel and the surrounding panels and opens the
 * new-card dialog. Hide and Show move the panel off and on screen rather than deactivating it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_ShopVIP : MonoBehaviour 
{
	[SerializeField]private NGUILabel m_Title;
	[SerializeField]private NGUILabel m_RefreshMoney;
	[SerializeField]private NGUIGrid m_Grid;
	[SerializeField]private List<ShopItem_VIP> m_ShopItemList;
	[SerializeField]private XUIButton m_RefreshBtn;
	[SerializeField]private XUIButton m_BackBtn;
	[SerializeField]private NGUILabel m_RefreshTime;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is non-null only while a panel exists.
	/// </summary>
	public static Panel_ShopVIP Instance = null;
	/// <summary>
	/// Refresh deadline taken from the server reply; Update rewrites the countdown label from it
	/// every frame.
	/// </summary>
	int mNextRefreshTime;
	int RefreshCost;
	bool mHasActivities;
	private bool m_IsHide;

	void Awake()
	{
		Instance = this;
		m_IsHide = true;
	}

	// Use this for initialization
	void Start () 
	{
		if(Panel_Top.Instance != null)
		{
			Panel_Top.Instance.ShowBottom(false);
		}

		MenuObject.Instance.onCloseDlg += onCloseDlg;
		MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
		MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
		MenuObject.Instance.onGoToVip += onGoToVip;
		MenuObject.Instance.onVipShop_buy_succeed += OnVipShop_buy_succeed;
		MenuObject.Instance.onVipShop_request_succeed += OnVipShop_request_succeed;
		MenuObject.Instance.onBagUpdate += onBagUpdate;

		// The parameterless BackDelegate overload is registered here, and OnDestroy unregisters
		// the same overload.
		InputManager.Instance.Register(BackDelegate);
        
        // Takes a card snapshot before any purchase. The purchase handler later calls SaveNewCard,
        // and NewCard calls SaveOldCard again after showing the dialog.
        PlayerInfoDataTool.SaveOldCard();  
        Init();
	}

	/// <summary>
	/// True only while NewCard holds the camera lock, so OnDestroy can release it if the panel is
	/// destroyed during the one-second wait.
	/// </summary>
	private bool m_CameraLocked;

	void OnDestroy()
	{
		InputManager.Instance.UnRegister(BackDelegate);

		MenuObject.Instance.onCloseDlg -= onCloseDlg;
		MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
		MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
		MenuObject.Instance.onVipShop_buy_succeed -= OnVipShop_buy_succeed;
		MenuObject.Instance.onVipShop_request_succeed -= OnVipShop_request_succeed;
		MenuObject.Instance.onGoToVip -= onGoToVip;
		MenuObject.Instance.onBagUpdate -= onBagUpdate;

		Instance = null;
		if(Panel_Top.Instance != null)
		{
			Panel_Top.Instance.ShowBottom(true);
		}
		if (m_CameraLocked)
			CameraTool.Lock(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		InitRefreshTime ();
	}

	void RequestVIPShopInfo()
	{
		PanelManagerCtrl.ShowWait ();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol (ProtocolGame_SendRequest.VipShop_request());
	}

	void Init()
	{
		m_BackBtn.AddClickDelegate (BackDelegate);
		m_RefreshBtn.AddClickDelegate (RefreshDelegate);

		// The request goes out before any reply fields are set. Until OnVipShop_request_succeed
		// redraws both, the refresh button is drawn with RefreshCost 0 (disabled) and the empty
		// list hides every slot.
		RequestVIPShopInfo ();
		InitRefreshBtn ();
		InitShopItemInfo (new vectorShopItems());
	}

	void InitRefreshTime()
	{
		if (m_RefreshTime != null)
		{
			m_RefreshTime.text = PlayerInfoDataTool.LeftTime03_Hour (mNextRefreshTime);
		}
	}

	void InitRefreshBtn()
	{
		// With a cost of 50, the label reads 50 followed by the text GetMoneyType returns for 2,
		// and the button is enabled; a cost of 0 disables it.
		m_RefreshMoney.text = RefreshCost + GameEnum.GetMoneyType(2);
		m_RefreshBtn.isEnabled = RefreshCost != 0;
	}

	void RefreshDelegate(GameObject gObj)
	{
		PanelManagerCtrl.ShowWait ();
		// Only sends the request and shows the wait indicator; in this panel, slots and cost
		// change only in OnVipShop_request_succeed.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol (ProtocolGame_SendRequest.VipShop_refresh());
	}

	void BackDelegate()
	{
		ClosePanel ();
	}

	void BackDelegate(GameObject gObj)
	{
		BackDelegate ();
	}

	void ClosePanel()
	{
		PanelManagerCtrl.DestroyDialog (name);
		Panel_Top.Instance.ShowBottom(true);
	}
	
	void InitShopItemInfo(vectorShopItems shopList)
	{
		// Slots are matched to server entries by index: with 6 slots and 4 entries, slots 0 to 3
		// are filled and shown, and slots 4 and 5 take the else branch.
		for(int i = 0; i < m_ShopItemList.Count; i++)
		{
			if(i < shopList.Count)
			{
				m_ShopItemList[i].Set(shopList[i], mHasActivities);
				NGUITools.SetActive(m_ShopItemList[i].gameObject, true);
			}
			else
			{
				NGUITools.SetActive(m_ShopItemList[i].gameObject, false);
				// Slots beyond the server list are hidden and emptied; a later, longer list fills
				// and shows them again.
				m_ShopItemList[i].MakeDestroy();
			}
		}
	}
	
	void onCloseDlg()
	{
		ClosePanel();
	}

	void OnNoEnoughGold()
	{
		PlayerInfoDataTool.OnNoEnoughGold ();
	}

	void OnNoEnoughCoin()
	{
		PlayerInfoDataTool.OnNoEnoughCoin ();
	}

	void OnVipShop_buy_succeed (int Postion, int Id, int BuyCount)
	{
        PlayerInfoDataTool.SaveNewCard();
        // Every slot whose position and id both match is updated, not just the first one.
        for (int i = 0; i < m_ShopItemList.Count; i++) 
		{
			if(m_ShopItemList[i].IsEqual(Postion, Id))
			{
				m_ShopItemList[i].UpdateBuyCount(BuyCount);
			}
		}

		// The shop entry Id indexes ShopHomeVIP to get the item ID that NewCard then looks up as a
		// card.
		StartCoroutine (NewCard (DataManager.Instance.ShopHomeVIP [Id].ItemID));
	}

    IEnumerator NewCard(int Id)
    {
        // Waits one frame before checking the card data.
        yield return null;
        if (DataManager.Instance.CardData.ContainsKey(Id))
        {
            CardInfo tInfo = new CardInfo(Id);
            if (tInfo.CanEquip)
            {
                CameraTool.Lock(true);
                m_CameraLocked = true;
                yield return new WaitForSeconds(1);
				Hide (0);
				Panel_Home.Instance.Hide (0);
				Panel_Top.Instance.Hide(0);
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
				
				// The last argument to Set is true only when the card is in NewList and is not a
				// fragment.
				if (PlayerInfoDataTool.NewList.ContainsKey (Id) && !tInfo.IsFragment)
				{
					PanelManagerCtrl.GetDialogComponent<Panel_NewCard> ("NewCard_Dlg").Set (Id, "Panel_ShopVIP", true);
				} 
				else
				{
					PanelManagerCtrl.GetDialogComponent<Panel_NewCard> ("NewCard_Dlg").Set (Id, "Panel_ShopVIP", false);
				}
                PlayerInfoDataTool.SaveOldCard();
                CameraTool.Lock(false);
                m_CameraLocked = false;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.EES_CardCanNotEquip), null);
            }
        }
        else
        {
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.E_Success), null);
        }
    }

	void OnVipShop_request_succeed (int NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold,bool HasActivities,vectorShopItems VipShopItems)
	{
		// Cost and deadline are stored before InitRefreshBtn runs, so the button, its label and
		// the countdown all reflect this reply.
		RefreshCost = RefreshNeedGold;
		mNextRefreshTime = NextRefreshTime;
		mHasActivities = HasActivities;
		InitRefreshBtn ();
		InitShopItemInfo (VipShopItems);
	}

	void onGoToVip()
	{
		// The confirm dialog calls GoToVIP with the player's choice.
		PanelManagerCtrl.ShowConfirm (StringLoc.Loc ("eVipShop_VipLevelSoLow"), GoToVIP);
	}

	void onBagUpdate()
	{
		for (int i = 0; i < m_ShopItemList.Count; i++) 
		{
			m_ShopItemList[i].UpdateIcon();
		}
	}

	void GoToVIP(PopupEndResult result)
	{
		if (result == PopupEndResult.E_OK)
		{
			// Only the OK result leaves the shop: this dialog is destroyed, the recharge dialog
			// opened and the home panel hidden. Any other result keeps the shop open.
			PanelManagerCtrl.DestroyDialog (name);
			PanelManagerCtrl.ShowDialog ("Recharge_Dlg");
			PanelManagerCtrl.GetPanelComponent<Panel_Home> ("Home_Panel").Show (false);
		}
	}
    
	public void Hide(float delay)
	{
		if(delay == 0)
		{
			// Moving the panel to y 9000 keeps its GameObject active, so its coroutines and event
			// handlers keep running while it is hidden.
			transform.localPosition = new Vector3 (0, 9000, 0);
			m_IsHide = true;
			return;
		}

		// A nonzero delay defers the same move to HideCoroutine.
		StartCoroutine (HideCoroutine (delay));
	}
	
	IEnumerator HideCoroutine(float delay)
	{
		yield return new WaitForSeconds (delay);
		transform.localPosition = new Vector3 (0, 9000, 0);
		m_IsHide = true;
	}
	
	public void Show(float delay)
	{
		// Unlike Hide, Show always goes through a coroutine, even for a delay of zero.
		StartCoroutine (ShowCoroutine (delay));
	}
	
	IEnumerator ShowCoroutine(float delay)
	{
		yield return new WaitForSeconds (delay);
		transform.localPosition = new Vector3 (0, 0, 0);
		m_IsHide = false;
	}
}
