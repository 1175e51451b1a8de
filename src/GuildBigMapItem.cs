using UnityEngine;

/// <summary>
/// A region of the guild's PvE map on the guild activity panel. An unlocked region opens its map of
/// stages (the guild level scene); a locked one shows the guild level that unlocks it.
/// </summary>
public class GuildBigMapItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LockLab;
    [SerializeField]
    private GameObject m_LockObj;
    [SerializeField]
    private XUIButton m_Btn;

    private int m_MapID;
    private bool m_IsUnlock;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    /// <summary>
    /// mapID is a base map of the level table.
    /// </summary>
    public void Set(int mapID, bool isUnlock)
    {
        m_MapID = mapID;
        m_IsUnlock = isUnlock;
        m_NameLab.text = DataManager.Instance.LevelData[mapID].Name;
        NGUITools.SetActive(m_LockObj, !isUnlock);
        m_LockLab.text = isUnlock ? string.Empty
            : string.Format(StringLoc.Loc("tGuildLevelUnlock"), PlayerInfoDataTool.GetGuildBaseMapDataInfo(mapID).GuildLevel);
    }

    private void ClickDelegate(GameObject obj)
    {
        if (!m_IsUnlock)
        {
            return;
        }
        // The level map scene shows the guild's map (Panel_GuildLevel) for a guild region in PveBigArena.
        if (TempData.GlobalDatas.HaveData("PveBigArena"))
        {
            TempData.GlobalDatas.UpdateData("PveBigArena", m_MapID);
        }
        else
        {
            TempData.GlobalDatas.AddData("PveBigArena", m_MapID);
        }
        Panel_GuildLevel.FastIntoMap = true;
        UIManager.LoadScene("Menu_PveLevel");
    }
}
