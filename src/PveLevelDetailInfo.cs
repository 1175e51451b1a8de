/*
 * Drives a PvE level detail panel for one base map that has up to three difficulty variants, whose
 * ids are the base id plus 0, 1 or 2 times GameEnum.BaseMapADDID. Set picks the starting
 * difficulty, fills the name, recommended power, attack count and drop slots from
 * DataManager.Instance.LevelData, then shows the stars and swaps each mode button with its locked
 * twin. Mode clicks and UpdateType change m_SelectMapID, refresh the info and raise
 * onFreshLevelModel; pre-responders first block locked modes and pop up the reason. The plus
 * button and the MenuObject max-count event lead to Vip, which prices the next attack-count reset
 * and, on confirmation, sends a reset request.
 */
using UnityEngine;
using System.Collections.Generic;

// 推图大副本信息
public class PveLevelDetailInfo : MonoBehaviour
{
	/// <summary>
	/// Read by the next Set call only when FlagDefaultSet is true and this id exists in LevelData;
	/// its MapTypeSub then picks which difficulty opens first. Both statics are cleared once
	/// consumed, so the override applies to one Set only.
	/// </summary>
	public static int Search_MapID = 0;

	public static bool FlagDefaultSet = false;

	/// <summary>
	/// Raised with the newly selected map id whenever the difficulty changes through a mode button
	/// or UpdateType; Set itself does not raise it.
	/// </summary>
	public event OnFreshLevelModel onFreshLevelModel;

	#region public List<GameObject> m_SelectVFXList;
	/// <summary>
	/// Selection effects indexed 0 normal, 1 hard, 2 limit, the same index InitVFX and UpdateType
	/// use.
	/// </summary>
	[SerializeField]List<GameObject> m_SelectVFXList = null;
	[SerializeField]XUIButton m_NormalBtn;
	[SerializeField]XUIButton m_HardBtn;
	[SerializeField]XUIButton m_LimitBtn;
	/// <summary>
	/// Locked-look counterparts shown in place of a locked mode button; their clicks only run the
	/// unlock check and its popup.
	/// </summary>
	[SerializeField]XUIButton m_EnabledNormalBtn;
	[SerializeField]XUIButton m_EnabledHardBtn;
	[SerializeField]XUIButton m_EnabledLimitBtn;
	[SerializeField]GameObject AttackObj;
	[SerializeField]NGUILabel m_DropMoney;
	[SerializeField]List<BagShowItem> m_bagItemList;
	[SerializeField]List<NGUISprite> m_StartList;
	#endregion

	#region Label
	[SerializeField]NGUILabel m_DeckAtkLab;
	[SerializeField]NGUILabel m_MapName;
	[SerializeField]NGUILabel m_AttackNumLab;
	[SerializeField]NGUILabel m_HopLab;

	[SerializeField] XUIButton m_AddBtn;    // +按钮
	[SerializeField] NGUILabel Suggestpower = null;

	[SerializeField]
	private XUIButton m_PurgeBtn = null;

	#endregion


	/// <summary>
	/// Normal-difficulty map id; hard and limit ids are derived as this plus BaseMapADDID once or
	/// twice.
	/// </summary>
	private int m_BaseMapID=0;
	/// <summary>
	/// Map id of the difficulty on screen; info labels, drops, purge, attack count and buying all
	/// read this one id.
	/// </summary>
	private int m_SelectMapID;//比如选了精英模式
	/// <summary>
	/// When false, InitVFX turns every selection effect off whatever index it is given.
	/// </summary>
	bool IsPve = false;
	#region properties

	public int SelectID
	{
		get
		{
			return m_SelectMapID;
		}
	}
	#endregion

	void Start ()
	{
		// These three subscriptions on the MenuObject singleton are removed one by one in
		// OnDestroy; keep the pairs matched so the singleton does not call into a destroyed panel.
		MenuObject.Instance.onUpdatePVENum += onUpdatePVENum;
		MenuObject.Instance.onPVEMaxCountShowPopUp += Vip;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
		Init();
	}

	void OnDestroy ()
	{
		MenuObject.Instance.onUpdatePVENum -= onUpdatePVENum;
		MenuObject.Instance.onPVEMaxCountShowPopUp -= Vip;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
	}

