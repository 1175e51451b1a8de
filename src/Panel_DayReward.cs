/*
 * Builds the monthly sign-in reward list and refreshes it when a day's reward is claimed. Init
 * creates one grid row per reward item, for at most as many days as the current month has, then
 * counts received days for the "Checked" label. Start records the player's cards with SaveOldCard.
 * onGetDayReward calls SaveNewCard, refreshes the claimed day's row and the next day's row,
 * recounts, and starts NewCard for the last item claimed. NewCard shows a new-card dialog, a
 * month-card popup or a success popup, holding the camera lock while it waits.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Panel_DayReward : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_Checked;
    [SerializeField]
    private XUIButton m_VipPrivelegeBtn;
    [SerializeField]
    private GameObject m_Prefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private Transform m_TransPosition;
    [SerializeField]
    private float m_TranUpY;
    [SerializeField]
    private float m_TranDownY;
    [SerializeField]
    private NGUIScrollBar m_ScrollBar;
    /// <summary>
    /// Number of days whose status equals Received, shown in m_Checked.
    /// </summary>
    private int checkednum;
    private SDayReward tSDayReward;
    /// <summary>
    /// True only while NewCard holds CameraTool's lock, so OnDestroy knows whether to release it.
    /// </summary>
    private bool m_CameraLocked;
    [SerializeField]
    private List<DayRewardContinueItem> m_DayRewardItem = new List<DayRewardContinueItem>();

    void Start() 
    {
        m_VipPrivelegeBtn.isEnabled = false;
        Init();
        MenuObject.Instance.onGetDayReward += onGetDayReward;
        m_ScrollBar.onChange += onChange;

        PlayerInfoDataTool.SaveOldCard();
    }

    void OnDestroy() 
    {
        MenuObject.Instance.onGetDayReward -= onGetDayReward;
        // Coroutines stop with the object, so a lock held by NewCard is released here.
        if (m_CameraLocked)
        {
            CameraTool.Lock(false);
            m_CameraLocked = false;
        }
    }

    void Init()
    {
        m_DayRewardItem.Clear();
        int num = 0;
        DateTime Now = SyncTime.GetSystemTime();
        // Day count of SyncTime's current month; in February of a non-leap year this is 28, so at
        // most 28 days get rows.
        int monthday = DateTime.DaysInMonth(Now.Year, Now.Month);
		foreach (KeyValuePair<int, mapIntInt> pair in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap)
        {
            int key = pair.Key;
            mapIntInt value = pair.Value;
            // num counts days, not rows, so a day with several items still uses up only one.
            if (num < monthday)
            {
                foreach (KeyValuePair<int,int> tDicPair in value)
                {
                    int tId = tDicPair.Key;
                    int tNum = tDicPair.Value;
                    // Each item of the day gets its own row, and all of those rows are named by
                    // the day.
                    CreateDayRewardItem(key, tId, tNum);
                }
                num++;
            }
        } 
				

        InitInfoma();
        m_Grid.Reposition();
    } 
	void InitInfoma()
	{
		checkednum = 0;				
		// Counts every day in the status vector, including days not shown in the grid.
		for(int i=0;i<PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec.Count;i++)
		{
			if((int)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i] == (int)MissionEnum.RewardMissionState.Received)
			{
				checkednum = checkednum +1;
			}
		}
		m_Checked.text = string.Format( "Checked: [ffffff]{0}[-]", checkednum );
	}
    void onGetDayReward(int DayId)
    {
        // Paired with the SaveOldCard calls in Start and in NewCard; NewCard then checks
        // PlayerInfoDataTool.NewList.
        PlayerInfoDataTool.SaveNewCard();
        int tId = 0;
        foreach (KeyValuePair<int, int> pair in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[DayId])
        {
            int ttId = pair.Key;
            // tId ends up as the key of the day's last entry, and that ID drives NewCard.
            tId = ttId; 
            int tNum = pair.Value;
            m_DayRewardItem[DayId - 1].Set(DayId, ttId, tNum);
        }

        // The next day's row is refreshed only when it exists in both the list and the reward map.
        // For the last day DayId equals the count, so nothing more happens.
        if (DayId < m_DayRewardItem.Count && PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap.ContainsKey(DayId + 1))
        {
            foreach (KeyValuePair<int, int> pair in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap[DayId + 1])
            {
                int tId1 = pair.Key;
                int tNum = pair.Value;
                m_DayRewardItem[DayId].Set(DayId + 1, tId1, tNum);
            }
        }

        InitInfoma();

        if (tId != 0)
        {
            StartCoroutine(NewCard(tId));
        }
    }

    IEnumerator NewCard(int RewardId)
    {
        // Waits one frame before checking the reward.
        yield return null;
        if (DataManager.Instance.CardData.ContainsKey(RewardId))
        {
            CardInfo tInfo = new CardInfo(RewardId);
            if (tInfo.CanEquip)
            {
                // The camera stays locked through the one-second wait and the dialog setup, then
                // is released.
                CameraTool.Lock(true);
                m_CameraLocked = true;
                yield return new WaitForSeconds(1f);
                Panel_Top.Instance.Hide(0);
                Panel_Home.Instance.Hide(0);
                Panel_GiftHome.Instance.Hide(0);

                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                // The third argument to Set is true only for a card found in NewList that isn't a
                // fragment.
                if (PlayerInfoDataTool.NewList.ContainsKey(RewardId) && !tInfo.IsFragment)
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_DayReward", true);
                }
                else
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_DayReward", false);
                }

                PlayerInfoDataTool.SaveOldCard();
                CameraTool.Lock(false);
                m_CameraLocked = false;
            }
            else
            {
                // If CanEquip says the card can't be taken, the full-card-bag error is shown
                // instead.
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.FULL_CARD_BAG), null);
            }
        }
        else if (RewardId == (int)GameEnum.PaySiteType.GoldMonthCard)
        {
            // Checked in order. An old month card gets one fixed message. A temporary card with
            // days left, or any card with more than three days left, gets eMonthGetTempMonthcard
            // filled with the days left. Anything else gets eGetTempMonthcard.
            if (PlayerInfomation.Instance.GoldMonthCardType.Get() == (int)MissionEnum.MonthCardType.OldMonthCard)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eForeverGetTempMonthcard"), null);   
            }
            else if(PlayerInfomation.Instance.GoldMonthCardType.Get() == (int)MissionEnum.MonthCardType.TempMonthCard && PlayerInfomation.Instance.GoldMonthCardLeftDay > 0)
            {
                string tText = string.Format(StringLoc.Loc("eMonthGetTempMonthcard"), PlayerInfomation.Instance.GoldMonthCardLeftDay);
                PanelManagerCtrl.ShowPopup(tText, null);
            }
            else if (PlayerInfomation.Instance.GoldMonthCardLeftDay > 3)
            {
                string tText = string.Format(StringLoc.Loc("eMonthGetTempMonthcard"), PlayerInfomation.Instance.GoldMonthCardLeftDay);
                PanelManagerCtrl.ShowPopup(tText, null);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGetTempMonthcard"), null);
            }
        }
        else
        {
            // Any other reward ID that isn't a card gets the success message.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(EServerErrorType.E_Success), null);
        }
    }

    void CreateDayRewardItem(int sDay, int sID, int sNm)
    {
        GameObject tObj = Instantiate(m_Prefab) as GameObject;
        tObj.transform.parent = m_Grid.transform;

        // The row is named by its day number, for example "5" for day 5.
        tObj.name = string.Format("{0}", sDay);
        tObj.transform.localPosition = new Vector3(0, 0, 0);
        tObj.transform.localScale = new Vector3(1, 1, 1);
        tObj.transform.localRotation = Quaternion.identity;

        DayRewardContinueItem tTtem = tObj.GetComponent<DayRewardContinueItem>();
        tTtem.Set(sDay, sID, sNm);

        m_DayRewardItem.Add(tTtem);

        NGUIPanel tPanel = tObj.GetComponent<NGUIPanel>();

        if (tPanel != null)
        {
            Destroy(tPanel);
        }
    }

    void onChange(NGUIScrollBar sb)
    {
        for (int i = 0; i < m_DayRewardItem.Count; i++)
        {
            // Every row tests its position on each scroll bar change.
            m_DayRewardItem[i].TestPosition(m_TransPosition, m_TranUpY, m_TranDownY);
        }
    }
}
