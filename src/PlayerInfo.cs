using System;
using System.Collections.Generic;

/// <summary>
/// Another player as the friend, guild, ranking and opponent screens show them, built from
/// whichever record the server sent. Fields a record does not carry keep their defaults.
/// </summary>
public class PlayerInfo
{
    public string Account = string.Empty;
    public string Nickname = string.Empty;
    public int Level;

    /// <summary>
    /// Guild name, empty when the player has none.
    /// </summary>
    public string Clan = string.Empty;

    /// <summary>
    /// The leader card a friend lends, or null.
    /// </summary>
    public CardInfo LeadCard;

    /// <summary>
    /// An opponent's defending team by team slot, and the slot that leads it.
    /// </summary>
    public Dictionary<int, CardInfo> Deck;
    public int LeaderSlot;

    public int PVPRank;
    public int PVPScore;
    public int WinRate;

    public long LastLogin;

    /// <summary>
    /// When the friend's leader card was last borrowed.
    /// </summary>
    public long Cooldown;

    /// <summary>
    /// Energy the friend sent that is waiting to be taken, and until when it can be taken.
    /// </summary>
    public int recvValue;
    public long recvTime;

    public PlayerInfo()
    {
    }

    public PlayerInfo(SFriendInfo info)
    {
        Account = info.account;
        Nickname = info.nickname;
        Level = info.level;
        Clan = info.guildName;
        LastLogin = info.lastLoginTime;
        Cooldown = info.cardUsedTime;
        LeadCard = LeaderCard(info.leaderCard);
    }

    public PlayerInfo(SFriendApplyInfo info)
    {
        Account = info.account;
        Nickname = info.nickname;
        Level = info.level;
        Clan = info.guildName;
        LeadCard = LeaderCard(info.leaderCard);
    }

    public PlayerInfo(GuildApplicantInfo info)
    {
        Nickname = info.PlayerName;
        Level = info.PlayerLevel;
    }

    public PlayerInfo(SPvPLeaderBoardInfo info)
    {
        Nickname = info.nickname;
        Level = info.level;
        PVPRank = info.rank;
        PVPScore = info.score;
    }

    /// <summary>
    /// The defending cards fill team slots in the order sent; leaderSlot indexes that order.
    /// </summary>
    public PlayerInfo(SPvPOpponentInfo info)
    {
        Account = info.account;
        Nickname = info.nickname;
        Level = info.level;
        PVPRank = info.pvpRank;
        Clan = info.guildName;
        Deck = new Dictionary<int, CardInfo>();
        LeaderSlot = info.defBag.leaderSlot;
        int teamSlot = 0;
        foreach (SItemInfo item in info.defBag.iteminfos)
        {
            Deck.Add(teamSlot++, new CardInfo(item, GameEnum.BAG_CARD));
        }
    }

    static CardInfo LeaderCard(SItemInfo item)
    {
        return item == null || item.ID == 0 ? null : new CardInfo(item, GameEnum.BAG_CARD);
    }

    public void UpdateExpeditionTime(int expeditionUsedTime)
    {
        LeadCard.expeditionUsedTime = expeditionUsedTime;
    }

    /// <summary>
    /// A friend's leader card joins at most one expedition a day: it can go unless it was sent
    /// out since the start of today.
    /// </summary>
    public bool CanExpedition()
    {
        if (LeadCard == null)
        {
            return false;
        }
        DateTime used = DateTimeOffset.FromUnixTimeSeconds(LeadCard.expeditionUsedTime).LocalDateTime;
        DateTime now = DateTimeOffset.FromUnixTimeSeconds(SyncTime.GetSystemTimeLong()).LocalDateTime;
        return used.Date < now.Date;
    }
}
