using UnityEngine;

/// <summary>
/// A player as the friend screens show one: name, level and leader card (PlayerInfoItem), and when
/// the player was last online.
/// </summary>
public class FriendHomeInfoItem : PlayerInfoItem
{
    [SerializeField]
    private NGUILabel m_LastLoginLab;

    public override void Set(PlayerInfo info)
    {
        base.Set(info);
        // A record without a login time (a search result, an applicant) leaves the line blank.
        m_LastLoginLab.text = info.LastLogin > 0 ? PlayerInfoDataTool.TimeToString(info.LastLogin) : string.Empty;
    }
}
