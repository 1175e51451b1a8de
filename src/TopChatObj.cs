/*
 * Shows a one-line chat ticker at the top of the screen. Start subscribes to MenuObject chat
 * events and OnDestroy unsubscribes. For a message whose type is in m_TypeList, the text is shown
 * and the content slides to m_EndTrans; CleanText later clears it and slides it back to
 * m_StartTrans. Clicking either button opens the chat dialog with the configured receive types.
 * The light object mirrors the static ShowLightFlag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TopChatObj : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance reads the same flag when ShowLight runs.
    /// </summary>
    public static bool ShowLightFlag = false;
    [SerializeField]
    XUIButton m_ShowBtn;
    [SerializeField]
    NGUILabel m_ContText;
    [SerializeField]
    GameObject m_ContentObj;

    [SerializeField]
    List<int> m_TypeList;

    [SerializeField]
    float ShowTime;

    [SerializeField]
    GameObject m_ShowLightObj;

    /// <summary>
    /// Time of the last message that was displayed; it is used to throttle new text and to time the
    /// clearing.
    /// </summary>
    float oldIime;

    /// <summary>
    /// Latest message of a listed type, kept even when it was not displayed; the click handler
    /// reads it.
    /// </summary>
    ChatMessage m_Msg;

    [SerializeField]
    int ShowDetailType = 5;

    [SerializeField]
    private XUIButton m_ContentButton;

    [SerializeField]
    private Transform m_StartTrans;

    [SerializeField]
    private Transform m_EndTrans;

    void Start()
    {
        m_ShowBtn.AddClickDelegate(showDelegate);
        m_ContentButton.AddClickDelegate(showDelegate);
        if (m_ContText != null)
        {
            m_ContText.text = string.Empty;
        }
        if (m_ContentObj != null)
        {
            NGUITools.SetActive(m_ContentObj, false);
        }
        MenuObject.Instance.onChatResponse += onChat;
        MenuObject.Instance.onUpdateChatLightState += onUpdateChatLightState;
        ShowLight();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onChatResponse -= onChat;
        MenuObject.Instance.onUpdateChatLightState -= onUpdateChatLightState;
    }

    void showDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("Chat_Dlg");
        Panel_Chat pChat = PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg");
        for (int i = 0, max = m_TypeList.Count; i < max; ++i)
        {
            pChat.RecvType.Add(m_TypeList[i], 0);
        }
        if (!pChat.RecvType.ContainsKey(ShowDetailType))
        {
            PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg").RecvType.Add(ShowDetailType, 0);
        }
        // A message of type 3 opens the dialog on its sender in mode 2 and skips setting ChatType.
        if (m_Msg != null && m_Msg.type == 3)
        {
            PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg").Set(m_Msg.sender, 2);
            return;
        }
        PanelManagerCtrl.GetDialogComponent<Panel_Chat>("Chat_Dlg").ChatType = new EChatType(ShowDetailType);
    }
    void onChat(ChatMessage msg)
    {
        if (!m_TypeList.Contains(msg.type))
        {
            return;
        }
        m_Msg = msg;
        // New text is shown only when the last display is more than ShowTime seconds old. Example:
        // with ShowTime 5 and a display at 100 s, a message at 103 s is only stored, and one at
        // 106 s is shown.
        if (oldIime < Time.realtimeSinceStartup - ShowTime)
        {
            oldIime = Time.realtimeSinceStartup;
            if (m_ContText != null)
            {
                if (msg.type != 3)
                    m_ContText.text = msg.ShowText;
                else
                {
                    // Type 3 messages use the sender format when a sender is set and the receiver
                    // format otherwise.
                    if (msg.sender != string.Empty)
                    {
                        m_ContText.text = string.Format(StringLoc.Loc("tPrivateChatSender"), msg.sender, msg.msg);
                    }
                    else
                    {
                        m_ContText.text = string.Format(StringLoc.Loc("tPrivateChatReceiver"), msg.Receiver, msg.msg);
                    }
                }
                if (m_ContentObj != null)
                {
                    NGUITools.SetActive(m_ContentObj, true);
                    StartCoroutine(ShowCoroutine());
                }
                // With ShowTime of 0.1 or less the text is never cleared automatically. The
                // coroutine is started and stopped by name so that StopCoroutine can cancel the
                // previous timer before it restarts.
                if (ShowTime > 0.1f)
                {
                    StopCoroutine("CleanText");
                    StartCoroutine("CleanText");
                }
            }
        }
        ShowLight();
    }

    IEnumerator ShowCoroutine()
    {
        yield return null;
        TweenPosition.Begin(m_ContentObj, 0.3f, m_EndTrans.localPosition);
        yield return new WaitForSeconds(0.2f);
    }

    void onUpdateChatLightState()
    {
        ShowLight();
    }

    IEnumerator CleanText()
    {
        yield return null;

        // 保证上一条刷新完成
        while (Time.realtimeSinceStartup - oldIime < ShowTime)
        {
            yield return new WaitForSeconds(0.1f);
        }
        if (m_ContText != null)
        {
            m_ContText.text = string.Empty;
        }
        if (m_ContentObj != null)
        {
            TweenPosition.Begin(m_ContentObj, 0.3f, m_StartTrans.localPosition);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// 显示光点
    /// </summary>
    void ShowLight()
    {
        // The light follows the static flag on Start, on each listed message and on each
        // light-state event.
        bool showFlag = TopChatObj.ShowLightFlag;
        if (m_ShowLightObj != null)
        {
            m_ShowLightObj.SetActive(showFlag);
        }
    }
}
