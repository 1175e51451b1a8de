/*
 * A dialog that shows one reward item with a title, an OK button that can be disabled, and a
 * countdown to the expedition weekly reset. A caller fills it through Set, which stores an
 * optional callback and lays out the item slots. OK closes the dialog and then runs that callback,
 * while the close button and the MenuObject close event only destroy the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_ShowItem : MonoBehaviour 
{
	[SerializeField]private XUIButton m_OkBtn;
	[SerializeField]private List<BagShowItem> m_bagItemList;
	[SerializeField]private NGUIGrid m_Grid;
	[SerializeField]private NGUILabel m_Tittle;	//物品tittle
	[SerializeField]private XUIButton m_CloseBtn;
	[SerializeField]private GameObject m_Gameob;
	[SerializeField]private NGUILabel m_RemLabel;
	[SerializeField]private NGUILabel m_TitleTips;	//标题的tip
	
	/// <summary>
	/// Item width in the same units as the grid's cellWidth; only SetPosition uses it, to place the
	/// grid.
	/// </summary>
	int m_ItemWidth = 256;
	public event OnokDelegate onokDelegate;

	public delegate void OnokDelegate();
	
	// Use this for initialization
	void Start () 
	{
		MenuObject.Instance.onCloseDlg += onCloseDlg;
		Init();
	}

	void Update()
	{
        	UpdateLeftTime ();
	}

	void OnDestroy()
	{
		MenuObject.Instance.onCloseDlg -= onCloseDlg;
	}
	
	void Init()
	{
        m_OkBtn.AddClickDelegate(OKDelegete);
        m_CloseBtn.AddClickDelegate(DelegateClose);
		if (m_TitleTips != null)
		{
			// Fills the weekly-reward tip with the maximum expedition star count.
			m_TitleTips.text = string.Format (StringLoc.Loc ("tExpedtitionWeekRewardTips"),DataManager.Instance.GetExpeditionMaxStar (false) );
		}
	}

	void UpdateLeftTime()
	{
		// Runs every frame and skips the update until the player's expedition task data exists.
		if (m_RemLabel != null && PlayerInfomation.Instance.ExpeditionTaskData != null)
		{
			string tTimeText = PlayerInfoDataTool.LeftTime03 ((int)PlayerInfomation.Instance.ExpeditionTaskData.weekResetTime);
			m_RemLabel.text = string.Format (tTimeText);
		}
	}
	
	void onCloseDlg()
	{
        PanelManagerCtrl.DestroyDialog(name);
	}
	
	public void Set(bool pBtnFlag,string pTitle,itemInfoSimple pItemList, OnokDelegate pOnokDelegate)
	{
		m_Tittle.text = pTitle;
		m_OkBtn.isEnabled = pBtnFlag;
        onokDelegate = pOnokDelegate;
        CreateItem(pItemList);
	}
	
	public void ShowReceive()
	{
		if (m_Gameob != null)
		{
			NGUITools.SetActive(m_Gameob.gameObject,true);
		}
	}
	
	void CreateItem(itemInfoSimple pItem)
	{
        // Set passes a single item, so exactly one slot is filled and every other slot is emptied.
        List<itemInfoSimple> items = new List<itemInfoSimple>();
        items.Add(pItem);
		for (int i = 0; i < m_bagItemList.Count; i++) 
		{
			if(i < items.Count)
			{
				m_bagItemList[i].Set(items[i].itemID, items[i].Count);
			}
			else
			{
				m_bagItemList[i].MakeEmpty();
			}
		}
		
        SetPosition(items.Count);
	}
	
	void SetPosition(int pNum)
	{
		// With cellWidth 300 and one item, tDeltaX is 22 and the grid moves to x 11.
		float tDeltaX = (m_Grid.cellWidth - m_ItemWidth)/2;
		float tPositionX = ((m_Grid.cellWidth*pNum - m_ItemWidth)- tDeltaX)/2;
		m_Grid.transform.localPosition = new Vector3(tPositionX, m_Grid.transform.localPosition.y, m_Grid.transform.localPosition.z);
	}
	
	void OKDelegete(GameObject tObj)
	{
		// The dialog is closed before the callback runs.
		DelegateClose (tObj);
        if (onokDelegate != null)
        {
            onokDelegate();
        }
	}
	
	void DelegateClose(GameObject tObj)
	{
		PanelManagerCtrl.DestroyDialog(name);
	}
	
}
