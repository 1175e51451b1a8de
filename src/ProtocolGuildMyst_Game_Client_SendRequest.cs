/*
 * Builds the two guild myst rank-list request packets. Each one writes a header of an int and a
 * short, then a method ID and the page number. It then passes the payload size to Patch at offset
 * 0.
 */
using System;

/// <summary>
/// Builds the guild myst requests with the same layout as ProtocolGame_SendRequest; they are sent
/// through SendMessageByGameProtocol.
/// </summary>
public class ProtocolGuildMyst_Game_Client_SendRequest
{
    public static Packet GuildMyst_GetRankList_Guild(int Page)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Guild);
        pak.WriteInt(Page);
        // The 6 subtracted is the int-plus-short header written first. With 4-byte ints the packet
        // holds 4+2+4+4 = 14 bytes here, so 8 is the count of bytes after the header.
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    public static Packet GuildMyst_GetRankList_Self(int Page)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGuildMyst_Game_Client_METHOD.uMethodID_GuildMyst_GetRankList_Self);
        pak.WriteInt(Page);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }
}
