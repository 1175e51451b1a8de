/*
 * A welcome-back panel that greets the saved nickname and passes continue and log-out clicks to
 * subscribers through events. Init hides the continue area, Hide shows or hides it and records the
 * flag, and HideAndCanAccect hides it without touching the flag. Log-out hides the area before
 * raising onLogOutPanel.
 */
using UnityEngine;

public class Panel_StartContinue : MonoBehaviour
{
    public delegate void OnLogOutPanel();
    public event OnLogOutPanel onLogOutPanel;

    public delegate void OnSubmitGame();    
    public event OnSubmitGame onSubmitGame;

    [SerializeField]
    private NGUILabel m_WelcomTipLab;
    
    [SerializeField]
    private GameObject m_ContinueObj;    
    [SerializeField]
    private XUIButton m_ContinueBtn;
    [SerializeField]
    private XUIButton m_LogOutBtn;

    private bool mFlag  = false;
    
    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
        // Only the log-out subscribers are cleared here; onSubmitGame keeps its handlers.
        if(onLogOutPanel != null)
        {
            onLogOutPanel = null;
        }
    }

    void Init()
    {
        Hide(false);
        m_ContinueBtn.AddClickDelegate(ContinueDelegate);
        m_LogOutBtn.AddClickDelegate(LogOutDelegate);
        // An unset nickname key yields an empty string, and the greeting is still formatted with
        // it.
        string nickName = PlayerPrefs.GetString("KNickName");
        m_WelcomTipLab.text = string.Format(StringLoc.Loc("UI_Start_ContinueTips"), nickName);
    }
    void ContinueDelegate(GameObject gObj)
    {
        if(onSubmitGame != null)
        {
            onSubmitGame();
        }
    }
    void LogOutDelegate(GameObject gObj)
    {
        Hide(false);
        
        if(onLogOutPanel != null)
        {
            onLogOutPanel();
        }
    }


    public void Hide(bool flag)
    {
        mFlag = flag;
        NGUITools.SetActive(m_ContinueObj, flag);
    }

    public void HideAndCanAccect()
    {
        NGUITools.SetActive(m_ContinueObj, false);

    }
}
