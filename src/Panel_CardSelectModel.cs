/*
 * Lists the player's owned cards that are not fragments and that pass CardTool.IsAppear, sorted by
 * CardTool.CardSort, as radio-style items. Selecting an item records its card ID. OK applies that
 * ID to the home panel, saves it in PlayerPrefs under the player's nickname, and closes the
 * dialog; Close only closes it.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardSelectModel : MonoBehaviour 
{
	[SerializeField]
	private GameObject				m_PbDemos;
	[SerializeField]
	private NGUIGrid				m_GridDemons;
	[SerializeField]
	private	XUIButton				m_OkButton;
	[SerializeField]
	private	XUIButton				m_CloseButton;
	[SerializeField]
	private GameObject				m_Obj;
	private int 					m_SelectId;
	private List<CardCollectionItem05>	m_AlreadyList = new List<CardCollectionItem05>();
	
	private void Start()
	{
		m_OkButton.AddClickDelegate(OkDelegate);
		m_CloseButton.AddClickDelegate(CloseDelegate);
		Init();
	}

	/// <summary>
	/// Only items whose card ID equals Id are marked selected, and every other item is cleared.
	/// </summary>
	private void On_SelectChange(int Id)
	{
		for(int i=0;i<m_AlreadyList.Count;i++)
		{
			if(m_AlreadyList[i].m_Info.ID == Id)
			{
				m_AlreadyList[i].UpdateState(true);
			}
			else
			{
				m_AlreadyList[i].UpdateState(false);
			}
		}
		m_SelectId = Id;
	}
	
	private void Init()
	{
		List<CardInfo>		tSortedCardInfo	= new List<CardInfo>((PlayerInfomation.Instance.CardData).Values);
		List<int>			tRecord			= new List<int>();
		tSortedCardInfo.Sort(CardTool.CardSort);
		for(int i = 0, cnt = tSortedCardInfo.Count; i < cnt; ++i)
		{
			CardInfo	tCardInfo	= tSortedCardInfo[i];
			
			if(!tCardInfo.IsFragment && CardTool.IsAppear(tCardInfo.ID))
			{
				int	 	tIndex	= CardTool.CardRealID(tCardInfo);
				GameObject tObj			= NGUITools.AddChild(m_GridDemons.gameObject, m_PbDemos);

				var 	tCardItem02	= tObj.GetComponent<CardCollectionItem05>();

				tCardItem02.Set(tCardInfo);
				tCardItem02.onSelectChange+=On_SelectChange;

				m_AlreadyList.Add(tCardItem02);
				// All items share one radio root, so the checkboxes keep at most one item checked
				// at a time.
				tObj.GetComponent<NGUICheckbox>().radioButtonRoot= m_Obj.transform;
				if(!tRecord.Contains(tIndex))
				{
					tRecord.Add(tIndex);
				}
			}
		}
		m_GridDemons.Reposition();
	}
	
	private void OkDelegate(GameObject tObj)
	{
		// An ID of 0 means nothing was chosen, so OK then just closes the dialog without changing
		// the model.
		if(m_SelectId!=0)
		{
			Panel_Home.Instance.UpdateModel(m_SelectId);
			PlayerPrefs.SetInt(PlayerInfomation.Instance.NickName,m_SelectId);
		}
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
	
	private void CloseDelegate(GameObject tObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
