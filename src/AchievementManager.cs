using UnityEngine;

/// <summary>
/// Mirrors the game's achievements to the platform's achievements service (Social), under each
/// achievement's AndroidID. Only achievements marked AppleCenter in the table are mirrored.
/// </summary>
public static class AchievementManager
{
    /// <summary>Signs the local user in to the platform service, once.</summary>
    public static void Init()
    {
        if (!Social.localUser.authenticated)
            Social.localUser.Authenticate(delegate (bool success)
            {
                LogManager.Log_Info("Achievements sign-in: " + success);
            });
    }

    public static void ShowAchievements()
    {
        if (Social.localUser.authenticated)
            Social.ShowAchievementsUI();
    }

    public static void OnComplete(int achievementID)
    {
        AchievementData data;
        if (DataManager.Instance.AchivementData.TryGetValue(achievementID, out data))
            report(data, 100.0);
    }

    public static void OnInitCompleted(mapCompletedAchievement completed)
    {
        foreach (int achievementID in completed.Keys)
            OnComplete(achievementID);
    }

    public static void OnInitCriteriaProgress(mapCriteriaProgress progress)
    {
        foreach (CriteriaProgress criteria in progress.Values)
            OnProgress(criteria);
    }

    /// <summary>Reports the share of CriteriaValue reached for every achievement counted by this criteria.</summary>
    public static void OnProgress(CriteriaProgress criteria)
    {
        foreach (AchievementData data in DataManager.Instance.AchivementData.Values)
        {
            if (data.CriteriaEntry == criteria.ID)
                report(data, System.Math.Min(100.0, criteria.counter * 100.0 / data.CriteriaValue));
        }
    }

    private static void report(AchievementData data, double percent)
    {
        if (!data.AppleCenter || string.IsNullOrEmpty(data.AndroidID) || !Social.localUser.authenticated)
            return;
        Social.ReportProgress(data.AndroidID, percent, delegate (bool success)
        {
            if (!success)
                LogManager.Log_Warn("Achievement report failed: " + data.AndroidID);
        });
    }
}
