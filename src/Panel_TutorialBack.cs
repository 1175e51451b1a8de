/*
 * Dialog over the tutorial with resume, quit and options buttons. While it exists, the tutorial
 * camera lock is released and back input closes it. OnDestroy restores the lock and removes the
 * back handler.
 */
using UnityEngine;

using LitJson;
using System.Security.Cryptography;

public class Panel_TutorialBack : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_ResumeBtn;

    [SerializeField]
    private XUIButton m_QuitBtn;

    [SerializeField]
    private XUIButton m_Option;

    void Start()
    {
        CameraTool.SetTutorialLock(false);
        m_ResumeBtn.AddClickDelegate(ResumeDelegate);
        m_QuitBtn.AddClickDelegate(QuitDelegate);
        m_Option.AddClickDelegate(OptionDelegate);
        // Back input during the tutorial closes this dialog, the same as the resume button.
        InputManager.Instance.RegisterForTutorial(IResumeDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(IResumeDelegate);     
        CameraTool.SetTutorialLock(true);
    }

    void ResumeDelegate(GameObject obj)
    {
        IResumeDelegate();
    }

    void IResumeDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void QuitDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("Quit_Dlg");
    }

    void OptionDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("Options_Dlg");
    }
}
