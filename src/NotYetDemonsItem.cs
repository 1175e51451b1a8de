/*
 * Builds a grid of cards the player can merge but does not own yet, and filters that grid by class
 * and element. StartInit collects the real IDs of owned non-fragment cards. A coroutine then walks
 * the mergeable cards sorted by ID, skips any whose real ID is owned or already shown, and
 * instantiates one prefab item per remaining real ID. Filtering and removal both work on the item
 * list the coroutine fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NotYetDemonsItem : MonoBehaviour
{
	[SerializeField] private NGUIGrid										m_GridNotYetDemons;				//未召唤网格
	[SerializeField] private GameObject										m_PbNotYetDemons;				//未召唤预制

	/// <summary>
	/// Items created by the coroutine; ItemNum grows while the coroutine is still running.
	/// </summary>
	private List<CardInBagItem> m_AllCardList = new List<CardInBagItem>();

	public int ItemNum
	{
		get
		{
			return m_AllCardList.Count;
		}
	}
	
	/// <summary>
	/// Nothing is built on Start; the grid fills only after StartInit.
	/// </summary>
	private void Start ()
	{

	}

	//初始化图鉴
	private void Init()
	{
		CreateItem();
	}

	//创建图鉴item
	private void CreateItem()
	{
		List<int> tAlreadyGotList = CreateDemonsCaptured();
		DemonsNotYetCaptured(tAlreadyGotList);
	}

	//创建所有妖魔被抓到的数据信息
	private List<int> CreateDemonsCaptured()
	{
		List<CardInfo> tCardList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);//卡牌信息
		List<int> tAlreadyGotList = new List<int>();		//已经获得的妖魔朱砂ID

		tCardList.Sort(CardTool.CardSort);
		for (int i = 0, imax = tCardList.Count; i < imax; ++i)
		{
			CardInfo tCardInfo = tCardList[i];
			int tRealID = CreateSingleDemonsCaptured(tCardInfo);
			// -1 marks a fragment or a card that fails IsAppear; duplicates are dropped so each
			// real ID is listed once.
			if (tRealID != -1 && !tAlreadyGotList.Contains(tRealID))
			{
				tAlreadyGotList.Add(tRealID);
			}
		}
		return tAlreadyGotList;
	}

	//创建某个妖魔被抓到的数据信息
	private int CreateSingleDemonsCaptured(CardInfo _Info)
	{
		int tAlreadyID = -1;
		if (_Info.IsFragment == false && CardTool.IsAppear(_Info.ID))
		{
			tAlreadyID = CardTool.CardRealID(_Info);
		}
		return tAlreadyID;
	}

	//未抓到
	private void DemonsNotYetCaptured(List<int> _AlreadGotList)
	{
		StartCoroutine(InitDemonsNotYetCaptured(_AlreadGotList));
	}

	//实例化未抓到数据
	private IEnumerator InitDemonsNotYetCaptured(List<int> _AlreadGotList)
	{
		m_AllCardList.Clear();
		List<CardInfo> cardInfoList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
		List<CardInfo> mergeCardList = new List<CardInfo>();
		for (int i = 0; i < cardInfoList.Count; ++i)
		{
			CardInfo info = cardInfoList[i];
			if (info.CanMerge)
			{
				mergeCardList.Add(info);
			}
		}
		mergeCardList.Sort(CardTool.CardSortID);
		List<int> tAlreadyPrefabID = new List<int>();
		for (int i = 0, imax = mergeCardList.Count; i < imax; ++i)
		{
			CardInfo info = mergeCardList[i];

			// A card is skipped when it fails IsAppear, is missing from the CardData config, has
			// an owned real ID, or already has an item for its real ID.
			if (!CardTool.IsAppear(info.DataID))
			{
				continue;
			}
			if (!DataManager.Instance.CardData.ContainsKey(info.DataID))
			{
				continue;
			}
			int tRealID = CardTool.CardRealID(info.Data);
			if (_AlreadGotList.Contains(tRealID))
			{
				continue;
			}

			//预制
			if (tAlreadyPrefabID.Contains(tRealID))
			{
				continue;
			}
			tAlreadyPrefabID.Add(tRealID);

			GameObject tObj = NGUITools.AddChild(m_GridNotYetDemons.gameObject, m_PbNotYetDemons);//添加预制
			CardInBagItem tItem = tObj.GetComponent<CardInBagItem>();//获得预制的CardInBagItem脚本

			XUIButton tCardInBagBtn = tItem.GetComponent<XUIButton>();//获得按钮脚本
			tCardInBagBtn.AddClickDelegate(CardInBagDelegate);//添加单机事件     

			tItem.Set(info.DataID);
			m_AllCardList.Add(tItem);

			// Waits two frames after each item before repositioning, which spreads creation over
			// several frames.
			yield return null;
			yield return null;//两帧执行

			RepositionGridNotYetDemons();
		}
		// One more frame and a final reposition after the last item; the tutorial starts only if
		// at least one item was created.
		yield return null;
		RepositionGridNotYetDemons();

		//引导

		if (m_AllCardList.Count > 0)
		{
			TutorialManager.Instance.StartClientTutorial(1001, 5, 0f);
		}

		yield break;
	}

	private void CardInBagDelegate(GameObject _Obj)
	{
		_Obj.GetComponent<CardInBagItem>().CardInBagItemDelegate();
	}

	//刷新表格
	private void RepositionGridNotYetDemons()
	{
		m_GridNotYetDemons.Reposition();
	}

	//开始初始化
	public void StartInit()
	{
		Init();
	}

	//刷新数据
	public void OnRefreshData(int _ClassState, bool IsPhysics, bool IsMagic)
	{
		for (int i = 0; i < m_AllCardList.Count; ++i)
		{
			CardInBagItem tItem = m_AllCardList[i];
			// Class state 0 turns off the class filter. Among items that pass it, element type 0
			// shows only with IsPhysics and type 1 only with IsMagic; every other element type is
			// hidden.
			if (_ClassState != 0 && tItem.GetClassState() != _ClassState)//过滤
			{
				tItem.gameObject.SetActive(false);
			}
			else
			{
				if (IsPhysics && tItem.ElementType() == 0)
				{
					tItem.gameObject.SetActive(true);
				}
				else if (IsMagic && tItem.ElementType() == 1)
				{
					tItem.gameObject.SetActive(true);
				}
				else
				{
					tItem.gameObject.SetActive(false);
				}
			}
		}
		m_GridNotYetDemons.Reposition();
	}

	//移除某个item
	public void RemoveItem(int _Slot)
	{
		for (int i = 0, imax = m_AllCardList.Count; i < imax; ++i)
		{
			CardInBagItem tItem = m_AllCardList[i];
			// Removes the first item with this slot, and the loop stops right after so the cached
			// count is not used on the shortened list.
			if (tItem.Slot == _Slot)
			{
				m_AllCardList.Remove(tItem);
				// Detached before Destroy, which only takes effect at frame end, so the Reposition
				// below no longer lays out the removed item.
				tItem.gameObject.transform.parent = null;
				Destroy(tItem.gameObject);
				break;
			}
		}
		m_GridNotYetDemons.Reposition();
	}
}
