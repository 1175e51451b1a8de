/*
 * Builds a scrolling list of friend-invite achievement items and keeps it in step with achievement
 * events. Start subscribes three MenuObject events, then fills the grid from every achievement
 * whose CriteriaType equals 35; OnDestroy removes the same three handlers. Progress and completion
 * events refresh the matching items in place. Each event, like the first build, ends by springing
 * the panel to the first item whose reward flag exists and is false.
 */
using UnityEngine;
using System.Collections.Generic;


public class Panel_InviteFriendInfo : MonoBehaviour {
	[SerializeField]
	private NGUIGrid m_Grid = null;
	[SerializeField]
	private FriendInviteItem m_FriendInviteItemPrefab = null;
	[SerializeField]
	private NGUIPanel m_Panel = null;
	[SerializeField]
	private NGUILabel m_FriendID = null;

	/// <summary>
	/// SetPanelPosition uses an item's index in this list as its row number when computing the
	/// scroll target.
	/// </summary>
	private List<FriendInviteItem> m_FriendInviteItemList = new List<FriendInviteItem>();
	/// <summary>
	/// Criteria entries of the created items, added in the same order as m_FriendInviteItemList.
	/// </summary>
	private List<int> m_Entry = new List<int>();

	void						Start			()
	{
		MenuObject.Instance.onUpdateCriteriaProgress += OnUpdateCriteriaProgress;
		MenuObject.Instance.onCompleteAchievement += OnCompleteAchievement;
		MenuObject.Instance.onUpdateCompleteAchievement += OnUpdateCompleteAchievement;
		Init( );
	}

	void						OnDestroy		()
	{
		MenuObject.Instance.onUpdateCriteriaProgress -= OnUpdateCriteriaProgress;
		MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
		MenuObject.Instance.onUpdateCompleteAchievement -= OnUpdateCompleteAchievement;
	}

	void						Init			()
	{
		// The localized format string receives the player's Friendreferrer value as its first
		// argument.
		m_FriendID.text = string.Format(StringLoc.Loc("tFriendInviteID"),PlayerInfomation.Instance.Friendreferrer);
		CreateItemList( );
	}

	void						CreateItemList	()
	{
		m_Entry.Clear( );
		
		m_FriendInviteItemList.Clear( );

		foreach( KeyValuePair<int,AchievementData> kvp in DataManager.Instance.AchivementData )
		{
			AchievementData data = kvp.Value;

			if (data.CriteriaType == 35)
			{
				CreateAchievementItem(data );
			}
		}

		// Reposition runs after every item is parented so the grid has laid them out before the
		// scroll target is computed.
		m_Grid.Reposition( );

		SetPanelPosition( );
	}

	void						OnUpdateCriteriaProgress(CriteriaProgress tCriteriaProgress )
	{
		for (int i = 0; i < m_FriendInviteItemList.Count; ++i )
		{
			// Matches the item's CriteriaEntry against the progress ID, so several items sharing
			// one entry are all refreshed.
			if(m_FriendInviteItemList[i].GetAchievementData().CriteriaEntry == tCriteriaProgress.ID)
			{
				AchievementData achievementData = m_FriendInviteItemList[i].GetAchievementData( );
				// The item is re-set with the AchievementData object it already holds, not with a
				// fresh lookup from DataManager as OnCompleteAchievement does.
				m_FriendInviteItemList[i].Set(achievementData );
			}
		}


		SetPanelPosition( );
	}

	void						OnCompleteAchievement(int AchievementID, int RewardID )
	{
		for(int i = 0; i < m_FriendInviteItemList.Count; ++i )
		{
			if (m_FriendInviteItemList[i].GetAchievementData( ).Id == AchievementID )
			{
				// Looks up the current record by achievement ID and passes it to the item in place
				// of the data it held.
				m_FriendInviteItemList[i].Set(DataManager.Instance.AchivementData[AchievementID] );
			}
		}

		SetPanelPosition( );
	}

	void						OnUpdateCompleteAchievement(int AchievementID, int RewardID )
	{
		// Only re-scrolls; no item is refreshed and RewardID is not read.
		SetPanelPosition( );
	}

	/// <summary>
	/// Scans in list order and stops at the first achievement whose reward flag is present and
	/// false; if none qualifies, the panel stays where it is. Example: with cellHeight 100 and the
	/// item at index 2 matching, the panel springs to y = 200.
	/// </summary>
	void						SetPanelPosition()
	{
		for (int i = 0; i < m_FriendInviteItemList.Count; ++i )
		{
			if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(m_FriendInviteItemList[i].GetAchievementData( ).Id )
		   	&&  !PlayerInfomation.Instance.AchievementRewardFlag[m_FriendInviteItemList[i].GetAchievementData( ).Id] )
			{
				Vector3 pos = new Vector3(0, m_Grid.cellHeight * i, 0);

				SpringPanel.Begin(m_Panel.gameObject, pos, 12);
				
				return ;
			}
		}
	}
	
	/// <summary>
	/// Instantiates one item under the grid, resets its local transform, names it by achievement
	/// Id, fills it and records it in both lists.
	/// </summary>
	void						CreateAchievementItem(AchievementData _AchievementData )
	{
		FriendInviteItem Item = Instantiate(m_FriendInviteItemPrefab) as FriendInviteItem;

		Item.transform.parent = m_Grid.transform;
		Item.transform.localPosition = Vector3.zero;
		Item.transform.localScale = Vector3.one;
		Item.transform.rotation = Quaternion.identity;

		Item.name = _AchievementData.Id.ToString( );

		Item.Set(_AchievementData);

		m_FriendInviteItemList.Add(Item);

		m_Entry.Add(_AchievementData.CriteriaEntry);

		// Any NGUIPanel on the copy is removed, leaving the item to be handled by the panel above
		// it in the hierarchy.
		NGUIPanel panel = Item.GetComponent<NGUIPanel>( );

		if (panel != null)
		{
			Destroy(panel );
		}
	}
}
