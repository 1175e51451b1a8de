/*
 * Set stores the card and fills the labels, and every button then hands that same stored card to
 * the panel or dialog it opens. Panels are switched in with BringIn and dialogs with ShowDialog,
 * and each target's component is fetched and given the card right after it is shown. OnAdvanced
 * reloads the stored card from the player's card data by bag slot and sets everything again.
 */
using UnityEngine;

/// <summary>
/// The bottom of the card screen: the card's fighting attributes, and the buttons that take the card
/// to levelling up, evolving, its skills (and buying skill points) and devil fruit. After an
/// evolution the card in the same bag slot is read again and the evolve effect is shown.
/// </summary>
public class CardInfoHomeBottom : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_HP;

    [SerializeField]
    private NGUILabel m_AtkPhysics;

    [SerializeField]
    private NGUILabel m_DefPhysics;

    [SerializeField]
    private NGUILabel m_AtkMagic;

    [SerializeField]
    private NGUILabel m_DefMagic;

    [SerializeField]
    private NGUILabel m_Cri;

    [SerializeField]
    private GameObject m_AdvancedVfx;

    [SerializeField]
    private XUIButton m_UpgradeBtn;

    [SerializeField]
    private XUIButton m_EvolveBtn;

    [SerializeField]
    private XUIButton m_SkillBtn;

    [SerializeField]
    private XUIButton m_SkillPointBtn;

    [SerializeField]
    private XUIButton m_DevilBloodBtn;

    /// <summary>
    /// Null until the first Set, and the button delegates read it directly, so Set has to run
    /// before any button can be clicked.
    /// </summary>
    private CardInfo m_CardInfo;

    void Start()
    {
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
        m_EvolveBtn.AddClickDelegate(EvolveDelegate);
        m_SkillBtn.AddClickDelegate(SkillDelegate);
        m_SkillPointBtn.AddClickDelegate(SkillPointDelegate);
        m_DevilBloodBtn.AddClickDelegate(DevilBloodDelegate);
    }

    public void Set(CardInfo pCardInfo)
    {
        m_CardInfo = pCardInfo;
        m_HP.text = pCardInfo.HP_.ToString();
        m_AtkPhysics.text = pCardInfo.AtkPhysics.ToString();
        m_DefPhysics.text = pCardInfo.DefPhysics.ToString();
        m_AtkMagic.text = pCardInfo.AtkMagic.ToString();
        m_DefMagic.text = pCardInfo.DefMagic.ToString();
        // "P1" shows a fraction as a percentage with one decimal, so 0.125 becomes 12.5 with a
        // percent sign; the exact sign and spacing follow the current culture.
        m_Cri.text = pCardInfo.Cri.ToString("P1");
        // Shards and cards without an evolve row cannot evolve.
        m_EvolveBtn.isEnabled = !pCardInfo.IsFragment && CardTool.GetEvoloveStoneData(pCardInfo.ID) != null;
    }

    void UpgradeDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("CardUpgrade_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_CardUpgrade>("CardUpgrade_Panel").Set(m_CardInfo);
    }

    void EvolveDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("CardAdvanced_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_CardAdvanced>("CardAdvanced_Dlg").Set(m_CardInfo);
    }

    void SkillDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("CardSkillUpgrade_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_CardSkillUpgrade>("CardSkillUpgrade_Panel").Set(m_CardInfo);
    }

    void SkillPointDelegate(GameObject gObj)
    {
        // This dialog is shown without being given the card.
        PanelManagerCtrl.ShowDialog("CardSkillPointAddResult_Dlg");
    }

    void DevilBloodDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("DevilBlood_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_DevilBlood>("DevilBlood_Panel").Set(m_CardInfo);
    }

    public void OnAdvanced()
    {
        if (m_CardInfo == null)
        {
            return;
        }
        CardInfo card;
        // The card is found again by the stored bag slot. If that slot holds no card, the old
        // values stay on screen, but the effect below still plays.
        if (PlayerInfomation.Instance.CardData.TryGetValue(m_CardInfo.bagSlot, out card))
        {
            Set(card);
        }
        // Only turned on here; nothing in this class turns it off again.
        NGUITools.SetActive(m_AdvancedVfx, true);
    }
}
