/*
 * Shows one MineHoleSimpleInfo supplied by the opener through Set, with a back button that returns
 * to Mine_Panel and calls hidePanel(true) on MineLookInfo_Dlg. A successful accept-invite reply
 * shows a popup whose confirm does the same. Panel_Top's bottom bar is hidden from Start until
 * OnDestroy.
 */
using UnityEngine;

public class Panel_MineDetialInfoOther01 : MonoBehaviour 
{

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_SwapBtn;
    [SerializeField]
    private MineSimpleInfoItem m_MineInfo;
    



    protected MineHoleSimpleInfo m_Info;

    void Start()
    {
		//追加Escape退出按键锁定
		InputManager.Instance.Register(IBackDelegate);

		Panel_Top.Instance.ShowBottom (false);

        //事件
        MenuObject.Instance.onAcceptInviteForMineHoleResult += onAcceptInviteForMineHoleResult;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onAcceptInviteForMineHoleResult -= onAcceptInviteForMineHoleResult;
      
		if (Panel_Top.Instance != null) {
			Panel_Top.Instance.ShowBottom (true);
		}

		//追加Escape退出按键锁定
		InputManager.Instance.UnRegister(IBackDelegate);
	}

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_SwapBtn.AddClickDelegate(SwapCardDelegate);
        m_SwapBtn.isEnabled = false;
        // The swap button is disabled and also hidden, so SwapCardDelegate cannot be reached from
        // the UI.
        m_SwapBtn.gameObject.SetActive(false);
    }

    private void SwapCardDelegate(GameObject gObj)
    {
    }

    void OnSelect(CardInfo pCardInfo)
    { 
  
    }
 

    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
        PanelManagerCtrl.GetDialogComponent<Panel_MineLookInfo>("MineLookInfo_Dlg").hidePanel(true);
    }

    void BackDelegate(GameObject gObj)
    {
           IBackDelegate();
    }

    void InitInfo()
    {

        m_MineInfo.Set(m_Info);
    }


    public void Set(MineHoleSimpleInfo pInfo)
    {
        m_Info = pInfo;
        InitInfo();
    }

    #region 事件

    void onAcceptInviteForMineHoleResult(long ID, string account)
    {
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), IPopupBackDelegate);
    }


 

    void IPopupBackDelegate(PopupEndResult Result)
    {
        // Only Confirm leaves the panel; other popup results keep it open.
        if (Result == PopupEndResult.Confirm)
        {
            IBackDelegate();
        }
    }


    #endregion


    
}
