using UnityEngine;

/// <summary>
/// The card face that Cardholder and the battle's card bar instantiate: the card's art, its name in
/// its rarity's colour, its level, and for a fragment the fragment mark and count.
/// </summary>
public class CardItem : MonoBehaviour
{
    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private GameObject m_LevelObj;
    [SerializeField]
    private GameObject m_FragmentObj;
    [SerializeField]
    private NGUILabel m_FragmentLab;

    public CardInfo Info { get; private set; }

    public void Set(int id)
    {
        Set(new CardInfo(id));
    }

    public void Set(CardInfo info)
    {
        Info = info;
        PlayerInfoDataTool.LoadBigCardIcon(info, m_Icon);
        // The name comes from Data (DataID), which a fragment also has; CardName would throw for it.
        m_NameLab.text = string.Format(CardTool.GetCardNameColor(info), info.Data.Name);
        m_LevelLab.text = string.Format(StringLoc.Loc("UI_CardItem_Level"), info.Level);
        NGUITools.SetActive(m_FragmentObj, info.IsFragment);
        m_FragmentLab.text = info.IsFragment ? string.Format("{0}/{1}", info.FragmentCount, info.FragmentMax) : string.Empty;
        NGUITools.SetActive(m_LevelObj, !info.IsFragment);
    }

    public void HideLevel()
    {
        NGUITools.SetActive(m_LevelObj, false);
    }
}
