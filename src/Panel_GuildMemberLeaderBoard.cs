/*
 * Switches between four guild leaderboards with a row of tab checkboxes: member contribution,
 * member power, guild power and liveness. Each tab's state change shows or hides its own panel.
 * Back and clan-quit lead to the guild home screens.
 */
using UnityEngine;

public class Panel_GuildMemberLeaderBoard : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private Panel_GuildMemberDedicateRank m_DedicateRankPanel;
    [SerializeField]
    private Panel_GuildMemberPowerRank m_PowerRankPanel;
    [SerializeField]
    private Panel_GuildPowerRank m_GuildPowerRankPanel;
    [SerializeField]
    private GameObject m_LivenessPanel;

    /// <summary>
    /// Needs at least four entries; indexes 0 to 3 map to contribution, member power, guild power
    /// and liveness, in that order.
    /// </summary>
    [SerializeField]
    private NGUICheckbox[] m_Tabs;
    // Use this for initialization
    void Start()
    {
        m_Tabs[0].onStateChange += tabDedicateDelegate;
        m_Tabs[1].onStateChange += tabMemberPowerDelegate;        
        m_Tabs[2].onStateChange += tabGuildPowerDelegate;
        m_Tabs[3].onStateChange += tabGuildLivenessDelegate;

        m_BackBtn.AddClickDelegate(BackBtnDelegate);

        MenuObject.Instance.onClanQuit += On_ClanQuit;
        InputManager.Instance.Register(IBackDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        InputManager.Instance.UnRegister(IBackDelegate);
    }

    private void tabDedicateDelegate(bool val)
    {
        if (val)
        {
            // The GameObject and the panel component are switched together, so a shown panel is
            // both active and enabled.
            m_DedicateRankPanel.gameObject.SetActive(true);
            m_DedicateRankPanel.enabled = true;
        }else
        {
            m_DedicateRankPanel.gameObject.SetActive(false);
            m_DedicateRankPanel.enabled = false;
        }
    }

    private void tabMemberPowerDelegate(bool val)
    {
        if (val)
        {
            m_PowerRankPanel.gameObject.SetActive(true);
            m_PowerRankPanel.enabled = true;
        }
        else
        {
            m_PowerRankPanel.gameObject.SetActive(false);
            m_PowerRankPanel.enabled = false;
        }
    }
    

    private void tabGuildPowerDelegate(bool val)
    {
        if (val)
        {
            m_GuildPowerRankPanel.gameObject.SetActive(true);
            m_GuildPowerRankPanel.enabled = true;
        }
        else
        {
            m_GuildPowerRankPanel.gameObject.SetActive(false);
            m_GuildPowerRankPanel.enabled = false;
        }
    }
    private void tabGuildLivenessDelegate(bool val)
    {
        if (val)
        {
            // The liveness panel is moved out of view to y -6000 rather than deactivated, so its
            // GameObject stays active while its tab is off.
            m_LivenessPanel.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_LivenessPanel.transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    private void BackBtnDelegate(GameObject tObj)
    {
        IBackDelegate();
    }
    private void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
   }
    private void On_ClanQuit()
    {
        PanelManagerCtrl.HideWait();
        // Hides the wait indicator and, once the player no longer has a clan, switches to the
        // empty guild home; otherwise the board stays open.
        if (PlayerInfomation.Instance.Clan == null)
        {
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
            return;
        }
    }
}
