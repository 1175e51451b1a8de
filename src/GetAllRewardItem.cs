/*
 * Column of shortcut buttons. The first counts claimable rewards (completed daily missions,
 * level-up rewards, unclaimed shown achievements), the second counts cards that can evolve, and
 * the third is for card equipment. Start subscribes to several MenuObject events, and OnDestroy
 * removes the same handlers. Every event ends in the same refresh: recount each category, show or
 * hide its button with the count, then move the grid so the visible buttons stay anchored. The
 * UpdateState overloads exist only to match the different event signatures.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetAllRewardItem : MonoBehaviour {

    [SerializeField]
    NGUIGrid m_Grid;

    //完成
    [SerializeField]
    XUIButton m_CompleteBtn;

    //进化
    [SerializeField]
    XUIButton m_EvolveBtn;

    [SerializeField]
    XUIButton m_CardEquiptmentBtn;
	[SerializeField]
	NGUILabel m_Giftlabel;
    [SerializeField]
    NGUILabel m_CardEquipmentLabel;
    [SerializeField]
    NGUILabel m_EvolveLabel;
    /// <summary>
    /// GiftNum is zeroed in FindComplete and then incremented by the three reward searches.
    /// EvoloveNum is zeroed and filled by FindEvolve.
    /// </summary>
    int GiftNum;
    int EvoloveNum;

    /// <summary>
    /// Holds the cards that the last FindEvolve found able to evolve.
    /// </summary>
    List<CardInfo> m_List = new List<CardInfo>();

	// Use this for initialization
	void Start () {
		MenuObject.Instance.onGetLevelupReward+=UpdateState;
		MenuObject.Instance.onCommitMission+=UpdateState;
        MenuObject.Instance.onCompleteAchievement += onCompleteAchievement;
        MenuObject.Instance.onCardEvolveOK += UpdateState;
        MenuObject.Instance.onEvolveEquipResult+=UpdateState;

		MenuObject.Instance.onBagUpdate+=UpdateState;
        MenuObject.Instance.onPutOnEquipmentResult += UpdateState;

		Init();
	}

	void OnDestroy()
	{
		MenuObject.Instance.onGetLevelupReward-=UpdateState;
		MenuObject.Instance.onCommitMission-=UpdateState;

		MenuObject.Instance.onCompleteAchievement -= onCompleteAchievement;
		MenuObject.Instance.onCardEvolveOK-=UpdateState;
        MenuObject.Instance.onEvolveEquipResult -= UpdateState;

		MenuObject.Instance.onBagUpdate-=UpdateState;
        MenuObject.Instance.onPutOnEquipmentResult -= UpdateState;


	}


    /// <summary>
    /// Registers the click handlers once. It starts each button's effect with an 86400-second (one
    /// day) lifetime, then runs a first refresh.
    /// </summary>
    void Init()
    {
        m_CompleteBtn.AddClickDelegate(CompleteDelegate);
        m_EvolveBtn.AddClickDelegate(EvolveDelegate);
        m_CardEquiptmentBtn.AddClickDelegate(CardEquiptmenDelegate);

        m_CompleteBtn.GetComponent<PlayVfxItem>().StartVfxDestroy(86400f);
        m_EvolveBtn.GetComponent<PlayVfxItem>().StartVfxDestroy(86400f);

        UpdateState(0);
    }

    void UpdateState(int iU)
    {
		FindComplete();
        On_CardEvolveOK();
        FindCardEquipment();
        Reposition();
    }

    /// <summary>
    /// Adapter for the put-on-equipment event signature; the arguments are ignored.
    /// </summary>
    void UpdateState(byte srcbagID, uint srcslot, int equipslot)
    {
        UpdateState(0);
    }

    void UpdateState()
    {
		FindComplete();
		On_CardEvolveOK();
        FindCardEquipment();

        Reposition();
    }

    void On_CardEvolveOK()
    {
        NGUITools.SetActive(m_EvolveBtn.gameObject, FindEvolve());
        m_EvolveLabel.text = EvoloveNum.ToString();
        
    }

    /// <summary>
    /// If the clicked object carries a ShowBaoxiangItem01, its icon is hidden before the gift
    /// dialog opens.
    /// </summary>
    void CompleteDelegate(GameObject gObj)
    {
        ShowBaoxiangItem01 tBaoxiangItem01 = gObj.GetComponent<ShowBaoxiangItem01>();
        if (tBaoxiangItem01 != null)
        {
            tBaoxiangItem01.HideIcon();
        }
        PanelManagerCtrl.ShowDialog("PveGift_Dlg");
    }

    void EvolveDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("SelectBagEvolve_Dlg");
    }

    void CardEquiptmenDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("PveAutoEquipment_Dlg");
    }

	void FindComplete()
	{
        GiftNum = 0;
        // Each search runs in its own statement, so all three add to GiftNum even when an earlier
        // one already found something. Inlining them into the OR below would short-circuit and
        // undercount.
        bool CheckCompleteMission = FindCompleteMission();
		bool CheckCompleteLevelUp = FindCompleteLevelUp();
        bool CheckCompleteachievement = FindCompleteachievement();
		m_Giftlabel.text = GiftNum.ToString();
        // 有一个就显示
        NGUITools.SetActive(m_CompleteBtn.gameObject, CheckCompleteMission || CheckCompleteLevelUp || CheckCompleteachievement);
	}

	bool FindCompleteMission()
	{
        bool CheckCompleteMission = false;
        // Daily missions count only once the player's level reaches the mission-open level. Each
        // mission in the Completed state adds one.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mission_LEVEL)
        {
            foreach (var item in PlayerInfomation.Instance.DailyMissionInfo)
            {
                int MissionId = item.Key;
                SDailyMissionTrackInfo tDailyMissionTrackInfo = item.Value;
                if (tDailyMissionTrackInfo.state == (int)Panel_DailyMission.Item.eState.Completed)
                {
					GiftNum+=1;
                    CheckCompleteMission = true;
                    
                    
                }
            }
        }

        return CheckCompleteMission;
	}

	bool FindCompleteLevelUp()
	{

        bool CheckCompleteLevelUp = false;
        foreach (KeyValuePair<int, SLevelupReward> item in PlayerInfomation.Instance.LevelupReward)
        {
            int LevelID = item.Key;
            SLevelupReward tLevelupReward = item.Value;
            // Each level-up reward whose info flag equals 1 adds one.
            if (tLevelupReward.LevelupRewardInfo.flag == 1)
            {
                CheckCompleteLevelUp = true;
                GiftNum+=1;
            }
        }

        return CheckCompleteLevelUp;
	}

    bool FindCompleteachievement()
    {

        bool CheckCompleteachievement = false;
        foreach (KeyValuePair<int, bool> item in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int achievementid = item.Key;

            // Achievements missing from the achievement table are logged and skipped, as are those
            // with IsShow 0. A false value in the flag map counts as one pending reward.
            if (!DataManager.Instance.AchivementData.ContainsKey(achievementid)) { LogManager.Log_Debug("GetAllRewardItem.cs Error Function:CreateReward" + achievementid);  continue; } 
            AchievementData tAchievementData = DataManager.Instance.AchivementData[achievementid];
            if ( tAchievementData.IsShow == 0 ) continue;
            bool flag = (bool)item.Value;
            if (flag == false)
            {
                CheckCompleteachievement = true;
                GiftNum += 1;
            }

        }
        return CheckCompleteachievement;
    }

    /// <summary>
    /// Rebuilds m_List and EvoloveNum from every owned card that CardTool.SingleCanEvolve accepts,
    /// and returns true when at least one was found.
    /// </summary>
    bool FindEvolve()
    {
        EvoloveNum = 0;
        m_List.Clear();
        foreach (KeyValuePair<int, CardInfo> kp in PlayerInfomation.Instance.CardData)
        {
            CardInfo value = kp.Value;
            if (CardTool.SingleCanEvolve(value))
            {
                m_List.Add(value);
                EvoloveNum += 1;
            }
        }
        if (EvoloveNum > 0)
        {
            return true;
        }

        return false;
    }

    void Reposition()
    {
        // Counts buttons by activeSelf, which reflects the SetActive calls just made by the
        // searches. For this reason Reposition must run after them.
        int isActiveStr = (m_CompleteBtn.gameObject.activeSelf ? 1 : 0) + (m_EvolveBtn.gameObject.activeSelf ? 1 : 0) + (m_CardEquiptmentBtn.gameObject.activeSelf ? 1 : 0);

        m_Grid.Reposition();
        // Lowers the grid by one cell per hidden button. For example, with cellHeight 100 and two
        // buttons active, y is -280 + (2 - 3) * 100 = -380.
        m_Grid.transform.localPosition = new Vector3(578f, -280f + (isActiveStr - 3) * m_Grid.cellHeight, 0f);
    }

    /// <summary>
    /// Adapter for the achievement-completed event; it triggers the same full refresh.
    /// </summary>
    void onCompleteAchievement(int iAchievementID, int RewardID)
    {
        UpdateState(iAchievementID);
    }

	void FindCardEquipment()
	{
        // This local dictionary hides the field of the same name. It is filled for PVE deck slots
        // 0 to 3, with five equipment kinds per card, and its key count becomes the label number.
        Dictionary<int, List<CardInfo>> m_List = new Dictionary<int, List<CardInfo>>();
        DeckInfo tdeck = PlayerInfomation.Instance.DeckData[(int)eDeckType.PVE];
        for (int i = 0; i < 4; i++)
        {
            if (tdeck.CardSlot.ContainsKey(i) == false) continue;
            CardInfo card = tdeck.CardSlot[i];
            PlayerInfoDataTool.FindMaxPowerEquipment((int)EquipBagType.Weapon, card, m_List);
            PlayerInfoDataTool.FindMaxPowerEquipment((int)EquipBagType.Armor, card, m_List);
            PlayerInfoDataTool.FindMaxPowerEquipment((int)EquipBagType.Shield, card, m_List);
            PlayerInfoDataTool.FindMaxPowerEquipment((int)EquipBagType.Shoe, card, m_List);
            PlayerInfoDataTool.FindMaxPowerEquipment((int)EquipBagType.Gloves, card, m_List);
        }

        m_CardEquipmentLabel.text = m_List.Count.ToString();
        NGUITools.SetActive(m_CardEquiptmentBtn.gameObject, m_List.Count != 0);
        NGUITools.SetActive(m_CardEquiptmentBtn.gameObject, false);

	}
}
