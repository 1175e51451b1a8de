/*
 * Help dialog with three buttons: one opens a mail draft, one opens the support web page, and one
 * destroys the dialog by its GameObject name.
 */
using UnityEngine;

public class Panel_Help : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_EmailBtn;
    [SerializeField]
    private XUIButton m_WebBtn;

	// Use this for initialization
	void Start () {

        Init();
	}

    void Init() {
        m_EmailBtn.AddClickDelegate(EmailDelegate);
        m_WebBtn.AddClickDelegate(WebDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }

    void EmailDelegate(GameObject gObj) {
        string subject = "support@helpdesk.example";
        string body = "Help";
        // Subject and body are passed through StringLoc.Loc and then percent-encoded, so spaces or
        // reserved characters in the localized text cannot break the mailto URL handed to
        // Application.OpenURL.
        string mailto = string.Format("mailto:{0}?subject={1}", RFC3986Encoder.Encode(StringLoc.Loc(subject)), RFC3986Encoder.Encode(StringLoc.Loc(body)));
        Application.OpenURL(mailto);
    }

    void CloseDelegate(GameObject gObj) {
        ICloseDelegate();
    }

    void ICloseDelegate() {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    void WebDelegate(GameObject gObj) {
        Application.OpenURL("http://support.helpdesk.example");
    }
}
