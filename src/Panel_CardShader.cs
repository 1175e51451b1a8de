/*
 * Builds a grid of the player's card fragments and keeps it in step with split and compose
 * acknowledgements from MenuObject. Each fragment becomes a CardShaderItem01 named by its card ID,
 * and its click is forwarded to the item's own handler. When an acknowledgement arrives, the item
 * in the old slot refreshes, and it is removed and destroyed once its fragment count reaches zero.
 * The grid then repositions.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardShader : MonoBehaviour 
{
	[SerializeField]
	private NGUIGrid			m_FragmentGrid;
	[SerializeField]
	private CardShaderItem01	m_PrefabCardInBag;
	[SerializeField]
	private List<CardShaderItem01> m_FragmentCardList = new List<CardShaderItem01>();
	
	private void Start()
	{
		MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
		Init();
	}
	
	private void OnDestroy()
	{
		MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
	}
	
	private void Init()
	{	
		CreateFragment();	
	}
	
	//碎片合成现在的背包里面
	private void CreateFragment()
	{
		foreach(KeyValuePair<int, CardInfo> kvp in PlayerInfomation.Instance.CardData)
		{
			CardInfo		tCardInfo	= kvp.Value;
			
			if(tCardInfo.IsFragment)
			{
				GameObject	 		tObj 		= NGUITools.AddChild(m_FragmentGrid.gameObject, m_PrefabCardInBag.gameObject);
				tObj.name												= tCardInfo.ID.ToString();
				CardShaderItem01		tCardItem02	= tObj.GetComponent<CardShaderItem01>();
				tCardItem02.Set(tCardInfo.DataID, tCardInfo.bagSlot);
				XUIButton		tXUIButton			= tCardItem02.GetComponent<XUIButton>();
				tXUIButton.AddClickDelegate(cardInBagDelegate);
				m_FragmentCardList.Add(tCardItem02);
			}
		}
		
		m_FragmentGrid.Reposition();
	}
	
	//背包卡牌事件
	private void cardInBagDelegate(GameObject _Obj)
	{ 
		_Obj.GetComponent<CardShaderItem01>().CardInBagItemDelegate();
	}

	private void onsplitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
	{
		for(int i = 0, max = m_FragmentCardList.Count; i < max; ++i)
		{
			CardShaderItem01 tCardShaderItem	= m_FragmentCardList[i];

			// Items are matched by the bag slot they were created with.
			if(tCardShaderItem.Slot == oldSlot)
			{
				tCardShaderItem.UpdateInfo();
				if(tCardShaderItem.FragmentNum == 0)
				{
					// Removing from the list inside the loop is followed at once by break, so the
					// shortened list is never indexed again.
					m_FragmentCardList.Remove(tCardShaderItem);
					// Destroy only takes effect at the end of the frame, so detaching first takes
					// the item out of the grid before Reposition runs below.
					tCardShaderItem.gameObject.transform.parent = null;
					Destroy (tCardShaderItem.gameObject);
					break;
				}
			}
		}

		m_FragmentGrid.Reposition();
	}	


}
