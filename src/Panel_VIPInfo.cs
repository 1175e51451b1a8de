/*
 * Shows the player's VIP progress and a horizontally paged list with one VIPInfoItem per VIP
 * level, plus arrows and a recharge button. Start wires the buttons, fills the progress labels and
 * builds the pages. The arrows clamp m_InfoPageIndex to 0..VipMaxLevel and spring the panel to
 * that page, while the center-on-child callback resyncs the index after dragging. In both paths,
 * arrow visibility follows the index. Back, from the button or from InputManager, returns to the
 * dialog recorded by Set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_VIPInfo : MonoBehaviour {
	[SerializeField]
	private XUIButton _BackBtn;
	[SerializeField]
	private XUIButton _RechargeBtn;
	[SerializeField]
	private NGUISlider _VIPMoneySlider;
	[SerializeField]
	private NGUILabel _VIPMoneyProgress;
	[SerializeField]
	private NGUILabel _NeedMoneyLabel;
	[SerializeField]
	private NGUILabel _AllSpengMoneyLabel;
	[SerializeField]
	private NumItem _VIPLevel;
	[SerializeField]
	private NGUIGrid _ContentGrid;
	[SerializeField]
	private XUIButton _PreLevelArrrow;
	[SerializeField]
	private XUIButton _NextLevelArrow;
	[SerializeField]
	private VIPInfoItem _VipInfoItem;
	[SerializeField]
	private NGUIPanel m_Panel;
	[SerializeField]
	private NGUICenterOnChild _CenterOnChild;
	
	/// <summary>
	/// Current page, read as a VIP level; the offset in Move assumes page n sits at grid cell n.
	/// </summary>
	public int m_InfoPageIndex;
	/// <summary>
	/// Blocks further arrow clicks while a move is in progress.
	/// </summary>
	private bool m_IsMove;

	/// <summary>
	/// Name of the dialog to return to; it stays empty unless Set is called, and then back does
	/// nothing.
	/// </summary>
	private string m_BackPanel = string.Empty;

	void Start () {
	    _BackBtn.AddClickDelegate(BackDelegate);
		_RechargeBtn.AddClickDelegate(RechargeBtnDelegate);
		_PreLevelArrrow.AddClickDelegate(PrePageDelegate);
		_NextLevelArrow.AddClickDelegate(NextPageDelegate);

		_CenterOnChild.onFinished += UpdateInfoPageIndex;

		Init ();
		// The index starts at 0, so the previous arrow begins hidden.
		NGUITools.SetActive(_PreLevelArrrow.gameObject,false);
		
		InputManager.Instance.Register(IBakcDelegate);
	}
	
	private void OnDestroy()
	{
		_CenterOnChild = null;
		InputManager.Instance.UnRegister(IBakcDelegate);
	}

	public void Set(string BackPanelName)
	{
		m_BackPanel = BackPanelName;
	}

	private void Init()
	{
		UpdateVIPInfo();
		CreateVipInfo();
	}

	private void UpdateInfoPageIndex()
	{
		if(_CenterOnChild.centeredObject == null)
			return;

		VIPInfoItem item = _CenterOnChild.centeredObject.GetComponent<VIPInfoItem>();
		// The index comes from the centered item's level, not from its position in the grid.
		m_InfoPageIndex = item._VipLevel;

		if (m_InfoPageIndex == 0)
		{
			NGUITools.SetActive(_PreLevelArrrow.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(_PreLevelArrrow.gameObject, true);
		}
		
		if (m_InfoPageIndex == PlayerInfomation.Instance.VipMaxLevel)
		{
			NGUITools.SetActive(_NextLevelArrow.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(_NextLevelArrow.gameObject, true);
		}
	}

	private void PrePageDelegate(GameObject tObj)
	{
		if(m_IsMove)
			return;

		m_IsMove = true;
		ShowPageBtnBox(false);
		m_InfoPageIndex--;
		
		// The clamp keeps the index within 0..VipMaxLevel, e.g. pressing previous at 0 gives -1,
		// then 0.
		m_InfoPageIndex = endIndex(m_InfoPageIndex,0,PlayerInfomation.Instance.VipMaxLevel);
		Move(m_InfoPageIndex);
		
		//change show info
		UpdateVIPPageInfo();
	}
	
	private void NextPageDelegate(GameObject tObj)
	{
		if(m_IsMove)
			return;
		
		m_IsMove = true;
		ShowPageBtnBox(false);
		m_InfoPageIndex++;

		m_InfoPageIndex = endIndex(m_InfoPageIndex,0,PlayerInfomation.Instance.VipMaxLevel);
		Move(m_InfoPageIndex);
		
		//change show info
		UpdateVIPPageInfo();
	}
	
	void UpdateVIPPageInfo()
	{
		if(m_InfoPageIndex==0)
		{
			NGUITools.SetActive(_PreLevelArrrow.gameObject,false);
		}
		else
		{
			NGUITools.SetActive(_PreLevelArrrow.gameObject,true);
		}
		

		if(m_InfoPageIndex == PlayerInfomation.Instance.VipMaxLevel)
		{
			NGUITools.SetActive(_NextLevelArrow.gameObject,false);
		}
		else
		{
			NGUITools.SetActive(_NextLevelArrow.gameObject,true);
		}
	}

	private void Move(int page)
	{
		// The panel offset is minus one cell width per page, e.g. page 3 with 200-wide cells moves
		// to x = -600.
		Vector3 pos = new Vector3(-_ContentGrid.cellWidth * page, 0, 0);
		SpringPanel spring = SpringPanel.Begin(m_Panel.gameObject, pos, 8f);
		// Re-enables the arrow colliders and clears m_IsMove as soon as the spring starts.
		ShowDestroy();
	}
	//show destroy this
	public void ShowDestroy()
	{
		m_IsMove = false;
		ShowPageBtnBox(true);
	}

	/// <summary>
	/// Clamps page into [min, max]; min is checked first, so it wins if min exceeds max.
	/// </summary>
	private int endIndex(int page,int min,int max)
	{
		if(page < min)
		{
			page = min;
		}else if(page > max)
		{
			page = max;
		}
		return page;
	}
	
	//show pre,next page btn
	private void ShowPageBtnBox(bool tShow)
	{
		BoxCollider prebox = _PreLevelArrrow.GetComponent<BoxCollider>();
		prebox.enabled = tShow;
		BoxCollider nextBox = _NextLevelArrow.GetComponent<BoxCollider>();
		nextBox.enabled = tShow;
	}
	
	private void UpdateVIPInfo()
	{
		//show progress
		_VIPLevel.Set (PlayerInfomation.Instance.VIPLevel);
		// Fill ratio of the progress bar, e.g. 150 of 600 gold gives 0.25.
		float per = (float)PlayerInfomation.Instance.VIPGold /(float) PlayerInfomation.Instance.VIPNextGold;
		if(_VIPMoneySlider != null)
		{
			_VIPMoneySlider.sliderValue = per;

			// At max level the bar shows full, whatever the ratio.
			if(PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
			{
				_VIPMoneySlider.sliderValue = 1;
			}
		}
		_VIPMoneyProgress.text = string.Format("{0}/{1}",PlayerInfomation.Instance.VIPGold,PlayerInfomation.Instance.VIPNextGold);
		
		
		//您距离下一级还需要
		if(PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
		{
			// At max level the progress reads next/next, e.g. 600/600.
			_VIPMoneyProgress.text = string.Format("{0}/{1}",PlayerInfomation.Instance.VIPNextGold,PlayerInfomation.Instance.VIPNextGold);
		}
		
		
		if(PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
		{
			// Nothing more is needed at max level, so the localized format gets 0.
			_NeedMoneyLabel.text = string.Format(StringLoc.Loc("tToNextLevel"),"0");
		}
		else
		{
			_NeedMoneyLabel.text = string.Format(StringLoc.Loc("tToNextLevel"),PlayerInfomation.Instance.VIPNeedGold.ToString());
		}
		_NeedMoneyLabel.FitLabel();
		_AllSpengMoneyLabel.text = string.Format(StringLoc.Loc("tTotalGoldPurchases"),PlayerInfomation.Instance.VIPGold);
	}
	
	/// <summary>
	//create vipinfo item
	/// </summary>
	private void CreateVipInfo()
	{
		// Makes one page per VIPLevelData entry, in the dictionary's enumeration order.
		foreach(KeyValuePair<int,VIPLevelData> item in DataManager.Instance.VIPLevelData)
		{
			VIPLevelData data = item.Value;
			VIPInfoItem infoItem = Instantiate(_VipInfoItem) as VIPInfoItem;
			infoItem.Set(data.VipLevel);
			
			infoItem.transform.parent = _ContentGrid.transform;
			infoItem.transform.localPosition = Vector3.zero;
			infoItem.transform.localScale = Vector3.one;
			// The name is the level padded to two digits, e.g. 5 becomes 05.
			infoItem.name = string.Format("{0:00}",data.VipLevel);
		}
		_ContentGrid.Reposition();
	}
	
	private void BackDelegate(GameObject tObj)
	{
		IBakcDelegate();
	}

	private void IBakcDelegate()
	{
		// Only these two names are handled; any other value leaves the dialog open.
		if(m_BackPanel == "PlayerInformation_Dlg")
		{
			PanelManagerCtrl.DestroyDialog("VIPInfo_Dlg");
			PanelManagerCtrl.ShowDialog("PlayerInformation_Dlg");
		}
		else if(m_BackPanel == "Recharge_Dlg")
		{
			PanelManagerCtrl.DestroyDialog("VIPInfo_Dlg");		
			PanelManagerCtrl.ShowDialog("Recharge_Dlg");
		}
	}
	
	private void RechargeBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.DestroyDialog("VIPInfo_Dlg");		
		PanelManagerCtrl.ShowDialog("Recharge_Dlg");
	}

}
