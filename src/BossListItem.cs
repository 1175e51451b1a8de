using UnityEngine;

/// <summary>
/// A world boss on the boss list: its name and level, health left, who found it, time left, and a
/// mark for a boss the player has not fought yet. A click shows the boss (the list answers
/// onGetWorldBoss by opening the boss panel).
/// </summary>
public class BossListItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_BossName;
    [SerializeField]
    private NGUILabel m_BossLevel;
    [SerializeField]
    private NGUILabel m_RemainHp;
    [SerializeField]
    private NGUISlider m_RemainHpBar;
    [SerializeField]
    private NGUILabel m_OwnerText;
    [SerializeField]
    private NGUILabel m_RemainTime;
    [SerializeField]
    private GameObject m_NewObj;
    [SerializeField]
    private XUIButton m_Btn;

    private SBossInfo m_BossInfo;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    void Update()
    {
        if (m_BossInfo == null)
        {
            return;
        }
        System.TimeSpan span = SyncTime.GetLeftTime(m_BossInfo.endTime);
        if (span.TotalSeconds <= 0)
        {
            m_RemainTime.text = StringLoc.Loc("fBossEscaped");
        }
        else
        {
            m_RemainTime.text = string.Format(StringLoc.Loc("fRemainTimeBoss"), (int)span.TotalHours, span.Minutes, span.Seconds);
        }
    }

    /// <summary>
    /// isNew is true for a boss the player has no damage record on.
    /// </summary>
    public void Set(SBossInfo info, bool isNew)
    {
        m_BossInfo = info;
        MonsterData monster = DataManager.Instance.MonsterData[info.bossID];
        m_BossName.text = DataManager.Instance.CardData[monster.CardID].Name;
        m_BossLevel.text = string.Format(StringLoc.Loc("tLv"), monster.Level);
        ResourceManager.LoadTexture(m_Icon, GameEnum.GetSmallIcon(monster.CardID));
        float ratio = info.totalHP > 0 ? (float)info.leftHP / info.totalHP : 0f;
        m_RemainHp.text = string.Format("{0}/{1}", info.leftHP, info.totalHP);
        m_RemainHpBar.sliderValue = ratio;
        m_OwnerText.text = string.Format(StringLoc.Loc("fBossOwner"), info.ownerNickname);
        NGUITools.SetActive(m_NewObj, isNew);
    }

    private void ClickDelegate(GameObject obj)
    {
        MenuObject.Instance.On_GetWorldBoss(m_BossInfo);
    }
}
