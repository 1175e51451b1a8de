/*
 * Shows one boss entry in the elite boss list. Set stores the SBossInfo and fills the name, HP
 * text and bar, owner, level, icon, new marker and remaining attack count from the monster and
 * card tables. Every frame, Update rewrites the countdown from endTime and hides the start button
 * once time runs out. The start button opens the team card dialog, and the leaderboard button
 * opens the rank dialog for the boss's dbID.
 */
using UnityEngine;

public class EliteBossItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_BossName;
    [SerializeField]
    private NGUILabel m_RemainHp;
    [SerializeField]
    private NGUISlider m_RemainHpBar;
    [SerializeField]
    private NGUILabel m_RemainTime;
    [SerializeField]
    private NGUILabel m_OwnerText;
    [SerializeField]
    private NGUILabel m_AttackNumText;
    [SerializeField]
    private NGUILabel m_BossLevel;
    [SerializeField]
    private XUIButton m_StartButton;
    [SerializeField]
    private XUIButton m_LeaderBoardButton;
    [SerializeField]
    private GameObject m_NewObj;

    private EBossAttackType m_eBossAttackType = new EBossAttackType(1);

	// Use this for initialization
    void Start()
    {
        m_StartButton.AddClickDelegate(StartBtnDelegate);
        m_LeaderBoardButton.AddClickDelegate(ClickLeaderBoardDelegate);
	}

    // Update is called once per frame
    void Update()
    {
        // Nothing is drawn until Set has assigned m_BossInfo.
        if (m_BossInfo != null)
        {
            System.TimeSpan span = SyncTime.GetLeftTime(m_BossInfo.endTime);

            // Checked in order: expired, more than a day, otherwise hours. For example, 1 day 3 h
            // 20 min left gives TotalDays 1.14 and shows 1, 3, 20. With 45 min left, TotalHours is
            // 0.75, so the hours field shows 0.
            if (span.TotalSeconds <= 0)
            {
                m_RemainTime.text = StringLoc.Loc("fBossEscaped");
                m_StartButton.gameObject.SetActive(false);
            }
            else if (span.TotalDays > 1.0)
            {
                m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss2"), (int)span.TotalDays, span.Hours, span.Minutes);
            }
            else if (span.TotalHours > 1.0)
            {
                m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"), (int)span.TotalHours, span.Minutes, span.Seconds);
            }
            else
            {
                m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"), (int)span.TotalHours, span.Minutes, span.Seconds);
            }
        }
    }

    public void Set(SBossInfo bossInfo, bool isNew)
    {
        m_BossInfo = bossInfo;

        print(bossInfo.bossID);
        MonsterData monsterData = DataManager.Instance.MonsterData[bossInfo.bossID];
        CardData cardData = DataManager.Instance.CardData[monsterData.CardID];

        // The fraction of HP left picks the colour tag: below 0.2 it is red, otherwise gold, and
        // [-] closes the tag. For example, 150 of 1000 gives 0.15, which is red.
        float sliderValue = (float)bossInfo.leftHP / (float)bossInfo.totalHP;
        // The #,# pattern adds group separators, so 1234567 becomes 1,234,567. With this pattern a
        // value of 0 prints as an empty string.
        m_RemainHp.text = string.Format("{2}{0:#,#}[-]/{1:#,#}", bossInfo.leftHP, bossInfo.totalHP, sliderValue < 0.2f ? "[ff0000]" : "[ffcc33]");
        m_RemainHpBar.sliderValue = (float)bossInfo.leftHP / (float)bossInfo.totalHP;
        int temp = 3;
        switch (monsterData.Level)
        {
            case 2:
                temp = 0;
                break;
        }
        m_BossName.text = string.Format("{0}", cardData.Name);

        if (m_BossInfo.bossType.Get() == (int)GameEnum.EBossType.EBossType_Clan)
        {
            m_BossName.text = string.Format("{0}", cardData.Name);
        }


        m_OwnerText.text = string.Format(StringLoc.Loc("fBossOwner"), bossInfo.ownerNickname);
        m_BossLevel.text = string.Format(StringLoc.Loc("tLv"), monsterData.Level.ToString());
        ResourceManager.LoadTexture(m_Icon, GameEnum.GetSmallIcon(monsterData.CardID));

        if (m_NewObj != null)
        {
            m_NewObj.SetActive(isNew);
        }

        if (m_BossInfo.bossType.Get() == (int)GameEnum.EBossType.EBossType_Clan)
        {
            NGUITools.SetActive(m_OwnerText.gameObject, false);
        }

        // When the player has an attack record for this boss's dbID, the label shows the attacks
        // left against EliteBossAttackNum, and the button is enabled only while some remain. A new
        // boss with no record shows the full count. With neither, the label and button keep their
        // previous state.
        if (PlayerInfomation.Instance.ElitebossAttackNumMap.ContainsKey(bossInfo.dbID))
        {
            m_AttackNumText.text = string.Format(StringLoc.Loc("fBossEngageAttackNum"), PlayerInfomation.Instance.ElitebossAttackNumMap[bossInfo.dbID], GameEnum.EliteBossAttackNum);
            if (PlayerInfomation.Instance.ElitebossAttackNumMap[bossInfo.dbID] > 0)
            {
                m_StartButton.isEnabled = true;
            }
            else

            {
                m_StartButton.isEnabled = false;
            }
        }
        else if (isNew)
        {
            m_AttackNumText.text = string.Format(StringLoc.Loc("fBossEngageAttackNum"), GameEnum.EliteBossAttackNum, GameEnum.EliteBossAttackNum);
            m_StartButton.isEnabled = true;
        }
    }

    void StartBtnDelegate(GameObject fObject)
    {
        EngageDelegate1(fObject);
    }
 
    void EngageDelegate1(GameObject obj)
    {
        SelectCard();
    }

    void ClickLeaderBoardDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("EliteBossRank_Dlg");
        // The rank dialog is keyed by dbID, not by bossID.
        PanelManagerCtrl.GetDialogComponent<Panel_EliteBossRank>("EliteBossRank_Dlg").Set(m_BossInfo.dbID);
    }

    void SelectCard()
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet tTeamCardSet = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        DeckInfo pDeckInfo = new DeckInfo();
        tTeamCardSet.Set(pDeckInfo);
        tTeamCardSet.onButtondelegate += OnAddTeamToMine;
    }

    void OnAddTeamToMine(DeckInfo pDeckInfo)
    {
    }

    /// <summary>
    /// Matches on bossID, not dbID. Returns false until Set has run.
    /// </summary>
    public bool EqualBoss(long bossId)
    {
        if (m_BossInfo != null && bossId == m_BossInfo.bossID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Assigned only by Set. It stays null before that, which Update and EqualBoss both check.
    /// </summary>
    public SBossInfo m_BossInfo
    {
        get;
        private set;
    }
}
