/*
 * Runs the target-picking dialog for a skill. It lays out buttons for enemy agents or for the
 * player's own agents, and fires the skill once enough targets are chosen. SetSkill must supply
 * the agent before Start, because Start calls init, which reads that agent's first skill.
 * Selections are kept in click order and passed both to the replay record and to the game's move
 * call. Then the dialog destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using LogicModule;

public class SkillControl : MonoBehaviour
{
    [SerializeField] private List<SkillControlItem> m_EnemyItems;
    [SerializeField] private List<SkillControlItem> m_MyItems;
    [SerializeField] private XUIButton m_CancelBtn;

    private int m_CurrentCount;
    /// <summary>
    /// Number of targets that completes the selection, set by init.
    /// </summary>
    private int m_MaxCount = 1;

    private Agent m_Agent;
    private int m_SkillID;
    private List<AgentUnity> m_SelectResult = new List<AgentUnity>();

    // Use this for initialization
    void Start()
    {
        // Every button starts hidden; init shows only the slots it fills.
        foreach (SkillControlItem item in m_EnemyItems)
        {
            item.GetComponent<XUIButton>().AddClickDelegate(selectDelegate);
            item.SetEnable(false);
        }
        foreach (SkillControlItem item in m_MyItems)
        {
            item.GetComponent<XUIButton>().AddClickDelegate(selectDelegate);
            item.SetEnable(false);
        }
        m_CancelBtn.AddClickDelegate(cancelDelegate);
        init();
    }

    public void SetSkill(Agent _agent, int _id)
    {
        m_Agent = _agent;
        m_SkillID = _id;
    }

    private void init()
    {
        int type = m_Agent.skill[0].useType;
        int count = 0;
        // If the skill's use-type flags include the select-enemy bit, enemies fill a grid of three
        // columns at slot posX + posY × 3, so posX 2, posY 1 goes to slot 5. Otherwise the
        // player's agents fill slots in iteration order.
        if ((type & (int)(TARGET_TYPE.USE_SELECT_ENEMY)) > 0)
        {
            foreach (KeyValuePair<int, LogicModule.Agent> item in MainGameUnity.instance.game.teams[1].agents)
            {
                // Agents without an entry in agentDict get no button and do not count.
                if (MainGameUnity.instance.agentDict.ContainsKey(item.Key))
                {
                    m_EnemyItems[item.Value.posX + item.Value.posY * 3].Set(MainGameUnity.instance.agentDict[item.Key]);
                    count++;
                }
            }
        }
        else
        {
            int index = 0;
            foreach (KeyValuePair<int, LogicModule.Agent> item in MainGameUnity.instance.game.teams[0].agents)
            {
                if (MainGameUnity.instance.agentDict.ContainsKey(item.Key))
                {
                    m_MyItems[index++].Set(MainGameUnity.instance.agentDict[item.Key]);
                    count++;
                }
            }
        }

        // The count needed is the skill's maximum, lowered to the number of buttons shown: a skill
        // allowing 3 targets with 2 agents shown needs 2.
        m_MaxCount = m_Agent.skill[0].maxCount > count ? count : m_Agent.skill[0].maxCount;
    }

    private void cancelDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog("SkillControl_Dlg");
    }

    private void selectDelegate(GameObject obj)
    {
        SkillControlItem item = obj.GetComponent<SkillControlItem>();
        // Clicking a selected button deselects it and removes its agent, so the result list keeps
        // the remaining picks in click order.
        if (item.IsSelected)
        {
            item.Select(false);
            m_CurrentCount--;
            m_SelectResult.Remove(item.Agent);
        }
        else
        {
            item.Select(true);
            m_CurrentCount++;
            m_SelectResult.Add(item.Agent);
            // The skill fires as soon as the count reaches the limit. Targets go in click order,
            // as agents to the move and as ids to the replay.
            if (m_CurrentCount == m_MaxCount)
            {
                Agent[] agents = new Agent[m_MaxCount];
                int[] agentIDs = new int[m_MaxCount];
                for (int i = 0; i < m_MaxCount; i++)
                {
                    agents[i] = m_SelectResult[i].Agent;

                    agentIDs[i] = m_SelectResult[i].Agent.id;
                }
                
                MainGameUnity.instance.game.replay.recordUseSkill(m_Agent.id, m_SkillID, agentIDs);
                MainGameUnity.instance.game.AgentMakeMove(m_Agent, agents, m_SkillID, 0, 0);
                PanelManagerCtrl.DestroyDialog("SkillControl_Dlg");
            }
        }
    }
}
