/*
 * Shows one incoming mine invite and lets the player answer it. HelpDelegate opens a card picker
 * and sends an acceptance carrying the chosen card's bag slot; RejectDelegate sends the same
 * request with EInviteType.AgreeIdler and no slots. The opener must call Set before any request,
 * since both requests read m_Info. Server replies arrive through MenuObject events and end in a
 * popup whose confirm returns to Mine_Panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineDetialInfoOther : MonoBehaviour 
{

    [SerializeField]
    private NGUILabel m_HelpLabel;
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_RejectBtn;
    [SerializeField]
    private XUIButton m_HelpBtn;
    [SerializeField]
    private MineHoleInviteInfoItem m_MineInfo;


    protected MineHoleInviteInfo m_Info;

    void Start()
    {
		//追加Escape退出按键锁定
		InputManager.Instance.Register(IBackDelegate);

		// Hides Panel_Top's bottom bar while this panel exists; OnDestroy shows it again.
		Panel_Top.Instance.ShowBottom (false);
        //事件
		MenuObject.Instance.onAcceptInviteForMineHoleResult += onAcceptInviteForMineHoleResult;
		MenuObject.Instance.onacceptInviteForMineHoleResultFail += onacceptInviteForMineHoleResultFail;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onAcceptInviteForMineHoleResult -= onAcceptInviteForMineHoleResult;
		MenuObject.Instance.onacceptInviteForMineHoleResultFail -= onacceptInviteForMineHoleResultFail;
		if (Panel_Top.Instance != null) {
			Panel_Top.Instance.ShowBottom (true);
		}
		//追加Escape退出按键锁定
		InputManager.Instance.UnRegister(IBackDelegate);
    }

    public void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_HelpBtn.AddClickDelegate(HelpDelegate);
        m_RejectBtn.AddClickDelegate(RejectDelegate);
        // The reject button starts disabled, so RejectDelegate runs only after something enables
        // it.
        m_RejectBtn.isEnabled = false;
    }

    private void RejectDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        vectorInt tVector = new vectorInt();
        Debug.LogError("Request acceptInviteForMineHole:" + SyncTime.GetSystemTimeLong());
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.acceptInviteForMineHole(m_Info.ID,m_Info.inviteAccount,m_Info.inviteNickname,(int)EInviteType.AgreeIdler,tVector));
	}

    void HelpDelegate(GameObject gObj)
    {
        List<CardInfo> tList = PlayerInfoDataTool.CanBattleCards();
        // Walks backwards so removing fragments does not skip cards. The rest are then sorted by
        // rarity for the picker.
        for (int i = tList.Count - 1; i >= 0; i--)
        {
            CardInfo tInfo = tList[i];
            if (tInfo.IsFragment)
            { 
                tList.Remove(tInfo);
            }
        }

        tList.Sort(PlayerInfoDataTool.SortCardForRarity);

        PanelManagerCtrl.ShowDialog("SelectCard_Dlg");
        Panel_SelectCard tCard = PanelManagerCtrl.GetDialogComponent<Panel_SelectCard>("SelectCard_Dlg");
        tCard.Set(tList);
        // The picked card comes back through OnSelect.
        tCard.onSelectCard += OnSelect;
    }

    void OnSelect(CardInfo pCardInfo)
    { 
        PanelManagerCtrl.ShowWait();
        vectorInt tVector = new vectorInt();
        // The acceptance carries exactly one bag slot, the picked card's.
        tVector.Add(pCardInfo.bagSlot);
        Debug.LogError("Request acceptInviteForMineHole:" + SyncTime.GetSystemTimeLong());
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.acceptInviteForMineHole(m_Info.ID, m_Info.inviteAccount, m_Info.inviteNickname, (int)EInviteType.Agree, tVector));
    }

    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
        // Returning also calls hidePanel(true) on MineLookInfo_Dlg, the dialog this panel is
        // opened from.
        PanelManagerCtrl.GetDialogComponent<Panel_MineLookInfo>("MineLookInfo_Dlg").hidePanel(true);
    }

	void BackDelegate(GameObject gObj)
	{
		IBackDelegate ();
	}



	public void Set(MineHoleInviteInfo pInfo)
	{
		m_Info = pInfo;
		InitInfo ();
	}

	void InitInfo()
	{


		m_MineInfo.Set(m_Info);
	}

	void InitHelp()
	{
		m_HelpLabel.text = string.Empty;
	}



	#region 事件


	void onAcceptInviteForMineHoleResult(long ID, string account)
	{

        // UpdateMineInfo runs right away. Leaving the panel waits for the popup's confirm.
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), IPopupBackDelegate);
        UpdateMineInfo();
	}

	void onacceptInviteForMineHoleResultFail(string _Res)
	{
		PanelManagerCtrl.ShowPopup(_Res, IPopupBackDelegate);
	}




    void UpdateMineInfo()
    {
    }

	void IPopupBackDelegate(PopupEndResult Result)
	{
		// Any result other than Confirm keeps the panel open.
		if (Result == PopupEndResult.Confirm)
		{
			IBackDelegate();
		}
	}

    #endregion

}
