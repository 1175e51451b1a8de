/*
 * Pause dialog for a running game offering resume, options and quit. Resume comes from the button
 * or from InputManager callbacks registered in Start and removed in OnDestroy. Quit asks for
 * confirmation first; on Ok it either ends a replay locally a frame later or sends a LeaveGame
 * request and ends the match.
 */
using UnityEngine;
using System.Collections;

public class Panel_GamePause : MonoBehaviour 
{
	[SerializeField]
	private XUIButton m_ResumeBtn;
	
	[SerializeField]
	private XUIButton m_QuitBtn;

	[SerializeField]
	private XUIButton m_Option;

    // Use this for initialization
	void Start () {
		m_ResumeBtn.AddClickDelegate(ResumeDelegate);
		m_QuitBtn.AddClickDelegate(QuitDelegate);
		m_Option.AddClickDelegate(OptionDelegate);
        InputManager.Instance.Register(IResumeDelegate);
        InputManager.Instance.RegisterForTutorial(IResumeDelegate);
	}

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IResumeDelegate);
        InputManager.Instance.UnRegisterForTutorial(IResumeDelegate);
    }

	void ResumeDelegate(GameObject obj)
	{
        IResumeDelegate();
	}

    void IResumeDelegate()
    {
        PanelManagerCtrl.DestroyDialog("GamePause_Dlg");
        MainGameUnity.instance.Resume();
    }
	
	void BackDelegate()
	{
		PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cQuitGame"), QuitConfirmDelegate);
	}
	
	void QuitDelegate(GameObject obj)
	{
		BackDelegate();
	}

	void OptionDelegate(GameObject obj)
	{
		PanelManagerCtrl.ShowDialog("Options_Dlg");
	}

	void QuitConfirmDelegate(PopupEndResult res)
	{
		switch (res)
		{
		case PopupEndResult.Ok:
            if (MainGameUnity.instance.isReplay)
            {
                // A replay reports the match end to MenuObject one frame later instead of sending
                // LeaveGame.
                StartCoroutine("DelayClose");
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LeaveGame());
                // The wait overlay is shown before the dialog is destroyed and MainGameUnity.End
                // runs, so it covers the screen while the game ends.
                PanelManagerCtrl.ShowWait(QuitTimeout);
                PanelManagerCtrl.DestroyDialog("GamePause_Dlg");
                
                MainGameUnity.instance.End();
            }

			break;
		}
	}

    void QuitTimeout(PopupEndResult res)
    {
    }

    private IEnumerator DelayClose()
    {
        yield return null;
        MenuObject.Instance.On_MatchEnd(1, 0, 0, 0, null);
    }
}
