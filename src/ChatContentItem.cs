/*
 * Shows one chat line and reports clicks on it. One Set overload takes a type, sender and text,
 * and colours the line by chat type. The other takes a ChatMessage and uses either the
 * private-chat templates or the message's ready-made text and colour. OnClick passes a name to
 * onSelectChange for private lines, or to onOtherSelectChange for other types.
 */
using UnityEngine;

public class ChatContentItem : MonoBehaviour
{
    public delegate void OnSelectChange(string tName);
    public delegate void OnOtherSelectChange(string tName);
    public OnSelectChange onSelectChange = null;
    public OnOtherSelectChange onOtherSelectChange = null;
    [SerializeField]
    NGUILabel m_ContText;
    [SerializeField]
    NGUITable m_Table;

    int m_ChatType;
    string m_SenderName;
    string m_ReceiverName;

    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {
        onSelectChange = null;
        onOtherSelectChange = null;
    }


   public void Set(int chatType, string senderName, string chatMsg)
    {
        m_ChatType = chatType;
        m_SenderName = senderName;
        m_ContText.text=string.Format("[ {0} ]: {1}",senderName,chatMsg );
        // Unknown chat types keep the label's current colour.
        switch (chatType)
        {
            case (int)GameEnum.ChatTypeDefine.CHAT_WORLD:
                m_ContText.color = Color.white;
                break;
            case (int)GameEnum.ChatTypeDefine.CHAT_TEAM:
                m_ContText.color = Color.blue;
                break;
            case (int)GameEnum.ChatTypeDefine.CHAT_PRIVATE:
                m_ContText.color = Color.magenta;
                break;
            case (int)GameEnum.ChatTypeDefine.CHAT_SYSTEM:
                m_ContText.color = Color.green;
                break;
            default:
                break;
        }
        if (m_Table != null)
        {
            m_Table.Reposition();
        }
    }

    public void Set(ChatMessage tMsg)
    {
        m_ChatType = tMsg.type;
        m_SenderName = tMsg.sender;
        //增加消息接受者 匹配成功后 自己的名字 //
        m_ReceiverName = tMsg.Receiver;

        // For private messages, an empty sender selects the receiver template, which shows the
        // receiver's name instead of the sender's.
        if (tMsg.type == (int)GameEnum.ChatTypeDefine.CHAT_PRIVATE)
        {
            if (tMsg.sender != string.Empty)
            {
                m_ContText.text = string.Format(StringLoc.Loc("tPrivateChatSender"), tMsg.sender, tMsg.msg);
            }
            else
            {
                //用于区分是发送者还是收取者 //
                m_ContText.text = string.Format(StringLoc.Loc("tPrivateChatReceiver"), tMsg.Receiver, tMsg.msg);
            }
        }
        else
        {
            m_ContText.text = tMsg.ShowText;
        }
    
        // White means the label keeps its current colour, so a white message never resets a colour
        // set earlier.
        if (tMsg.ShowColor != Color.white)
        {
            m_ContText.color = tMsg.ShowColor;
        }
        if (m_Table != null)
        {
            m_Table.Reposition();
        }
    }


    void OnClick()
    {
        if (m_ChatType == (int)GameEnum.ChatTypeDefine.CHAT_PRIVATE)
        {
            if (onSelectChange != null)
            {
                // For private lines the sender's name is preferred, and the receiver's name is
                // used when the sender is empty.
                if (m_SenderName != string.Empty)
                {
                    onSelectChange(m_SenderName);
                }
                else if (m_ReceiverName != string.Empty)
                {
                    onSelectChange(m_ReceiverName);
                }
            }
        }
        else
        {
            if (onOtherSelectChange != null)
            {
                // For other chat types, a line whose sender is the player's own nickname passes
                // the receiver's name instead.
                if (m_SenderName != string.Empty && m_SenderName != PlayerInfomation.Instance.NickName)
                {
                    onOtherSelectChange(m_SenderName);
                }
                else if (m_ReceiverName != string.Empty)
                {
                    onOtherSelectChange(m_ReceiverName);
                }
            }
        }
    }


}
