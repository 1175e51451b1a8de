/*
 * Shows a scrollable grid of equipment items and lets the player pick up to MaxSelect of them.
 * Init clears the selection, reports it, and restarts the initEquipments coroutine. That coroutine
 * refills existing item components, instantiates the prefab for any extra entries, destroys
 * leftover items and repositions the grid. Clicks reach ItemClickDelegate, which toggles an item
 * and reports it through onSelectBound. UpdateState then sends onSelectChange the EquipmentInfo of
 * every selected item. SetPrefab must have been called before Init whenever the list is longer
 * than m_Items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EquipmentSelectPanel : MonoBehaviour 
{
	/// <summary>
	/// Receives a newly built list holding the Info of each selected item, in selection order, from
	/// UpdateState.
	/// </summary>
	public delegate void OnSelectChange(List<EquipmentInfo> itemList);
	/// <summary>
	/// Raised from the click handler with the clicked item and its new selected state.
	/// </summary>
	public delegate void OnSelectBound(DeckEquipmentItem_Select tDs, bool isSelect);
	public OnSelectChange onSelectChange;
	public OnSelectBound onSelectBound;
	
	[SerializeField] BoxCollider m_Box;
	[SerializeField] NGUIDraggablePanel m_Panel;
	[SerializeField] NGUIGrid m_Grid;
	[SerializeField] List<DeckEquipmentItem_Select> m_Items;
	[SerializeField] GameObject m_DeckEquipmentItemPrefab;
	/// <summary>
	/// A value of 1 makes selection single-choice, where a new click replaces the old pick; larger
	/// values cap how many items can be selected together.
	/// </summary>
	[SerializeField] int m_MaxSelectItem = 1;
	List<DeckEquipmentItem_Select> m_SelectItems = new List<DeckEquipmentItem_Select>();
	public List<DeckEquipmentItem_Select> SelectItems
	{
		get{return m_SelectItems;}
	}
	public int MaxSelect
	{
		get{return m_MaxSelectItem;}
		set{m_MaxSelectItem = value;}
	}
	// Use this for initialization
	void Start () 
	{
	}
	void OnDestroy() 
	{
		onSelectChange = null;
		onSelectBound = null;
	}
	public void SetPrefab(GameObject obj)
	{
		m_DeckEquipmentItemPrefab = obj;
	}
	public void Init(List<EquipmentInfo> equipmentList)
	{
		// Stops a fill started by an earlier Init so two passes never write m_Items at once; the
		// string form is needed because the coroutine is started by name.
		StopCoroutine("initEquipments");
		m_SelectItems.Clear();
		// Reports the now-empty selection before the new items appear.
		UpdateState();
		StartCoroutine("initEquipments", equipmentList);
	}
	IEnumerator initEquipments(List<EquipmentInfo> equipmentList)
	{
		// The first yield defers all item work to the next frame.
		yield return null;
		int idx = 0;
		int cnt=0;
		foreach(EquipmentInfo info in equipmentList)
		{
			if(idx < m_Items.Count)
			{
				//已有的给他赋值
				m_Items[idx].Set(info);
			}
			else
			{
				// 初始创建预填好的Prefab
				GameObject newitem = Instantiate(m_DeckEquipmentItemPrefab) as GameObject;
				DeckEquipmentItem_Select ditem = newitem.GetComponent<DeckEquipmentItem_Select>();
				newitem.transform.parent = m_Grid.transform;
				newitem.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				newitem.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				newitem.name = string.Format("EquipmentItem{0:000}", idx);
				newitem.GetComponent<XUIButton>().AddClickDelegate(ItemClickDelegate);
				newitem.GetComponent<NGUIDragPanelContents>().draggablePanel = m_Panel;
				// Roots every item's checkbox group at the grid transform.
				newitem.GetComponent<NGUICheckbox>().radioButtonRoot = m_Grid.transform;
				ditem.Set(info);
				m_Items.Add(ditem);
			}
			//默认情况下设置成未选择状态
			m_Items[idx].Select(false);
			Destroy(m_Items[idx].Equipment.GetComponent<NGUIPanel>());
			idx++;
			// cnt counts 1, 2, 3 and yields when it passes 2, so the loop pauses after every third
			// item; nine items give three pauses.
			if(++cnt > 2) //每隔三个协同一次，可以解决加载时的卡顿
			{
				cnt=0;
				yield return null;
			}
		}
		m_Grid.Reposition();
		// Anything past the last filled index is stale. With 10 items and 6 entries, indices 6 to
		// 9 are destroyed, each one by removing at index 6.
		while(idx < m_Items.Count) //做删除处理，以处理掉已有的中不需要的遗留物
		{
			Destroy(m_Items[idx].gameObject);
			m_Items.RemoveAt(idx);
		}
		yield return null;
		yield return null; //由于牵涉panel的recalculatebound，需要多等两帧
		m_Grid.Reposition();
		yield break;
	}
	void ItemClickDelegate(GameObject obj)
	{
		DeckEquipmentItem_Select cds = obj.GetComponent<DeckEquipmentItem_Select>();
		// A click on a selected item always deselects it, whatever the limit.
		if (cds.isSelected)
		{
			cds.Select(false);
            if (onSelectBound != null)
                onSelectBound(cds,false);

			m_SelectItems.Remove(cds);
			UpdateState();
		}
		else
		{
			// Items that refuse CanSelect ignore the click.
			if(cds.CanSelect())
            {
			    // Single mode: the previous pick is unselected and dropped without an
			    // onSelectBound call, then the clicked item takes its place.
			    if(MaxSelect == 1)
			    {
				    //再判定下是否有选中者
				    if(m_SelectItems.Count >0)
				    {
					    m_SelectItems[0].Select(false);
					    m_SelectItems.Clear();
				    }
                    cds.Select(true);

                    if (onSelectBound != null)
                        onSelectBound(cds, true);
				    m_SelectItems.Add(cds);
				    UpdateState();
			    }
			    else if(m_SelectItems.Count < MaxSelect)
			    {
				    // Multi mode below the cap simply adds the item.
				    cds.Select(true);
                    if (onSelectBound != null)
                        onSelectBound(cds, true);
				    m_SelectItems.Add(cds);
				    UpdateState();
			    }
			    else
			    {
				    // At the cap, a popup shows the localized message formatted with the limit.
				    string str = string.Format(StringLoc.Loc("eCardSelectBaxMax"), m_MaxSelectItem);
				    PanelManagerCtrl.ShowPopup(str, null);
			    }
            }
		}
	}
	void UpdateState()
	{
		if(onSelectChange!= null)
		{
			// A new list is built on every call, so a listener may keep it.
			List<EquipmentInfo> itemList = new List<EquipmentInfo>();
			foreach (DeckEquipmentItem_Select selectedCard in m_SelectItems)
			{
				itemList.Add(selectedCard.Equipment.Info);
			}

			onSelectChange(itemList);
		}
	}

	public bool RemoveItem(int iSlot)
	{
		// Drops selected entries whose equipment bag slot equals iSlot, then reports the
		// selection. Their visual selected state is left as is, and the return value is false on
		// every path.
		for(int i=0;i<m_SelectItems.Count;i++)
		{
			if(m_SelectItems[i].Equipment.Info.bagSlot == iSlot)
			{
				m_SelectItems.Remove(m_SelectItems[i]);
			}
		}
		UpdateState();
		return false;
	}
	
	public List<DeckEquipmentItem_Select> GetAllItem()
	{
		return m_Items;
	}

	/// <summary>
	/// Passes the part to every item, then relays out the grid, since items may change their shown
	/// state.
	/// </summary>
	public void UpdateItemType(EEquipmentType ePart)
	{
		int cnt = m_Items.Count;
		for (int i = 0; i < cnt; ++i)
		{
			m_Items[i].UpdateItemType(ePart);
		}
		m_Grid.Reposition();
	}

	public void UpdateAllItem()
	{
		// Refreshes each item from the player's EquipmentBagData by its bag slot; items whose slot
		// is no longer in the bag keep their old info.
		for(int i = m_Items.Count - 1; i >= 0; i--)
		{
			DeckEquipmentItem_Select ditem = m_Items[i];
			EquipmentInfo info = ditem.Equipment.Info;

			if(PlayerInfomation.Instance.EquipmentBagData.ContainsKey(info.bagSlot))
			{
				EquipmentInfo newEquip = PlayerInfomation.Instance.EquipmentBagData[info.bagSlot];
				
				ditem.Set(newEquip);
			}
		}
	}
}
