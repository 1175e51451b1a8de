/*
 * Shows one recharge offer. Set looks the id up in ChargeItemData and, if found, fills the price,
 * gold text, icon, first-buy tip and month-card status, then hooks up the buy button. MenuObject
 * events refresh the tip after a charge and refresh the month-card text and button when the day
 * count changes. Update counts down the last day of a timed card. Buying either charges at once or
 * asks for confirmation first, and ShowPopD charges on OK.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour {
	#region 私有变量
	[SerializeField]
	private BoxCollider m_Box;
	
	[SerializeField]
	private GameObject m_TipsObj;
	
	[SerializeField]
	GameObject m_Obj;
	
	[SerializeField]
	private NGUITexture m_Icon;
	
	[SerializeField]
	private NGUILabel m_PriceLabel;
	
	[SerializeField]
	private NGUILabel m_BuyGoldLabel;

	[SerializeField]
	private NGUILabel m_BuyTips;

	[SerializeField]
	private XUIButton m_BuyButton;
	#endregion		

	private ChargeItemData m_ChargeItemData;
	private int m_RechargeID;

	#region Mono

	void Start()
	{
		MenuObject.Instance.onChargeOK += InitBuyState;
		MenuObject.Instance.onUpdateMonthCardLeftDay += onUpdateMonthCardLeftDay;
	}

	void Update()
	{
		// Runs every frame for month-card offers while the card is not Forever. While time
		// remains, the text changes only during the final day: for example, 3 h 5 m 10 s left
		// formats 3, 5 and 10 into the time string. At or past the timeout it shows 0 days.
		if(PlayerInfomation.Instance.GoldMonthCardType.Get() != MonthCardType.Forever && m_ChargeItemData.IsMonthCard == true)
		{
			System.TimeSpan _temp_left = SyncTime.GetLeftTime(PlayerInfomation.Instance.GoldMonthCardTimeOut);

			if(_temp_left.TotalSeconds > 0)
			{
				if(_temp_left.TotalDays < 1)
				{
					m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDayTime"),_temp_left.Hours,_temp_left.Minutes,_temp_left.Seconds);
				}
			}
			else
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"),0);
			}
		}
	}

	void OnDestroy()
	{
		MenuObject.Instance.onChargeOK -= InitBuyState;
		MenuObject.Instance.onUpdateMonthCardLeftDay -= onUpdateMonthCardLeftDay;
	}

	#endregion

	#region Ex

	public void Set(int pRechargeID)
	{
		m_RechargeID = pRechargeID;

		// An unknown id leaves the item unfilled and the button unhooked.
		if(DataManager.Instance.ChargeItemData.ContainsKey(m_RechargeID) == true)
		{
			m_ChargeItemData = DataManager.Instance.ChargeItemData[m_RechargeID];
			
			Init();

			m_BuyButton.AddClickDelegate(BuyButtonDelegate);
		}
	}
	#endregion

	private void InitBuyState()
	{
		// The tip object hides once firstRechardData holds this item's Value and shows otherwise.
		if(PlayerInfomation.Instance.firstRechardData.ContainsKey(DataManager.Instance.ChargeItemData[m_RechargeID].Value) == true)
		{
			NGUITools.SetActive(m_TipsObj ,false);
		}
		else
		{
			NGUITools.SetActive(m_TipsObj ,true);
		}
	}

	private void onUpdateMonthCardLeftDay()
	{
		// With LeftDay at 0 and no Forever card, no text branch runs, so the text from InitInfo
		// stays. The button is enabled at 5 days or fewer, including -1 for no card: 3 days shows
		// 3 and enables it, while 10 days disables it.
		if(m_ChargeItemData.IsNormalSingleMonthCard)
		{
			//处理显示信息
			if(PlayerInfomation.Instance.GoldMonthCardLeftDay <= -1)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_NomouthCardLeftDay"));
			}
			else if(PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.Forever)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_ForevermouthCardLeftDay"));
			}
			else if(PlayerInfomation.Instance.GoldMonthCardLeftDay >= 1)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"),(PlayerInfomation.Instance.GoldMonthCardLeftDay >= 0 ? PlayerInfomation.Instance.GoldMonthCardLeftDay : 0));
			}

			//是否置灰按钮
			if(PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.Forever)
			{
				m_BuyButton.isEnabled = false;
			}
			else if(PlayerInfomation.Instance.GoldMonthCardLeftDay <= 5)
			{
				m_BuyButton.isEnabled = true;
			}
			else
			{
				m_BuyButton.isEnabled = false;
			}
		}
		else if(m_ChargeItemData.IsNormalForeverMonthCard)
		{
			//处理显示信息

			if(PlayerInfomation.Instance.GoldMonthCardLeftDay <= -1)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_NomouthForeverCardLeftDay"));
			}
			else if(PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.Forever)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_ForevermouthCardLeftDay"));
			}
			else if(PlayerInfomation.Instance.GoldMonthCardLeftDay >= 1)
			{
				m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardLeftDay"),(PlayerInfomation.Instance.GoldMonthCardLeftDay >= 0 ? PlayerInfomation.Instance.GoldMonthCardLeftDay : 0));
			}
	
			//是否置灰按钮
			if(PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.Forever)
			{
				// For the forever-card offer, only an owned Forever card disables the button.
				m_BuyButton.isEnabled = false;
			}
			else
			{
				m_BuyButton.isEnabled = true;
			}
		}
	}
	
	private void Init()
	{	
		// Order matters: InitInfo writes the generic tip first, and onUpdateMonthCardLeftDay then
		// replaces it with card status for single and forever cards.
		InitBuyState();
		InitInfo();
		LoadIcon();
		onUpdateMonthCardLeftDay();
	}
	
	private void InitInfo()
	{
		m_PriceLabel.text = string.Format(StringLoc.Loc("UI_RechargePrice2"),m_ChargeItemData.Price);
		
		if(m_ChargeItemData.IsMonthCard)
		{
			// Only month-card items keep their box collider enabled.
			m_Box.enabled = true;
			
			m_BuyTips.text = string.Format(StringLoc.Loc("UI_mouthCardTips"));
			m_BuyGoldLabel.text = string.Format(StringLoc.Loc("UI_mouthCardRechargeGold"));
		}
		else
		{
			m_Box.enabled = false;

			m_BuyTips.text = string.Format(StringLoc.Loc("UI_FirstBuyReward"));
			m_BuyGoldLabel.text = string.Format(StringLoc.Loc("UI_RechargeGold"),m_ChargeItemData.Value);
		}
	}
	
	private void LoadIcon()
	{
		// The id is zero-padded to two digits, so id 3 loads "Gold_03" and id 12 loads "Gold_12".
		ResourceManager.LoadTexture(m_Icon,string.Format("Gold_{0:00}",m_RechargeID));
	}

	private void BuyButtonDelegate(GameObject gObj)
	{
		if(m_ChargeItemData.IsMonthCard == false)
		{
			PlayerInfomation.Instance.IsChargeMonthCard = false;

			ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
		}
		else
		{
			PlayerInfomation.Instance.IsChargeMonthCard = true;
			//处理不同类型的购买

			if(PlayerInfomation.Instance.GoldMonthCardLeftDay > 0 && PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.None)
			{
				//临时到永久
				if(m_ChargeItemData.IsNormalSingleMonthCard)
				{
					string _tips = string.Format(StringLoc.Loc("UI_TempToMonthCard"));
					PanelManagerCtrl.ShowConfirm(_tips,ShowPopD);
				}
				else
				{
					ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
				}
			}
			else if(PlayerInfomation.Instance.GoldMonthCardType.Get() == MonthCardType.Middle)
			{
				if(m_ChargeItemData.IsNormalSingleMonthCard)
				{
					if(PlayerInfomation.Instance.GoldMonthCardLeftDay > 0)
					{
						string _tips = string.Format(StringLoc.Loc("UI_MonthToMonthCard"));
						PanelManagerCtrl.ShowConfirm(_tips,ShowPopD);
					}
					else
					{
						ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
					}
				}
				else if(m_ChargeItemData.IsNormalForeverMonthCard)
				{
					string _tips = string.Format(StringLoc.Loc("UI_MonthToForever"));
					PanelManagerCtrl.ShowConfirm(_tips,ShowPopD);
				}
			}
			else
			{
				ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
			}
		}
	}

	/// <summary>
	/// Charges only when the confirmation ends with OK.
	/// </summary>
	private void ShowPopD(PopupEndResult Result)
	{
		if(Result == PopupEndResult.OK)
		{
			ChargeManager.Instance.Charge(DataManager.Instance.ChargeItemData[m_RechargeID].Value);
		}
	}

	public void ShowBg(bool flag)
	{
		NGUITools.SetActive(m_Obj,flag);
	}
}
