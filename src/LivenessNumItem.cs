/*
 * Drives one indicator object that is shown whenever any guild daily activity needs attention.
 * Start subscribes On_UpdateLiveness to MenuObject.Instance.onUpdateLiveness and runs it once, and
 * OnDestroy removes that subscription. Each run recomputes the flag with the static
 * GetLivenessState and applies it to m_Obj.
 */
using UnityEngine;
using System.Collections.Generic;

public class LivenessNumItem : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Obj;
    private bool m_Flag;
    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onUpdateLiveness += On_UpdateLiveness;
        On_UpdateLiveness();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onUpdateLiveness -= On_UpdateLiveness; 
    }

    void Init()
    {
        if(m_Obj != null)
        {
            m_Obj.SetActive(m_Flag);
        }
    }
    /// <summary>
    /// 更新活跃度图标
    /// </summary>
    void On_UpdateLiveness()
    {
        m_Flag = GetLivenessState();
        Init();
    }



    /// <summary>
    /// Any one of three checks sets the result: an unclaimed box event whose NeedPoints the clan's
    /// DailyLiveness reaches, an expedition task that passes the same timeout test as
    /// LivenessInfoItem without its star filter, or a non-null Panel_GuildBossInfo.GuildBossInfo.
    /// </summary>
    public static bool GetLivenessState()
    {
        bool flag = false; //0最灰色 1 亮
        if (PlayerInfomation.Instance.GuildDailyStatus != null && PlayerInfomation.Instance.Clan != null)
        {
            long LivenessNum = PlayerInfomation.Instance.Clan.DailyLiveness;
            foreach (KeyValuePair<int, GuildDailyEventData> pair in DataManager.Instance.GuildDailyEventData)
            {
                GuildDailyEventData tData = pair.Value;
                int tIndex = tData.ID;
                long NeedNum = tData.NeedPoints();
                if (LivenessNum >= NeedNum)
                {
                    // Only event id 1 counts here. A box with a status entry is skipped once that
                    // status reaches GuildEventStatus_Rewarded, and a box with no entry counts as
                    // unclaimed.
                    if (PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(tIndex) && tData.EventId == 1)
                    {
                        int status = PlayerInfomation.Instance.GuildDailyStatus[tIndex];
                        if(PlayerInfomation.Instance.GuildDailyStatus[tIndex] >= (int)GuildEventStatus.GuildEventStatus_Rewarded)
                        {
                            continue;
                        }
                        
                        flag = true;
                        Debug.Log("liveness Index:" + tIndex + "needpoint:" + NeedNum + ": GuildDailyStatus:" + status);
                        break;
                    }
                    else if(tData.EventId == 1 && !PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(tIndex))
                    {
                        flag = true;
                        break;
                    }
                }
            }
        }
            

        // Runs even when GuildDailyStatus or Clan is null, so expeditions or the boss can still
        // turn the indicator on without clan data.
        if(PlayerInfomation.Instance.guildExpeditionMap != null)
        {
            foreach(KeyValuePair<long,SGuildExpeditionTask> pair in PlayerInfomation.Instance.guildExpeditionMap)
            {
                SGuildExpeditionTask pGuildExpeditionTask = pair.Value;
                if (pGuildExpeditionTask.timeout == 0 && Panel_GuildExpedition.IsAddUnFinishedMyGuildExpedition(pGuildExpeditionTask))
                {
                    flag = true;
                    break;
                }
                else if (pGuildExpeditionTask.timeout != 0 && pGuildExpeditionTask.timeout + 10 < SyncTime.GetSystemTimeLong())
                {
                    flag = true;
                    break;
                }
            }
        }

        if (Panel_GuildBossInfo.GuildBossInfo != null)
        {
            flag = true;
        }

        return flag;
    }
}
