/*
 * Shows a list of cards for the player to pick from and reports the pick through onSelectCard. Set
 * copies the given list and builds one grid item per card; clicking an item closes the dialog and
 * then invokes the callback with that card. The back button and the back handler registered with
 * InputManager both close the dialog without a pick.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_SelectCard : MonoBehaviour {

	public delegate void OnSelectCard(CardInfo pCInfo);
	public OnSelectCard onSelectCard;
	[SerializeField]
	private XUIButton m_BackBtn;
	[SerializeField]
	private NGUIGrid m_CardGrid;
	[SerializeField]
	private DeckItem_SwapDeck_Mine m_CardPrefab;
	private List<CardInfo> m_CardInfoList;

	// Use this for initialization
	void Start () {
		InputManager.Instance.Register (BackDelegate);
		Init();
	}
	void OnDestroy()
	{
		InputManager.Instance.UnRegister (BackDelegate);
		MenuObject.Instance.On_CloseGiftHome();
		// On destroy the panel also tells MenuObject that the gift home closed, and it clears the
		// callback.
		onSelectCard = null;
	}

	private void Init()
	{
		m_BackBtn.AddClickDelegate (new NGUIEventListener.VoidDelegate (BackDelegate));

	}

	private void BackDelegate(){
		MenuObject.Instance.HidePanel (true);
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}

	private void BackDelegate(GameObject gObj)
	{
		BackDelegate();
	}

	private void InitInfo()
	{
		InitCreateItem();
	}
	
	private void SelectCard(GameObject gObj)
	{
		DeckItem_SwapDeck_Mine tItem = gObj.GetComponent<DeckItem_SwapDeck_Mine>();
		// Items whose CanUseFlag is set are ignored, and the dialog stays open.
		if(tItem.CanUseFlag){
			return;
		}
		BackDelegate(gObj);
		if(onSelectCard!=null){
			onSelectCard(tItem.Info);
		}
	}

	private void InitCreateItem()
	{
		for(int i=0,icount =  m_CardInfoList.Count; i<icount; ++i)
		{
			GameObject tObj = NGUITools.AddChild(m_CardGrid.gameObject, m_CardPrefab.gameObject);
			DeckItem_SwapDeck_Mine tDeckItem = tObj.GetComponent<DeckItem_SwapDeck_Mine>();
			tDeckItem.Set(m_CardInfoList[i]);
			XUIButton tBtn  = tDeckItem.GetComponent<XUIButton>();
			tBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(SelectCard));
		}
		m_CardGrid.Reposition();
	}

	public void Set(List<CardInfo> pCardList){
		m_CardInfoList = new List<CardInfo> (pCardList);
		InitInfo ();
	}
}
