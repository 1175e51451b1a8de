/*
 * Lets a guild pick one boss to create and shows each boss's cost in guild liveness. Start fills
 * up to four slots from the boss reset table, skipping entries with no monster data, and remembers
 * each slot's boss id in BossID. The OK button sends a create request for the first checked slot,
 * and the create result event closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_SelectBoss : MonoBehaviour 
{
	[SerializeField]
	private XUIButton m_BackBtn;
	[SerializeField]
	private XUIButton m_OkBtn;
	[SerializeField]
	private List<Cardholder> m_HolderList;
	[SerializeField]
	private List<NGUILabel> m_CostList;
	[SerializeField]
	private List<NGUICheckbox> m_BtnList;
	/// <summary>
	/// Chooses which cost column is displayed: 1 shows ResetCost and any other value shows
	/// SummonID; UpdateMoney changes it.
	/// </summary>
	private int m_Type=1;
	/// <summary>
	/// Maps slot index to boss id and is filled in the same order as the holders, so slot a holds
	/// boss BossID[a].
	/// </summary>
	private List<int> BossID = new List<int>();

	void Start () 
	{
		MenuObject.Instance.on_CreateGuildBossResult += OnCreateGuildBossResult;
		Init();
	}

	void OnDestroy()
	{
		MenuObject.Instance.on_CreateGuildBossResult -= OnCreateGuildBossResult;
	}

	private void Init()
	{
		InitDelegate();
		InitInfo();
	}
	
	private void InitDelegate()
	{
		m_BackBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(BackDelegate));
		m_OkBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(OkDelegate));
	}
	
	private void InitInfo()
	{
		BossID.Clear();
		var index = 0;
		foreach(KeyValuePair<int,GuildBossResetData> kvp in DataManager.Instance.GuildBossResetData)
		{
			GuildBossResetData data = kvp.Value;
			if (DataManager.Instance.MonsterData.ContainsKey(data.BOSSID))
			{
				m_HolderList[index].Set(new CardInfo(DataManager.Instance.MonsterData[data.BOSSID].CardID));
				var cost = 0;
				if(m_Type == 1)
				{	
					cost = data.ResetCost;
				}
				else
				{	
					cost = data.SummonID;
				}
				m_CostList[index].text = string.Format(StringLoc.Loc("UI_CostGuildLiveness"),cost); 
				index += 1;
				BossID.Add(data.BOSSID);
			}
		}
		// Slots left without a boss, up to the fourth, get their checkbox hidden; with two usable
		// bosses, checkboxes 2 and 3 are hidden.
		for(var i = index;i<4;i++)
		{
			m_BtnList[i].gameObject.SetActive(false);
		}
	}
	
	private void BackDelegate(GameObject _Obj)
	{
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
	
	private void OkDelegate(GameObject _Obj)
	{
		for (int a=0,max=m_BtnList.Count; a<max; ++a){
			if(m_BtnList[a].isChecked && m_BtnList[a].GetComponent<Cardholder>().Card != null && BossID.Count > a ){
				var need = 0;
				foreach(KeyValuePair<int,GuildBossResetData> kvp in DataManager.Instance.GuildBossResetData)
				{
					GuildBossResetData data = kvp.Value;
					if(data.BOSSID == BossID[a])
					{
						need = data.ResetCost;
						break;
					}
				}
				// The required amount is always ResetCost, whatever m_Type displays, and liveness
				// must exceed it: with 100 liveness and a cost of 100 the request is refused.
				if(PlayerInfomation.Instance.Clan.Liveness > need)
				{		
					PanelManagerCtrl.ShowWait();
					CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CreateGuildBoss(BossID[a]));
				}else{
					PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGuildBoss__LessGuildLiveless"));
				}
				// Only the first checked slot is acted on.
				break;
			}
		}
		
	}

	

	private void OnCreateGuildBossResult(){
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}

	/// <summary>
	/// Refills the holders and cost labels for the given type; BossID and checkbox visibility are
	/// left unchanged.
	/// </summary>
	public void UpdateMoney(int _type)
	{
		var index = 0;
		m_Type = _type;
		foreach(KeyValuePair<int,GuildBossResetData> kvp in DataManager.Instance.GuildBossResetData)
		{
			GuildBossResetData data = kvp.Value;
			if (DataManager.Instance.MonsterData.ContainsKey(data.BOSSID))
			{
				m_HolderList[index].Set(new CardInfo(DataManager.Instance.MonsterData[data.BOSSID].CardID));
				var cost = 0;
				if(m_Type == 1)
				{	
					cost = data.ResetCost;
				}
				else
				{	
					cost = data.SummonID;
				}
				m_CostList[index].text = string.Format(StringLoc.Loc("UI_CostGuildLiveness"),cost.ToString());
				index += 1;
			}
		}
	}


}
