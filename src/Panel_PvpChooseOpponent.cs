/*
 * Shows the PvP opponent list. On start, and on each find-opponent event, it fills a fixed pool of
 * OpponentItem slots from PvPOpponentInfos, and every frame it refreshes the cooldown label. The
 * reset and change buttons send requests and show a wait screen, and the answers return through
 * MenuObject events. Back and close both send QuitPvPGame.
 */
using UnityEngine;
using System.Collections.Generic;


public class Panel_PvpChooseOpponent : MonoBehaviour
{
	#region Field
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private List<OpponentItem> m_OpponentItemList;
    [SerializeField]
    private NGUILabel m_CoolDownTimeLabel;
    [SerializeField]
    private XUIButton m_Reset;
    [SerializeField]
    private XUIButton m_ChangeOpponent;
    [SerializeField]
    private XUIButton m_BackBtn;
    #endregion

	#region Method
	void Start()
    {
        MenuObject.Instance.onSkipPvPCooldown += InitReset;
        MenuObject.Instance.onFindOpponent += OnFindOpponent;
        MenuObject.Instance.onCloseGiftHome += ClosePvpChoosePanel;
        MenuObject.Instance.onRequestPvPOpponentFailed += onRequestPvPOpponentFailed;
        InputManager.Instance.Register(IBackBtnDelegate);
        Init();
    }
    void OnDestroy()
    {
        MenuObject.Instance.onCloseGiftHome -= ClosePvpChoosePanel;
        MenuObject.Instance.onFindOpponent -= OnFindOpponent;
        MenuObject.Instance.onSkipPvPCooldown -= InitReset;
        MenuObject.Instance.onRequestPvPOpponentFailed -= onRequestPvPOpponentFailed;
        InputManager.Instance.UnRegister(IBackBtnDelegate);
    }

    void Init()
    {
        m_Reset.AddClickDelegate(ResetDelegate);
        m_ChangeOpponent.AddClickDelegate(ChangeOpponentDelegate);
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        InitReset();
        OnFindOpponent();
    }
    void Update()
    {
        UpdateCoolDown();
    }
    void UpdateCoolDown()
    {
        // Checked for null each frame; its text is the time left until PvpNextTime.
        if (m_CoolDownTimeLabel != null)
        {
            m_CoolDownTimeLabel.text = PlayerInfoDataTool.LeftTime02(PlayerInfomation.Instance.PvpNextTime);
        }
    }
    void InitReset()
    {
        // Reset is enabled only while the cooldown is still running, and it is checked again
        // whenever a skip-cooldown event fires.
        m_Reset.isEnabled = (PlayerInfomation.Instance.PvpNextTime > SyncTime.GetSystemTimeLong());
    }

    void ClosePvpChoosePanel()
    {
        ClosePanel();
    }

    void OnFindOpponent()
    {
        // Every slot is hidden first so leftovers from a longer earlier list stay hidden.
        // Opponents beyond the slot count are dropped; e.g. 5 opponents and 3 slots show the first
        // 3 in dictionary order.
        for (int i = 0; i < m_OpponentItemList.Count; i++)
        {
            NGUITools.SetActive(m_OpponentItemList[i].gameObject, false);
        }
        int index = 0;
        foreach (KeyValuePair<int, PlayerInfo> kvp in PlayerInfomation.Instance.PvPOpponentInfos)
        {
            PlayerInfo tInfo = kvp.Value;
            if (index >= m_OpponentItemList.Count)
                break;
            m_OpponentItemList[index].GetComponent<OpponentItem>().Set(tInfo);
            NGUITools.SetActive(m_OpponentItemList[index].gameObject, true);
            // Eight-digit names that fall as PVPRank rises; rank 5 gives "99999994" and rank 12
            // gives "99999987".
            m_OpponentItemList[index].name = string.Format("{0:00000000}", (99999999 - tInfo.PVPRank));
            index++;
        }
        // Layout is redone only after every slot has been set and shown.
        m_Grid.Reposition();

    }

    void ResetDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SkipPvPCooldownRequest());
    }

    void ChangeOpponentDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPvPOpponent());
    }

    void BackBtnDelegate(GameObject tObj)
    {
        IBackBtnDelegate();
    }

    /// <summary>
    /// Used by both the back key and the back button: it quits the PvP game, then brings in PVP
    /// home.
    /// </summary>
    void IBackBtnDelegate()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitPvPGame());
        PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
    }

    /// <summary>
    /// Closing from the gift event only sends the quit; the panel is not changed.
    /// </summary>
    void ClosePanel()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitPvPGame());
    }
    /// <summary>
    /// A failed opponent request returns to PVP home without sending a quit.
    /// </summary>
    void onRequestPvPOpponentFailed()
    {
        PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
    }
	#endregion
}
