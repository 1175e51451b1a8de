using UnityEngine;

/// <summary>
/// One skill slot of a card on the skill upgrade screen: the skill, its level and text, and the
/// buttons that level it up once (LevelUpSkill) or as far as the server allows (AutoLevelUpSkill).
/// A skill at its last level shows as maxed; a slot the card has not learned yet shows the card
/// level it needs.
/// </summary>
public class SkillUpgradeItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private NGUILabel m_DesLabel;

    [SerializeField]
    private NGUILabel m_StateLabel;

    [SerializeField]
    private XUIButton m_UpgradeBtn;

    [SerializeField]
    private XUIButton m_AutoBtn;

    [SerializeField]
    private GameObject m_LockObj;

    [SerializeField]
    private PlayVfxItem m_LevelUpVfx;

    private CardInfo m_CardInfo;

    public int SkillID { get; private set; }

    void Start()
    {
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
        if (m_AutoBtn != null)
        {
            m_AutoBtn.AddClickDelegate(AutoDelegate);
        }
        MenuObject.Instance.onAutoLevelUpSkill += OnAutoLevelUpSkill;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onAutoLevelUpSkill -= OnAutoLevelUpSkill;
    }

    /// <summary>
    /// A learned skill that has a next level; pCanUpgrade is false while the skill level has
    /// reached the card level.
    /// </summary>
    public void Set(int pSkillID, CardInfo pCardInfo, bool pCanUpgrade)
    {
        m_CardInfo = pCardInfo;
        InitSkill(pSkillID);
        SetButtons(pCanUpgrade, false);
        m_StateLabel.text = pCanUpgrade ? string.Empty : StringLoc.Loc("eItemError_Card_Maxlevel");
    }

    /// <summary>
    /// A learned skill at its last level (pIsMax is always true here).
    /// </summary>
    public void Set(int pSkillID, bool pIsMax)
    {
        InitSkill(pSkillID);
        SetButtons(false, false);
        m_StateLabel.text = pIsMax ? StringLoc.Loc("eItemError_SkillReachMaxLevel") : string.Empty;
    }

    /// <summary>
    /// A slot the card has not learned yet: it opens at card level pNeedCardLevel.
    /// </summary>
    public void Set(int pSkillID, bool pCanUpgrade, int pNeedCardLevel)
    {
        InitSkill(pSkillID);
        SetButtons(pCanUpgrade, true);
        m_StateLabel.text = string.Format(StringLoc.Loc("UI_SkillNeedCardLevel"), pNeedCardLevel);
    }

    public void ShowVfx()
    {
        if (m_LevelUpVfx != null)
        {
            m_LevelUpVfx.StartVfx();
        }
    }

    void InitSkill(int pSkillID)
    {
        SkillID = pSkillID;
        if (DataManager.Instance.SkillData.ContainsKey(pSkillID))
        {
            SkillData data = DataManager.Instance.SkillData[pSkillID];
            m_NameLabel.text = data.Name;
            m_LevelLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), data.Level);
            m_DesLabel.text = data.Des;
        }
        else
        {
            m_NameLabel.text = string.Empty;
            m_LevelLabel.text = string.Empty;
            m_DesLabel.text = string.Empty;
        }
    }

    void SetButtons(bool pEnabled, bool pLocked)
    {
        m_UpgradeBtn.isEnabled = pEnabled;
        if (m_AutoBtn != null)
        {
            m_AutoBtn.isEnabled = pEnabled;
        }
        if (m_LockObj != null)
        {
            NGUITools.SetActive(m_LockObj, pLocked);
        }
    }

    void UpgradeDelegate(GameObject gObj)
    {
        if (m_CardInfo == null)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LevelUpSkill((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot, SkillID));
    }

    void AutoDelegate(GameObject gObj)
    {
        if (m_CardInfo == null)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.AutoLevelUpSkill((byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot, SkillID));
    }

    /// <summary>
    /// The skill screen listens only to the single level-up, so this row refreshes itself after an
    /// auto level-up of its slot (slots are told apart by skill ID / 1000), by the screen's rule.
    /// </summary>
    void OnAutoLevelUpSkill(int pSkillID)
    {
        if (m_CardInfo == null || pSkillID / 1000 != SkillID / 1000
            || !PlayerInfomation.Instance.CardData.ContainsKey(m_CardInfo.bagSlot))
        {
            return;
        }
        CardInfo card = PlayerInfomation.Instance.CardData[m_CardInfo.bagSlot];
        int slot = SkillID / 1000;
        if (!card.Skill.ContainsKey(slot))
        {
            return;
        }
        int skillID = card.Skill[slot].ID;
        ShowVfx();
        if (DataManager.Instance.SkillData.ContainsKey(skillID + 1))
        {
            Set(skillID, card, DataManager.Instance.SkillData[skillID].Level < card.Level);
        }
        else
        {
            Set(skillID, true);
        }
    }
}
