using UnityEngine;

/// <summary>
/// A guild member in the mine invitation list: name, level, last time online, and a tick for
/// inviting them.
/// </summary>
public class MineInvitationItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private NGUILabel m_OnlineLabel;

    [SerializeField]
    private NGUICheckbox m_SelectBox;

    /// <summary>
    /// The separator line under the row; the list hides it on its last row.
    /// </summary>
    [SerializeField]
    private GameObject m_LineObj;

    public GuildMemberInfo Info { get; private set; }

    public void Set(GuildMemberInfo pInfo)
    {
        Info = pInfo;
        m_NameLabel.text = pInfo.MemberName;
        m_LevelLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), pInfo.MemberLevel);
        if (m_OnlineLabel != null)
        {
            m_OnlineLabel.text = PlayerInfoDataTool.TimeToString(pInfo.MemberLastOnlineTime);
        }
        m_SelectBox.isChecked = false;
    }

    public void UpdateSelectFlag(bool pSelect)
    {
        m_SelectBox.isChecked = pSelect;
    }

    public bool OnSelectFalg()
    {
        return m_SelectBox.isChecked;
    }

    public void HideObj()
    {
        if (m_LineObj != null)
        {
            NGUITools.SetActive(m_LineObj, false);
        }
    }
}
