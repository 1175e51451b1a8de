/*
 * Confirm-quit dialog: OK quits the application, while cancel shrinks m_Obj over 0.2 seconds and
 * then destroys "Quit_Dlg". The back key goes through the tutorial registration and destroys the
 * dialog at once, without the shrink.
 */
using UnityEngine;

public class Panel_Quit : MonoBehaviour 
{
    #region field
    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private XUIButton m_OKBtn;
    [SerializeField]
    private NGUILabel m_Content;
    [SerializeField]
    private GameObject m_Obj;
    #endregion

    void Start()
    {
        m_CancelBtn.AddClickDelegate(CancelDelegate);
        m_OKBtn.AddClickDelegate(OKDelegate);
        InputManager.Instance.RegisterForTutorial(ICancelDelegate);
        Init();
    }
    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(ICancelDelegate);
    }

    void Init()
    {
        // With no arguments, Format just yields the localized text.
        m_Content.text = string.Format(StringLoc.Loc("tQuit"));
    }

    void CancelDelegate(GameObject tObj)
    {
        TweenScale tData = TweenScale.Begin(m_Obj, 0.2f, new Vector3(0.01f, 0.01f, 0.01f));
        tData.method = NGUITweener.Method.EaseOut;
        tData.onFinished += ClosePanel;
    }
    void OKDelegate(GameObject tObj)
    {
        Application.Quit();
    }

    void ClosePanel(NGUITweener tTween)
    {
        ICancelDelegate();
    }

    void ICancelDelegate()
    {
        PanelManagerCtrl.DestroyDialog("Quit_Dlg");
    }
}
