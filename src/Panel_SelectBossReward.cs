/*
 * Lets the player choose which drop of a raid boss to receive. Set takes the boss id, fills one
 * holder per drop item, checks the slot at the player's current drop index and hides the rest. OK
 * sends the checked slot index to the server, and the server's update event closes the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_SelectBossReward : MonoBehaviour 
{
	[SerializeField]
	private XUIButton m_OkBtn;
	[SerializeField]
	private List<BagShowItem> m_HolderList;
	[SerializeField]
	private List<NGUICheckbox> m_BtnList;
	private int m_CardId;
	private List<int> RewardID = new List<int>();

	void Start () 
	{
		MenuObject.Instance.onUpdateRaidBossDropId += OnUpdateRaidBossDropId;
		Init();
	}
	
	void OnDestroy()
	{
		MenuObject.Instance.onUpdateRaidBossDropId -= OnUpdateRaidBossDropId;
	}
	
	private void Init()
	{
		InitDelegate();
	}

	public void Set(int CardId)
	{
		m_CardId = CardId;
		InitInfo();
	}
	
	private void InitDelegate()
	{
		m_OkBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(OkDelegate));
	}
	
	private void InitInfo()
	{
		RewardID.Clear();
		var index = 0;
		for(int i=0;i<DataManager.Instance.RaidBossData[m_CardId].DropItemList.Count;i++)
		{
			m_HolderList[i].Set(DataManager.Instance.RaidBossData[m_CardId].DropItemList[i],0);
			RewardID.Add(DataManager.Instance.RaidBossData[m_CardId].DropItemList[i]);
			// The player's saved drop index is compared with slot positions, so it checks the slot
			// at that position.
			if(i == PlayerInfomation.Instance.RaidBossDropIdIndex) m_BtnList[i].isChecked = true;
			index += 1;
		}
		for(var i = index;i<m_BtnList.Count;i++)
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
			// The loop does not stop at a match, so each checked non-empty slot sends its own
			// request, with its position as the index.
			if(m_BtnList[a].isChecked && !m_BtnList[a].GetComponent<BagShowItem>().IsEmpty && RewardID.Count >= a ){
				PanelManagerCtrl.ShowWait();
				CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetBossRewardIndex(a));
			}
		}
	}

	private void OnUpdateRaidBossDropId(){
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
}
