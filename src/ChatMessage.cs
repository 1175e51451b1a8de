using UnityEngine;

/// <summary>
/// One chat line. type is the channel (GameEnum.ChatTypeDefine, the EChatType values). A private
/// line the player sent has an empty sender and names its Receiver instead.
/// </summary>
public class ChatMessage
{
    public int type;
    public string sender = string.Empty;
    public string Receiver = string.Empty;
    public string msg = string.Empty;

    public ChatMessage(EChatType chatType, string senderName, string chatMsg)
    {
        type = chatType.Get();
        sender = senderName;
        msg = chatMsg;
    }

    /// <summary>
    /// A private line sent by the player to receiverName.
    /// </summary>
    public ChatMessage(string receiverName, string chatMsg)
    {
        type = (int)GameEnum.ChatTypeDefine.CHAT_PRIVATE;
        Receiver = receiverName;
        msg = chatMsg;
    }

    /// <summary>
    /// "[ sender ]: text", or the text alone when there is no sender.
    /// </summary>
    public string ShowText
    {
        get { return string.IsNullOrEmpty(sender) ? msg : string.Format("[ {0} ]: {1}", sender, msg); }
    }

    /// <summary>
    /// The channel's colour; white (world and unknown channels) means the label keeps its own.
    /// </summary>
    public Color ShowColor
    {
        get
        {
            switch (type)
            {
                case (int)GameEnum.ChatTypeDefine.CHAT_TEAM:
                    return Color.blue;
                case (int)GameEnum.ChatTypeDefine.CHAT_PRIVATE:
                    return Color.magenta;
                case (int)GameEnum.ChatTypeDefine.CHAT_SYSTEM:
                    return Color.green;
            }
            return Color.white;
        }
    }
}
