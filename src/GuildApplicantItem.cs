using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player asking to join the guild: name and level, and for guild officers (job 2 and up) the
/// buttons that let them in or turn them down (GuildJoinOfPass, GuildJoinOfReject). The list is
/// rebuilt when the server updates the applicants.
/// </summary>
public class GuildApplicantItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private XUIButton m_PassBtn;
    [SerializeField]
    private XUIButton m_RejectBtn;

    private PlayerInfo m_Info;

    void Start()
    {
        m_PassBtn.AddClickDelegate(PassDelegate);
        m_RejectBtn.AddClickDelegate(RejectDelegate);
    }

    public void Set(PlayerInfo info)
    {
        m_Info = info;
        m_NameLab.text = info.Nickname;
        m_LevelLab.text = string.Format(StringLoc.Loc("tLv"), info.Level);
        bool officer = PlayerInfomation.Instance.Clan != null && PlayerInfomation.Instance.Clan.MyJob >= 2;
        NGUITools.SetActive(m_PassBtn.gameObject, officer);
        NGUITools.SetActive(m_RejectBtn.gameObject, officer);
    }

    /// <summary>
    /// The applicant's player ID: its key in the guild's applicant list, since the record an
    /// applicant is shown from carries no ID. 0 when it has left the list.
    /// </summary>
    private long ApplicantId()
    {
        foreach (KeyValuePair<long, PlayerInfo> pair in PlayerInfomation.Instance.Clan.ApplicantList)
        {
            if (pair.Value == m_Info)
            {
                return pair.Key;
            }
        }
        return 0;
    }

    private void PassDelegate(GameObject obj)
    {
        long id = ApplicantId();
        if (id == 0)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildJoinOfPass(id));
    }

    private void RejectDelegate(GameObject obj)
    {
        long id = ApplicantId();
        if (id == 0)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildJoinOfReject(id));
    }
}
