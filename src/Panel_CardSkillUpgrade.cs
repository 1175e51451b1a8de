/*
 * Lists a card's skill slots with their upgrade state and shows the player's soul balance. Set
 * stores the card, then fills the soul label and every slot. After that, menu events for a skill
 * level-up or a failed level-up re-read the card from the player's card data by bag slot. Only the
 * slot whose ID divided by 1000 matches the skill's is refreshed, and the success path also plays
 * that slot's effect. Back, by button or by the back input registered in Start, returns to the
 * card info panel with the current card.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardSkillUpgrade : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_BalanceText;

    [SerializeField]
    XUIButton m_BackBtn;

    [SerializeField]
    List<SkillUpgradeItem> m_SkillUpgradeItemList;

    #region Field
    /// <summary>
    /// On each skill event this is replaced by the latest copy from the player's card data, so the
    /// back action hands over current values.
    /// </summary>
    CardInfo m_CardInfo;
    #endregion

    void Start()
    {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        MenuObject.Instance.onLevelUpSkill += OnLevelUpSkill;
        MenuObject.Instance.onSoulUpdate += OnSoulUpdate;
        MenuObject.Instance.onLevelUpSkillResultFail += OnLevelUpSkillResultFail;
        InputManager.Instance.Register(IBackDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onLevelUpSkill -= OnLevelUpSkill;
        MenuObject.Instance.onSoulUpdate -= OnSoulUpdate;
        MenuObject.Instance.onLevelUpSkillResultFail -= OnLevelUpSkillResultFail;
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    public void Set(CardInfo tCardInfo)
    {
        m_CardInfo = tCardInfo;
        Init();
    }

    void Init()
    {
        OnSoulUpdate();
        InitInfo();
    }

    /// <summary>
    /// A slot ID divided by 1000 picks the entry in the card's Skill array whose current ID is
    /// shown; for example, 2005 reads Skill[2].
    /// </summary>
    void InitInfo()
    {
        // Remembers the first slot's ID so that unlearned later slots can derive their IDs from
        // it.
        int skill0ID = 0;
        for (int i = 0; i < m_SkillUpgradeItemList.Count; i++)
        {
            if (i == 0)
            {
                skill0ID = m_CardInfo.Data.Skill[i];
            }

            int cardSkillID = m_CardInfo.Data.Skill[i];
            if (cardSkillID != 0)
            {
                int cardSkillIndex = cardSkillID / 1000;
                cardSkillID = m_CardInfo.Skill[cardSkillIndex].ID;

                // If ID + 1 exists in SkillData the skill has a next level, and the upgrade flag
                // is true only while its level is below the card's level. With no next level, the
                // other Set overload is called with true.
                if (DataManager.Instance.SkillData.ContainsKey(cardSkillID + 1))
                {
                    if (DataManager.Instance.SkillData[cardSkillID].Level < m_CardInfo.Level)
                    {
                        m_SkillUpgradeItemList[i].Set(cardSkillID, m_CardInfo, true);
                    }
                    else
                    {
                        m_SkillUpgradeItemList[i].Set(cardSkillID, m_CardInfo, false);
                    }
                }
                else
                {
                    m_SkillUpgradeItemList[i].Set(cardSkillID, true);
                }
            }
            else if (skill0ID != 0)
            {
                // An unlearned slot i gets the first skill's ID plus i thousand and needs card
                // level i + 2; a first ID of 1010 at slot 2 gives 3010, needing level 4.
                cardSkillID = skill0ID + i * 1000;
                int needCardLevel = i + 2;
                m_SkillUpgradeItemList[i].Set(cardSkillID, false, needCardLevel);
            }
            else
            {
                // Reached when both this slot's ID and the first slot's ID are 0.
                Debug.LogError("The first skill ID  is not exist!");
            }
        }
    }

    void OnSoulUpdate()
    {
        m_BalanceText.text = PlayerInfomation.Instance.Soul.ToString();
    }

    void OnLevelUpSkill(int tskillID)
    {
        // If the card has left the player's card data, nothing is refreshed.
        if (!PlayerInfomation.Instance.CardData.ContainsKey(m_CardInfo.bagSlot))
        {
            return;
        }
        m_CardInfo = PlayerInfomation.Instance.CardData[m_CardInfo.bagSlot];

        for (int j = 0; j < m_SkillUpgradeItemList.Count; j++)
        {
            // Matches a slot by comparing thousands: the slot's ID / 1000 against the upgraded
            // skill's ID / 1000.
            int cardSkillIndex = m_SkillUpgradeItemList[j].SkillID / 1000;

            if (cardSkillIndex == tskillID / 1000)
            {
                int cardSkillID = m_CardInfo.Skill[cardSkillIndex].ID;

                // The effect plays before Set redraws the slot with the new ID.
                m_SkillUpgradeItemList[j].ShowVfx();
                if (DataManager.Instance.SkillData.ContainsKey(cardSkillID + 1))
                {
                    if (DataManager.Instance.SkillData[cardSkillID].Level < m_CardInfo.Level)
                    {
                        m_SkillUpgradeItemList[j].Set(cardSkillID, m_CardInfo, true);
                    }
                    else
                    {
                        m_SkillUpgradeItemList[j].Set(cardSkillID, m_CardInfo, false);
                    }
                }
                else
                {
                    m_SkillUpgradeItemList[j].Set(cardSkillID, true);
                }
            }
        }
    }

    //升级技能失败时刷新
    void OnLevelUpSkillResultFail(int tskillID)
    {
        // Uses the same refresh as OnLevelUpSkill but without the effect, so the slot shows the
        // values now held in the player's card data.
        if (!PlayerInfomation.Instance.CardData.ContainsKey(m_CardInfo.bagSlot))
        {
            return;
        }
        m_CardInfo = PlayerInfomation.Instance.CardData[m_CardInfo.bagSlot];

        for (int j = 0; j < m_SkillUpgradeItemList.Count; j++)
        {
            int cardSkillIndex = m_SkillUpgradeItemList[j].SkillID / 1000;

            if (cardSkillIndex == tskillID / 1000)
            {
                int cardSkillID = m_CardInfo.Skill[cardSkillIndex].ID;

                if (DataManager.Instance.SkillData.ContainsKey(cardSkillID + 1))
                {
                    if (DataManager.Instance.SkillData[cardSkillID].Level < m_CardInfo.Level)
                    {
                        m_SkillUpgradeItemList[j].Set(cardSkillID, m_CardInfo, true);
                    }
                    else
                    {
                        m_SkillUpgradeItemList[j].Set(cardSkillID, m_CardInfo, false);
                    }
                }
                else
                {
                    m_SkillUpgradeItemList[j].Set(cardSkillID, true);
                }
            }
        }
    }

    void BackBtnDelegate(GameObject tObj)
    {
        IBackDelegate();
    }

    /// <summary>
    /// Shared by the back button and the back input registered in Start, so both lead to the same
    /// panel switch.
    /// </summary>
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("CardInfoHome_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").Set(m_CardInfo);
    }
}
