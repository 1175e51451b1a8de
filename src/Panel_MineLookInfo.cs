/*
 * Shows two switchable lists for a mine feature: incoming assistance requests
 * (MineInvitationItem01 rows keyed by Info.ID) and mines already being assisted
 * (MineInvitationItem02 rows keyed by Info.mineID). Set pulls both lists from PlayerInfomation and
 * reconciles the existing rows against them. Rows whose entry still exists are refreshed, rows
 * whose entry is gone are destroyed, and rows are created for new entries. After Start subscribes
 * to MenuObject, its events apply single removals, additions and updates without a full rebuild.
 * Every change ends by toggling the empty-list placeholders, which read only the tracking lists,
 * so those lists must stay in step with the child objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineLookInfo : MonoBehaviour 
{
	[SerializeField] private XUIButton m_CancelBtn;
	[SerializeField] private XUIButton m_InvitationCheck;
	[SerializeField] private NGUIGrid m_Grid;
	[SerializeField] private MineInvitationItem01 m_PrefabInvitationItem;
	[SerializeField] private GameObject m_InvitationContentObj;
	[SerializeField] private GameObject m_NoRequestObj;	
	[SerializeField] private XUIButton m_AlreadyInvitationCheck;
	[SerializeField] private NGUIGrid m_AlreadyInvitationGrid;
	[SerializeField] private GameObject m_AlreadyInvitationContentObj;
	[SerializeField] private MineInvitationItem02 m_PrefabAlreadyInvitationItem;
    [SerializeField] private GameObject m_NoSupportObj;
	/// <summary>
	/// Rows currently under m_Grid, one per invite ID; every removal from this list is paired with
	/// destroying that row's GameObject.
	/// </summary>
	List<MineInvitationItem01> m_RequestAssitList = new List<MineInvitationItem01>();
	List<MineInvitationItem02> m_AlreayAssistList = new List<MineInvitationItem02>();
	/// <summary>
	/// Running counter used to name assist rows; it is never reset, so names keep increasing across
	/// refreshes, e.g. after three earlier rows the next one is named "03".
	/// </summary>
	int RequestIndex = 0;
	int AlreadyAssitIndex = 0;
	
	void Start () 
	{
		// Both subscriptions on the MenuObject singleton are removed in OnDestroy; without that
		// the singleton would keep calling into a destroyed panel.
		MenuObject.Instance.onRemoveMineHoleInvite += onRemoveMineHoleInvite;

		MenuObject.Instance.onUpdateMyAssistantMineInfo += onUpdateMyAssistantMineInfo;

		Init ();
	}
	
	void OnDestroy()
	{
		MenuObject.Instance.onRemoveMineHoleInvite -= onRemoveMineHoleInvite;
		MenuObject.Instance.onUpdateMyAssistantMineInfo -= onUpdateMyAssistantMineInfo;
	}

	void Init()
	{
		m_CancelBtn.AddClickDelegate(CancelDelegate);
		m_InvitationCheck.AddClickDelegate(InvitationListDelegate);
		m_AlreadyInvitationCheck.AddClickDelegate(AlreadyInvitationListDelegate);
		// The panel opens on the request tab.
		SwapList (false);
	}

	void CancelDelegate(GameObject gObj)
	{
		ClosePanel ();
	}

	void ClosePanel()
	{
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}

	void InvitationListDelegate(GameObject gObj)
	{
		SwapList (false);
	}
	void AlreadyInvitationListDelegate(GameObject gObj)
	{
		SwapList (true);
	}
	void SwapList(bool flag)
	{
		// Tabs switch by moving the hidden content to (-6000, -6000) rather than deactivating it;
		// flag true shows the already-assisting list, false the request list.
		m_InvitationContentObj.transform.localPosition = new Vector3 (flag ? -6000 : 0, flag ? -6000 : 0, 0);
		m_AlreadyInvitationContentObj.transform.localPosition = new Vector3 (!flag ? -6000 : 0, !flag ? -6000 : 0, 0);
	}
	void HideRequest()
    {
        // The placeholder is shown exactly when no request rows are tracked.
        bool b = ((m_RequestAssitList.Count == 0) ? true : false);
		m_NoRequestObj.SetActive(b);
	}
    void HideSupport()
    {
        bool b = ((m_AlreayAssistList.Count == 0) ? true : false);
        m_NoSupportObj.SetActive(b);
    }

	void InitRquestAssitItem( List<MineHoleInviteInfo> tRquestAssitList)
	{
		// First pass: each existing row is refreshed from the entry with the same ID, if there is
		// one.
		for (int i = 0, max = m_RequestAssitList.Count; i < max; i++) 
		{
			MineInvitationItem01 item = m_RequestAssitList[i];
			for (int j = 0, jmax = tRquestAssitList.Count; j < jmax; j++) 
			{
				MineHoleInviteInfo info = tRquestAssitList[j];
				if(info.ID == item.Info.ID)
				{
					item.Set(info);
					break;
				}
			}
		}
		// Second pass walks backwards so RemoveAt does not shift rows still to be checked; e.g.
		// rows [A,B,C] with B gone removes index 1 and then checks index 0.
		for (int i = m_RequestAssitList.Count - 1; i >= 0; i--) 
		{
			MineInvitationItem01 item = m_RequestAssitList[i];
			bool flag = true;
			for (int j = 0, jmax = tRquestAssitList.Count; j < jmax; j++) 
			{
				MineHoleInviteInfo info = tRquestAssitList[j];
				if(info.ID == item.Info.ID)
				{
					flag = false;
					break;
				}
			}
			if(flag)
			{
				m_RequestAssitList.RemoveAt(i);
				// The row is detached before Destroy because Unity destroys at the end of the
				// frame; unparenting takes it out of the grid's children at once.
				item.gameObject.transform.parent = null;
				Destroy(item.gameObject);
			}
		}
		// This loop adds an item for every entry that has none yet; entries refreshed above are
		// skipped. Names are the zero-padded index, e.g. "03",
		// which sets sort order in a name-sorted grid.
		for (int i = 0, max = tRquestAssitList.Count; i < max; i++) 
		{
			MineHoleInviteInfo tInvitInfo = tRquestAssitList[i];
			if (m_RequestAssitList.Exists(x => x.Info.ID == tInvitInfo.ID)) continue;
			GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_PrefabInvitationItem.gameObject);
            go.name = string.Format("{0:00}", i);
			MineInvitationItem01 item = go.GetComponent<MineInvitationItem01> ();
			item.Set(tInvitInfo);
			m_RequestAssitList.Add(item);
			// Only a newly created row for the final entry gets HideObj; if the last entry already
			// had a row, no row gets it in this pass.
			if(i == max - 1)
			{
				item.HideObj();
			}
		}
		HideRequest ();
        HideSupport();
	}

	/// <summary>
	/// Same three-pass reconciliation as the request list, matched on mineID; entries arrive as a
	/// vectorMineHoleSimpleInfo and are cast one element at a time.
	/// </summary>
	void InitAlreadyAssitItem(vectorMineHoleSimpleInfo pAlreadyAssitList)
	{
		for (int i = 0, max = m_AlreayAssistList.Count; i < max; i++) 
		{
			MineInvitationItem02 item = m_AlreayAssistList[i];
			for (int j = 0, jmax = pAlreadyAssitList.Count; j < jmax; j++) 
			{
				MineHoleSimpleInfo info = (MineHoleSimpleInfo)pAlreadyAssitList[j];
				if(info.mineID == item.Info.mineID)
				{
					item.Set(info);
					break;
				}
			}
		}
		for (int i = m_AlreayAssistList.Count - 1; i >= 0; i--) 
		{
			MineInvitationItem02 item = m_AlreayAssistList[i];
			bool flag = true;
			for (int j = 0, jmax = pAlreadyAssitList.Count; j < jmax; j++) 
			{
				MineHoleSimpleInfo info = (MineHoleSimpleInfo)pAlreadyAssitList[j];
				if(info.mineID == item.Info.mineID)
				{
					flag = false;
					break;
				}
			}

			if(flag)
			{
				m_AlreayAssistList.RemoveAt(i);
				item.gameObject.transform.parent = null;
				Destroy(item.gameObject);
			}
		}

		// Only entries with no row yet reach InitSingleRquestAssitItem.
		for (int i = 0, max = pAlreadyAssitList.Count; i < max; i++) 
		{
			MineHoleSimpleInfo newInfo = (MineHoleSimpleInfo)pAlreadyAssitList[i];
			if (m_AlreayAssistList.Exists(x => x.Info.mineID == newInfo.mineID)) continue;
			InitSingleRquestAssitItem(newInfo,i,max);
		}
		HideRequest ();
        HideSupport();
	}

	void InitSingleRquestAssitItem( MineHoleSimpleInfo tInvitInfo, int Index, int Imax)
	{
		// Creates one row under the assisting grid and tracks it; with RequestIndex at 7 the row
		// is named "07" and the counter becomes 8.
		GameObject go = NGUITools.AddChild (m_AlreadyInvitationGrid.gameObject, m_PrefabAlreadyInvitationItem.gameObject);
		go.name = string.Format ("{0:00}", RequestIndex);
		RequestIndex++;
		MineInvitationItem02 item = go.GetComponent<MineInvitationItem02> ();
		item.Set (tInvitInfo);
		
		m_AlreayAssistList.Add(item);
	}

	void InitSingleAlreadyAssit()
	{

	}
	void InitInfo()
	{
		// Both lists are rebuilt from the current PlayerInfomation data; the event handlers below
		// only patch them afterwards.
		InitRquestAssitItem (PlayerInfomation.Instance.MineHoleInviteInfoList);
		InitAlreadyAssitItem (PlayerInfomation.Instance.MyAssistantMineInfoList);
	}
	
	public void Set()
	{
		InitInfo ();
	}
	
	/// <summary>
	/// Shows the whole panel at its local origin when flag is true, otherwise parks it at (-8000,
	/// -8000).
	/// </summary>
	public void hidePanel(bool flag)
	{
		if (flag) 
		{
			gameObject.transform.localPosition = new Vector3(0f,0f,0f);
		}
		else 
		{
			gameObject.transform.localPosition = new Vector3(-8000,-8000,0);
		}
	}

	/// <summary>
	/// Removes at most the first row whose ID matches, then repositions both grids so the remaining
	/// rows close the gap; an unknown ID only refreshes placeholders and layout.
	/// </summary>
	void onRemoveMineHoleInvite(long InviteID)
	{
		for (int i = 0, max = m_RequestAssitList.Count; i < max; i++) 
		{
			MineInvitationItem01 item = m_RequestAssitList[i];
			if(item.Info.ID == InviteID)
			{
				m_RequestAssitList.RemoveAt(i);
				item.gameObject.transform.parent = null;
				Destroy(item.gameObject);
				break;
			}
		}
		HideRequest ();
        HideSupport();
        m_Grid.Reposition();
        m_AlreadyInvitationGrid.Reposition();
	}
	/// <summary>
	/// Routes assist-list changes by operation; any other OperationResponse value is ignored.
	/// </summary>
	void onUpdateMyAssistantMineInfo(OperationResponse pOperation, MineHoleSimpleInfo pMineHoleSimpleInfo)
	{
		if(pOperation == OperationResponse.Add)
		{
			AddAlreadyAssit(pMineHoleSimpleInfo);
		}
		else if(pOperation == OperationResponse.Update)
		{
			UpdateAlreadyAssit(pMineHoleSimpleInfo);
		}
		else if(pOperation == OperationResponse.Remove)
		{
			RemoveAlreadyAssit(pMineHoleSimpleInfo);
		}
	}

	void RemoveAlreadyAssit(MineHoleSimpleInfo pMineHoleSimpleInfo)
	{
		// Stops after the first mineID match; the break also keeps the loop from indexing past the
		// shortened list.
		for(int i = 0, max = m_AlreayAssistList.Count; i < max; i++)
		{
			MineInvitationItem02 item = m_AlreayAssistList[i];
			if(item.Info.mineID == pMineHoleSimpleInfo.mineID)
			{
				m_AlreayAssistList.RemoveAt(i);
				item.gameObject.transform.parent = null;
				Destroy(item.gameObject);
				break;
			}
		}
		HideRequest ();
        HideSupport();
	}
	void AddAlreadyAssit(MineHoleSimpleInfo pMineHoleSimpleInfo)
	{
		// Appends a row directly with no mineID lookup, unlike the reconciliation in
		// InitAlreadyAssitItem.
		InitSingleRquestAssitItem (pMineHoleSimpleInfo,m_AlreayAssistList.Count - 1, m_AlreayAssistList.Count);
		HideRequest ();
        HideSupport();
	}
	void UpdateAlreadyAssit(MineHoleSimpleInfo pMineHoleSimpleInfo)
	{
		// Updates in place only; if no row has this mineID, nothing is added.
		for (int i = 0, max = m_AlreayAssistList.Count; i < max; i++) 
		{
			MineInvitationItem02 item = m_AlreayAssistList[i];
			if(item.Info.mineID == pMineHoleSimpleInfo.mineID)
			{
				item.Set(pMineHoleSimpleInfo);
				break;
			}
		}
		HideRequest ();
        HideSupport();
	}
}
