/*
 * Shows one mine with its owner's nickname, produce rate and remaining time, and on tap asks the
 * server for that mine's status. Set stores the MineHoleSimpleInfo and fills the labels, and
 * Update redraws the time every frame from it. Every item subscribes to the same status event, so
 * each result reaches all items and only the one whose mineID matches opens the details panel.
 */
using UnityEngine;

/// <summary>
/// A mine the player already helps at (Panel_MineLookInfo). Tapping it asks the server whether
/// the mine still stands and, if so, opens its details.
/// </summary>
public class MineInvitationItem02 : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_OwnerLabel;

    [SerializeField]
    private NGUILabel m_MineLabel;

    [SerializeField]
    private NGUILabel m_LeftTimeLabel;

    [SerializeField]
    private XUIButton m_LookBtn;

    public MineHoleSimpleInfo Info { get; private set; }

    void Start()
    {
        m_LookBtn.AddClickDelegate(LookDelegate);
        // Removed again in OnDestroy; without that, the singleton's event would keep a reference
        // to this item after it is destroyed.
        MenuObject.Instance.onRequestMineHoleStatusResult += OnRequestMineHoleStatusResult;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onRequestMineHoleStatusResult -= OnRequestMineHoleStatusResult;
    }

    void Update()
    {
        if (Info != null && m_LeftTimeLabel != null)
        {
            m_LeftTimeLabel.text = PlayerInfoDataTool.LeftTime03_Hour(Info.mineLeftTime);
        }
    }

    public void Set(MineHoleSimpleInfo pInfo)
    {
        Info = pInfo;
        m_OwnerLabel.text = pInfo.mineOwnerNick;
        // m_MineLabel may be left unassigned in the scene, while m_OwnerLabel is used without a
        // check.
        if (m_MineLabel != null)
        {
            m_MineLabel.text = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), pInfo.mineProduceSpeed, CardTool.InItIcon(pInfo));
        }
    }

    void LookDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        // Set must have run before the button is tapped, since the request reads Info.mineID.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMineHoleStatus(Info.mineID));
    }

    /// <summary>
    /// Raised only for a mine that still stands.
    /// </summary>
    void OnRequestMineHoleStatusResult(long mineID)
    {
        if (Info == null || mineID != Info.mineID)
        {
            return;
        }
        PanelManagerCtrl.GetDialogComponent<Panel_MineLookInfo>("MineLookInfo_Dlg").hidePanel(false);
        // The panel is brought in before its component is looked up, so the lookup finds it and
        // can be given Info.
        PanelManagerCtrl.BringIn("MineDetialInfoOther01_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_MineDetialInfoOther01>("MineDetialInfoOther01_Panel").Set(Info);
    }
}
