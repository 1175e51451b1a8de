/*
 * Shows one half-price offer of a seven-day event day: the reward item, the original and
 * discounted price, the purchase count against its limit, and a buy button that sends the purchase
 * request. Set stores the day and offer index, loads the day's config row and runs InitInfo; Start
 * also runs InitInfo before registering the click handler. Each HalfPrice config row is read as
 * item arguments at 0 and 1, price at 2 and purchase limit at 3. The static helpers combine that
 * row with PlayerInfomation's per-day halfSell records so other code can ask whether an offer is
 * sold out.
 */
using UnityEngine;

public class NewPlayerSupprotHaflPriceItem : MonoBehaviour
{
	[SerializeField] private NGUILabel							m_DesLab;									//描述
	[SerializeField] private NGUILabel							m_PriceLab;									//原价格
	[SerializeField] private NGUILabel							m_HalfPriceLab;								//折扣价格
	[SerializeField] private XUIButton							m_BuyBtn;									//购买按钮
	[SerializeField] private BagShowItem						m_BagItem;									//奖励卡
	[SerializeField] private GameObject							m_LineObj;									//划线物
	[SerializeField] private GameObject							m_AlreadyReceiveObj;						//收取
	[SerializeField] private NGUILabel							m_BuyCount;									//购买数量

	/// <summary>
	/// Day and position in the day's HalfPrice list; both stay at 0 until Set runs.
	/// </summary>
	private int													m_Day;
	private int													m_Index;
	private SevendaysData										m_SevendaysData;

	private void Start()
	{
		InitInfo();
		Init();
	}

	private void Init()
	{
		// The title text is the same for every offer.
		m_DesLab.text = StringLoc.Loc("UI_SupportNewPlayHalfPrice");
		m_BuyBtn.AddClickDelegate(BuyDelegate);
	}

