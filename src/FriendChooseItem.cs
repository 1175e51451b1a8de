using UnityEngine;

/// <summary>
/// A player offered as a helper on Panel_FriendChoose; a click chooses them. A friend whose leader
/// card is still cooling down (until the time in PlayerInfo.Cooldown) can't be chosen; the skip
/// button ends the cooldown for gold (SkipFriendCardCooldown, after a confirm).
/// </summary>
public class FriendChooseItem : FriendHomeInfoItem
{
    [SerializeField]
    private XUIButton m_SelectBtn;
    [SerializeField]
    private GameObject m_CooldownObj;
    [SerializeField]
    private XUIButton m_SkipBtn;

    void Start()
    {
        m_SelectBtn.AddClickDelegate(SelectDelegate);
        m_SkipBtn.AddClickDelegate(SkipDelegate);
        MenuObject.Instance.onFriendCooldownUpdate += OnFriendCooldownUpdate;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onFriendCooldownUpdate -= OnFriendCooldownUpdate;
    }

    public override void Set(PlayerInfo info)
    {
        base.Set(info);
        UpdateCooldown();
    }

    private bool IsCooling()
    {
        return PlayerInfomation.Instance.FriendDict.ContainsKey(Info.Account)
            && SyncTime.GetSystemTimeLong() < Info.Cooldown;
    }

    private void UpdateCooldown()
    {
        bool cooling = IsCooling();
        NGUITools.SetActive(m_CooldownObj, cooling);
        NGUITools.SetActive(m_SkipBtn.gameObject, cooling);
    }

    private void OnFriendCooldownUpdate(string account)
    {
        if (Info != null && Info.Account == account)
        {
            UpdateCooldown();
        }
    }

    private void SelectDelegate(GameObject obj)
    {
        if (IsCooling())
        {
            return;
        }
        PanelManagerCtrl.GetDialogComponent<Panel_FriendChoose>("FriendChoose_Dlg").Select(Info);
    }

    private void SkipDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cSkipFriendCardCooldown"), OnSkipConfirm);
    }

    private void OnSkipConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SkipFriendCardCooldown(Info.Account));
        }
    }
}
