/*
 * Shows details for one battle agent in a dialog that pauses the game while it exists. The game is
 * paused in Start and resumed in OnDestroy, so closing through closeDelegate resumes it. Set fills
 * the name, level, HP and AP labels, adds one BuffDescItem per known buff to the table, and then
 * repositions it.
 */
using System.Collections.Generic;
using UnityEngine;
using LogicModule;

public class Panel_AgentInfo : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_NameText;

    [SerializeField]
    NGUILabel m_LevelText;

    [SerializeField]
    NGUISprite m_ElementSprite;

    [SerializeField]
    NGUILabel m_HpText;

    [SerializeField]
    NGUILabel m_ApText;

    [SerializeField]
    NGUILabel m_SkillText;

    [SerializeField]
    NGUILabel m_SkillDescText;

    [SerializeField]
    NGUITable m_BuffTable;

    [SerializeField]
    Transform m_ItemPrefab;

    [SerializeField]
    XUIButton m_CloseBtn;

    void Start()
    {
        MainGameUnity.instance.Pause(true);
        m_CloseBtn.AddClickDelegate(closeDelegate);
    }

    void OnDestroy()
    {
        MainGameUnity.instance.Resume();
    }

    public void Set(Agent ag)
    {
        m_NameText.text = DataManager.Instance.CardData[ag.cardId].Name;
        m_LevelText.text = string.Format(StringLoc.Loc("UI_CardItem_Level"), ag.level);
        // Formats current over maximum, for example 30 and 50 become "30/50".
        m_HpText.text = string.Format("{0}/{1}", ag.health, ag.maxHealth);
        m_ApText.text = string.Format("{0}/{1}", ag.ap, ag.maxAP);

        foreach (KeyValuePair<GameBuff.BF_TYPE, GameBuff> kItem in ag.buff)
        {
            // Buffs whose type value has no BuffData entry get no row.
            if (DataManager.Instance.BuffData.ContainsKey((int)kItem.Key))
            {
                Transform tObj = Instantiate(m_ItemPrefab) as Transform;
                tObj.parent = m_BuffTable.transform;
                tObj.localPosition = Vector3.zero;
                tObj.localScale = Vector3.one;
                tObj.GetComponent<BuffDescItem>().Set(kItem.Value);
            }
        }

        m_BuffTable.Reposition();
    }

    void closeDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog("AgentInfo_Dlg");
    }
}
