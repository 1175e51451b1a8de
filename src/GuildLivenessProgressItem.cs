using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild's activity points of the day against the points the last daily reward box needs, as a
/// bar; it follows every liveness update.
/// </summary>
public class GuildLivenessProgressItem : MonoBehaviour
{
    [SerializeField]
    private NGUISlider m_Bar;
    [SerializeField]
    private NGUILabel m_NumLab;

    void Start()
    {
        MenuObject.Instance.onUpdateLiveness += UpdateInfo;
        UpdateInfo();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateLiveness -= UpdateInfo;
    }

    private void UpdateInfo()
    {
        long liveness = PlayerInfomation.Instance.Clan != null ? PlayerInfomation.Instance.Clan.DailyLiveness : 0;
        long max = 0;
        foreach (KeyValuePair<int, GuildDailyEventData> pair in DataManager.Instance.GuildDailyEventData)
        {
            if (pair.Value.NeedPoints() > max)
            {
                max = pair.Value.NeedPoints();
            }
        }
        m_Bar.sliderValue = max > 0 ? Mathf.Clamp01((float)liveness / max) : 0f;
        m_NumLab.text = string.Format("{0}/{1}", liveness, max);
    }
}
