using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A card's four devil blood enhancements (HP, attack, defence, intelligence) against their
/// maxima, with what the picked items would add. The attribute ids of a devil fruit item are 1 HP,
/// 2 attack, 4 defence and 3 intelligence.
/// </summary>
public class DevilBloodInfo : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_HP;

    [SerializeField]
    private NGUILabel m_Atk;

    [SerializeField]
    private NGUILabel m_Def;

    [SerializeField]
    private NGUILabel m_INT;

    /// <summary>
    /// Seconds a PlayAnimation count takes.
    /// </summary>
    const float AnimationTime = 0.5f;

    private CardInfo m_CardInfo;

    /// <summary>
    /// pItems maps picked item id to count.
    /// </summary>
    public void Set(CardInfo pCardInfo, Dictionary<int, int> pItems)
    {
        m_CardInfo = pCardInfo;
        Show(m_HP, pCardInfo.VIT_Enhance, pCardInfo.VIT_EnhanceMax, Gain(pItems, 1));
        Show(m_Atk, pCardInfo.STR_Enhance, pCardInfo.STR_EnhanceMax, Gain(pItems, 2));
        Show(m_Def, pCardInfo.AGI_Enhance, pCardInfo.AGI_EnhanceMax, Gain(pItems, 4));
        Show(m_INT, pCardInfo.INT_Enhance, pCardInfo.INT_EnhanceMax, Gain(pItems, 3));
    }

    /// <summary>
    /// Counts the named attribute's label ("HP", "Atk", "Def" or "INT") up from one value to
    /// another.
    /// </summary>
    public void PlayAnimation(string attribute, float from, float to)
    {
        NGUILabel label;
        float max;
        switch (attribute)
        {
            case "HP": label = m_HP; max = m_CardInfo.VIT_EnhanceMax; break;
            case "Atk": label = m_Atk; max = m_CardInfo.STR_EnhanceMax; break;
            case "Def": label = m_Def; max = m_CardInfo.AGI_EnhanceMax; break;
            case "INT": label = m_INT; max = m_CardInfo.INT_EnhanceMax; break;
            default: return;
        }
        StartCoroutine(Count(label, from, to, max));
    }

    IEnumerator Count(NGUILabel label, float from, float to, float max)
    {
        for (float t = 0; t < AnimationTime; t += Time.deltaTime)
        {
            Show(label, Mathf.Lerp(from, to, t / AnimationTime), max, 0);
            yield return null;
        }
        Show(label, to, max, 0);
    }

    static float Gain(Dictionary<int, int> items, int attributeID)
    {
        float gain = 0;
        foreach (KeyValuePair<int, int> item in items)
        {
            UseItemData data;
            float value;
            if (DataManager.Instance.ItemData.TryGetValue(item.Key, out data) && data.Attributes.TryGetValue(attributeID, out value))
            {
                gain += value * item.Value;
            }
        }
        return gain;
    }

    static void Show(NGUILabel label, float value, float max, float gain)
    {
        label.text = gain > 0
            ? string.Format("{0:0.00}/{1:0.00} [00ff00]+{2:0.00}[-]", value, max, gain)
            : string.Format("{0:0.00}/{1:0.00}", value, max);
    }
}
