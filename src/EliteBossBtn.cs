/*
 * Keeps the elite boss button in sync with the server's boss list. The list is requested on Start,
 * on a button click, on a new-boss notice and on the clan quit or request-pass events. Each reply
 * stores both maps and re-evaluates visibility. If a new boss is pending, a timed sequence with
 * the camera locked plays and then opens the list dialog. Otherwise the dialog opens only when the
 * reply answers a click, and the IsClick flag carries that intent across the asynchronous reply.
 */
using UnityEngine;
using System.Collections;

public class EliteBossBtn : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_EliteBtn;
    [SerializeField]
    Transform m_NewEliteBossVFX;
    [SerializeField]
    Transform m_NewEliteBossVFXHolder;

    [SerializeField]
    PlayVfxItem m_PlayVFXItem01;

    mapBossInfo m_bossMap;
    mapInt64Int64 m_bossHPMap;
    /// <summary>
    /// IsClick is set by a button click and cleared once the dialog is opened from a reply.
    /// </summary>
    bool IsNew;
    bool IsClick;

    float destructTime = 9999999.0f;

	// Use this for initialization
	void Start ()
    {
        m_EliteBtn.AddClickDelegate(EliteBtnDelegate);
        MenuObject.Instance.onGetEliteBossListResult += On_GetEliteBossListResult;
        MenuObject.Instance.OnAddNewEliteBossNotify += On_AddNewEliteBossNotify;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        MenuObject.Instance.onClanRequestPass += On_ClanQuit;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEliteBossList());
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// True only while ShowBossCoroutine holds the camera lock, so that OnDestroy can release a
    /// lock left by a sequence that was cut short.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        MenuObject.Instance.onGetEliteBossListResult -= On_GetEliteBossListResult;
        MenuObject.Instance.OnAddNewEliteBossNotify -= On_AddNewEliteBossNotify;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        MenuObject.Instance.onClanRequestPass -= On_ClanQuit;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }

    void EliteBtnDelegate(GameObject tObj)
    {
        // Setting the flag before sending lets the matching reply know that it should open the
        // dialog.
        IsClick = true;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEliteBossList());
        PanelManagerCtrl.ShowWait();
    }

    void ShowEliteBossBtn()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_EliteBoss_LEVEL)
        {
            // The button is shown only when the player's level has reached the threshold and there
            // is at least one boss or a pending new boss. Each time it is shown, the effect is
            // re-armed with destructTime.
            if (m_bossMap.Count > 0 || PlayerInfomation.Instance.NewEliteBoss != null)
            {
                NGUITools.SetActive(m_EliteBtn.gameObject, true);
                NGUITools.SetActive(m_PlayVFXItem01.gameObject, true);
                m_PlayVFXItem01.StartVfxDestroy(destructTime);
            }
            else
            {
                NGUITools.SetActive(m_EliteBtn.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(m_EliteBtn.gameObject, false);
        }
    }

    void On_GetEliteBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap)
    {
        m_bossMap = bossMap;
        m_bossHPMap = bossHPMap;
        ShowEliteBossBtn();

        // The pending new boss takes priority: the sequence opens the dialog itself after its
        // delays.
        if (PlayerInfomation.Instance.NewEliteBoss != null)
        {
            StartCoroutine(ShowBossCoroutine());
        }
        else
        {
            if (IsClick)
            {
                PanelManagerCtrl.ShowDialog("EliteBoss_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_EliteBossList>("EliteBoss_Dlg").Init(m_bossMap, m_bossHPMap, PlayerInfomation.Instance.NewEliteBoss, "PveLevel_Panel");
                IsClick = false;
            }
        }
    }

    void On_AddNewEliteBossNotify(SBossInfo bossInfo )
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEliteBossList());
        PanelManagerCtrl.ShowWait();
    }

    void On_ClanQuit()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEliteBossList());
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// Locks the camera, waits 2.5 s, spawns the new-boss effect under its holder at z -90, waits
    /// another 2.5 s, then opens the list dialog, about 5 s in all. Clearing NewEliteBoss
    /// afterwards keeps later list replies from replaying the sequence.
    /// </summary>
    IEnumerator ShowBossCoroutine()
    {
        // 开始演出
        CameraTool.Lock(true);
        m_CameraLocked = true;
        yield return new WaitForSeconds(2.5f);
        Transform t = Instantiate(m_NewEliteBossVFX) as Transform;
        t.transform.parent = m_NewEliteBossVFXHolder.transform;
        t.transform.localScale = new Vector3(1, 1, 1);
        t.transform.localPosition = new Vector3(0, 0, -90);
        t.transform.localRotation = Quaternion.identity;

        yield return new WaitForSeconds(2.5f);
        PanelManagerCtrl.ShowDialog("EliteBoss_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_EliteBossList>("EliteBoss_Dlg").Init(m_bossMap, m_bossHPMap, PlayerInfomation.Instance.NewEliteBoss, "PveLevel_Panel");
        PlayerInfomation.Instance.NewEliteBoss = null;
        CameraTool.Lock(false);
        m_CameraLocked = false;
    }
}
