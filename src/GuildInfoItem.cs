using UnityEngine;

/// <summary>
/// A line of the guild history: what happened and when. Rows alternate their background by index.
/// </summary>
public class GuildInfoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_TextLab;
    [SerializeField]
    private NGUILabel m_TimeLab;
    [SerializeField]
    private GameObject m_OddBg;

    /// <summary>
    /// time is in seconds since 1970.
    /// </summary>
    public void Set(string text, long time, int index)
    {
        m_TextLab.text = text;
        m_TimeLab.text = PlayerInfoDataTool.DetailTimeToString(time);
        NGUITools.SetActive(m_OddBg, index % 2 == 1);
    }
}
