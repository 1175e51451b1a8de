/*
 * Shows and saves the player's push notification choices. InitInfo reads flags at fixed positions
 * of NotificationVec into six checkboxes. SaveDelegate rebuilds a vector with the same positions,
 * sends it to the server and closes the dialog.
 */
using UnityEngine;

public class Panel_PushNotification : MonoBehaviour
{
    [SerializeField]
    private NGUICheckbox m_PVPCheck;
    [SerializeField]
    private NGUICheckbox m_SummonCheck;
    [SerializeField]
    private NGUICheckbox m_FriendCheck;
    [SerializeField]
    private NGUICheckbox m_RaidBossCheck;
    [SerializeField]
    private NGUICheckbox m_ExpeditionCheck;
    [SerializeField]
    private NGUICheckbox m_eMineHoleBeAttackCheck;
    [SerializeField]
    private XUIButton m_SaveBtn;

    void Start()
    {
        Init();
    }
    void Init()
    {
        m_SaveBtn.AddClickDelegate(SaveDelegate);
        InitInfo();
    }
    void InitInfo()
    {
        // Positions: 3 PVP, 4 summon, 5 friend, 7 raid boss, 8 expedition, 9 mine hole attack. A
        // value of 1 means enabled.
        m_PVPCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[3] == 1;
        m_SummonCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[4] == 1;
        m_FriendCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[5] == 1;
        m_RaidBossCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[7] == 1;
        m_ExpeditionCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[8] == 1;
        m_eMineHoleBeAttackCheck.isChecked = (int)PlayerInfomation.Instance.NotificationVec[9] == 1;
    }
    void SaveDelegate(GameObject gObj)
    {
        // The vector is positional, so the order of Add calls matters. Slots 0–2 and 6 are always
        // sent as 0, giving ten entries that line up with the indexes read in InitInfo.
        vectorInt Vec = new vectorInt();
        Vec.Add(0);
        Vec.Add(0);
        Vec.Add(0);
        int bo1 = m_PVPCheck.isChecked ? 1 : 0;
        Vec.Add(bo1);
        int bo2 = m_SummonCheck.isChecked ? 1 : 0;
        Vec.Add(bo2);
        int bo3 = m_FriendCheck.isChecked ? 1 : 0;
        Vec.Add(bo3);
        int bo4 = m_RaidBossCheck.isChecked ? 1 : 0;
        Vec.Add(0);
        Vec.Add(bo4);

        Debug.LogError("Push");


        int bo5 = m_ExpeditionCheck.isChecked ? 1 : 0;
        Vec.Add(bo5);

        int bo6 = m_eMineHoleBeAttackCheck.isChecked ? 1 : 0;
        Vec.Add(bo6);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.selectPushNum(Vec));
        // The dialog is destroyed by its own GameObject name after the request is sent.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
