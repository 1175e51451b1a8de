using UnityEngine;

/// <summary>
/// A guild member in the member list: name, level, job, contribution and last time online, and the
/// energy gift state (the same states as the member dialog: 1 energy to take, 2 energy can be
/// given, 3 energy waits but today's taking is used up, 4 nothing). A click opens the member
/// dialog.
/// </summary>
public class GuildMemberItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private NGUILabel m_JobLab;
    [SerializeField]
    private NGUILabel m_DedicateLab;
    [SerializeField]
    private NGUILabel m_LastOnlineLab;
    [SerializeField]
    private GameObject m_GiftObj;
    [SerializeField]
    private XUIButton m_Btn;

    private int m_GiftState;

    public GuildMemberInfo Info { get; private set; }

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(GuildMemberInfo info)
    {
        Info = info;
        m_NameLab.text = info.MemberName;
        m_LevelLab.text = string.Format(StringLoc.Loc("tLv"), info.MemberLevel);
        m_JobLab.text = JobName(info.MemberJob.Get());
        m_DedicateLab.text = info.MemberDedicate.ToString();
        m_LastOnlineLab.text = PlayerInfoDataTool.TimeToString(info.MemberLastOnlineTime);
        InitOtherInfo();
    }

    /// <summary>
    /// Works out the gift state from the member's energy record (GuildUseCardMap).
    /// </summary>
    public void InitOtherInfo()
    {
        long id = Info.MemberId;
        SGuildMemberUseInfo use;
        bool hasRecord = PlayerInfomation.Instance.GuildUseCardMap.TryGetValue(id, out use);
        if (PlayerInfoDataTool.CanFriendRecv(id))
        {
            m_GiftState = 1;
        }
        else if (id != PlayerInfomation.Instance.CharacterID
            && (!hasRecord || SyncTime.GetSystemTimeLong() > use.sendTime))
        {
            m_GiftState = 2;
        }
        else if (hasRecord && use.recvValue > 0 && SyncTime.GetSystemTimeLong() < use.recvTime
            && PlayerInfomation.Instance.RecvHopeNum >= GameEnum.GetEnergyMax)
        {
            m_GiftState = 3;
        }
        else
        {
            m_GiftState = 4;
        }
        NGUITools.SetActive(m_GiftObj, m_GiftState == 1);
    }

    public int GetGiftState()
    {
        return m_GiftState;
    }

    private static string JobName(int job)
    {
        switch (job)
        {
            case 0: return StringLoc.Loc("tGhost");
            case 1: return StringLoc.Loc("tDemon");
            case 2: return StringLoc.Loc("tGuarder");
            case 3: return string.Format("[fcd304]{0}[-]", StringLoc.Loc("tLeader"));
        }
        return string.Empty;
    }

    private void ClickDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GuildMemberManager_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildMemberManager>("GuildMemberManager_Dlg").Set(Info);
    }
}
