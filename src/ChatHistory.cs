using System.Collections.Generic;

/// <summary>
/// The chat messages of this session (PlayerInfomation.SavedChatInfo), oldest first; the chat panel
/// shows them when it opens. Only the newest MaxMessages are kept.
/// </summary>
public class ChatHistory
{
    private const int MaxMessages = 100;

    public List<ChatMessage> messageList = new List<ChatMessage>();

    public void Add(ChatMessage msg)
    {
        messageList.Add(msg);
        if (messageList.Count > MaxMessages)
            messageList.RemoveAt(0);
    }
}
