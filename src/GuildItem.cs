using UnityEngine;

/// <summary>
/// A guild in the join and search lists: badge, name, level and members; a click opens its detail
/// dialog, which has the join button.
/// </summary>
public class GuildItem : MonoBehaviour
{
    [SerializeField]
    private GuildBadgeItem m_Badge;
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private NGUILabel m_LevelLab;
    [SerializeField]
    private NGUILabel m_MemberLab;
    [SerializeField]
    private XUIButton m_Btn;

    private GuildInfo m_Info;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(GuildInfo info)
    {
        m_Info = info;
        m_Badge.Set(info.GuildBadge);
        m_NameLab.text = info.GuildName;
        m_LevelLab.text = string.Format(StringLoc.Loc("tLv"), info.GuildLevel);
        m_MemberLab.text = info.GuildMumberCount.ToString();
    }

    private void ClickDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("GuildDetailInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_GuildDetailInfo>("GuildDetailInfo_Dlg").Set(m_Info);
    }
}
