/*
 * Support dialog that wires four contact buttons and fills their labels from localized strings.
 * Three of the buttons open a localized address in the browser. Closing plays a shrink tween and
 * destroys the dialog only when that tween finishes.
 */
using UnityEngine;

public class Panel_Support : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    XUIButton m_BugReporting;
    [SerializeField]
    XUIButton m_EmailBtn;
    [SerializeField]
    XUIButton m_ForumsBtn;
    [SerializeField]
    XUIButton m_FacebookPageBtn;
    [SerializeField]
    NGUILabel m_BugReportingText;
    [SerializeField]
    NGUILabel m_EmailUsText;
    [SerializeField]
    NGUILabel m_ForumsText;
    [SerializeField]
    NGUILabel m_FacebookPageText;
    [SerializeField]
    GameObject m_Composite;

    // Use this for initialization
    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        Init();
    }


    private void Init()
    {
        m_BugReporting.AddClickDelegate(ClickDelegateBugReporting);
        m_EmailBtn.AddClickDelegate(EmailDelegate);
        m_ForumsBtn.AddClickDelegate(ForumsDelegate);
        m_FacebookPageBtn.AddClickDelegate(FacebookPageUsDelegate);


        // Each label is the localized title, then the NGUI "[-]" tag ending any color opened in
        // the title text, then the localized address the matching button opens.
        m_BugReportingText.text = StringLoc.Loc("tBugReporting") + ": [-]" + StringLoc.Loc("tBugReportingWeb");
        m_EmailUsText.text = StringLoc.Loc("tEmailUs") + ": [-]" + StringLoc.Loc("tEmailUsAddress");
        m_ForumsText.text = StringLoc.Loc("tForumsUs") + ": [-]" + StringLoc.Loc("tForumsUsAddress");
        m_FacebookPageText.text = StringLoc.Loc("tFacebookPageUs") + ": [-]" + StringLoc.Loc("tFacebookPageUsAddress");
    }

    void ClickDelegateBugReporting(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tBugReportingWeb"));
    }

    void EmailDelegate(GameObject _Obj)
    {
    }

    void ForumsDelegate(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tForumsUsAddress"));
    }

    void FacebookPageUsDelegate(GameObject _Obj)
    {
        Browser.Open(StringLoc.Loc("tFacebookPageUsAddress"));
    }

    private void  CloseDelegate(GameObject _Obj)
    {
        // Scales the composite down to 0.01 over 0.2 s rather than to zero; ClosePanel then runs
        // from onFinished.
        TweenScale tScale = TweenScale.Begin(m_Composite, 0.2f, new Vector3(0.01f, 0.01f, 0.01f));
        tScale.method = NGUITweener.Method.EaseOut;
        tScale.onFinished += ClosePanel;
    }

    void ClosePanel(NGUITweener tTween)
    {
        // Destroys by a fixed dialog name rather than gameObject.name, so the panel has to be
        // registered under "Support_Dlg".
        PanelManagerCtrl.DestroyDialog("Support_Dlg");
    }
}