	//购买按钮事件
	private void BuyDelegate(GameObject _Obj)
	{
		int tDayID = m_Day;
		ESevenDaysBaseType tEType = new ESevenDaysBaseType();
		int tIndex = m_Index;
		// Always the half-price reward type; the offer index tells the server which entry is
		// bought.
		tEType.Set(ESevenDaysRewardType.HalfPrice);
		LogManager.Log_Debug("dayID:" + tDayID + "____ESevenDaysBaseType:" + tEType.Get() + "____index:" + tIndex);
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetSevenDaysRewardReq(tDayID, tEType, tIndex));
		PanelManagerCtrl.ShowWait();
	}

	//初始化
	private void InitInfo()
	{
		// The original price is shown as twice the configured price, so a configured price of 50
		// shows 100 in the localized original-price text and "[gold]50" as the half price.
		m_PriceLab.text = string.Format(StringLoc.Loc("UI_NewPalyerPrice"), Price() * 2);
		m_HalfPriceLab.text = string.Format("[gold]{0}", Price());
		InitBag();
		InitHalfPriceState();
		InitBtnState();
		InitBuyCount();
	}
	//初始化购买的次数
	private void InitBuyCount()
	{
		if (m_SevendaysData == null)
		{
			return;
		}
		if (m_SevendaysData.HalfPrice.Count > m_Index)
		{
			int tCount = 0;
			if (PlayerInfomation.Instance.sSevenDaysData != null && PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(m_Day))
			{
				SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[m_Day];
				if (tEach.halfSell.ContainsKey(m_Index))
				{
					SSevenDaysEvent tHaflSell = tEach.halfSell[m_Index];
					tCount = tHaflSell.num;
				}
			}
			int[] tDate = m_SevendaysData.HalfPrice[m_Index];
			m_BuyCount.text = tCount + "/" + tDate[3].ToString();
		}
		// Shows bought count over limit, so 1 bought with a limit of 3 reads "1/3".
		m_BuyCount.text = GetHalfPrcice(m_Day, m_Index) + "/" + GetHalfPriceMax(m_Day, m_Index);
	}
	//初始话价格
	private int Price()
	{
		if (m_SevendaysData == null)
		{
			// Returned when there is no config row, and below when there is no offer at this
			// index.
			return 999999;
		}
		if (m_SevendaysData.HalfPrice.Count > m_Index)
		{
			int[] tDate = m_SevendaysData.HalfPrice[m_Index];
			return tDate[2];
		}
		else
		{
			return 999999;
		}
	}

	//初始化背包
	private void InitBag()
	{
		if (m_SevendaysData == null)
		{
			m_BagItem.MakeEmpty();
			return;
		}
		// An index past the day's offers empties the reward card.
		if (m_SevendaysData.HalfPrice.Count > m_Index)
		{
			int[] tInfo = m_SevendaysData.HalfPrice[m_Index];
			m_BagItem.Set(tInfo[0], tInfo[1]);
		}
		else
		{
			m_BagItem.MakeEmpty();
		}
	}

	//初始化半价状态
	private void InitHalfPriceState()
	{
		// The strike line and the half-price label are always shown.
		m_LineObj.gameObject.SetActive(true);
		m_HalfPriceLab.gameObject.SetActive(true);
	}
	//初始化购买按钮状态
	private void InitBtnState()
	{
		if (PlayerInfomation.Instance.sSevenDaysData == null)
		{
			m_BuyBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(false);
			return;
		}
		m_BuyBtn.gameObject.SetActive(true);
		//若当前第几天 >= 开始天
		if (PlayerInfomation.Instance.sSevenDaysData.curDay >= m_Day)
		{
			if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(m_Day))
			{
				SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[m_Day];
				// Sold out (bought count at or above the limit) shows the received marker. An
				// unsold entry with isGot 0, or no entry at all, keeps the button clickable. An
				// entry that is not sold out and has any other isGot leaves the button as it was.
				if (IsGetReward(m_Day, m_Index))
				{
					SetBenState(2);
				}
				else if (tEach.halfSell.ContainsKey(m_Index) && tEach.halfSell[m_Index].isGot == 0)
				{
					SetBenState(1);
				}
				else if (!tEach.halfSell.ContainsKey(m_Index))
				{
					SetBenState(1);
				}
			}
			else
			{
				// A day with no player record counts as purchasable.
				SetBenState(1);
			}
		}
		else
		{
			SetBenState(3);
		}
	}

	//设置按钮状态
	private void SetBenState(int _Type)
	{
		// Same four states as the other reward rows: 0 visible but disabled, 1 visible and
		// enabled, 2 received marker instead of the button, and anything else hides both.
		if (_Type == 0)
		{
			m_BuyBtn.gameObject.SetActive(true);
			m_BuyBtn.isEnabled = false;
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
		else if (_Type == 1)
		{
			m_BuyBtn.gameObject.SetActive(true);
			m_BuyBtn.isEnabled = true;
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
		else if (_Type == 2)
		{
			m_BuyBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(true);
		}
		else
		{
			m_BuyBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
	}

	//设置数据
	public void Set(int _Day, int _Index)
	{
		m_Day = _Day;
		m_Index = _Index;
		m_SevendaysData = DataManager.Instance.SevendaysData[m_Day];
		InitInfo();
	}

	//刷新数据
	public void UpdateBtnState()
	{
		// Used after purchase data changes; the price labels and reward card are not redrawn.
		InitBtnState();
		InitBuyCount();
	}

	//获得已限购物数量
	public static int GetHalfPrcice(int _Day, int _Index)
	{
		// Returns 0 when the day has no config, the index is past the day's offers, or the player
		// has no record for the offer.
		int tCount = 0;
		if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
		{
			return tCount;
		}
		SevendaysData tDay = DataManager.Instance.SevendaysData[_Day];
		if (tDay.HalfPrice.Count > _Index)
		{
			if (PlayerInfomation.Instance.sSevenDaysData != null && PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_Day))
			{
				SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_Day];
				if (tEach.halfSell.ContainsKey(_Index))
				{
					SSevenDaysEvent tHaflSell = tEach.halfSell[_Index];
					tCount = tHaflSell.num;
				}
			}
		}
		return tCount;
	}
	//获得限购物数量
	public static int GetHalfPriceMax(int _Day, int _Index)
	{
		int tCount = 0;
		if (!DataManager.Instance.SevendaysData.ContainsKey(_Day))
		{
			return tCount;
		}
		SevendaysData tDay = DataManager.Instance.SevendaysData[_Day];
		if (tDay.HalfPrice.Count > _Index)
		{
			// Element 3 of the offer row is the purchase limit.
			tCount = tDay.HalfPrice[_Index][3];
		}
		return tCount;
	}
	//计算该特卖是否购买满
	public static bool IsGetReward(int _Day, int _Index)
	{
		int tCount = GetHalfPrcice(_Day, _Index);
		int tCountMax = GetHalfPriceMax(_Day, _Index);
		// With no config the limit is 0, so 0 >= 0 makes the offer count as sold out.
		return tCount >= tCountMax;
	}
}
