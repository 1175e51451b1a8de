public static class PlayerInfoPVPNum
{
    /// <summary>
    /// Whether the expedition is open to the player: from GameEnum.OPEN_Expedition_LEVEL on.
    /// </summary>
    public static bool ExpeditionFlag
    {
        get { return PlayerInfomation.Instance.Level >= GameEnum.OPEN_Expedition_LEVEL; }
    }
}
