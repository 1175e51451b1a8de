/*
 * Fills one leaderboard row from a PlayerInfo: the nickname, a rank label styled by position, and
 * a damage figure taken from PVPScore. Ranks 1 to 3 each get their own localized format and
 * colour, with font sizes 110, 90 and 80. Every other rank uses the generic format at size 70.
 */
using UnityEngine;

public class EliteBossRankItem : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_Ranging;

    [SerializeField]
    private NGUILabel m_RankName;
    [SerializeField]
    NGUILabel m_Damage;

    PlayerInfo m_Info;

	// Use this for initialization
	void Start ()
    {
	}
	
    public void Set(PlayerInfo info)
    {
        m_Info = info;
        m_RankName.text = info.Nickname;

        if (info.PVPRank == 1)
        {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank1"), info.PVPRank);
            m_Ranging.color = new Color(1, 0.76f, 0);
            m_Ranging.fontSize = 110;
        }
        else if (info.PVPRank == 2)
        {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank2"), info.PVPRank);
            // The colours are given as 0–255 channel values divided by 255. For example, 206/255
            // is about 0.81 on each channel.
            m_Ranging.color = new Color(206.0f / 255.0f, 206.0f / 255.0f, 206.0f / 255.0f);
            m_Ranging.fontSize = 90;
        }
        else if (info.PVPRank == 3)
        {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank3"), info.PVPRank);
            m_Ranging.color = new Color(188.0f / 255.0f, 120.0f / 255.0f, 72.0f / 255.0f);
            m_Ranging.fontSize = 80;
        }
        else
        {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRankZ"), info.PVPRank);
            m_Ranging.color = new Color(187.0f / 255.0f, 156.0f / 255.0f, 105.0f / 255.0f);
            m_Ranging.fontSize = 70;
        }
        m_Damage.text = string.Format(StringLoc.Loc("fBossDam"), info.PVPScore);
    }

    void OnClick()
    {

    }
}
