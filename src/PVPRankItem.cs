/*
 * Shows one leaderboard row: rank, name and level. Ranks 1, 2 and 3 each get their own localized
 * format, color and font size, and all other ranks share one style. The two Set overloads differ
 * in their source and in the level text. Each records which source was used, so a click can open
 * the card-show dialog with the name, the rank and that flag.
 */
using UnityEngine;

public class PVPRankItem : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_Ranging;

    [SerializeField]
    private NGUILabel m_RankName;

    [SerializeField]
    private NGUILabel m_LevelLabel;

    /// <summary>
    /// True after Set(PlayerInfo), false after the name/rank/level overload.
    /// </summary>
    private bool IsPVPLeaderBoard;

    private int Rank;

    void Start() {

    }

    public void Set(string pNickName, int pRank ,int Level)
    {
        m_RankName.text = pNickName;
        Rank = pRank;
        IsPVPLeaderBoard = false;
        // Font size steps down with rank: 110, 90 and 80, then 70 for rank 4 and beyond, and also
        // for 0 or negative values.
        if(pRank == 1) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank1"), pRank);
            m_Ranging.color = new Color(255.0f/255.0f, 0.76f, 0);
            m_Ranging.fontSize = 110;
        }
        else if(pRank == 2) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank2"), pRank);
            m_Ranging.color = new Color(206.0f/255.0f, 206.0f/255.0f, 206.0f/255.0f);
            m_Ranging.fontSize = 90;
        }
        else if(pRank == 3) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank3"), pRank);
            m_Ranging.color = new Color(188.0f/255.0f, 120.0f/255.0f, 72.0f/255.0f);
            m_Ranging.fontSize = 80;
        }
		else 
		{
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRankZ"), pRank);
            m_Ranging.color = new Color(192.0f/255.0f, 143.0f/255.0f, 68.0f/255.0f);
            m_Ranging.fontSize = 70;
        }
		
		// This overload shows the raw level number; the PlayerInfo overload uses the fPVPLevel
		// format.
		m_LevelLabel.text = string.Format("{0}",Level);
    }

    public void Set(PlayerInfo info) {
        m_RankName.text = info.Nickname;
        Rank = info.PVPRank;
        IsPVPLeaderBoard = true;
        if(info.PVPRank == 1) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank1"), info.PVPRank);
            m_Ranging.color = new Color(255.0f/255.0f,0.76f,0);
            m_Ranging.fontSize = 110;
        }
        else if(info.PVPRank == 2) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank2"), info.PVPRank);
            m_Ranging.color = new Color(206.0f/255.0f,206.0f/255.0f,206.0f/255.0f);
            m_Ranging.fontSize = 90;
        }
        else if(info.PVPRank == 3) {
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRank3"), info.PVPRank);
            m_Ranging.color = new Color(188.0f / 255.0f, 120.0f / 255.0f, 72.0f / 255.0f);
            m_Ranging.fontSize = 80;
        }
		else 
		{
            m_Ranging.text = string.Format(StringLoc.Loc("fPVPRankZ"), info.PVPRank);
            m_Ranging.color = new Color(192.0f / 255.0f, 143.0f / 255.0f, 68.0f / 255.0f);
            m_Ranging.fontSize = 70;
        }

        m_LevelLabel.text = string.Format(StringLoc.Loc("fPVPLevel"),info.Level);
    }

    void OnClick() {
        PanelManagerCtrl.ShowDialog("RandCardShow_Dlg");
        // The name is read back from the label, so it reflects whatever the last Set wrote.
        PanelManagerCtrl.GetDialogComponent<Panel_CardShow>("RandCardShow_Dlg").Set(m_RankName.text,Rank,IsPVPLeaderBoard);
    }

}
