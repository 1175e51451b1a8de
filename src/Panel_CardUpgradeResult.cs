/*
 * Shows a card's name and its HP, physical attack and physical defense from before and after an
 * upgrade.
 */
using UnityEngine;

public class Panel_CardUpgradeResult : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_NameText;

    [SerializeField]
    NGUILabel m_PrevHp;

    [SerializeField]
    NGUILabel m_PrevAtk;

    [SerializeField]
    NGUILabel m_PrevDef;

    [SerializeField]
    NGUILabel m_CurHp;

    [SerializeField]
    NGUILabel m_CurAtk;

    [SerializeField]
    NGUILabel m_CurDef;

    CardInfo m_CardInfo;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// The passed card supplies the old values, and the current copy is read from the player's card
    /// data by its bag slot, so that slot must exist.
    /// </summary>
    public void Set(CardInfo cardInfo)
    {
        CardInfo c = null;
        c = PlayerInfomation.Instance.CardData[cardInfo.bagSlot];
        m_CardInfo = c;
        m_NameText.text = DataManager.Instance.CardData[cardInfo.ID].Name;
        m_PrevHp.text = cardInfo.HP_.ToString();
        m_PrevAtk.text = cardInfo.AtkPhysics.ToString();
        m_PrevDef.text = cardInfo.DefPhysics.ToString();
        m_CurHp.text = c.HP_.ToString();
        m_CurAtk.text = c.AtkPhysics.ToString();
        m_CurDef.text = c.DefPhysics.ToString();
    }

    void ClickDelegate(GameObject obj)
    {

    }
}
