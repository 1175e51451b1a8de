/*
 * Shows a finished guild expedition task and claims its rewards. Set stores the server task before
 * the base Set, because the base InitInfo calls the overridden reward methods. Those methods read
 * the task to get its multiplier. Each reward slot shows the configured item with its count times
 * the multiplier, and slots beyond the configured rewards are emptied. The receive button logs
 * each card entry and sends GetGuildExpeditionRewardReq for the task's UUID.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class ExpeditionGuildFinishItem : ExpeditionGuildItem
{
    [SerializeField]
    private XUIButton m_ReceiveBtn;

    private SGuildExpeditionTask m_SExpeditionTask;

    public void Set(SGuildExpeditionTask pSExpeditionTask)
    {
        // Must precede the base Set, or the reward overrides would read a null task.
        m_SExpeditionTask = pSExpeditionTask;
        Set(pSExpeditionTask.taskID);
    }

    protected override void Init()
    {
        m_ReceiveBtn.AddClickDelegate(ReceiveDelegate);
    }

    private void ReceiveDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();

        // Logs one line per card entry before the reward request is sent.
        foreach(KeyValuePair<int,SGuildExpiditionCardInfo> kv in m_SExpeditionTask.cardMap)
        {
            SGuildExpiditionCardInfo cardInfo = kv.Value;
            Debug.LogError("Name:"+ cardInfo.nickname +" multiply:"+ cardInfo.multiply+" gotReward:"+cardInfo.gotReward+"info:"+cardInfo.cardInfo.slot);
        }

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetGuildExpeditionRewardReq(m_SExpeditionTask.taskUUID));
    }


    protected override void InitGuildReward()
    {
        int multiply = Panel_GuildExpedition.GetMultiply(m_SExpeditionTask);

        for (int i = 0; i < m_GuildRewardList.Count; i++)
        {
            if (i < m_ExpeditionData.GrewardID.Count)
            {
                // Each entry is an item ID and a count. With a multiplier of 2, an entry whose
                // count is 5 shows 10.
                m_GuildRewardList[i].Set(m_ExpeditionData.GrewardID[i][0], m_ExpeditionData.GrewardID[i][1] * multiply);
            }
            else
            {
                m_GuildRewardList[i].MakeEmpty();
            }
        }
    }

    protected override void InitPlayerReward()
    {
        int multiply = Panel_GuildExpedition.GetMultiply(m_SExpeditionTask);
        for (int i = 0; i < m_PlayerRewardList.Count; i++)
        {
            if (i < m_ExpeditionData.PrewardID.Count)
            {
                m_PlayerRewardList[i].Set(m_ExpeditionData.PrewardID[i][0], m_ExpeditionData.PrewardID[i][1] * multiply);
            }
            else
            {
                // Player reward slots follow the same rule, using PrewardID.
                m_PlayerRewardList[i].MakeEmpty();
            }
        }
    }

    public bool EqualsID(long pID)
    {
        return pID == m_SExpeditionTask.taskUUID;
    }

    /// <summary>
    /// Returns 0 while no task has been set.
    /// </summary>
    public long GetID()
    {
        long taskID = 0;
        if (m_SExpeditionTask != null)
        {
            taskID = m_SExpeditionTask.taskUUID;
        }
        return taskID;
    }
}
