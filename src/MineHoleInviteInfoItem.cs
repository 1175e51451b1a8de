using UnityEngine;

/// <summary>
/// Shows an invitation to help at another player's mine: who invites, and the mine's kind and
/// level.
/// </summary>
public class MineHoleInviteInfoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_MineLabel;

    public MineHoleInviteInfo Info { get; private set; }

    public void Set(MineHoleInviteInfo pInfo)
    {
        Info = pInfo;
        m_NameLabel.text = pInfo.inviteNickname;
        if (m_MineLabel != null)
        {
            m_MineLabel.text = string.Format(StringLoc.Loc("UI_Top_Level"), pInfo.mineLevel.Get() + 1) + CardTool.InItIcon(pInfo);
        }
    }
}
