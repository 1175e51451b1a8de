/*
 * Builds outgoing battle request packets, each method on a new Packet that the caller takes and
 * sends, with nothing kept between calls. Each writes a zero int and a zero short as placeholders,
 * then the ProtocolBattle_METHOD ID and the arguments in parameter order. Finally it calls Patch
 * with the size written after those six bytes and 0.
 */
using System;

public class ProtocolBattle_SendRequest
{
    public static Packet ImReady()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_ImReady);
        // The int and short placeholders take 6 bytes, so this is the size of everything after
        // them. For ImReady, which writes only a method ID, that is 10 - 6 = 4 with 4-byte ints.
        // The startIndex variable is reused to hold this value.
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet TryUseItem(int itemID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_TryUseItem);
        pak.WriteInt(itemID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet FinishBattle(int result, int flag, string replayFile, long clientTime, bool isUseFastEndCard)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_FinishBattle);
        // The receiving side reads these positionally, so result, flag, replay file, client time
        // and the fast-end flag must keep this order on both sides.
        pak.WriteInt(result);
        pak.WriteInt(flag);
        pak.WriteString(replayFile);
        pak.WriteLong(clientTime);
        pak.WriteBool(isUseFastEndCard);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet ReviveInBattle()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_ReviveInBattle);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet OnlineWar_Action_request(OnlineWar_ActionData Action)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_OnlineWar_Action_request);
        OnlineWar_ActionData.Write(pak, Action);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet OnlineWar_FrameReceived(int FrameId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolBattle_METHOD.uMethodID_OnlineWar_FrameReceived);
        pak.WriteInt(FrameId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }
}
