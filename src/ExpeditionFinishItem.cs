/*
 * Shows a finished expedition task with a receive button. Set stores the server task and then runs
 * the base Set with its task ID. Clicking receive looks up the reward in ExpeditionData and hands
 * it, with the task's slots and friend account, to MenuObject. It then sends SubmitExpeditionReq
 * for the task's UUID.
 */
using UnityEngine;


public class ExpeditionFinishItem : ExpeditionItem
{
    [SerializeField]
    private XUIButton m_ReceiveBtn;
    
    private SExpeditionTask m_SExpeditionTask;

    public void Set(SExpeditionTask pSExpeditionTask)
    {
        // The task is stored before the base Set, so it is available to anything that Set
        // triggers.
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
        // Indexing throws if the task ID is missing from ExpeditionData.
        ExpeditionData _Data = DataManager.Instance.ExpeditionData[m_SExpeditionTask.taskID];
        itemInfoSimple _ItemInfo = new itemInfoSimple();
        _ItemInfo.Count = _Data.RewardNum;
        _ItemInfo.itemID = _Data.RewardID;
        MenuObject.Instance.On_SubmitExpeditionReq(_ItemInfo, m_SExpeditionTask.slotVec, m_SExpeditionTask.friendAccount);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SubmitExpeditionReq(m_SExpeditionTask.taskUUID));
    }

    /// <summary>
    /// Matches on the task's UUID, not on its data ID.
    /// </summary>
    public bool EqualsID(int pID)
    {
        return pID == m_SExpeditionTask.taskUUID;
    }
}
