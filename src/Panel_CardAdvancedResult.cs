/*
 * Shows the outcome of a card advancement. Set stores the new and old card info, fills in the name
 * and holder, and compares the leader skill and skill slots 1 to 6 to build a line of new skill
 * names. It then starts a coroutine that plays each tween 0.2 seconds apart. The stop-effect
 * button clears m_ShowEffect, so any tweens not yet reached play at once with zero duration.
 * Closing, by button or through the input manager, destroys the dialog and posts an "evolve"
 * message; if a new skill was found, it also opens the unlock dialog for that skill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_CardAdvancedResult : MonoBehaviour 
{
    [SerializeField] XUIButton          m_CloseBtn;
    [SerializeField] CardInfoCompareItem    m_CardLevelUpPropertiesItem;
    [SerializeField] NGUILabel      m_CardName;
    [SerializeField] Cardholder     m_SelectHolder;
    [SerializeField] NGUILabel      m_NewSkill;

    private List<NGUITweener> m_PlayTweenerList = new List<NGUITweener>();

    [SerializeField] List<NGUITweener> m_ObjectTween;
    [SerializeField] NGUITweener m_NewSkillObjectTween;

    [SerializeField] XUIButton m_StopEffectBtn;

    private CardInfo m_CardInfo;
    private CardInfo m_OldCardInfo;
    private string LeaderSkill = string.Empty;
    private string NewSkillText = string.Empty;
    private bool FlagNewSKill = false;
    /// <summary>
    /// Holds the last changed skill found. Slots are checked after the leader skill, so if both the
    /// leader skill and slot 3 changed, this ends up as the slot 3 ID.
    /// </summary>
    private int NewSkillID = 0;

    private bool m_ShowEffect = true;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_StopEffectBtn.AddClickDelegate(StopEffectBtnDelegate);
        // The input manager's close action runs the same path as the close button; OnDestroy
        // removes the registration.
        InputManager.Instance.Register(ICloseDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void Init()
    {
        m_CardName.text = m_CardInfo.CardName;
        m_SelectHolder.Set(m_CardInfo);

        GetNewSkill();
    }

    /// <summary>
    /// 判断是否存在新技能并显示
    /// </summary>
    void GetNewSkill()
    {
        if (m_CardInfo.Data.LeaderSkill != m_OldCardInfo.Data.LeaderSkill)
        {
            LeaderSkill = GetNameString(m_CardInfo.Data.LeaderSkill);
            NewSkillText += LeaderSkill + " ";
            NewSkillID = m_CardInfo.Data.LeaderSkill;
        }

        // Only indices 1 through 6 are compared; index 0 of Skill is not checked.
        for (int i = 1; i < 7; i++)
        {
            if (m_CardInfo.Data.Skill[i] != m_OldCardInfo.Data.Skill[i])
            {
                string SkillString = GetNameString(m_CardInfo.Data.Skill[i]);
                NewSkillText += SkillString + " ";
                NewSkillID = m_CardInfo.Data.Skill[i];
            }
        }

        if (NewSkillText != string.Empty)
        {
            FlagNewSKill = true;
            NGUITools.SetActive(m_NewSkill.gameObject, true);
            m_NewSkill.text = string.Format(StringLoc.Loc("tUnlockNewSkill"), NewSkillText);
            // Appends the new-skill tween so it plays last. This runs from Init before Set starts
            // ShowCoroutine, so the list is complete before the loop reads its Count.
            m_ObjectTween.Add(m_NewSkillObjectTween);
        }
        else
        {
            NGUITools.SetActive(m_NewSkill.gameObject, false);
            if (m_NewSkill != null)
                m_NewSkill.text = string.Format(StringLoc.Loc("tNothing"));
        }
    }

    string GetNameString(int Id)
    {
        string Name = DataManager.Instance.SkillData[Id].Name;
        return Name;
    }

    /// <summary>
    /// 所有信息的初始化
    /// </summary>
    public void Set(CardInfo pCardInfo, CardInfo oldCardInfo)
    {
        m_CardInfo = pCardInfo;
        m_OldCardInfo = oldCardInfo;
        Init();
        m_CardLevelUpPropertiesItem.Set(pCardInfo, oldCardInfo);
        StartCoroutine(ShowCoroutine());
    }

    void ICloseDelegate()
    {
        m_ShowEffect = false;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        ChargeManager.Instance.PostMessage("evolve", m_CardInfo.ID);
        if (FlagNewSKill)
        {
            // The unlock dialog opens only when NewSkillID has an entry in SkillData.
            if (DataManager.Instance.SkillData.ContainsKey(NewSkillID))
            {
                PanelManagerCtrl.ShowDialog("UnlockNewSkill_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_UnlockNewSkill>("UnlockNewSkill_Dlg").Set(NewSkillID);
            }
        }
    }

    void CloseDelegate(GameObject gObj)
    {
        ICloseDelegate();
    }

    void StopEffectBtnDelegate(GameObject gObj)
    {
        m_ShowEffect = false;
    }

    IEnumerator ShowCoroutine()
    {
        // Waits one frame before the first tween plays.
        yield return null;
        for (int i = 0; i < m_ObjectTween.Count; i++)
        {
            m_ObjectTween[i].Play(true);
            if (m_ShowEffect)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                // Once the effect is stopped, each remaining tween is still started, but with
                // duration zero and no wait between them.
                m_ObjectTween[i].duration = 0;
            }
        }
    }
}
