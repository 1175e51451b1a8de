/*
 * Lists achievements in a scrolling grid and keeps the list current through three MenuObject
 * events, which it subscribes to in Start and removes in OnDestroy. Init builds one
 * AchievementItem per achievement that passes its filters. After each event, InitInfo refreshes
 * the progress label and SetPanelPosition springs the panel to the first entry whose reward flag
 * is false. When an achievement completes, ShowNewCard may open NewCard_Dlg for the reward card.
 * While it does so it holds a camera lock that OnDestroy releases if the coroutine is cut off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_Achievement : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_AchievementPrefab;

	[SerializeField]
	private NGUIGrid m_Grid;

	[SerializeField]
	private NGUIPanel m_Panel;

    [SerializeField]
    private NGUILabel m_ProgressLab;

	/// <summary>
	/// Items are added in creation order, and SetPanelPosition multiplies an item's index here by
	/// the grid cell height to get the scroll offset.
	/// </summary>
	private List<AchievementItem> m_AchievementList = new List<AchievementItem>();

	/// <summary>
	/// Holds the ClassIds that already have an item created with IsAddType true, so Init shows only
	/// the first unflagged achievement of each class.
	/// </summary>
	private List<int> m_ClassIdList = new List<int>();

	/// <summary>
	/// True only between CameraTool.Lock(true) and Lock(false) inside ShowNewCard.
	/// </summary>
	private bool m_CameraLocked = false;

	void Start ()
	{
        MenuObject.Instance.onUpdateCriteriaProgress              += OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement                 += OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement           += OnUpdateCompleteAchievement;
		Init () ;
        InitInfo();
        PlayerInfoDataTool.SaveOldCard();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateCriteriaProgress -= OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnUpdateCompleteAchievement;
        // A coroutine stopped while it holds the camera lock cannot release it itself.
        if (m_CameraLocked)
        {
            m_CameraLocked = false;
            CameraTool.Lock(false);
        }
    }

    void OnUpdateCriteriaProgress(CriteriaProgress tCriteriaProgress)
    {
        // Each item whose CriteriaEntry matches the progress ID is set again with its own data,
        // which redraws its progress.
        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            if (m_AchievementList[i].GetAchievementData().CriteriaEntry == tCriteriaProgress.ID)
            {
                AchievementData aData = m_AchievementList[i].GetAchievementData();
                m_AchievementList[i].Set(aData);
            }
        }
        InitInfo();
        SetPanelPosition();
    }
    
    void OnUpdateCompleteAchievement(int AchievementID, int RewardID)
    {
        InitInfo();
        SetPanelPosition();
    }

    void OnCompleteAchievement(int AchievementID , int RewardID)
    {
        // Runs before ShowNewCard reads PlayerInfoDataTool.NewList for the reward, and SaveOldCard
        // is called at the end of that coroutine.
        PlayerInfoDataTool.SaveNewCard();

        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            if (m_AchievementList[i].GetAchievementData().Id == AchievementID)
            {
                // Replaces the item's data with the current DataManager entry for that ID.
                m_AchievementList[i].Set(DataManager.Instance.AchivementData[AchievementID]);
            }
        }

        InitInfo();
        SetPanelPosition();
        StartCoroutine(ShowNewCard(RewardID));
    }

    /// <summary>
    /// Does nothing unless the reward ID is in CardData and the card can be equipped. Otherwise it
    /// locks the camera, waits one second, hides the top, home and gift panels, and opens
    /// NewCard_Dlg. The third argument of Set is true only when the card is in NewList and is not a
    /// fragment.
    /// </summary>
    IEnumerator ShowNewCard(int RewardId)
    {
        // Waits one frame before checking the reward.
        yield return null;
        if (DataManager.Instance.CardData.ContainsKey(RewardId))
        {
            CardInfo tInfo  = new CardInfo(RewardId);
            if (tInfo.CanEquip)
            {
                CameraTool.Lock(true);
                m_CameraLocked = true;
                yield return new WaitForSeconds(1.0f);
                Panel_Top.Instance.Hide(0.0f);
                Panel_Home.Instance.Hide(0.0f);
                Panel_GiftHome.Instance.Hide(0.0f);
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");

                if (PlayerInfoDataTool.NewList.ContainsKey(RewardId) && !tInfo.IsFragment)
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_Achievement", true);
                }
                else
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_Achievement", false);
                }

                PlayerInfoDataTool.SaveOldCard();
                m_CameraLocked = false;
                CameraTool.Lock(false);
            }
        }
    }

	void Init ()
	{
		m_AchievementList.Clear() ;
		m_ClassIdList.Clear() ;

        // Entries with IsShow 0 or CriteriaType 34 or 35 are skipped. An entry with no reward flag
        // is shown only if its ClassId is not yet listed, and it then claims that class. An entry
        // whose flag is false is always shown, and one whose flag is true is not.
        foreach (KeyValuePair<int,AchievementData> item in DataManager.Instance.AchivementData)
        {
            AchievementData aData   = item.Value;
            if (aData.IsShow == 0)  continue;
            if (aData.CriteriaType == 34) continue;
            if (aData.CriteriaType == 35) continue;
            if (!PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(aData.Id))
            {
                if (!m_ClassIdList.Contains(aData.ClassId))
                {
                    CreateAchievementItem(aData, true);
                }
            }
            else
            {
                if (PlayerInfomation.Instance.AchievementRewardFlag[aData.Id] == false)
                {
                    CreateAchievementItem(aData, false);
                }
            }
        }
  
		// Repositions the grid once, after every item has been created.
		m_Grid.Reposition() ;
        SetPanelPosition();
	}

    void SetPanelPosition()
    {
        for (int i = 0; i < m_AchievementList.Count; i++)
        {
            // Only entries that have a reward flag set to false qualify. If none does, the panel
            // is not moved.
            if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(m_AchievementList[i].GetAchievementData().Id) && !PlayerInfomation.Instance.AchievementRewardFlag[m_AchievementList[i].GetAchievementData().Id])
            {
                // For example, the qualifying item at index 3 with a cellHeight of 100 springs the
                // panel to (0, 300, 0) at strength 12.
                Vector3 newLocalPos = new Vector3(0.0f, m_Grid.cellHeight * i, 0.0f);
                SpringPanel sPanel = SpringPanel.Begin(m_Panel.gameObject, newLocalPos, 12.0f);
                break;
            }
        }
    }

    void InitInfo()
    {
        // Counts every reward flag, true or false, against the total of all achievement entries,
        // including hidden and filtered ones; 5 flags out of 40 entries gives 5 and 40.
        int completeNum = PlayerInfomation.Instance.AchievementRewardFlag.Count;
        m_ProgressLab.text = string.Format(StringLoc.Loc("tAchievementProgress"), completeNum, DataManager.Instance.AchivementData.Count);
    }

	void CreateAchievementItem (AchievementData _AchievementData , bool IsAddType)
	{
		// Parents the new item under the grid with a reset transform, and names it after the
		// achievement ID.
		GameObject tGo = Instantiate(m_AchievementPrefab) as GameObject;
		AchievementItem tInstance = tGo.GetComponent<AchievementItem>() ;
		tGo.transform.parent = m_Grid.transform ;
		tGo.transform.localPosition = Vector3.zero ;
		tGo.transform.localScale = Vector3.one ;
		tGo.transform.rotation = Quaternion.identity ;
		tGo.name = _AchievementData.Id.ToString() ;
		tInstance.Set(_AchievementData) ;
		// Only items created with IsAddType true claim their class in m_ClassIdList.
		if(!m_ClassIdList.Contains(_AchievementData.ClassId) && IsAddType == true)
		{
			m_ClassIdList.Add(_AchievementData.ClassId) ;
		}
		m_AchievementList.Add(tInstance) ;

		NGUIPanel tPanel = tGo.GetComponent<NGUIPanel>() ;
		if(tPanel != null)
		{
			Destroy(tPanel) ;
		}
	}
}
