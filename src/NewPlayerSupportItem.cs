/*
 * Shows one reward row of a seven-day newcomer event and sends the claim request for it. One of
 * the public setters first calls Clear. It then stores the day, the content type and either a
 * daily-reward index or a special mission ID, and looks up the day's config row. InitInfo then
 * fills the title, the reward slots, the progress label and the button. Button state comes from
 * comparing PlayerInfomation's seven-day data with the config, and UpdateBtnState reruns only that
 * step. Clicking the button maps the content type to a reward type and index and sends them to the
 * server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NewPlayerSupportItem : MonoBehaviour
{
	/// <summary>
	/// Optional progress label; InitProcess checks it for null before writing to it.
	/// </summary>
	[SerializeField] private NGUILabel							m_NumLabel;
	[SerializeField] private XUIButton							m_ReceiveBtn;
	[SerializeField] private GameObject							m_AlreadyReceiveObj;
	/// <summary>
	/// Reward display slots, filled in order by InitReward; slots after the last reward are
	/// emptied.
	/// </summary>
	[SerializeField] private List<BagShowItem>					m_BagList;
	[SerializeField] private NGUILabel							m_DesLab;

	private SevendaysData										m_SevendaysData;
	/// <summary>
	/// Mission config row, loaded only by the three-argument Set used for the special content
	/// types; Clear resets it to null.
	/// </summary>
	private SevendaymissionData									m_SevendaymissionData;

	private int													m_Day = 0;
	private int													m_ContentType = 0;
	private int													m_SpecialID = 0;
	/// <summary>
	/// Which entry of the day's AllDailyReward map and of the player's daily map this row shows;
	/// only SetType assigns it.
	/// </summary>
	private int													m_DailyRewardTypeIndex = 0;

	private void Start()
	{
		Init();
	}
	//初始化
	private void Init()
	{
		// Registered once from Start; the setters never touch the click handler, so a row can be
		// reconfigured without stacking delegates.
		m_ReceiveBtn.AddClickDelegate(ReceiveDelegate);
	}

	//领取按钮事件
	private void ReceiveDelegate(GameObject _Obj)
	{
		int tDayID = m_Day;
		// Content types not matched below, such as the half-price type, send the default
		// ESevenDaysBaseType with index 0.
		ESevenDaysBaseType tEType = new ESevenDaysBaseType();
		int tIndex = 0;
		if (m_ContentType == Panel_NewPlayerSupport.Type_DailyReward1)
		{
			tEType.Set(ESevenDaysRewardType.DailyReward);
			// Daily rewards are claimed by their index inside the day, recharge rewards always by
			// 0, and special rewards by the mission ID.
			tIndex = m_DailyRewardTypeIndex;
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_RechangeReward)
		{
			tEType.Set(ESevenDaysRewardType.RechangeReward);
			tIndex = 0;
		}
		else if(m_ContentType == Panel_NewPlayerSupport.Type_Special1 || m_ContentType == Panel_NewPlayerSupport.Type_Special2)
		{
			tEType.Set(ESevenDaysRewardType.SpecialReward);
			tIndex = m_SpecialID;
		}
		LogManager.Log_Debug("dayID:" + tDayID + "____ESevenDaysBaseType:" + tEType.Get() + "____index:" + tIndex);
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetSevenDaysRewardReq(tDayID, tEType, tIndex));
		// The button is not changed here; it only changes when UpdateBtnState is called after the
		// reply.
		PanelManagerCtrl.ShowWait();
	}

	//设置新手活动领取礼包
	public void Set(int _Day, int _Type)
	{
		// Clear runs first so an index, mission ID or slot content from a previous configuration
		// of this row does not carry into the new one.
		Clear();
		m_Day = _Day;
		m_ContentType = _Type;
		m_SevendaysData = DataManager.Instance.SevendaysData[_Day];
		InitInfo();
	}
	public void SetType(int _Day, int _Type, int _Index)
	{
		Clear();
		// Same as Set(day, type) but also records which daily reward of the day this row shows;
		// the index is assigned after Clear, so it survives the reset.
		m_DailyRewardTypeIndex = _Index;
		m_Day = _Day;
		m_ContentType = _Type;
		m_SevendaysData = DataManager.Instance.SevendaysData[_Day];
		InitInfo();
	}
	public void Set(int _Day, int _Type, int _SpecialID)
	{
		Clear();
		m_Day = _Day;
		m_ContentType = _Type;
		m_SpecialID = _SpecialID;
		m_SevendaysData = DataManager.Instance.SevendaysData[_Day];
		// Loads the mission row for the special ID so the title, reward, progress target and claim
		// check can all read it.
		m_SevendaymissionData = DataManager.Instance.SevendaymissionData[m_SpecialID];
		InitInfo();
	}
	private void InitInfo()
	{
		// Title first, then slots, then button; InitBagList also sets the progress label through
		// InitProcess.
		InitTitle();
		InitBagList();
		InitBtnState();
	}
	//初始化标题信息
	private void InitTitle()
	{
		if (m_ContentType == Panel_NewPlayerSupport.Type_DailyReward1)
		{
			m_DesLab.text = StringLoc.Loc("UI_NewPlayerSupportDailyRewardTitle");
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_RechangeReward)
		{
			// The player's current recharged gold and the day's required amount Rechange are
			// passed as the first and second format arguments.
			int Num = PlayerInfomation.Instance.sSevenDaysData.goldNum;
			m_DesLab.text = string.Format(StringLoc.Loc("UI_NewPlayerSupportRechangeRewardTitle"), Num, m_SevendaysData.Rechange);
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_Special1 || m_ContentType == Panel_NewPlayerSupport.Type_Special2)
		{
			if (m_SevendaymissionData != null)
			{
				m_DesLab.text = string.Format(StringLoc.Loc(m_SevendaymissionData.Introduction));
			}
			else
			{
				m_DesLab.text = string.Empty;
			}
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_HalfPrice)
		{
			m_DesLab.text = StringLoc.Loc("UI_SupportNewPlayHalfPrice");
		}
	}
	//初始化奖励BagItem
	private void InitBagList()
	{
		if (m_ContentType == Panel_NewPlayerSupport.Type_DailyReward1)
		{
			// A daily index with no config entry leaves the slots as Clear emptied them.
			if (m_SevendaysData.AllDailyReward.ContainsKey(m_DailyRewardTypeIndex))
			{
				InitReward(m_SevendaysData.AllDailyReward[m_DailyRewardTypeIndex]);
			}
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_RechangeReward)
		{
			InitReward(m_SevendaysData.RechangeReward);
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_Special1 || m_ContentType == Panel_NewPlayerSupport.Type_Special2)
		{
			// The mission gives one reward, so it is wrapped in a single-entry map and the same
			// InitReward fills slot 0 and empties the rest. With no mission row the map stays
			// empty and every slot is emptied.
			Dictionary<int, int> tRewardDic = new Dictionary<int, int>();
			if (m_SevendaymissionData != null)
			{
				tRewardDic.Add(m_SevendaymissionData.Reward, m_SevendaymissionData.Num);
			}
			InitReward(tRewardDic);
		}
		InitProcess();
	}
	//初始化奖励进度条数据
	private void InitProcess()
	{
		if (m_ContentType == Panel_NewPlayerSupport.Type_Special1 || m_ContentType == Panel_NewPlayerSupport.Type_Special2)
		{
			if (m_NumLabel != null)
			{
				// Shows the player's progress over the mission target: num 2 with MaxMissionNum 5
				// reads "2/5", and a missing day or mission entry reads "0/5".
				if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(m_Day))
				{
					SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[m_Day];
					if (tEach.special.ContainsKey(m_SpecialID))
					{
						Debug.LogError(string.Empty + tEach.special[m_SpecialID].num + ":" + m_SevendaymissionData.MaxMissionNum);
						m_NumLabel.text = tEach.special[m_SpecialID].num + "/" + m_SevendaymissionData.MaxMissionNum;
					}
					else
					{
						m_NumLabel.text = "0/" + m_SevendaymissionData.MaxMissionNum;
					}
				}
				else
				{
					m_NumLabel.text = "0/" + m_SevendaymissionData.MaxMissionNum;
				}
			}
		}
		else
		{
			// Other content types have no progress, so the label is blanked.
			if (m_NumLabel != null)
			{
				m_NumLabel.text = string.Empty;
			}
		}
	}
	//初始化奖励
	private void InitReward(Dictionary<int, int> _DataDic)
	{
		int Index = 0;
		foreach (KeyValuePair<int, int> iter in _DataDic)
		{
			// Entries with a zero key or count are skipped but still use up a slot index, so that
			// slot stays as Clear left it; entries past the slot count are dropped.
			if (Index < m_BagList.Count && iter.Key != 0 && iter.Value != 0)
			{
				m_BagList[Index].Set(iter.Key, iter.Value);
			}
			++Index;
		}
		// Empties the slots after the last used index; for 3 entries and 5 slots, slots 3 and 4
		// are emptied.
		for (int i = Index; i < m_BagList.Count; ++i)
		{
			m_BagList[i].MakeEmpty();
		}
	}
	//初始化奖励
	private void InitReward(List<int[]> _Reward)
	{
		int Index = 0;
		for(int i = 0; i < _Reward.Count; ++i)
		{
			if (Index < m_BagList.Count)
			{
				// Each reward array passes element 0 and element 1 to the slot's Set.
				m_BagList[Index].Set(_Reward[i][0], _Reward[i][1]);
			}
			++Index;
		}
		for (int i = Index; i < m_BagList.Count; ++i)
		{
			m_BagList[i].MakeEmpty();
		}
	}
	private void Clear()
	{
		m_DailyRewardTypeIndex = 0;
		m_SevendaymissionData = null;
		m_SevendaysData = null;
		m_Day = 0;
		m_ContentType = 0;
		m_SpecialID = 0;
		// Returns the button and marker to the enabled default look before the new state is
		// computed.
		m_ReceiveBtn.isEnabled = true;
		m_ReceiveBtn.gameObject.SetActive(true);
		m_AlreadyReceiveObj.gameObject.SetActive(false);
		for (int i = 0; i < m_BagList.Count; ++i)
		{
			m_BagList[i].MakeEmpty();
		}
	}

	//初始化按钮状态
	private void InitBtnState()
	{
		// Without the player's seven-day data, neither the button nor the already-received marker
		// is shown.
		if (PlayerInfomation.Instance.sSevenDaysData == null)
		{
			m_ReceiveBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(false);
			return;
		}
		m_ReceiveBtn.gameObject.SetActive(true);
		//若当前第几天 >= 开始天
		if (m_ContentType == Panel_NewPlayerSupport.Type_DailyReward1)
		{
			// A day later than the player's current day gets state 3, which hides both the button
			// and the marker.
			if (PlayerInfomation.Instance.sSevenDaysData.curDay >= m_Day)
			{
				//每日奖励类型
				if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(m_Day))
				{
					SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[m_Day];
					int Index = m_DailyRewardTypeIndex;
					// isGot 1 means claimed (state 2); isGot 0 or no entry for the index leaves it
					// claimable (state 1); any other isGot value shows a disabled button.
					if (tEach.daily.ContainsKey(Index) && tEach.daily[Index].isGot == 1)
					{
						SetBenState(2);
					}
					else if (tEach.daily.ContainsKey(Index) && tEach.daily[Index].isGot == 0)
					{
						SetBenState(1);
					}
					else if (!tEach.daily.ContainsKey(Index))
					{
						SetBenState(1);
					}
					else
					{
						SetBenState(0);
					}
				}
				else
				{
					// A day with no player record yet also counts as claimable.
					SetBenState(1);
				}
			}
			else
			{
				SetBenState(3);
			}
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_RechangeReward)
		{
			//充值奖励
			SetBenState(Panel_NewPlayerSupport.RechageState(m_Day));
		}
		else if (m_ContentType == Panel_NewPlayerSupport.Type_Special1 || m_ContentType == Panel_NewPlayerSupport.Type_Special2)
		{
			if (PlayerInfomation.Instance.sSevenDaysData.curDay >= m_Day)
			{
				if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(m_Day))
				{
					// A special reward is claimable only when num has reached MaxMissionNum and
					// isGot is 0. It shows as received when num has reached the target and isGot
					// is 1. Below the target, with no entry, or with no day record, the button is
					// shown disabled.
					SEachDayData tEach = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[m_Day];
					//已经领取了
					if (tEach.special.ContainsKey(m_SpecialID) && tEach.special[m_SpecialID].num >= m_SevendaymissionData.MaxMissionNum && tEach.special[m_SpecialID].isGot == 1)
					{
						SetBenState(2);
					}
					else if (tEach.special.ContainsKey(m_SpecialID) && tEach.special[m_SpecialID].num >= m_SevendaymissionData.MaxMissionNum && tEach.special[m_SpecialID].isGot == 0)
					{
						SetBenState(1); 
					}
					else if (!tEach.special.ContainsKey(m_SpecialID))
					{
						SetBenState(0);
					}
					else
					{
						SetBenState(0);
					}
				}
				else
				{
					SetBenState(0);
				}
			}
			else
			{
				SetBenState(3);
			}
		}
	}

	//设置按钮状态
	private void SetBenState(int _Type)
	{
		// States: 0 is visible but disabled, 1 is visible and enabled, 2 hides the button and
		// shows the already-received marker, and any other value hides both.
		if (_Type == 0)
		{
			m_ReceiveBtn.gameObject.SetActive(true);
			m_ReceiveBtn.isEnabled = false;
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
		else if (_Type == 1)
		{
			m_ReceiveBtn.gameObject.SetActive(true);
			m_ReceiveBtn.isEnabled = true;
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
		else if (_Type == 2)
		{
			m_ReceiveBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(true);
		}
		else
		{
			m_ReceiveBtn.gameObject.SetActive(false);
			m_AlreadyReceiveObj.gameObject.SetActive(false);
		}
	}

	//被消息更新
	public void UpdateBtnState()
	{
		// Recomputes only the button from current player data; the title, slots and progress label
		// keep their values.
		InitBtnState();
	}
}
