using UnityEngine;

/// <summary>
/// A guild PvE level's details: its name, the suggested team power, and the attacks the guild
/// has made on it.
/// </summary>
public class GuildLevelDetailInfo : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Name;

    [SerializeField]
    private NGUILabel m_SuggestPower;

    [SerializeField]
    private NGUILabel m_AttackCount;

    public void Set(int mapID)
    {
        LevelData level = DataManager.Instance.LevelData[mapID];
        m_Name.text = level.Name;
        m_SuggestPower.text = level.Suggestpower.ToString();
        GuildPveProgress progress;
        int attacks = 0;
        if (PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.PVEProgress.TryGetValue(mapID, out progress))
        {
            attacks = progress.AttackCount;
        }
        m_AttackCount.text = attacks.ToString();
    }
}
