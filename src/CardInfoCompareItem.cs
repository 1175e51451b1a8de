using UnityEngine;

/// <summary>
/// Stats of a card before and after an advance, side by side: level, health, physical and magic
/// attack and defence. A stat that grew shows its gain in green.
/// </summary>
public class CardInfoCompareItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Level;
    [SerializeField]
    private NGUILabel m_HP;
    [SerializeField]
    private NGUILabel m_Atk;
    [SerializeField]
    private NGUILabel m_Def;
    [SerializeField]
    private NGUILabel m_MAtk;
    [SerializeField]
    private NGUILabel m_MDef;

    public void Set(CardInfo newInfo, CardInfo oldInfo)
    {
        SetLabel(m_Level, oldInfo.Level, newInfo.Level);
        SetLabel(m_HP, oldInfo.HP_, newInfo.HP_);
        SetLabel(m_Atk, oldInfo.AtkPhysics, newInfo.AtkPhysics);
        SetLabel(m_Def, oldInfo.DefPhysics, newInfo.DefPhysics);
        SetLabel(m_MAtk, oldInfo.AtkMagic, newInfo.AtkMagic);
        SetLabel(m_MDef, oldInfo.DefMagic, newInfo.DefMagic);
    }

    /// <summary>
    /// "old -> new", with "(+gain)" when the value rose, e.g. "120 -> 135 [00ff00](+15)[-]".
    /// </summary>
    private static void SetLabel(NGUILabel label, int oldValue, int newValue)
    {
        if (newValue > oldValue)
        {
            label.text = string.Format("{0} -> {1} [00ff00](+{2})[-]", oldValue, newValue, newValue - oldValue);
        }
        else
        {
            label.text = string.Format("{0} -> {1}", oldValue, newValue);
        }
    }
}
