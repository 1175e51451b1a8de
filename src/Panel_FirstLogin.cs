/*
 * Lets a new player choose a nickname and an optional friend invite code, then starts the first
 * tutorial battle. While not logged in, a click sends a create-account request, or a rename
 * request after SetRename. The login-OK event then either starts the battle directly or first
 * sends the typed invite code. Invite success starts the same battle; invite failure re-enables
 * the button, so a logged-in click can retry the code or skip it with the field emptied.
 */
using UnityEngine;

public class Panel_FirstLogin : MonoBehaviour
{
    [SerializeField]
    private NGUIInput m_Input;
    [SerializeField]
    private XUIButton m_SendBtn;
    [SerializeField]
    private XUIButton m_ResetNameBtn;
    [SerializeField]
    private NGUIInput m_InputInviteFriend;
    /// <summary>
    /// When true, the send button sends a rename request instead of creating an account; only
    /// SetRename sets it, so it must be called before the click.
    /// </summary>
    private bool isRename;
    private void Start()
    {
        MenuObject.Instance.onUserLoginOK += On_LoginOK;
        MenuObject.Instance.onNicknameUpdate += On_RenameOK;
        MenuObject.Instance.onInviteOK += On_InputOK;
        MenuObject.Instance.onInviteFail += On_InputFail;
        InputManager.Instance.Register(IBackDelegate);
        Init();
    }

    private void OnDestroy()
    {
        MenuObject.Instance.onUserLoginOK -= On_LoginOK;
        MenuObject.Instance.onNicknameUpdate -= On_RenameOK;
        MenuObject.Instance.onInviteOK -= On_InputOK;
        MenuObject.Instance.onInviteFail -= On_InputFail;
        InputManager.Instance.UnRegister(IBackDelegate);
    }
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("Start_Panel", SwitchType.None);
    }
    void Init()
    {
        m_SendBtn.AddClickDelegate(ClickDelegate);
        m_ResetNameBtn.AddClickDelegate(ResetNameDelegate);
        InitName();
    }

    /// <summary>
    /// 分配一个新的昵称，用于展示
    /// </summary>
    void InitName()
    {
        // Pressing the reset-name button calls this again, replacing whatever the player typed.
        string name = DataManager.Instance.rRandomNameData.RandomNewName();
        m_Input.text = name;
    }

    /// <summary>
    /// 改名
    /// </summary>
    public void SetRename()
    {
        isRename = true;
    }



    /// <summary>
    /// Runs on invite success and when a logged-in click finds the invite field empty. It repeats
    /// the empty-code branch of On_LoginOK: it loads map 10000 and starts the tutorial from the
    /// stored tutorial state.
    /// </summary>
    void On_InputOK()
    {
        ChargeManager.Instance.PostMessage("create_username");
        PanelManagerCtrl.HideWait();
        PlayerInfomation.Instance.MapID = 10000;//第1章引导战斗关，ID
        UIManager.LoadScene("Menu_Battle");

        TutorialManager.Instance.StartTutorial(PlayerInfomation.Instance.TutorialState);
        ChargeManager.Instance.PostMessage("tutor_start");
    }
    void On_InputFail()
    {
        PanelManagerCtrl.HideWait();
        // Re-enabling the button lets the player correct the code and click again; On_LoginOK
        // disabled it when it sent the code.
        m_SendBtn.isEnabled = true;
    }
    private void ClickDelegate(GameObject obj)
    {
        if (!PlayerInfomation.Instance.IsLoggedIn)
        {
            string l_Name = m_Input.text;
            // Names shorter than four characters are rejected locally, e.g. "abc" shows the
            // invalid-name popup and sends nothing.
            if (l_Name.Length < 4)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorType.E_InvalidName.GetLocalizedString());
                return;
            }
            
            if (isRename)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RenameNickname(l_Name));
                PanelManagerCtrl.ShowWait();
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UserCreateAccount(l_Name));
                PanelManagerCtrl.ShowWait();
            }
            return;
        }
        else
        {
            // Once logged in, the button only handles the invite code: an empty field skips
            // straight to the battle, and anything else is sent to the server.
            string l_Name = m_InputInviteFriend.text;
            if(l_Name == string.Empty)
            {
                On_InputOK();
            }
            else
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.InviteFriendCode(l_Name));
                PanelManagerCtrl.ShowWait();
            }        
        }
    }

    void ResetNameDelegate(GameObject obj)
    {
        InitName();
    }


    void On_LoginOK()
    {
        if(m_InputInviteFriend.text == string.Empty)
        {
            ChargeManager.Instance.PostMessage("create_username");
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.MapID = 10000;//第1章引导战斗关，ID
            UIManager.LoadScene("Menu_Battle");

            TutorialManager.Instance.StartTutorial(PlayerInfomation.Instance.TutorialState);
            ChargeManager.Instance.PostMessage("tutor_start");
        }
        else
        {
            // With a code present, the nickname field is locked and the button stays disabled
            // until onInviteOK or onInviteFail answers.
            m_Input.enabled = false;
            string l_Name = m_InputInviteFriend.text;
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.InviteFriendCode(l_Name));
            m_SendBtn.isEnabled = false;
        }
    }
    
    void On_RenameOK() 
    {
        
    }
}
