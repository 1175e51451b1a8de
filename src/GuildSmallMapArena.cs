using UnityEngine;

/// <summary>
/// A stage tile of the guild's PvE map: a PvE tile that also shows how far the guild has beaten the
/// stage (the damage done against the stage's total monster health).
/// </summary>
public class GuildSmallMapArena : PveSmallArea
{
    [SerializeField]
    private NGUILabel m_ProgressLab;
    [SerializeField]
    private NGUISlider m_ProgressBar;

    protected override void SetGuildProgress()
    {
        long done = 0;
        GuildPveProgress progress;
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.PVEProgress.TryGetValue(mapID, out progress))
        {
            done = progress.Progress;
        }
        long all = DataManager.Instance.BattleData.ContainsKey(mapID) ? PlayerInfoDataTool.GetGuildMapAllProgress(mapID) : 0;
        float ratio = all > 0 ? Mathf.Clamp01((float)done / all) : 0f;
        m_ProgressBar.sliderValue = ratio;
        m_ProgressLab.text = string.Format("{0:P0}", ratio);
    }
}
