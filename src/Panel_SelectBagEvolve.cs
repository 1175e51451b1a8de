/*
 * Lets the player pick an evolvable card from the bag and see which parts of it can evolve. On
 * Start the panel lists every owned card that CardTool accepts, then reselects the card passed
 * through SetSelectCard, if any. Picking a card fills the main holder and the equipment holders
 * and enables only the buttons whose card or equipment can evolve. Those buttons close this dialog
 * and open the card advance or equipment strengthen dialog; coming back from card advance reopens
 * this list with that card preselected while something in the bag can still evolve.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_SelectBagEvolve : MonoBehaviour {

	[SerializeField]
	private NGUIGrid m_Grid;
	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private GameObject m_Prefab;
	[SerializeField]
	private GameObject m_EvolveObj;
	[SerializeField]
	private Cardholder m_MainCardHolder;
	[SerializeField]
	private XUIButton m_MainCardBtn;
	[SerializeField]
	private GameObject m_MainCardBtnVfx;
	/// <summary>
	/// Read in parallel with the two lists below: entry i in each belongs to the same equipment
	/// slot, so both must be at least as long as this one.
	/// </summary>
	[SerializeField]
	private List<EquipmentHolder> m_EquipmentLis;
	[SerializeField]
	private List<XUIButton> m_EquipmentBtnList;
	[SerializeField]
	private List<GameObject> m_EquipmentBtnVfxList;
	/// <summary>
	/// Holds one entry per created list item, in grid order, and is used to find and highlight the
	/// item matching a card's bagSlot.
	/// </summary>
	private List<DeckItem_Select> m_SelectItems = new List<DeckItem_Select>();
	/// <summary>
	/// Set by SetSelectCard; it must be assigned before Start runs InitInfo for the preselection to
	/// take effect.
	/// </summary>
	private CardInfo mSelectCardInfo;
	

	void Start () {
		Init();
	}

	private void Init()
	{
		m_CloseBtn.AddClickDelegate(
			new NGUIEventListener.VoidDelegate(CloseDelegate));
		m_MainCardBtn.AddClickDelegate(
			new NGUIEventListener.VoidDelegate(ClickCardDelegate));
		for (int i = 0; i < m_EquipmentBtnList.Count; i++) {
			m_EquipmentBtnList[i].AddClickDelegate(new NGUIEventListener.VoidDelegate(ClickEquipmentDelegate));
		}
		m_EvolveObj.SetActive(false);

		InitInfo();
	}

	private void InitInfo(){
		List<CardInfo> tCardList = new List<CardInfo> ();
		foreach (KeyValuePair<int,CardInfo> kvp in PlayerInfomation.Instance.CardData){
			CardInfo tInfo=kvp.Value;
			if (CardTool.SingleCanEvolve(tInfo)){
				tCardList.Add(tInfo);
			}
		}
		Set (tCardList);
		SelectCurreentCard ();
	}

	private void SelectCurreentCard(){
		if (mSelectCardInfo == null) {
			return;
		}
		for (int a=0; a<m_SelectItems.Count;++a){
			DeckItem_Select tItem=m_SelectItems[a];
			// Cards are matched by bagSlot rather than by reference.
			if (mSelectCardInfo.bagSlot==tItem.Card.Info.bagSlot){
				ClickBtnDelegate(tItem.gameObject);
				break;
			}
		}
	}

	private void ClickCardDelegate(GameObject _Obj){
		// The clicked button is a child of the holder, so the holder is looked up on its parent;
		// an empty holder ignores the click.
		Cardholder tHolder = _Obj.transform.parent.GetComponent<Cardholder>();
		if(tHolder!=null && tHolder.Card !=null && tHolder.Card.Info!=null){
			PanelManagerCtrl.DestroyDialog("SelectBagEvolve_Dlg");
			PanelManagerCtrl.GetPanelComponent<Panel_PveLevel> ("PveLevel_Panel").ShowPanel (false);
			PanelManagerCtrl.ShowDialog("CardAdvanced_Dlg");
			Panel_CardAdvanced tPanel=PanelManagerCtrl.GetDialogComponent<Panel_CardAdvanced>("CardAdvanced_Dlg");
			tPanel.Set(tHolder.Card.Info);
			// Subscribing onReturn lets the advance dialog hand its card back, which reopens this
			// list.
			tPanel.onReturn+=onReturn;
		}
	}

	private void ClickEquipmentDelegate(GameObject _Obj){
		EquipmentHolder tHolder = _Obj.transform.parent.GetComponent<EquipmentHolder>();
		if(tHolder!=null && tHolder.Equipment !=null && tHolder.Equipment.Info!=null){
			PanelManagerCtrl.DestroyDialog("SelectBagEvolve_Dlg");
			PanelManagerCtrl.ShowDialog("StrengthenEquipment_Dlg");
			PanelManagerCtrl.GetDialogComponent<Panel_StrengthEquipment>("StrengthenEquipment_Dlg").Set(tHolder.Equipment.Info,true);
		}
	}

	private void CreateItem(List<CardInfo> _CardList){
		int index = 0 ;
		foreach( CardInfo tInfo in _CardList){
			GameObject tObj  = Instantiate(m_Prefab) as GameObject;
			DeckItem_Select tDeckItem = tObj.GetComponent<DeckItem_Select>();
			tObj.transform.parent =  m_Grid.transform ;
			tObj.transform.localScale =  new Vector3(1f,1f,1f) ;
			tObj.transform.localPosition = new Vector3(0,0,0) ;
			// Names are zero-padded to three digits; for example index 7 gives CardItem007.
			tObj.name = string.Format("CardItem{0:000}", index);
			XUIButton tBtn  = tDeckItem.GetComponent<XUIButton>();
			tBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(ClickBtnDelegate));
			tDeckItem.Set(tInfo);
			tDeckItem.Select(false);
			m_SelectItems.Add(tDeckItem);
			index+=1;
		}
		m_Grid.Reposition();
	}

	private void ClickBtnDelegate(GameObject _Obj){
		DeckItem_Select _DeckItem  =_Obj.GetComponent<DeckItem_Select>();
		// Clicking the item that is already selected does nothing, so the detail view is not
		// rebuilt for the same card.
		if (! _DeckItem.isSelected &&  _DeckItem.Card !=null && _DeckItem.Card.Info != null){
			InitSingleCardInfo (_DeckItem.Card.Info);
		}
	}

	private void InitSingleCardInfo(CardInfo _Info){
		m_EvolveObj.SetActive (true);
		m_MainCardHolder.Set (_Info);
		InitEquipment(_Info);
		// The main button and its effect follow the same CardCanEvolve check, so the effect shows
		// only when the button is usable.
		m_MainCardBtn.isEnabled = CardTool.CardCanEvolve (_Info);
		m_MainCardBtnVfx.SetActive (CardTool.CardCanEvolve (_Info));
		for (int a=0; a<m_SelectItems.Count;++a){
			DeckItem_Select tItem=m_SelectItems[a];
			if (_Info.bagSlot==tItem.Card.Info.bagSlot){
				tItem.Select(true);
			}else{
				tItem.Select(false);
			}
		}
	}

	/// <summary>
	/// Equipment slots in CardInfo.Equipments start at key 5, so list entry i maps to key i+5.
	/// A missing key empties that holder and disables its button.
	/// </summary>
	private void InitEquipment(CardInfo _Info)
	{
		for (int i = 0; i < m_EquipmentLis.Count; i++) {
			int index=i+5;
			if (_Info.Equipments.ContainsKey(index)) {
				EquipmentInfo equipInfo=_Info.Equipments[index];
				m_EquipmentLis[i].Set(equipInfo);
				m_EquipmentBtnList[i].isEnabled=equipInfo.CanEvolve;
				m_EquipmentBtnVfxList[i].SetActive(equipInfo.CanEvolve);
			} else {
				m_EquipmentLis[i].MakeEmpty();
				m_EquipmentBtnList[i].isEnabled=false;
				m_EquipmentBtnVfxList[i].SetActive(false);
			}
		}
	}
	
	private void CloseDelegate(GameObject _Obj){
		PanelManagerCtrl.DestroyDialog("SelectBagEvolve_Dlg");
	}

	private void onReturn(CardInfo pCardInfo ){
		PanelManagerCtrl.GetPanelComponent<Panel_PveLevel> ("PveLevel_Panel").ShowPanel (true);
		// The dialog is reopened only while BagCanEvolve reports at least one evolvable card, and
		// SetSelectCard runs before the new panel's Start, so the returned card gets preselected.
		if (CardTool.BagCanEvolve() > 0) {
			PanelManagerCtrl.ShowDialog ("SelectBagEvolve_Dlg");
			PanelManagerCtrl.GetDialogComponent<Panel_SelectBagEvolve> ("SelectBagEvolve_Dlg").SetSelectCard(pCardInfo);
		}
	}

	public void Set(List<CardInfo> _CardList){
		// Clearing the list first keeps it in step with the items this call creates.
		m_SelectItems.Clear();
		CreateItem(_CardList);
	}

	public void SetSelectCard(CardInfo _Info){
		mSelectCardInfo = _Info;
	}
}