	void Init ()
	{
		m_AddBtn.AddClickDelegate(AddDelegate);
		m_NormalBtn.AddClickDelegate(NormalModelDelegate);
		// The pre-responder runs the unlock check for that difficulty before the click delegate,
		// so a locked mode can be refused before the selection changes.
		m_NormalBtn.AddPreResponder(NormalModelResponder);
		m_HardBtn.AddClickDelegate(HardModelDelegate);
		m_HardBtn.AddPreResponder(HardModelResponder);
		m_LimitBtn.AddClickDelegate(LimitModelDelegate);
		m_LimitBtn.AddPreResponder(LimitModelResponder);
		m_PurgeBtn.AddClickDelegate(PurgeShow);
		m_EnabledNormalBtn.AddClickDelegate(NormalModelResponder);
		m_EnabledHardBtn.AddClickDelegate(HardModelResponder);
		m_EnabledLimitBtn.AddClickDelegate(LimitModelResponder);
	}

	void SetState()
	{
		// The purge button is enabled only when the selected difficulty has a star record above
		// zero; a missing record counts as not cleared.
		if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_SelectMapID))
		{
			int Star = PlayerInfomation.Instance.MapStarInfo[m_SelectMapID];
			if (Star > 0)
			{
				//显示清楚按钮
				m_PurgeBtn.isEnabled = true;
				return;
			}
		}
		//关闭清楚按钮
		m_PurgeBtn.isEnabled = false;
	}
	
	#region 清楚
	void PurgeShow(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("Purge_Dlg") ; 
		// The dialog is shown first and then handed the selected map id through its component.
		PanelManagerCtrl.GetDialogComponent<Panel_Purge>("Purge_Dlg").Set(m_SelectMapID);
	}	

	void InitVFX(int _Index)
	{
		// Index -1 matches no slot, so every effect ends up inactive.
		if (!IsPve)
		{_Index=-1;}
		for (int i = 0; i < m_SelectVFXList.Count; i++)
		{
			if (i == _Index)
			{
				m_SelectVFXList[i].SetActive(true);
			}
			else
			{
				m_SelectVFXList[i].SetActive(false);
			}
		}
	}

	void InitSelectMap(int _MapID)
	{
		m_SelectMapID = _MapID;
		// Refreshes the purge button every time the selection changes, so callers need not do it
		// themselves.
		SetState();
	}

	void InitBtnState()
	{
		// Stars are refreshed even when all mode buttons end up hidden.
		InitStart();
		if (InisHideAllBtn())
		{
			return;
		}

		//如果当前关卡解锁的话
		if (MapTool.IsUnlockMap(m_BaseMapID))
		{
			m_NormalBtn.gameObject.SetActive(true);
			m_EnabledNormalBtn.gameObject.SetActive(false);
		}
		else
		{
			m_NormalBtn.gameObject.SetActive(false);
			m_EnabledNormalBtn.gameObject.SetActive(true);

		}

		//如果难度解锁的话
		if (MapTool.IsUnlockMap(m_BaseMapID + GameEnum.BaseMapADDID))
		{
			m_HardBtn.gameObject.SetActive(true);
			m_EnabledHardBtn.gameObject.SetActive(false);
		}
		else
		{
			m_HardBtn.gameObject.SetActive(false);
			m_EnabledHardBtn.gameObject.SetActive(true);
		}

		//如果是极限模式
		if (MapTool.IsUnlockMap(m_BaseMapID + GameEnum.BaseMapADDID * 2))
		{
			m_LimitBtn.gameObject.SetActive(true);
			m_EnabledLimitBtn.gameObject.SetActive(false);
		}
		else
		{
			m_LimitBtn.gameObject.SetActive(false);
			m_EnabledLimitBtn.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// 如果是剧情关 直接不显示
	/// </summary>
	bool InisHideAllBtn()
	{
		// Returns false only for a valid map whose MapTypeSub is 1, 6 or 2; any other type, or an
		// invalid id, hides all six mode buttons and returns true.
		if (MapTool.IsValidMapID(m_SelectMapID))
		{
			int Type = DataManager.Instance.LevelData[m_SelectMapID].MapTypeSub;
			if (Type == 1 || Type == 6 || Type == 2) //推图 活动 噩梦
			{
				return false;
			}
		}
		m_NormalBtn.gameObject.SetActive(false);
		m_EnabledNormalBtn.gameObject.SetActive(false);
		m_HardBtn.gameObject.SetActive(false);
		m_EnabledHardBtn.gameObject.SetActive(false);
		m_LimitBtn.gameObject.SetActive(false);
		m_EnabledLimitBtn.gameObject.SetActive(false);
		return true;
	}

	void InitSinglelabelBtn(NGUILabel _Button, bool _Flag)
	{
		if (_Button == null)
		{
			return;
		}

		NGUILabel label = _Button;
		if (label != null)
		{
			// A true flag gives the label a warm light tint, a false flag a mid grey.
			if (_Flag)
			{
				label.color = new Color(1.00f, 0.92156863f, 0.59607846f, 1.00f);
			}
			else
			{
				label.color = new Color(0.5f, 0.5f, 0.5f, 1.00f);
			}
		}
	}

	void InitIfno()
	{
		int MapId = m_SelectMapID;

		// An unknown map leaves all labels as they were from the previous selection.
		if (!DataManager.Instance.LevelData.ContainsKey(MapId))
		{
			return;
		}

		m_MapName.text = DataManager.Instance.LevelData[MapId].Name;

		int m_Power = DataManager.Instance.LevelData[MapId].Suggestpower;
		if (Suggestpower != null)
		{
			Suggestpower.text = string.Format(StringLoc.Loc("tRecommandpower"), m_Power);
		}

		m_HopLab.text = DataManager.Instance.LevelData[MapId].Hope.ToString();

		InitAttackNum();
		InitBagList();
	}

	void InitAttackNum()
	{
		int SelectMapId = m_SelectMapID;

		if (!DataManager.Instance.LevelData.ContainsKey(SelectMapId))
		{
			NGUITools.SetActive(AttackObj, false);
			return;
		}

		int maxAttackNum = DataManager.Instance.LevelData[SelectMapId].AttackNum;
		// Maps with an AttackNum of 0 hide the counter entirely.
		if (maxAttackNum == 0)
		{
			NGUITools.SetActive(AttackObj, false);
			return;
		}
		NGUITools.SetActive(AttackObj, true);
		int IsAttackRcordNum = 0;

		// Attacks used today count only when PlayerInfoDataTool confirms a daily record for this
		// map; otherwise none are counted. Example: AttackNum 5 with 2 used gives 3/5.
		if (PlayerInfoDataTool.IsCorrectDataForPVE(SelectMapId))
		{
			IsAttackRcordNum = PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[SelectMapId].attackCount;
		}
		int LeftAttackNum = maxAttackNum - IsAttackRcordNum;
		string record = LeftAttackNum + "/" + maxAttackNum;

		m_AttackNumLab.text = string.Format(StringLoc.Loc("tPveAttackNum"), record);
	}

	/// <summary>
	/// 当前关卡的掉落信息
	/// </summary>
	void InitBagList()
	{
		int SelectMapId = m_SelectMapID;

		int ListCount = m_bagItemList.Count;
		//没有选中关卡
		if (!DataManager.Instance.LevelData.ContainsKey(SelectMapId))
		{
			//隐藏掉落物品列表
			for (int index = 0; index < ListCount; index++)
			{
				// With no valid map every drop slot is emptied and the coin text is cleared.
				m_bagItemList[index].MakeEmpty();
			}
			//掉落金币
			m_DropMoney.text = string.Empty;
			return;
		}

		//掉落金币
		int droMoney = (DataManager.Instance.LevelData[SelectMapId].CoinMin + DataManager.Instance.LevelData[SelectMapId].CoinMin) / 2;
		//掉落卡片    
		int dropCountCardNum = (DataManager.Instance.LevelData[SelectMapId].skillmaterialmin + DataManager.Instance.LevelData[SelectMapId].skillmaterialmin) / 2;
		m_DropMoney.text = string.Format(StringLoc.Loc("tLevelDropMoney"), droMoney.ToString(), dropCountCardNum.ToString());

		//刷新掉落物品列表 
		int Index = 0;//占据第几个列表
		int HasShowNum = 0;//显示几个
		ListCount = DataManager.Instance.LevelData[SelectMapId].DropItemList.Count;
		// Each non-zero fixed drop id is written into slot i and shown with rate 0; ids beyond the
		// slot count are skipped.
		for (int i = 0; i < ListCount; i++)
		{
			if (i < m_bagItemList.Count)
			{
				int id = DataManager.Instance.LevelData[SelectMapId].DropItemList[i];
				if (id != 0)
				{
					m_bagItemList[i].Set(id, 0);
					Index = Index + 1;
					HasShowNum = HasShowNum + 1;
				}
			}
		}

		ListCount = DataManager.Instance.LevelData[SelectMapId].DropList.Count;
		for (int i = 0; i < ListCount; i++)
		{
			// Rate drops fill the slots after the fixed ones, offset by Index, and stop once slots
			// run out. Empty strings are skipped.
			if ((i + Index < m_bagItemList.Count) && DataManager.Instance.LevelData[SelectMapId].DropList[i].Length > 0)
			{
				LevelData ld = DataManager.Instance.LevelData[SelectMapId];
				// Each entry packs the item id and a two-digit rate into one number string, so it
				// needs at least two characters. Example: 10305 gives item 103 and rate 5.
				int ItemType = int.Parse(ld.DropList[i].Substring(0, ld.DropList[i].Length - 2));
				int Rate = int.Parse(ld.DropList[i].Substring(ld.DropList[i].Length - 2, 2));

				m_bagItemList[i + Index].Set(ItemType, Rate);
				HasShowNum = HasShowNum + 1;
			}
		}

		int TotalNumNotupdata = m_bagItemList.Count;
		// Clears every slot from HasShowNum on. Example: 2 fixed items and 3 rate drops in 6 slots
		// fill slots 0 to 4 and empty slot 5.
		for (int index = HasShowNum; index < TotalNumNotupdata; index++)
		{
			m_bagItemList[index].MakeEmpty();
		}
	}

	/// <summary>
	/// 显示关卡星级
	/// </summary>
	void InitStart()
	{
		//func:用一个隐藏
		if (!MapTool.IsPveMap(m_BaseMapID))
		{
			// The first star's parent holds the whole star row, so hiding it hides all stars; the
			// list must have at least one entry.
			m_StartList[0].transform.parent.gameObject.SetActive(false);
			return;
		}
		m_StartList[0].transform.parent.gameObject.SetActive(true);

		// Counts how many of the three difficulties have a star record above zero and lights that
		// many stars from the left. Example: normal and limit cleared gives num 2, so stars 0 and
		// 1 are lit.
		int num = 0;
		if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_BaseMapID))
		{
			if (PlayerInfomation.Instance.MapStarInfo[m_BaseMapID] > 0)
			{
				num++;
			}
		}
		if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_BaseMapID + GameEnum.BaseMapADDID))
		{
			if (PlayerInfomation.Instance.MapStarInfo[m_BaseMapID + GameEnum.BaseMapADDID] > 0)
			{
				num++;
			}
		}
		if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_BaseMapID + GameEnum.BaseMapADDID * 2))
		{
			if (PlayerInfomation.Instance.MapStarInfo[m_BaseMapID + GameEnum.BaseMapADDID * 2] > 0)
			{
				num++;
			}
		}

		for (int i = 0, count = m_StartList.Count; i < count; i++)
		{
			if (i < num)
			{
				m_StartList[i].spriteName = "xingxing_2";
			}
			else
			{
				m_StartList[i].spriteName = "xingxing_1";
			}
		}
	}

	/// <summary>
	/// 检查当前地图是否解锁
	/// </summary>
	void InitSelectMaxLockMap()
	{
		int MapID = m_BaseMapID;
		// The base map must exist in LevelData, since this lookup runs before any ContainsKey
		// check.
		int Type = DataManager.Instance.LevelData[MapID].MapTypeSub;
		if (!FlagDefaultSet || !DataManager.Instance.LevelData.ContainsKey(Search_MapID))
		{
			// The three checks run from easiest to hardest and each overwrites the last, so the
			// hardest unlocked difficulty ends up selected, checked and highlighted.
			if (Type == 2 || Type == 6 || Type == 1)
			{
				IsPve = true;
				if (MapTool.IsUnlockMap(m_BaseMapID))
				{
					MapID = m_BaseMapID;
					m_NormalBtn.GetComponent<NGUICheckbox>().isChecked = true;
					InitVFX(0);
				}
				if (MapTool.IsUnlockMap(m_BaseMapID + GameEnum.BaseMapADDID))
				{
					MapID = m_BaseMapID + GameEnum.BaseMapADDID;
					m_HardBtn.GetComponent<NGUICheckbox>().isChecked = true;
					InitVFX(1);
				}
				if (MapTool.IsUnlockMap(m_BaseMapID + (GameEnum.BaseMapADDID * 2)))
				{
					MapID = m_BaseMapID + (GameEnum.BaseMapADDID * 2);
					m_LimitBtn.GetComponent<NGUICheckbox>().isChecked = true;
					InitVFX(2);
				}
			}
			else
			{
				MapID = m_BaseMapID;
				IsPve = false;
				InitVFX(-1);
			}
		}
		else
		{
			// A pending search id chooses the difficulty by its own MapTypeSub: 1 picks normal, 2
			// hard and 6 limit, while any other type falls back to the base map with effects off.
			MapID = Search_MapID;
			IsPve = true;
			LevelData ld = DataManager.Instance.LevelData[MapID];
			if (ld.MapTypeSub == 1)
			{
				MapID = m_BaseMapID;
				m_NormalBtn.GetComponent<NGUICheckbox>().isChecked = true;
				InitVFX(0);
			}
			else if (ld.MapTypeSub == 2)
			{
				MapID = m_BaseMapID + GameEnum.BaseMapADDID;
				m_HardBtn.GetComponent<NGUICheckbox>().isChecked = true;
				InitVFX(1);
			}
			else if (ld.MapTypeSub == 6)
			{
				MapID = m_BaseMapID + (GameEnum.BaseMapADDID * 2);
				m_LimitBtn.GetComponent<NGUICheckbox>().isChecked = true;
				InitVFX(2);
			}
			else
			{
				MapID = m_BaseMapID;
				IsPve = false;
				InitVFX(-1);
			}
			// Clearing both statics here makes the next Set fall back to the hardest-unlocked
			// default.
			Search_MapID = 0;//每次选择时都需要重置
			FlagDefaultSet = false;
		}
		// Stores the chosen id and refreshes the purge button; the later steps of Set depend on
		// it.
		InitSelectMap(MapID);
	}
	#endregion

	#region public interface
	public void Set(int iMapID)
	{
		m_BaseMapID = iMapID;
		// Order matters: the selection must be picked before InitIfno and InitBtnState read
		// m_SelectMapID.
		InitSelectMaxLockMap();
		InitIfno();
		InitBtnState();
	}

	public void UpdateType(int _Index)
	{
		// _Index 0, 1 or 2 picks normal, hard or limit, the same indices the selection effects
		// use.
		InitSelectMap(m_BaseMapID + GameEnum.BaseMapADDID * _Index);
		InitVFX(_Index);
		InitIfno();
		if (onFreshLevelModel != null)
		{
			onFreshLevelModel(m_BaseMapID + GameEnum.BaseMapADDID * _Index);
		}
	}

	#endregion

	#region DELEGATE
	void AddDelegate(GameObject tObj)
	{
		int SelectMapId = m_SelectMapID;

		// The map must exist in LevelData here; there is no ContainsKey guard. Vip runs only when
		// exactly zero attacks are left, otherwise a popup reports that no reset is needed.
		int maxAttackNum = DataManager.Instance.LevelData[SelectMapId].AttackNum;
		int IsAttackRcordNum = 0;
		if (PlayerInfoDataTool.IsCorrectDataForPVE(SelectMapId))
		{
			IsAttackRcordNum = PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[SelectMapId].attackCount;
		}
		int LeftAttackNum = maxAttackNum - IsAttackRcordNum;
		if (LeftAttackNum == 0)
		{
			Vip();
		}
		else
		{
			PanelManagerCtrl.ShowPopup(StringLoc.Loc("NullCanResetAttack"), null);
		}
	}
	void NormalModelDelegate(GameObject _Obj)
	{
		InitSelectMap(m_BaseMapID);
		InitIfno();
		InitVFX(0);
		if (onFreshLevelModel != null)
		{
			onFreshLevelModel(m_BaseMapID);
		}
	}

	void HardModelDelegate(GameObject _Obj)
	{
		InitSelectMap(m_BaseMapID + GameEnum.BaseMapADDID);
		InitVFX(1);
		InitIfno();
		if (onFreshLevelModel != null)
		{
			onFreshLevelModel(m_BaseMapID + GameEnum.BaseMapADDID);
		}
	}

	void LimitModelDelegate(GameObject _Obj)
	{
		InitSelectMap(m_BaseMapID + (GameEnum.BaseMapADDID * 2));
		InitVFX(2);
		InitIfno();
		if (onFreshLevelModel != null)
		{
			onFreshLevelModel(m_BaseMapID + (GameEnum.BaseMapADDID * 2));
		}
	}

	void NormalModelResponder(GameObject _Obj)
	{
		// Each responder checks the map id of its own difficulty, derived from the base id.
		Check_Map_Vaild(m_BaseMapID, _Obj);
	}

	void HardModelResponder(GameObject _Obj)
	{
		Check_Map_Vaild(m_BaseMapID + GameEnum.BaseMapADDID, _Obj);
	}

	void LimitModelResponder(GameObject _Obj)
	{
		Check_Map_Vaild(m_BaseMapID + (GameEnum.BaseMapADDID * 2), _Obj);
	}

	#endregion

	#region 检查关卡是否可用

	void Check_Map_Vaild(int _MapID, GameObject _Obj)
	{
		// For a locked map it marks the pressed button's pre-click as invalid and explains the
		// lock; unlocked maps pass through untouched.
		if (!MapTool.IsUnlockMap(_MapID))
		{
			_Obj.GetComponent<XUIButton>().PreClickValid = false;
			OnPop_Check_Map_NOVaild(_MapID);
		}
	}

	/// <summary>
	/// Runs the checks in order and shows the popup for the first one that fails; if none fails,
	/// nothing is shown.
	/// </summary>
	void OnPop_Check_Map_NOVaild(int _MapID)
	{
		if (!DataManager.Instance.LevelData.ContainsKey(_MapID))
		{
			return;
		}

		//前置关卡是否未开启
		if (!MapTool.Check_PreCondition_UnlockMap(_MapID))
		{
			// A failed precondition is explained by the map one difficulty lower: hard type gives
			// the hard tip, normal type the normal tip, and any other type shows nothing.
			if (!DataManager.Instance.LevelData.ContainsKey(_MapID - GameEnum.BaseMapADDID))
			{
				return;
			}

			LevelData ld = DataManager.Instance.LevelData[_MapID - GameEnum.BaseMapADDID];
			if (ld.MapTypeSub == 2)
			{
				PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockHardMap__tips")), null);
			}
			else if (ld.MapTypeSub == 1)
			{
				PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("LockNormalMap_tips")), null);
			}
			return;
		}

		//当前关卡是否锁住
		if (!MapTool.IsLockCurrentMap(_MapID))
		{
			// Finds the map whose NextMapId points at this one and names it as the stage to clear
			// first; only the first match is used.
			foreach (KeyValuePair<int, LevelData> valuePair in DataManager.Instance.LevelData)
			{
				LevelData ld = valuePair.Value as LevelData;
				if (ld.NextMapId == _MapID)
				{
					string MapName = DataManager.Instance.LevelData[ld.Id].Name;
					PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalMap"), MapName), null);
					return;
				}
			}
		}

		//当前等级是否可以进入
		LevelData db = DataManager.Instance.LevelData[_MapID];
		// A level requirement above the player's level is reported with the required level.
		if (db.Levellimit > PlayerInfomation.Instance.Level)
		{
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalForLevel"), db.Levellimit), null);
			return;
		}

		// Opentype 2 treats Openparamete as the id of another map and names that map as the
		// requirement.
		if (db.Opentype == 2)
		{
			string MapName = DataManager.Instance.LevelData[DataManager.Instance.LevelData[_MapID].Openparamete].Name;
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tTip_LockNormalMap"), MapName), null);  
			return;
		}
	}

	#endregion

	#region  Vip
	void onUpdatePVENum()
	{
		InitAttackNum();
	}

    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }
	void Vip()
	{
		int SelectMapId = m_SelectMapID;

		if (PlayerInfoDataTool.IsCorrectDataForPVE(SelectMapId))
		{
			// When VIP buys for the day are used up, the VIP tip is shown instead, unless the
			// limit equals 999999.
			if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) <= PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[SelectMapId].buyCount && PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
			{
				PlayerInfoDataTool.ShowTip(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum);
			}
			else 
			{
				int ResetAttackNum = 0;
				int ResetAttackNum_Max = 0;
				// The reset price is NeedGold of the first type-1 entry whose Num equals the next
				// buy. Example: buyCount 2 looks for Num 3. If nothing matches, the price stays 0.
				foreach (KeyValuePair<int,ConversionNumChangeData> valuePair in DataManager.Instance.ConversionNumChangeData)
				{
					ConversionNumChangeData convert = valuePair.Value as ConversionNumChangeData;
					if (convert.Type == 1)
					{
						if (PlayerInfoDataTool.IsCorrectDataForPVE(SelectMapId) && (PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[SelectMapId].buyCount+1) == convert.Num)
						{
							ResetAttackNum = convert.NeedGold;
							break;
						}
						ResetAttackNum_Max = (convert.NeedGold > ResetAttackNum_Max) ? convert.NeedGold : ResetAttackNum_Max;
					}
					//ConversionNumer 的精英副本和噩梦副本走这个接口
				}

				LevelData ld = DataManager.Instance.LevelData[SelectMapId];
				//VIP等级限制的次数被使用完，弹出单次花费金币
				if (PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) != 999999)
				{
					// Remaining buys = VIP max minus buys so far, e.g. 5 - 2 = 3; the tip text is
					// chosen by the base map's MapTypeSub.
					int LeftNum = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_HardNum) - PlayerInfomation.Instance.pveMapCountInfo.dayPveMap[SelectMapId].buyCount;
					if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 6)//噩梦
					{
						string text = string.Format(StringLoc.Loc("tBuyNightMareTips"), ResetAttackNum, LeftNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 3)//活动
					{
						string text = string.Format(StringLoc.Loc("tBuyEventTips"), ResetAttackNum, LeftNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 1)//精英
					{
						string text = string.Format(StringLoc.Loc("tBuyNormalTips"), ResetAttackNum, LeftNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else
					{
						string text = string.Format(StringLoc.Loc("tBuyHardModeTips"), ResetAttackNum, LeftNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
				}
				else
				{
					// With the limit at 999999 the tips use the variants that show only the price.
					if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 6)//噩梦
					{
						string text = string.Format(StringLoc.Loc("tBuyNightMareTips2"), ResetAttackNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 3)//活动
					{
						string text = string.Format(StringLoc.Loc("tBuyEventTips2"), ResetAttackNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else if (DataManager.Instance.LevelData[ld.BaseMapID].MapTypeSub == 1)//精英
					{
						string text = string.Format(StringLoc.Loc("tBuyNormalTips2"), ResetAttackNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
					else
					{
						string text = string.Format(StringLoc.Loc("tBuyHardModeTips2"), ResetAttackNum);
						PanelManagerCtrl.ShowConfirm(text, AddHardNum);
					}
				}
			}		
		}
	}

	void AddHardNum(PopupEndResult Result)
	{
		// On confirmation only the reset request is sent under a wait indicator; the reply decides
		// whether the buy succeeds.
		if (Result == PopupEndResult.Affirm)
		{
			PanelManagerCtrl.ShowWait();

			//客户端 只发送确认明细数据 不确认是否可买了
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetPveMapCount(m_SelectMapID));

			if (!Panel_PveLevel.Instance.m_IsPopBuy)
			{
				Panel_PveLevel.Instance.m_IsPopBuy = true;
			}
		}
		else
		{
			// Declining clears the success flag and the start-button flag on Panel_PveLevel.
			PlayerInfomation.Instance.IsNotNormalShowSuccess = false;
			if (Panel_PveLevel.Instance.m_IsClickStartbtn)
			{
				Panel_PveLevel.Instance.m_IsClickStartbtn = false;
			}
		}
	}

	#endregion

	/// <summary>
	/// Receives the map id of the newly selected difficulty.
	/// </summary>
	public delegate void OnFreshLevelModel(int _MapID);
}
