/*
 * Lists the player's claimable rewards as items in a grid and removes an item when the matching
 * reward event arrives. The rewards are completed daily missions, completed level-up rewards, and
 * shown achievements whose reward flag is false. Start subscribes to three MenuObject events,
 * builds the list and calls PlayerInfoDataTool.SaveOldCard; OnDestroy unsubscribes and unlocks the
 * camera if a coroutine left it locked. Level-up and achievement rewards call SaveNewCard and
 * start a coroutine that shows the NewCard_Dlg dialog for each equippable card. It then waits on
 * the static flagPause until that dialog's onEnd fires. When the last item is removed, the panel
 * destroys itself through PanelManagerCtrl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 從pve回文件 到cu_level
/// </summary>
public class Panel_GiftPve : MonoBehaviour
{
    #region 私有屬性
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    GiftCompleteItem m_Prefab;
    [SerializeField]
    List<GiftCompleteItem> m_GiftCompleteItemList = new List<GiftCompleteItem>();
    
    #endregion
    #region Public
    /// <summary>
    /// Hides by moving the panel 8000 units down instead of deactivating it, so the GameObject
    /// stays active and the coroutine that calls this keeps running.
    /// </summary>
    public void ShowPanel(bool flag)
    {
        if (flag)
            this.transform.localPosition = new Vector3(0, 0, 0);
        else
            this.transform.localPosition = new Vector3(0, -8000, 0);
    }
    #endregion
    #region 繼承方法
    private void Start()
    {
        MenuObject.Instance.onGetLevelupReward += onGetLevelupReward;
        MenuObject.Instance.onCommitMission += onCommitMission;
        MenuObject.Instance.onCompleteAchievement += onCompleteAchievement;
        Init();
        PlayerInfoDataTool.SaveOldCard();//更新舊檔
    }
    /// <summary>
    /// True from when a card coroutine locks the camera until it unlocks it; OnDestroy uses it to
    /// unlock if the panel is destroyed during the one-second wait.
    /// </summary>
    private bool m_CameraLocked;

    private void OnDestroy()
    {
        MenuObject.Instance.onGetLevelupReward -= onGetLevelupReward;
        MenuObject.Instance.onCommitMission -= onCommitMission;
        MenuObject.Instance.onCompleteAchievement -= onCompleteAchievement;
        MenuObject.Instance.AutoCard();
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }
    #endregion 


    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        FindComplete();
    }

    /// <summary>
    /// Adds missions, then level-up rewards, then achievements, and repositions the grid once after
    /// all items exist.
    /// </summary>
    private void FindComplete()
    {
        FindCompleteMission();
        FindCompleteLevelUp();
        FindCompleteachievement();
        m_Grid.Reposition();
    }

    private void FindCompleteMission()
    {
        // Missions are listed only once the player's level reaches GameEnum.OPEN_Mission_LEVEL.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mission_LEVEL)
        {
            foreach (KeyValuePair<int, SDailyMissionTrackInfo> pair in PlayerInfomation.Instance.DailyMissionInfo)
            {
                int id = pair.Key;
                SDailyMissionTrackInfo info = pair.Value;
                if (info.state == (int)PlayerMissionInfoState.Complete)
                {
                    CreateCompleteItem(id, Gift_Type.GIFT_Mission);
                }
            }
        }
    }

    private void FindCompleteLevelUp()
    {
        foreach (KeyValuePair<int, SLevelupReward> pair in PlayerInfomation.Instance.LevelupReward)
        {
            int id = pair.Key;
            SLevelupReward info = pair.Value;
            if (info.LevelupRewardInfo.flag == (int)PlayerLevelUpRewardState.Complete)
            {
                CreateCompleteItem(id, Gift_Type.GIFT_LevelUp);
            }
        }
    }

    private void FindCompleteachievement()
    {
        foreach (KeyValuePair<int, bool> pair in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int id = pair.Key;
            bool flag = pair.Value;
            // The indexer expects every id in AchievementRewardFlag to have an AchievementData
            // entry; hidden achievements are skipped, and a false flag is what creates an item.
            AchievementData data = DataManager.Instance.AchivementData[id];
            if (data.IsShow == (int)AchievementData.ACHIEVEMENT_IS_SHOW.NO)
                continue;
            if (!flag)
            {
                CreateCompleteItem(id, Gift_Type.GIFT_Achievement);
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab under the grid and tags it with id and gift type, which IsThis later
    /// matches against the ids the reward events pass in.
    /// </summary>
    private void CreateCompleteItem(int iID, Gift_Type gType)
    {
        GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_Prefab.gameObject);
        GiftCompleteItem item = obj.GetComponent<GiftCompleteItem>();
        item.Set(iID, gType);
        m_GiftCompleteItemList.Add(item);
    }
    #region 按鈕動作
    private void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    #endregion

    void onGetLevelupReward(int iLevel)
    {
        // Runs before the card coroutine, which reads PlayerInfoDataTool.NewList and calls
        // SaveOldCard when it finishes.
        PlayerInfoDataTool.SaveNewCard();
        for (int i = 0, iMax = m_GiftCompleteItemList.Count; i < iMax; i++)
        {
            GiftCompleteItem item = m_GiftCompleteItemList[i];
            if (item.IsThis(iLevel, Gift_Type.GIFT_LevelUp))
            {
                // Only the first matching item is removed, and the loop stops right after
                // RemoveAt, so the cached iMax is never used against the shortened list.
                m_GiftCompleteItemList.RemoveAt(i);
                // Detaching first takes the item out of the grid at once, because Destroy only
                // takes effect at the end of the frame and the Reposition below would otherwise
                // still lay it out.
                item.gameObject.transform.parent = null;
                Destroy(item.gameObject);
                break;
            }
        }
        this.m_Grid.Reposition();
        // The coroutine closes the panel once it is done, if no item is left.
        StartCoroutine(ShowNewCardLevelUp(iLevel));
    }

    private IEnumerator ShowNewCardLevelUp(int Level)
    {
        yield return null;
        // Walks every entry in the level's reward map, and ids found in CardData are treated as
        // cards. Each equippable card gets its own dialog, one at a time: with two equippable
        // cards, the first dialog must end before the second is shown.
        foreach (KeyValuePair<int, int> data in (PlayerInfomation.Instance.LevelupReward[Level].itemMap)) //獎勵物品
        {
            int tID = data.Key;
            if (DataManager.Instance.CardData.ContainsKey(tID))
            {
                CardInfo tInfo = new CardInfo(tID);
                if (tInfo.CanEquip)
                {
                    // The camera stays locked through the one-second delay and is unlocked once
                    // the dialog has been set up.
                    CameraTool.Lock(true);
                    m_CameraLocked = true;
                    yield return new WaitForSeconds(1);
                    Panel_Top.Instance.Hide(0f);
                    this.ShowPanel(false);
                    PanelManagerCtrl.GetPanelComponent<Panel_PveLevel>("PveLevel_Panel").ShowPanel(false);
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    // The dialog gets true only when the card id is in NewList and the card is not
                    // a fragment.
                    if (PlayerInfoDataTool.NewList.ContainsKey(tID) && !tInfo.IsFragment)
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tID, "Panel_GiftPve", true);
                    }
                    else
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tID, "Panel_GiftPve", false);
                    }
                    // Subscribing before setting flagPause lets OnEndNewCard clear it when the
                    // dialog ends; the loop below checks it once per frame.
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    flagPause = true;
                    CameraTool.Lock(false);
                    m_CameraLocked = false;
                }

                while (flagPause)
                {
                    yield return null;
                }
            }
        }

        PlayerInfoDataTool.SaveOldCard();
        IsItemNull();
    }

    /// <summary>
    /// Static, so every instance shares it; it stays true while a NewCard dialog opened by a
    /// coroutine is still showing.
    /// </summary>
    public static bool flagPause = false;
    private void OnEndNewCard()
    {
        flagPause = false;
    }
    /// <summary>
    /// Missions show no card dialog, so the panel checks straight away whether it is empty.
    /// </summary>
    void onCommitMission(int iMissionID)
    {
        for (int i = 0, iMax = m_GiftCompleteItemList.Count; i < iMax; i++)
        {
            GiftCompleteItem item = m_GiftCompleteItemList[i];
            if (item.IsThis(iMissionID, Gift_Type.GIFT_Mission))
            {
                m_GiftCompleteItemList.RemoveAt(i);
                item.gameObject.transform.parent = null;
                Destroy(item.gameObject);
                break;
            }
        }
        this.m_Grid.Reposition();
        IsItemNull();
    }
    void onCompleteAchievement(int iAchievement, int RewardID)
    {
        PlayerInfoDataTool.SaveNewCard();
        for (int i = 0, iMax = m_GiftCompleteItemList.Count; i < iMax; i++)
        {
            GiftCompleteItem item = m_GiftCompleteItemList[i];
            if (item.IsThis(iAchievement, Gift_Type.GIFT_Achievement))
            {
                m_GiftCompleteItemList.RemoveAt(i);
                item.gameObject.transform.parent = null;
                Destroy(item.gameObject);
                break;
            }
        }
        this.m_Grid.Reposition();
        // RewardID is a single item id; ShowNewCard handles it the same way as one entry of a
        // level-up reward map.
        StartCoroutine(ShowNewCard(RewardID));
    }

    private IEnumerator ShowNewCard(int RewardId)
    {
        yield return null;
        if (DataManager.Instance.CardData.ContainsKey(RewardId))
        {
            CardInfo tInfo = new CardInfo(RewardId);
            if (tInfo.CanEquip)
            {
                CameraTool.Lock(true);
                m_CameraLocked = true;
                yield return new WaitForSeconds(1);
                Panel_Top.Instance.Hide(0f);
                this.ShowPanel(false);
                PanelManagerCtrl.GetPanelComponent<Panel_PveLevel>("PveLevel_Panel").ShowPanel(false);
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                if (PlayerInfoDataTool.NewList.ContainsKey(RewardId) && !tInfo.IsFragment)
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_GiftPve", true);
                }
                else
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_GiftPve", false);
                }
                PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                flagPause = true;
                CameraTool.Lock(false);
                m_CameraLocked = false;
            }

            while (flagPause)
            {
                yield return null;
            }
        }

        PlayerInfoDataTool.SaveOldCard();
        IsItemNull();
    }

    /// <summary>
    /// Destroys the dialog by this GameObject's name once no claimable item remains; while items
    /// are left, the panel stays open.
    /// </summary>
    private void IsItemNull()
    {
        if (m_GiftCompleteItemList.Count == 0)
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }
}
