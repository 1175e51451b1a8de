/*
 * Shows one guild member's details in a dialog and offers fire, promote, demote, handover, mail,
 * chat and gift actions. Which of these are shown depends on the viewer's own job compared with
 * the member's. Set must run first, since most handlers read the member it stores. Fire, promote,
 * demote and handover each pass through a confirm popup, then send a server request and show the
 * wait overlay. Any clan member add, update or remove event, or leaving the clan, closes the
 * dialog. The gift button works in one of four modes chosen by InitOtherInfo, which runs again
 * whenever energy or player-use updates arrive.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_GuildMemberManager : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameText;
    [SerializeField]
    private NGUILabel m_LevelText;
    [SerializeField]
    private NGUILabel m_JobNametext;
    [SerializeField]
    private NGUILabel m_DonateText;
    [SerializeField]
    private XUIButton m_FireBtn;
    [SerializeField]
    private XUIButton m_UpgradeBtn;
    [SerializeField]
    private XUIButton m_DowngradeBtn;
    [SerializeField]
    private XUIButton m_HandoverBtn;
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private XUIButton m_Gift;
    [SerializeField]
    private XUIButton m_Gift_hui;
    [SerializeField]
    private NGUILabel m_GiftLabel;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private GameObject m_Bg;
    [SerializeField]
    private GameObject m_Content;
    [SerializeField]
    private XUIButton m_MailBtn;
    [SerializeField]
    private XUIButton m_ChatBtn;
    [SerializeField]
    private List<int> m_TypeList;

    /// <summary>
    /// Member shown by the dialog; stays null until Set assigns it.
    /// </summary>
    private GuildMemberInfo m_Info;

    /// <summary>
    /// Gift mode from InitOtherInfo: 1 friend receive, 2 give, 3 guild receive at the cap, 4
    /// nothing available with the greyed button shown. It is 0 before Set runs.
    /// </summary>
    private int m_GiftState;

    /// <summary>
    /// Each subscription here is paired with a removal in OnDestroy, so the singleton stops calling
    /// this panel once it is destroyed.
    /// </summary>
    void Start()
    {
        m_FireBtn.AddClickDelegate(FireDelegate);
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
        m_DowngradeBtn.AddClickDelegate(DowngradeDelegate);
        m_HandoverBtn.AddClickDelegate(HandoverDelegate);
        m_CancelBtn.AddClickDelegate(CancelDelegate);
        m_Gift.AddClickDelegate(GetGiftDelegate);
        m_MailBtn.AddClickDelegate(MailBtnDelegate);
        m_ChatBtn.AddClickDelegate(ChatBtnDelegate);
        MenuObject.Instance.onClanNewMember += On_MemberUpdate;
        MenuObject.Instance.onClanUpdateMember += On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember += On_MemberUpdate;
        MenuObject.Instance.onGiveEnergyResult += onGiveEnergyResult;
        MenuObject.Instance.onGetEnergyResult += onGetEnergyResult;
        MenuObject.Instance.onUdpatePlayerUseInfo += OnUdpatePlayerUseInfo; 
        MenuObject.Instance.onClanQuit += On_ClanQuit;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanNewMember -= On_MemberUpdate;
        MenuObject.Instance.onClanUpdateMember -= On_MemberUpdate;
        MenuObject.Instance.onClanRemoveMember -= On_MemberUpdate;
        MenuObject.Instance.onGiveEnergyResult -= onGiveEnergyResult;
        MenuObject.Instance.onGetEnergyResult -= onGetEnergyResult;
        MenuObject.Instance.onUdpatePlayerUseInfo -= OnUdpatePlayerUseInfo;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
    }

    /// <summary>
    /// Job values 0 to 3 are compared here, with 3 as leader as labelled by InitJobName. Fire needs
    /// the viewer at job 2 or above and strictly above the member. Promote, demote and handover
    /// need the viewer to be job 3.
    /// </summary>
    public void Set(GuildMemberInfo info)
    {
        m_Info = info;
        m_NameText.text = info.MemberName;
        m_LevelText.text = string.Format(StringLoc.Loc("tLv"), info.MemberLevel);
        m_DonateText.text = info.MemberDedicate.ToString();

        InitJobName();

        InitOtherInfo();
                                      
        // Counts hidden action buttons: fire, upgrade, downgrade and handover, so at most four.
        int nullCount = 0;

        // Example: a viewer at job 2 facing a member at job 2 hides fire, while facing a member at
        // job 1 keeps it.
        if (PlayerInfomation.Instance.Clan.MyJob < 2
            || PlayerInfomation.Instance.Clan.MyJob <= info.MemberJob.Get())
        {
            NGUITools.SetActive(m_FireBtn.gameObject, false);
            nullCount++;
        }

        if (PlayerInfomation.Instance.Clan.MyJob != 3)
        {
            NGUITools.SetActive(m_UpgradeBtn.gameObject, false);
            nullCount++;
            NGUITools.SetActive(m_DowngradeBtn.gameObject, false);
            nullCount++;
        }
        else
        {
            // For a leader, promotion is disabled once the member is at job 2 (3 - 2 = 1 < 2), so
            // the button never requests job 3.
            if (PlayerInfomation.Instance.Clan.MyJob - info.MemberJob.Get() < 2)
            {
                m_UpgradeBtn.isEnabled = false;
            }

            // Job 0 is the lowest, so demotion is disabled there.
            if (info.MemberJob.Get() == 0)
            {
                m_DowngradeBtn.isEnabled = false;
            }
        }

        if (PlayerInfomation.Instance.Clan.MyJob != 3)
        {
            NGUITools.SetActive(m_HandoverBtn.gameObject, false);
            nullCount++;
        }

        // Repositions after hiding so the remaining buttons close the gaps.
        m_Grid.Reposition();

        // A non-leader viewer always hides upgrade, downgrade and handover, giving 3 or 4; a
        // leader gives 0 or 1. So this shrinks the background y scale to 634 and recentres the
        // content exactly for non-leaders.
        if (nullCount >= 3)
        {
            m_Bg.transform.localScale = new Vector3(m_Bg.transform.localScale.x, 634, m_Bg.transform.localScale.z);
            m_Content.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Returns the mode from the last InitOtherInfo: 1 to 4, or 0 if it has not run.
    /// </summary>
    public int GetGiftState()
    {
        return m_GiftState;
    }

    /// <summary>
    /// Exactly one of the two buttons is active: the live one when true, the greyed one when false.
    /// </summary>
    void ShowGiftBtn(bool falg)
    {        
        NGUITools.SetActive(m_Gift_hui.gameObject, !falg);
        NGUITools.SetActive(m_Gift.gameObject, falg); 
    }  

    /// <summary>
    /// Any job outside 0 to 3 leaves the label text as it was. The leader title is wrapped in NGUI
    /// colour markup.
    /// </summary>
    void InitJobName()
    {
        if (m_Info.MemberJob.Get() == 2)
        {
            m_JobNametext.text = StringLoc.Loc("tGuarder");
        }
        else if (m_Info.MemberJob.Get() == 1)
        {
            m_JobNametext.text = StringLoc.Loc("tDemon");
        }
        else if (m_Info.MemberJob.Get() == 0)
        {
            m_JobNametext.text = StringLoc.Loc("tGhost");
        }
        else if (m_Info.MemberJob.Get() == 3)
        {
            m_JobNametext.text = string.Format("[fcd304]{0}[-]", StringLoc.Loc("tLeader"));
        }
    }

    /// <summary>
    /// Modes 1 and 2 send get or give requests; the result events then call InitOtherInfo again.
    /// Mode 3 only shows the cap popup. Mode 4 shows the greyed button, which has no click
    /// delegate, so the error log is reached only on an unexpected state.
    /// </summary>
    void GetGiftDelegate(GameObject gObj)
    {
        if (m_GiftState == 1)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEnergy(m_Info.MemberId));
        }
        else if (m_GiftState == 2)
        {
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GiveEnergy(m_Info.MemberId, GameEnum.SendEnergyHopeNum));
        }
        else if (m_GiftState == 3)
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tCanRecvMaxCountHope"), GameEnum.GetEnergyMax), null);
        }
        else
        {
            Debug.LogError("Gift State Is Error");
        }
    }

    /// <summary>
    /// Opens the mail dialog with the member's name prefilled as recipient.
    /// </summary>
    void MailBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("MailSend_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_SendMail>("MailSend_Dlg").Set(m_Info.MemberName);
    }

    /// <summary>
    /// Dialogs are closed by this GameObject's name.
    /// </summary>
    void CancelDelegate(GameObject obj)
    {        
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void FireDelegate(GameObject obj)
    {
        // The request is sent only from onFireConfirm after the player answers.
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanFire"), onFireConfirm);
    }

    void onFireConfirm(PopupEndResult res)
    {
        // On Yes the wait overlay stays up until a member update or removal event reaches
        // On_MemberUpdate, which hides it and closes the dialog.
        if (res == PopupEndResult.Yes)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildFireMemberRequest(m_Info.MemberId));
            PanelManagerCtrl.ShowWait();
        }
    }

    void UpgradeDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanUpgrade"), onUpgradeConfirm);
    }

    void onUpgradeConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.Yes)
        {
            // Requests the current job + 1; for example, job 1 becomes 2.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildSetMemberJob(m_Info.MemberId, new EGuildJobType(m_Info.MemberJob.Get() + 1)));
            PanelManagerCtrl.ShowWait(); 
        }
    }

    void DowngradeDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanDowngrade"), onDowngradeConfirm);
    }

    void onDowngradeConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.Yes)
        {
            // Requests the current job - 1; Set disables this button at job 0.
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildSetMemberJob(m_Info.MemberId, new EGuildJobType(m_Info.MemberJob.Get() - 1)));
            PanelManagerCtrl.ShowWait();
        }
    }

    void HandoverDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cClanHandover"), onHandoverConfirm);
    }

    void onHandoverConfirm(PopupEndResult res)
    {
        if (res == PopupEndResult.Yes)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildLeaderTransfe(m_Info.MemberId));
            PanelManagerCtrl.ShowWait();
            // Unlike the other actions, handover closes the dialog right away instead of waiting
            // for a member event.
            PanelManagerCtrl.DestroyDialog(gameObject.name);
        }
    }

    void AddFriendDelegate(GameObject tObj)
    {
        // The friend request is addressed by member name, not id.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ApplyFriend(m_Info.MemberName));
        
        PanelManagerCtrl.ShowWait();
    }

    void ChatBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("Chat_Dlg");

        var Panel_Chat = PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg");
        // Each configured type from m_TypeList is added to the chat panel's RecvType with value 0
        // before the chat type and target are set.
        for (int i = 0; i < m_TypeList.Count; i++)
        {
            Panel_Chat.RecvType.Add(m_TypeList[i], 0);
        }

        PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg").ChatType = new EChatType(3);
        PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg").Set(m_Info.MemberName, 2);
    }

    /// <summary>
    /// Runs for any added, updated or removed member, not only the shown one, so the dialog does
    /// not keep buttons computed from old jobs.
    /// </summary>
    void On_MemberUpdate(GuildMemberInfo info)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void On_ClanQuit()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// Runs for any player id, always recomputing the gift mode.
    /// </summary>
    void OnUdpatePlayerUseInfo(long PlayerId)
    {
        InitOtherInfo();
    }

    void onGiveEnergyResult(long PlayerId)
    {
        // Give results only matter when they concern the shown member.
        if (m_Info.MemberId.Equals(PlayerId))
        {
            InitOtherInfo();
        }
    }

    void onGetEnergyResult(long PlayerId)
    {
        // Get results refresh regardless of which player id they carry.
        InitOtherInfo();
    }
    /// <summary>
    /// 是否是好友能领取的
    /// </summary>
    void InitOtherInfo()
    {

        // Checked in priority order: friend receive (1), give (2), guild receive at the cap (3),
        // otherwise disabled (4).
        bool iscanrecv = PlayerInfoDataTool.CanFriendRecv(m_Info.MemberId);

        //是否是好友领取的情况
        if (iscanrecv)
        {
            m_GiftState = 1;
            ShowGiftBtn(true);

            m_GiftLabel.text = StringLoc.Loc("tReceive");
        }
        else
        {
            // With no record for the member, giving is allowed; with a record, only once the
            // current time is past sendTime.
            bool canSend = true;
            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(m_Info.MemberId))
            {
                canSend = SyncTime.GetSystemTimeLong() >
                            PlayerInfomation.Instance.GuildUseCardMap[m_Info.MemberId].sendTime;
            }
            // The viewer's own entry can never be given to.
            if (PlayerInfomation.Instance.CharacterID == m_Info.MemberId)
            {
                canSend = false;
            }

            //是否能赠送
            if (canSend == true)
            {
                m_GiftState = 2;
                ShowGiftBtn(true);

                m_GiftLabel.text = StringLoc.Loc("tGive");
            }
            else
            {
                //工会领取
                bool canGuildRecv = false;

                if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(m_Info.MemberId))
                {
                    // Requires a positive recvValue, a recvTime still in the future, and
                    // RecvHopeNum at or above GetEnergyMax. For example, with a cap of 5 and
                    // RecvHopeNum 5, this holds, so a click shows the cap popup.
                    canGuildRecv =
                        PlayerInfomation.Instance.GuildUseCardMap[m_Info.MemberId].recvValue > 0
                        && SyncTime.GetSystemTimeLong() < PlayerInfomation.Instance.GuildUseCardMap[m_Info.MemberId].recvTime
                        && !(PlayerInfomation.Instance.RecvHopeNum < GameEnum.GetEnergyMax)
                        ;
                }

                if (canGuildRecv)
                {
                    m_GiftState = 3;
                    ShowGiftBtn(true);
                    m_GiftLabel.text = StringLoc.Loc("tReceive");
                }
                else
                {
                    m_GiftState = 4;
                    ShowGiftBtn(false);
                    m_GiftLabel.text = StringLoc.Loc("tGive");
                }
            }

        }

    }
}
