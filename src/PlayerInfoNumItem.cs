/*
 * Shows the new-mail count as a badge. It refreshes at Start and on MenuObject's mail update and
 * open-mail events, and each time prompts the top bar to refresh its home button red spot.
 */
using UnityEngine;

public class PlayerInfoNumItem : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_MailNumLabel;

    [SerializeField]
    private GameObject m_MailObj;
    private int m_MailNum;


    void Start() {
        Init();
        MenuObject.Instance.onMailUpdate += onMailUpdate;
        MenuObject.Instance.onOpenMail += onMailUpdate;
    }

    void OnDestroy() {
        MenuObject.Instance.onMailUpdate -= onMailUpdate;
        MenuObject.Instance.onOpenMail -= onMailUpdate;
    }

    void Init() {
        onMailUpdate();
    }

    void onMailUpdate() {
        m_MailNum = PlayerInfoDataTool.GetNewMail();
        if(m_MailObj != null) {
            NGUITools.SetActive(m_MailObj, m_MailNum == 0 ? false : true);
        }
        if(m_MailNumLabel != null) {
            m_MailNumLabel.text = m_MailNum.ToString();
        }
        // Requires the TopUI_Dlg dialog component to be obtainable whenever a refresh runs.
        PanelManagerCtrl.GetDialogComponent<Panel_Top>("TopUI_Dlg").ShowHomeBtnRedSpot();
    }

    /// <summary>
    /// Unity calls Reset in the editor; it updates only the stored count, not the UI.
    /// </summary>
    void Reset() {
       m_MailNum = PlayerInfoDataTool.GetNewMail();
    }
}
