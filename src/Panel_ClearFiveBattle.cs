/*
 * Confirmation dialog for clearing the five-battle run. It shows the current round score plus
 * today's score from Fight5Data, so 30 and 120 read "30 + 120" with result 150. Confirm shows the
 * wait indicator, sends Fight5_ClearFight_request and closes the dialog; close only destroys it.
 */
using UnityEngine;

public class Panel_ClearFiveBattle : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_ClearLab;

    [SerializeField]
    NGUILabel m_ClearResultLab;

    [SerializeField]
    XUIButton m_ClearBtn;

    [SerializeField]
    XUIButton m_CloseBtn;

    void Start()
    {
        Init();
    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_ClearBtn.AddClickDelegate(ClearFiveBattleDelegate);

        int tCurrentScore = PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
        int tTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;

        m_ClearLab.text = string.Format("{0} + {1}", tCurrentScore, tTodayScore);
        m_ClearResultLab.text = (tCurrentScore + tTodayScore).ToString();
    }

    void ClearFiveBattleDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_ClearFight_request());
        // The dialog is destroyed right after sending rather than on a reply.
        PanelManagerCtrl.DestroyDialog(base.gameObject.name);
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(base.gameObject.name);
    }
}
