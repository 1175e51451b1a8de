using System.Collections.Generic;
using LogicModule;
using UnityEngine;

/// <summary>
/// The buff icons of an agent, on its health bar and its card in the battle bar: one sprite per buff
/// the buff table lists, in the slots the prefab has; unused slots are hidden.
/// </summary>
public class BuffIcon : MonoBehaviour
{
    [SerializeField]
    private List<NGUISprite> m_Icons;

    private Agent m_Agent;

    public void Set(Agent agent)
    {
        m_Agent = agent;
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        int i = 0;
        if (m_Agent != null)
        {
            foreach (KeyValuePair<GameBuff.BF_TYPE, GameBuff> pair in m_Agent.buff)
            {
                if (i >= m_Icons.Count)
                {
                    break;
                }
                BuffData data;
                if (DataManager.Instance.BuffData.TryGetValue((int)pair.Key, out data))
                {
                    m_Icons[i].spriteName = data.IconName;
                    NGUITools.SetActive(m_Icons[i].gameObject, true);
                    i++;
                }
            }
        }
        for (; i < m_Icons.Count; i++)
        {
            NGUITools.SetActive(m_Icons[i].gameObject, false);
        }
    }
}
