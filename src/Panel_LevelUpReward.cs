/*
 * Lists unclaimed level-up rewards in a grid, sorted by level, and animates the list when one is
 * claimed. Init fills a fixed set of Inspector rows from InitRewardData. When onGetLevelupReward
 * fires, the claimed row is destroyed, the remaining rows slide up, the next unlisted reward
 * slides in from the left, and ShowNewCard then opens a new-card dialog for each equippable card
 * in that level's reward. The camera is locked during the animation, and OnDestroy releases the
 * lock if the panel goes away mid-way. SaveOldCard runs at start and after the dialogs,
 * SaveNewCard when the claim arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class Panel_LevelUpReward : MonoBehaviour {
	[SerializeField]
	private GameObject m_Prefab = null;
	[SerializeField]
	private NGUIGrid m_Grid = null;
	[SerializeField]
	private NGUIPanel m_Panel = null;

	
	[SerializeField]
	private List<LevelUpRewardItem> m_LevelUpRewardItemList = new List<LevelUpRewardItem>( );
	private float strength = 8.0f;
	private int m_NextLevel = -1;

	/// <summary>
	/// Static, so every instance shares it; ShowNewCard waits while it is true and OnEndNewCard
	/// clears it.
	/// </summary>
	public static bool flagPause = false;

	void						Start			()
	{
		MenuObject.Instance.onGetLevelupReward +=onGetLevelupReward;
		Init( );
		PlayerInfoDataTool.SaveOldCard();
	}

	/// <summary>
	/// Records whether this panel holds the camera lock, so OnDestroy releases the lock only in
	/// that case.
	/// </summary>
	private bool m_CameraLocked;

	void		OnDestroy		()
	{
		MenuObject.Instance.onGetLevelupReward -= onGetLevelupReward;
		if (m_CameraLocked)
			CameraTool.Lock(false);
	}

	void						Init			()
	{
		List<SLevelupReward> tSLevelupRewardList = InitRewardData( );
		
		for(int i = 0, itemCount = m_LevelUpRewardItemList.Count; i < itemCount; ++i )
		{
			if (i < tSLevelupRewardList.Count)
			{
				NGUITools.SetActive(m_LevelUpRewardItemList[i].gameObject, true );
				m_LevelUpRewardItemList[i].Set(tSLevelupRewardList[i] );
				// Rows are named by level with at least two digits, e.g. level 5 becomes "05".
				m_LevelUpRewardItemList[i].name = string.Format("{0:00}", tSLevelupRewardList[i].LevelupRewardInfo.levelID );
			}
			else
			{
				NGUITools.SetActive(m_LevelUpRewardItemList[i].gameObject, false );
			}
		}

		m_Grid.Reposition( );
	}

	void		onGetLevelupReward	(int level)
	{
		PlayerInfoDataTool.SaveNewCard();
		CameraTool.Lock(true);
		m_CameraLocked = true;
		StartCoroutine(PlayAnimation(level));
		
	}

	IEnumerator					PlayAnimation		(int level)
	{
		yield return null;
		
		for (int i = 0; i < m_LevelUpRewardItemList.Count; ++i )
		{
			if (m_LevelUpRewardItemList[i].GetSLevelupReward().LevelupRewardInfo.levelID == level )
			{
				// Unparenting first takes the row out of the grid at once, since Destroy only
				// takes effect at the end of the frame.
				m_LevelUpRewardItemList[i].gameObject.transform.parent = null; 
				Destroy(m_LevelUpRewardItemList[i].gameObject);
				m_LevelUpRewardItemList.RemoveAt(i );
				break;
			}
		}

		yield return null;
		
		float DownToUpTime = 0.2f;
		
		for (int i = 0; i < m_LevelUpRewardItemList.Count; ++i )
		{
			// Remaining rows tween to y = -i * cellHeight over 0.2 s; e.g. with cellHeight 120 the
			// row now at index 2 moves to y = -240.
			TweenPosition.Begin(m_LevelUpRewardItemList[i].gameObject, DownToUpTime, new Vector3(0,-i * m_Grid.cellHeight,0));
		}
		
		yield return new WaitForSeconds(DownToUpTime);
		
		//判斷下一個卡號
		List<SLevelupReward> tRewardList = InitRewardData( );
		
		int tNextLevel = -1;

		// Finds the lowest-level unclaimed reward not already shown in a row; tNextLevel stays -1
		// when every reward is listed.
		for (int i = 0; i < tRewardList.Count; ++i )
		{
			bool flag = false;

			for(int j = 0; j < m_LevelUpRewardItemList.Count; ++j )
			{
				if (m_LevelUpRewardItemList[j].GetSLevelupReward().LevelupRewardInfo.levelID == tRewardList[i].LevelupRewardInfo.levelID )
				{
					flag = true;

					break;
				}
			}

			if (!flag )
			{
				tNextLevel = tRewardList[i].LevelupRewardInfo.levelID;
				
				break;
			}
		}
		
		float LeftToCenterTime = 0.3f;

		//產生下一个卡號
		if (tNextLevel != -1 && PlayerInfomation.Instance.LevelupReward.ContainsKey(tNextLevel ))
		{
			CreateLevelUpRewardItem(PlayerInfomation.Instance.LevelupReward[tNextLevel ],LeftToCenterTime );
		}

		yield return new WaitForSeconds(LeftToCenterTime);
		CameraTool.Lock(false);
		m_CameraLocked = false;
		// The card dialogs run in a separate coroutine after the camera is unlocked.
		StartCoroutine(ShowNewCard(level ));
	}

	IEnumerator					ShowNewCard			(int Level )
	{
		yield return null;

		// Level must still be a key of LevelupReward; each item ID in its itemMap is checked in
		// turn.
		foreach( KeyValuePair<int, int> data in PlayerInfomation.Instance.LevelupReward[Level].itemMap)
		{
			int tID = data.Key;

			if( DataManager.Instance.CardData.ContainsKey( tID ) )
			{
				CardInfo tInfo = new CardInfo( tID );

				// Only equippable cards open the dialog, and the one-second wait happens with the
				// camera locked.
				if( tInfo.CanEquip )
				{
					CameraTool.Lock(true);
					m_CameraLocked = true;

					yield return new WaitForSeconds(1.0f);

					Panel_Top.Instance.Hide(0.0f);
					Panel_Home.Instance.Hide( 0.0f ) ;
					Panel_GiftHome.Instance.Hide(0.0f );

					PanelManagerCtrl.ShowDialog("NewCard_Dlg");
					
					// The extra true argument is passed only when the card is in NewList and is
					// not a fragment.
					if (PlayerInfoDataTool.NewList.ContainsKey(tID) && !tInfo.IsFragment )
					{
						PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set( tID ,"Panel_LevelUpReward", true);
					}
					else
					{
						PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set( tID , "Panel_LevelUpReward");
					}

					// Closing the dialog calls OnEndNewCard, which clears flagPause and lets the
					// loop move on to the next item.
					PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
					flagPause = true;
					CameraTool.Lock(false);
					m_CameraLocked = false;
				}
			}

			// Waits one frame at a time until flagPause is false, so the dialogs appear one after
			// another.
			while( flagPause )
			{
				yield return null;
			}
		}

		PlayerInfoDataTool.SaveOldCard();
	}

	void OnEndNewCard()
	{
		flagPause = false;
	}

	/// <summary>
	/// Copies the LevelupReward values, drops entries whose flag is 2 and sorts ascending by
	/// levelID; e.g. levels {10, 5, 15} with level 5 flagged 2 yield [10, 15].
	/// </summary>
	private List<SLevelupReward> InitRewardData()
	{
		List<SLevelupReward> tSLevelupRewardList = new List<SLevelupReward>(PlayerInfomation.Instance.LevelupReward.Values);

		//消除已经领取过了
		for (int i = tSLevelupRewardList.Count - 1; i >= 0; --i )
		{
			SLevelupReward tSLevelupReward = tSLevelupRewardList[i];

			if (tSLevelupReward.LevelupRewardInfo.flag == 2 )
			{
				tSLevelupRewardList.RemoveAt(i );
			}
		}

		tSLevelupRewardList.Sort((a,b)=>
		{
			return a.LevelupRewardInfo.levelID.CompareTo(b.LevelupRewardInfo.levelID);
		});

		m_NextLevel = -1;

		return tSLevelupRewardList;
	}

	private void CreateLevelUpRewardItem(SLevelupReward tSLevelupReward, float MoveTime)
	{
		GameObject Item = NGUITools.AddChild(m_Grid.gameObject, m_Prefab.gameObject);
		LevelUpRewardItem LevelUp = Item.GetComponent<LevelUpRewardItem>( );

		LevelUp.Set(tSLevelupReward);
		Item.name = string.Format("{0:00}", tSLevelupReward.LevelupRewardInfo.levelID );
		m_LevelUpRewardItemList.Add(LevelUp);

		int count = m_LevelUpRewardItemList.Count;
		// The new row starts 1600 units to the left at the last row slot and tweens to x = 0; e.g.
		// with three rows and cellHeight 120 it ends at y = -240.
		Item.transform.localPosition = new Vector3(-1600, -(count - 1) * m_Grid.cellHeight, 0);
		TweenPosition.Begin(Item, MoveTime, new Vector3(0, -(count - 1) * m_Grid.cellHeight, 0));
	}
}
