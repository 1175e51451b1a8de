/*
 * Chat window with world, guild and private channels, each kept in its own NGUITable. mType (0, 1,
 * 2) picks the channel shown by moving its list to the origin and parking the others far off
 * screen. Start subscribes onChat to MenuObject.onChatResponse and fills the tables from
 * PlayerInfomation's saved messages. Later messages, incoming or self-sent private ones, go
 * through onChat with the same filters. Private sends rely on a "/name:" prefix in m_InputStartS
 * and a receiver in m_PrivateChatReceiverName. Set, a sender click or Update fill these in, and
 * every private send attempt clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Panel_Chat : MonoBehaviour
{
    public EChatType ChatType;
    /// <summary>
    /// Message types that go into the world table. InitItem and onChat also skip type 3 there even
    /// if it is a key. Only the keys are read here; the values are never used.
    /// </summary>
    public Dictionary<int/*type*/, int> RecvType = new Dictionary<int, int>();

    [SerializeField]
    NGUITable m_ContTable;

    [SerializeField]
    NGUITable m_GuildContTable;

    [SerializeField]
    NGUITable m_PrivateContTable;

    [SerializeField]
    GameObject m_ItemPrefab;

    [SerializeField]
    NGUIInput m_Input;

    [SerializeField]
    XUIButton m_SubmitBtn;

    [SerializeField]
    XUIButton m_CloseBtn;

    [SerializeField]
    XUIButton m_WorldBtn;

    [SerializeField]
    XUIButton m_GuildBtn;

    [SerializeField]
    XUIButton m_PrivateBtn;

    [SerializeField]
    GameObject m_GuildListObj;

    [SerializeField]
    GameObject m_WorldListObj;

    [SerializeField]
    GameObject m_PrivateListObj;

    /// <summary>
    /// Active channel: 0 world, 1 guild, 2 private. It decides the list SwitchChat shows, the
    /// branch used on submit and the character limit Update sets.
    /// </summary>
    private int mType = 0;

    /// <summary>
    /// The Get values of these two are what InitItem, onChat and ContentReposition compare with
    /// msg.type to choose the private and guild tables.
    /// </summary>
    EChatType m_PrivateChatType = new EChatType(3);
    EChatType m_GuildChatType = new EChatType(2);

    /// <summary>
    /// Receiver of the next private message. When empty, submit tries to read it from the input
    /// text.
    /// </summary>
    private string m_PrivateChatReceiverName = string.Empty;
    /// <summary>
    /// The "/name:" prefix currently in the input. Its length is added to the 64-character limit in
    /// private mode, and it is cut off the front before sending.
    /// </summary>
    private string m_InputStartS = string.Empty;

    void Start()
    {
        AddMenuObect();
        Init();
    }

    /// <summary>
    /// Turning off ShowLightFlag before UpdateChatLightState clears the chat light when the window
    /// closes. Unsubscribing stops MenuObject from calling onChat on a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        RemoveMenuObject();
        TopChatObj.ShowLightFlag = false;
        MenuObject.Instance.UpdateChatLightState();
    }

    /// <summary>
    /// Recomputes the input limit every frame so the prefix does not count against the 64-character
    /// message limit. For example, prefix "/abc:" gives 5 + 64 = 69, while no prefix leaves it at
    /// 64.
    /// </summary>
    void Update()
    {
        if (mType == 2)
        {
            if (m_InputStartS == string.Empty)
            {
                // A hand-typed prefix such as "/abc:hi" is captured as "/abc:" the first time it
                // appears. This raises the limit by its length and lets submit read the receiver
                // from it later.
                if (m_Input.text.Length > 0 && m_Input.text.StartsWith("/") && m_Input.text.Contains(":"))
                {
                    string[] tS = m_Input.text.Split(':');
                    m_InputStartS = tS[0] + ":";
                    m_Input.maxChars = m_InputStartS.Length + 64;
                }
                else
                {
                    m_Input.maxChars = m_InputStartS.Length + 64;
                }
            }
            else
            {
                m_Input.maxChars = m_InputStartS.Length + 64;
            }
        }
        else//本频道任意信息
        {
            m_Input.maxChars = 64;
        }
    }

    private void AddMenuObect()
    {
        MenuObject.Instance.onChatResponse += onChat;
    }
    private void RemoveMenuObject()
    {
        MenuObject.Instance.onChatResponse -= onChat;
    }

    /// <summary>
    /// SwitchChat runs after InitItem so the list chosen by mType is placed and repositioned once
    /// the tables are filled.
    /// </summary>
    private void Init()
    {
        InitDelegate();
        InitItem();
        SwitchChat();
    }

    /// <summary>
    /// Opens the window on a given receiver. The input is prefilled with "/name:", which also
    /// becomes the stored prefix; the private checkbox is ticked and the world one set not to start
    /// checked. SwitchChat shows the private list only when tType is 2.
    /// </summary>
    public void Set(string PrivateChatReceiverName, int tType)
    {
        m_PrivateChatReceiverName = PrivateChatReceiverName;
        m_Input.text = string.Format("/{0}:", PrivateChatReceiverName);
        m_InputStartS = m_Input.text;
        mType = tType;
        // World sends use ChatType, so this puts it back to type 1.
        ChatType = new EChatType(1);
        m_WorldBtn.gameObject.GetComponent<NGUICheckbox>().startsChecked = false;
        m_PrivateBtn.gameObject.GetComponent<NGUICheckbox>().isChecked = true;
        SwitchChat();
    }

    private void InitDelegate()
    {
        if (m_CloseBtn != null)
        {
            m_CloseBtn.AddClickDelegate(closeDelegate);
        }
        m_SubmitBtn.AddClickDelegate(submitDelegate);
        m_WorldBtn.AddClickDelegate(WorldDelegate);
        m_GuildBtn.AddClickDelegate(GuildDelegate);
        m_GuildBtn.AddPreResponder(PreGuildDelegate);
        m_PrivateBtn.AddClickDelegate(PrivateDelegate);
    }

    /// <summary>
    /// Builds the three tables from the saved messages in three passes, and a message whose type
    /// passes more than one filter lands in more than one table. Only private items subscribe to
    /// onSelectChange, so clicking a sender there prefills a reply prefix.
    /// </summary>
    private void InitItem()
    {
        foreach (ChatMessage msg in PlayerInfomation.Instance.SavedChatInfo.messageList)
        {
            if (!RecvType.ContainsKey(msg.type) || msg.type == 3)
            {
                continue;
            }

            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_ContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            // The name uses the child count after parenting, so the first item in an empty table
            // is "Item001" and the next "Item002", following insertion order.
            obj.name = string.Format("Item{0:000}", m_ContTable.transform.childCount);
            item.Set(msg);
        }

        foreach (ChatMessage msg in PlayerInfomation.Instance.SavedChatInfo.messageList)
        {
            if (m_GuildChatType.Get() != msg.type)
            {
                continue;
            }

            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_GuildContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", m_GuildContTable.transform.childCount);
            item.Set(msg);
        }

        foreach (ChatMessage msg in PlayerInfomation.Instance.SavedChatInfo.messageList)
        {
            if (m_PrivateChatType.Get() != msg.type)
            {
                continue;
            }

            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_PrivateContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", m_PrivateContTable.transform.childCount);
            item.Set(msg);
            item.onSelectChange += OnSelectSenderNameChange;
        }

        m_ContTable.Reposition();
        m_GuildContTable.Reposition();
        m_PrivateContTable.Reposition();

        // The tables are laid out now and again two frames later by corReposition, after the new
        // items have gone through frame updates.
        StartCoroutine(corReposition());

    }

    IEnumerator corReposition()
    {
        yield return null;
        yield return null;

        m_ContTable.Reposition();
        m_GuildContTable.Reposition();
        m_PrivateContTable.Reposition();
    }

    /// <summary>
    /// Clicking sender "abc" sets the receiver and puts "/abc:" into the input as the new prefix.
    /// It does not change mType, so outside private mode the prefix only affects later private
    /// sends.
    /// </summary>
    private void OnSelectSenderNameChange(string tSenderName)
    {
        m_PrivateChatReceiverName = tSenderName;
        m_Input.text = string.Format("/{0}:", tSenderName);
        m_InputStartS = m_Input.text;
    }

    /// <summary>
    /// Goes through Set with type 2, so the window also switches to the private list.
    /// </summary>
    private void OnOtherSelectNameChange(string tSenderName)
    {
        Set(tSenderName, 2);
    }

    /// <summary>
    /// Lists are never deactivated. The active one sits at the origin and the other two are moved
    /// 6000 units away, and only the active table is repositioned. Any other mType value leaves all
    /// positions unchanged.
    /// </summary>
    void SwitchChat()
    {
        if (mType == 1)
        {
            m_GuildListObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_WorldListObj.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
            m_PrivateListObj.transform.localPosition = new Vector3(6000f, 6000f, 0f);
            m_GuildContTable.Reposition();
        }
        else if (mType == 0)
        {
            m_GuildListObj.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
            m_WorldListObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_PrivateListObj.transform.localPosition = new Vector3(6000f, 6000f, 0f);
            m_ContTable.Reposition();
        }
        else if (mType == 2)
        {
            m_GuildListObj.transform.localPosition = new Vector3(-6000f, -6000f, 0f);
            m_PrivateListObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            m_WorldListObj.transform.localPosition = new Vector3(6000f, 6000f, 0f);
            m_PrivateContTable.Reposition();
        }
    }

    /// <summary>
    /// Returns true when the player has no Clan. PreGuildDelegate treats true as the case that
    /// blocks the guild tab, clearing PreClickValid and showing tDontHaveGuild.
    /// </summary>
    private bool IsGuild()
    {
        return PlayerInfomation.Instance.Clan == null;
    }

    #region 按钮回调
    void closeDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(base.gameObject.name);
    }

    /// <summary>
    /// Sends the input on the active channel. World uses the public ChatType and guild uses
    /// m_GuildChatType, both with an empty receiver, and neither adds the message to a table here.
    /// Private mode picks one of four cases from two checks: whether the input contains the stored
    /// prefix, and whether a receiver is known.
    /// </summary>
    void submitDelegate(GameObject obj)
    {
        if (m_Input.text.Trim().Length == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
            return;
        }

        if (mType == 0)
        {
            //世界
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(ChatType, string.Empty, 0, m_Input.text));
            m_Input.text = string.Empty;
        }
        else if (mType == 1)
        {
            //公会
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_GuildChatType, string.Empty, 0, m_Input.text));
            m_Input.text = string.Empty;
        }
        else if (mType == 2)
        {
            //私聊
            if (m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName != string.Empty)
            {
                string ss = m_Input.text.Remove(0, m_InputStartS.Length);
                if (ss.Trim().Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }


                // After sending, the message is added locally and shown through onChat. Input,
                // receiver and prefix are then cleared, so the next private message needs a fresh
                // "/name:" prefix.
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, ss));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, ss);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else if (m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName == string.Empty)
            {
                string[] tSS = m_Input.text.Split(':');

                m_PrivateChatReceiverName = tSS[0].Remove(0, 1);

                string ss = m_Input.text.Remove(0, m_InputStartS.Length);
                if (ss.Trim().Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }


                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, ss));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, ss);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else if (!m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName != string.Empty)
            {
                if (m_Input.text.StartsWith("/") && m_Input.text.Contains(":"))
                {
                    string[] tSS = m_Input.text.Split(':');
                    m_PrivateChatReceiverName = tSS[0].Remove(0, 1);
                    m_Input.text = m_Input.text.Remove(0, tSS[0].Length + 1);
                }

                if (m_Input.text.Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }

                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, m_Input.text));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, m_Input.text);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tPrivateChatReceiverNull"), null);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
        }
    }

    /// <summary>
    /// Same flow as submitDelegate. The blank check and the world send use the inputString
    /// argument, while the guild and private branches read m_Input.text.
    /// </summary>
    void OnSubmit(string inputString)
    {
        if (inputString.Trim().Length == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
            return;
        }


        if (mType == 0)
        {
            //世界
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(ChatType, string.Empty, 0, inputString));
            m_Input.text = string.Empty;
        }
        else if (mType == 1)
        {
            //公会
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_GuildChatType, string.Empty, 0, m_Input.text));
            m_Input.text = string.Empty;
        }
        else if (mType == 2)
        {
            //私聊
            if (m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName != string.Empty)
            {
                string ss = m_Input.text.Remove(0, m_InputStartS.Length);
                if (ss.Trim().Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }


                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, ss));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, ss);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else if (m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName == string.Empty)
            {
                string[] tSS = m_Input.text.Split(':');

                m_PrivateChatReceiverName = tSS[0].Remove(0, 1);

                string ss = m_Input.text.Remove(0, m_InputStartS.Length);
                if (ss.Trim().Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }


                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, ss));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, ss);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else if (!m_Input.text.Contains(m_InputStartS) && m_InputStartS.Length > 0 && m_PrivateChatReceiverName != string.Empty)
            {
                if (m_Input.text.StartsWith("/") && m_Input.text.Contains(":"))
                {
                    string[] tSS = m_Input.text.Split(':');
                    m_PrivateChatReceiverName = tSS[0].Remove(0, 1);
                    m_Input.text = m_Input.text.Remove(0, tSS[0].Length + 1);
                }

                if (m_Input.text.Length == 0)
                {
                    PanelManagerCtrl.ShowPopup(StringLoc.Loc("tChatSendMessageNotNull"), null);
                    m_Input.text = string.Empty;
                    m_PrivateChatReceiverName = string.Empty;
                    m_InputStartS = string.Empty;
                    return;
                }

                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ChatRequest(m_PrivateChatType, m_PrivateChatReceiverName, 0, m_Input.text));
                ChatMessage msg = new ChatMessage(m_PrivateChatReceiverName, m_Input.text);

                //自己发的要本地添加
                PlayerInfomation.Instance.SavedChatInfo.Add(msg);

                onChat(msg);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tPrivateChatReceiverNull"), null);
                m_Input.text = string.Empty;
                m_PrivateChatReceiverName = string.Empty;
                m_InputStartS = string.Empty;
            }
        }
    }

    /// <summary>
    /// The channel buttons switch mType and clear the input text but keep the stored prefix and
    /// receiver. A later private submit with a changed input can therefore fall into the
    /// edited-prefix case.
    /// </summary>
    void WorldDelegate(GameObject gObj)
    {
        mType = 0;
        SwitchChat();
        m_Input.text = string.Empty;
    }

    void GuildDelegate(GameObject gObj)
    {
        mType = 1;
        SwitchChat();
        m_Input.text = string.Empty;
    }

    void PrivateDelegate(GameObject tObj)
    {
        mType = 2;
        SwitchChat();
        m_Input.text = string.Empty;
    }

    void PreGuildDelegate(GameObject gObj)
    {
        if (IsGuild())
        {
            gObj.GetComponent<XUIButton>().PreClickValid = false;
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tDontHaveGuild"), null);
            return;
        }
    }

    #endregion

    /// <summary>
    /// Handles server chat responses and locally added private messages alike, using the same three
    /// filters as InitItem, so one message may appear in several tables. Each table that gets an
    /// item starts its own ContentReposition.
    /// </summary>
    void onChat(ChatMessage msg)
    {
        if (RecvType.ContainsKey(msg.type) && msg.type != 3)
        {
            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_ContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", m_ContTable.transform.childCount);
            item.Set(msg);
            StartCoroutine(ContentReposition(msg));
        }

        if (msg.type == m_GuildChatType.Get())
        {
            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_GuildContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", m_GuildContTable.transform.childCount);
            item.Set(msg);
            StartCoroutine(ContentReposition(msg));
        }

        if (msg.type == m_PrivateChatType.Get())
        {
            GameObject obj = Object.Instantiate(m_ItemPrefab) as GameObject;
            ChatContentItem item = obj.GetComponent<ChatContentItem>();
            obj.transform.parent = m_PrivateContTable.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", m_PrivateContTable.transform.childCount);
            item.Set(msg);
            item.onSelectChange += OnSelectSenderNameChange;
            StartCoroutine(ContentReposition(msg));
        }
    }

    /// <summary>
    /// Waits two frames, then repositions every table whose filter matches. Because all three
    /// filters are checked, a message added to two tables gets each of them repositioned twice.
    /// </summary>
    IEnumerator ContentReposition(ChatMessage msg)
    {
        yield return null;
        yield return null;

        if (RecvType.ContainsKey(msg.type) && msg.type != 3)
        {
            m_ContTable.Reposition();
        }

        if (msg.type == m_GuildChatType.Get())
        {
            m_GuildContTable.Reposition();
        }

        if (msg.type == m_PrivateChatType.Get())
        {
            m_PrivateContTable.Reposition();
        }
    }
}
