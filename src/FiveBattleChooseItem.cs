using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start of a five-battle run: one button per base score of the Fight5.SelectScore table
/// (button i is row ID i + 1). A click sends Fight5_SelectBaseScore_request; the home panel
/// switches to the run when the reply arrives. UpdateInfo re-enables the buttons after a run is
/// cleared.
/// </summary>
public class FiveBattleChooseItem : MonoBehaviour
{
    [SerializeField]
    private List<XUIButton> m_ScoreBtns;
    [SerializeField]
    private List<NGUILabel> m_ScoreLabs;

    void Start()
    {
        for (int i = 0; i < m_ScoreBtns.Count; i++)
        {
            m_ScoreBtns[i].AddClickDelegate(ScoreDelegate);
        }
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        for (int i = 0; i < m_ScoreBtns.Count; i++)
        {
            int id = i + 1;
            bool exists = DataManager.Instance.Fing5SelectScoreData.ContainsKey(id);
            NGUITools.SetActive(m_ScoreBtns[i].gameObject, exists);
            m_ScoreBtns[i].isEnabled = true;
            if (exists && i < m_ScoreLabs.Count)
            {
                m_ScoreLabs[i].text = DataManager.Instance.Fing5SelectScoreData[id].Score.ToString();
            }
        }
    }

    private void ScoreDelegate(GameObject obj)
    {
        int index = m_ScoreBtns.IndexOf(obj.GetComponent<XUIButton>());
        if (index < 0)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_SelectBaseScore_request(index + 1));
    }
}
