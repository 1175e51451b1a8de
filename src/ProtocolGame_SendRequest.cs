/*
 * Each static method builds one request packet for the game server and returns it unsent;
 * MineInvitationItem02 and Panel_HomeMail pass the result to
 * CS_Main.Instance.g_commModule.SendMessageByGameProtocol. Every call creates its own Packet, so
 * nothing is shared between calls. The order and types of the writes are the contract with the
 * server: reordering writes, or turning an int into a long, changes what the server reads even
 * though the patched length stays consistent. Sizes below count a long as 8 bytes, an int or uint
 * as 4, a byte or bool as 1, and a string as 4 plus its UTF-8 bytes.
 */
using System;

/// <summary>
/// Builds the game protocol requests, laid out as ProtocolBattle_SendRequest does: an int and a short
/// written as zero, the method ID, the arguments in order, then Patch writes the used size minus 6
/// (the body length) at offset 0. The caller hands the packet to the comm module.
/// </summary>
public class ProtocolGame_SendRequest
{
    /// <summary>
    /// Header, method ID, mineID and isOwner fill 6 + 4 + 8 + 1 = 19 bytes, so Patch stores 13;
    /// isOwner goes as one byte, 1 for true and 0 for false.
    /// </summary>
    public static Packet abortMine(long mineID, bool isOwner)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        // Four placeholder bytes at offset 0 that Patch overwrites with the length once all
        // arguments are written.
        pak.WriteInt(startIndex);
        // This short stays zero in the sent bytes, since Patch replaces only the four bytes of the
        // int before it.
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_abortMine);
        pak.WriteLong(mineID);
        pak.WriteBool(isOwner);
        // Subtracting 6 leaves out the int and the short, so the value counts the method ID and
        // arguments: here 4 + 8 + 1 = 13.
        startIndex = pak.get_used_size() - 6;
        // Must follow the last write; anything written after Patch would still be sent but left
        // out of the length.
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// star goes as 4 bytes right after the method ID, putting slotList at offset 14; the patched
    /// length is 8 plus whatever vectorInt and SMemberCard write.
    /// </summary>
    public static Packet AcceptExpeditionReq(int star, vectorInt slotList, SMemberCard memberCard)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_AcceptExpeditionReq);
        pak.WriteInt(star);
        vectorInt.Write(pak, slotList);
        SMemberCard.Write(pak, memberCard);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Sends the ID, inviteAccount and inviteNickname of a MineHoleInviteInfo but not its level or
    /// produce type. With account "ab" and nickname "xyz", 35 bytes precede slotList, so the length
    /// is 29 plus the vector's bytes.
    /// </summary>
    public static Packet acceptInviteForMineHole(long ID, string inviteAccount, string inviteNickname, int inviteType, vectorInt slotList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_acceptInviteForMineHole);
        pak.WriteLong(ID);
        pak.WriteString(inviteAccount);
        pak.WriteString(inviteNickname);
        pak.WriteInt(inviteType);
        vectorInt.Write(pak, slotList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Nickname "Tom" takes 4 + 3 bytes, giving 17 used and a length of 11; a null nickname is sent
    /// as empty, giving 14 and 8.
    /// </summary>
    public static Packet ApplyFriend(string nickname)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ApplyFriend);
        pak.WriteString(nickname);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion precedes Id, both ints: 18 bytes used, length 12. The event, guild, lost-island,
    /// raid-boss and VIP shop buy requests use the same layout and differ only in method ID.
    /// </summary>
    public static Packet ArenaPvpShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ArenaPvpShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Nothing follows the method ID, so the packet is 10 bytes and the patched length 4.
    /// </summary>
    public static Packet ArenaPvpShop_refresh()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ArenaPvpShop_refresh);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Identical in shape to ArenaPvpShop_refresh; only the method ID tells the server which of the
    /// two was meant.
    /// </summary>
    public static Packet ArenaPvpShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ArenaPvpShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mineID is the only argument: 6 + 4 + 8 = 18 bytes, length 12, the same shape as
    /// releaseMineExploreProtect and getMineResources.
    /// </summary>
    public static Packet attackMine(long mineID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_attackMine);
        pak.WriteLong(mineID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// srcbagID goes as one byte while srcslot and equipslot go as four each, so 19 bytes are used
    /// and the length is 13.
    /// </summary>
    public static Packet AutoLevelUpEquip(byte srcbagID, uint srcslot, int equipslot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_AutoLevelUpEquip);
        pak.WriteByte(srcbagID);
        pak.WriteUint(srcslot);
        pak.WriteInt(equipslot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// BossShopType.Write decides how many bytes the shop type takes, so shopID's offset moves with
    /// it; the length is 8 plus that size.
    /// </summary>
    public static Packet BossShop(BossShopType type, int shopID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BossShop);
        BossShopType.Write(pak, type);
        pak.WriteInt(shopID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// num is a single int written as is, negative values included: 14 bytes used, length 8.
    /// </summary>
    public static Packet BuyBossNum(int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyBossNum);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// count follows the SBuyItemInfo bytes and so is always the last four bytes of the packet; the
    /// length is 8 plus the struct's size.
    /// </summary>
    public static Packet BuyCardBag(SBuyItemInfo buyInfo, int count)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyCardBag);
        SBuyItemInfo.Write(pak, buyInfo);
        pak.WriteInt(count);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The SBuyItemInfo payload of BuyCardBag without the trailing count, so the length is 4 plus
    /// the struct's size.
    /// </summary>
    public static Packet BuyCardBagForFree(SBuyItemInfo buyInfo)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyCardBagForFree);
        SBuyItemInfo.Write(pak, buyInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Carries exactly what BuyCardBagForFree carries; the method ID alone separates the two
    /// requests.
    /// </summary>
    public static Packet BuyCardBagForGuidBox(SBuyItemInfo buyInfo)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyCardBagForGuidBox);
        SBuyItemInfo.Write(pak, buyInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request: 10 bytes and a patched length of 4, as with BuyCoinSupperReq.
    /// </summary>
    public static Packet BuyCoinReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyCoinReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments, so Patch writes 4, the size of the method ID alone.
    /// </summary>
    public static Packet BuyCoinSupperReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyCoinSupperReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Only the header and method ID go out: 10 bytes, length 4.
    /// </summary>
    public static Packet BuyGuildExpeditionNumReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyGuildExpeditionNumReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free like GetMaxHopeBuyNumReq; used size 10, patched length 4.
    /// </summary>
    public static Packet BuyHopeReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyHopeReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// SBuyItemInfo is the whole payload, laid out as in BuyCardBagForFree under a different method
    /// ID.
    /// </summary>
    public static Packet BuyItem(SBuyItemInfo buyInfo)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyItem);
        SBuyItemInfo.Write(pak, buyInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// shopID as one int: 14 bytes used, length 8; BuyPvpShopItem has the same layout.
    /// </summary>
    public static Packet BuyLostShopItem(int shopID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyLostShopItem);
        pak.WriteInt(shopID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// num as a four-byte int gives 14 bytes used and a length of 8.
    /// </summary>
    public static Packet BuyPvpNum(int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyPvpNum);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Same 14-byte shape as BuyLostShopItem, told apart only by its method ID.
    /// </summary>
    public static Packet BuyPvpShopItem(int shopID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuyPvpShopItem);
        pak.WriteInt(shopID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// pointNum follows the method ID as one int; 14 bytes used, 8 patched.
    /// </summary>
    public static Packet BuySkillPointReq(int pointNum)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuySkillPointReq);
        pak.WriteInt(pointNum);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// One int argument: used size 14, patched length 8.
    /// </summary>
    public static Packet BuySweepTicketRequest(int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_BuySweepTicketRequest);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID goes as a four-byte int here and in SubmitExpeditionReq, while the guild expedition
    /// requests send theirs as an eight-byte long; 14 bytes, length 8.
    /// </summary>
    public static Packet CancelExpeditionReq(int taskUUID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CancelExpeditionReq);
        pak.WriteInt(taskUUID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload beyond the method ID; 10 bytes, length 4.
    /// </summary>
    public static Packet changeGachaBoxReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_changeGachaBoxReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Both strings carry their own length prefix, so an empty receiverName still costs four bytes.
    /// With receiver "Bo" and message "hi", the two strings and itemID take 6 + 4 + 6 = 16 bytes
    /// after the chat type.
    /// </summary>
    public static Packet ChatRequest(EChatType chatType, string receiverName, int itemID, string chatMsg)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ChatRequest);
        EChatType.Write(pak, chatType);
        pak.WriteString(receiverName);
        pak.WriteInt(itemID);
        pak.WriteString(chatMsg);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bossID goes as an int, unlike the boss requests that take a long bossDBID: 14 bytes, length
    /// 8.
    /// </summary>
    public static Packet CreateGuildBoss(int bossID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CreateGuildBoss);
        pak.WriteInt(bossID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// star comes before the event index, whose size GuildDailyEventIndex.Write decides; the length
    /// is 8 plus that size.
    /// </summary>
    public static Packet CreateGuildExpeditionReq(int star, GuildDailyEventIndex eventIndex)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CreateGuildExpeditionReq);
        pak.WriteInt(star);
        GuildDailyEventIndex.Write(pak, eventIndex);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Header and method ID only; StartIslandGame, QuitIslandGame and ResetLostIsland share this
    /// empty 10-byte shape.
    /// </summary>
    public static Packet CreateIslandGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CreateIslandGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mapID leads at offset 10, then the member card and the attack card list; SetIslandAttackCard
    /// writes the same two objects in the opposite order.
    /// </summary>
    public static Packet CreateMissionGame(int mapID, SMemberCard memberCard, vectorPvPAttackCard attackCardList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CreateMissionGame);
        pak.WriteInt(mapID);
        SMemberCard.Write(pak, memberCard);
        vectorPvPAttackCard.Write(pak, attackCardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty payload: 10 bytes, length 4.
    /// </summary>
    public static Packet CreatePvPGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CreatePvPGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mailID as a long: 18 bytes used, length 12, the same shape as GetMailAll and OpenMail.
    /// </summary>
    public static Packet DeleteMail(long mailID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_DeleteMail);
        pak.WriteLong(mailID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID is a long here, giving 18 bytes and a length of 12.
    /// </summary>
    public static Packet DoubleGuildExpeditionRewardReq(long taskUUID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_DoubleGuildExpeditionRewardReq);
        pak.WriteLong(taskUUID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// desEquipID and the one-byte bagID come first, 15 bytes in all, so slotList starts at offset
    /// 15 and the length is 9 plus the vector's size.
    /// </summary>
    public static Packet EquipCompose(int desEquipID, byte bagID, vectorInt slotList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EquipCompose);
        pak.WriteInt(desEquipID);
        pak.WriteByte(bagID);
        vectorInt.Write(pak, slotList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID goes as a four-byte int here, where most card and equipment requests send a single
    /// byte: 18 bytes used, length 12.
    /// </summary>
    public static Packet EquipSplit(int bagID, int slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EquipSplit);
        pak.WriteInt(bagID);
        pak.WriteInt(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion then Id, as in ArenaPvpShop_buy: 18 bytes, length 12.
    /// </summary>
    public static Packet EventShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EventShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments follow the method ID; 10 bytes, length 4.
    /// </summary>
    public static Packet EventShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EventShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Two uint slots take 8 bytes after the method ID, so slotList starts at offset 18 and the
    /// length is 12 plus the vector's size.
    /// </summary>
    public static Packet EvolveCard(uint srcslot, uint dstslot, vectorInt slotList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EvolveCard);
        pak.WriteUint(srcslot);
        pak.WriteUint(dstslot);
        vectorInt.Write(pak, slotList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// equipslot is written after slotList, so its offset moves with the vector's size; the length
    /// is 13 plus that size.
    /// </summary>
    public static Packet EvolveEquip(byte srcbagID, uint srcslot, vectorInt slotList, int equipslot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_EvolveEquip);
        pak.WriteByte(srcbagID);
        pak.WriteUint(srcslot);
        vectorInt.Write(pak, slotList);
        pak.WriteInt(equipslot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free: used size 10, patched length 4.
    /// </summary>
    public static Packet ExchangeExpCardReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ExchangeExpCardReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Only the mine type follows the method ID, and EMineHoleType.Write sets its size; the length
    /// is 4 plus that.
    /// </summary>
    public static Packet exploreMine(EMineHoleType mineType)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_exploreMine);
        EMineHoleType.Write(pak, mineType);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Header and method ID only; 10 bytes, length 4.
    /// </summary>
    public static Packet Fight5_BuyFightCount_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_BuyFightCount_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload, so Patch writes 4.
    /// </summary>
    public static Packet Fight5_ClearFight_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_ClearFight_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free, unlike the Fight5 ranking requests that carry a rank start; 10 bytes.
    /// </summary>
    public static Packet Fight5_Data_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_Data_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// rankStart as one int: 14 bytes, length 8; the world rankings request uses the same layout.
    /// </summary>
    public static Packet Fight5_GetTodayRankings_request(int rankStart)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_GetTodayRankings_request);
        pak.WriteInt(rankStart);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Same 14-byte shape as the today rankings request, told apart by method ID.
    /// </summary>
    public static Packet Fight5_GetWorldRankings_request(int rankStart)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_GetWorldRankings_request);
        pak.WriteInt(rankStart);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// CardPostion as one int; 14 bytes used, 8 patched.
    /// </summary>
    public static Packet Fight5_OpenCard_request(int CardPostion)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_OpenCard_request);
        pak.WriteInt(CardPostion);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet Fight5_RefreshRankings_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_RefreshRankings_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The fight type comes first and, through its own Write, decides where the attack card list
    /// starts; the length is 4 plus both sizes.
    /// </summary>
    public static Packet Fight5_StartFight_request(Fight5_FightType fightType, vectorFight5_StartAttackCardInfo attackCards)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_StartFight_request);
        Fight5_FightType.Write(pak, fightType);
        vectorFight5_StartAttackCardInfo.Write(pak, attackCards);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Header and method ID only; 10 bytes, length 4.
    /// </summary>
    public static Packet Fight5_UseHopeExchangeAttackCount_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_UseHopeExchangeAttackCount_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; length 4.
    /// </summary>
    public static Packet furnanceLevelUp()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_furnanceLevelUp);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments follow the method ID; 10 bytes, length 4.
    /// </summary>
    public static Packet GetActivityDataReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetActivityDataReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// activityID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GetActivityReward(int activityID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetActivityReward);
        pak.WriteInt(activityID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free, unlike GetEnergy, which names one player by a long ID; 10 bytes, length 4.
    /// </summary>
    public static Packet GetAllEnergy()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetAllEnergy);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4, like GetEliteBossList.
    /// </summary>
    public static Packet GetBossList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetBossList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// A nickname of "Ann" gives 4 + 3 string bytes, 17 in all and a length of 11; characters
    /// outside ASCII take more than one byte each.
    /// </summary>
    public static Packet GetCharInfoByNickname(string nickname)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetCharInfoByNickname);
        pak.WriteString(nickname);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// achievementID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GetCompleteAchievement(int achievementID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetCompleteAchievement);
        pak.WriteInt(achievementID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// dayID as one int; 14 bytes used, 8 patched.
    /// </summary>
    public static Packet GetDayeReward(int dayID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetDayeReward);
        pak.WriteInt(dayID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty, like GetBossList; 10 bytes, length 4.
    /// </summary>
    public static Packet GetEliteBossList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetEliteBossList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// playerID is a long: 18 bytes used, length 12. GiveEnergy writes an int after the same long.
    /// </summary>
    public static Packet GetEnergy(long playerID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetEnergy);
        pak.WriteLong(playerID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The reward type's own encoding comes before star, so star's offset depends on
    /// EExpeditionStarRewardType.Write; the length is 8 plus that size.
    /// </summary>
    public static Packet GetExpeditionRewardReq(EExpeditionStarRewardType rewardType, int star)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetExpeditionRewardReq);
        EExpeditionStarRewardType.Write(pak, rewardType);
        pak.WriteInt(star);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; RequestFirstChargeRewardBag has the same empty 10-byte shape.
    /// </summary>
    public static Packet GetFirstChargeRewardBag()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetFirstChargeRewardBag);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// itemID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GetFunctionMonthCardRewardReq(int itemID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardRewardReq);
        pak.WriteInt(itemID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// uuid (8 bytes) then equipID (4): 22 bytes used, length 16.
    /// </summary>
    public static Packet getFurnanceEquip(long uuid, int equipID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_getFurnanceEquip);
        pak.WriteLong(uuid);
        pak.WriteInt(equipID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; 10 bytes, length 4.
    /// </summary>
    public static Packet getFurnanceRelateInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_getFurnanceRelateInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet GetGuildBoss()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetGuildBoss);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GetGuildExpeditionReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetGuildExpeditionReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID as a long, as in DoubleGuildExpeditionRewardReq: 18 bytes, length 12.
    /// </summary>
    public static Packet GetGuildExpeditionRewardReq(long taskUUID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetGuildExpeditionRewardReq);
        pak.WriteLong(taskUUID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; length 4.
    /// </summary>
    public static Packet GetHireCardList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetHireCardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet GetIslandRewardReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetIslandRewardReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The nickname's prefix and bytes come before the card array type, so the type's offset moves
    /// with the name's UTF-8 length: after "Ann" it starts at offset 17.
    /// </summary>
    public static Packet GetLeaderboardDetailInfo(string nickname, ECardArrayType cardArrayType)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetLeaderboardDetailInfo);
        pak.WriteString(nickname);
        ECardArrayType.Write(pak, cardArrayType);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mailID as a long: 18 bytes, length 12.
    /// </summary>
    public static Packet GetMailAll(long mailID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetMailAll);
        pak.WriteLong(mailID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mapID then rewardID, two ints: 18 bytes, length 12.
    /// </summary>
    public static Packet GetMapStarReward(int mapID, int rewardID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetMapStarReward);
        pak.WriteInt(mapID);
        pak.WriteInt(rewardID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet GetMaxHopeBuyNumReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetMaxHopeBuyNumReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet GetPlayerHireCard()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetPlayerHireCard);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GetPlayerMail()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetPlayerMail);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet GetPlayerUseCard()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetPlayerUseCard);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; 10 bytes, length 4.
    /// </summary>
    public static Packet GetPveMapCountInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetPveMapCountInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet GetPvpRankRward()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetPvpRankRward);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GetRandFriendList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetRandFriendList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet GetRelationData()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetRelationData);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// dayID and index are ints on either side of the base type, so index's offset depends on
    /// ESevenDaysBaseType.Write; the length is 8 plus that size plus 4, that is 12 plus the type's
    /// size.
    /// </summary>
    public static Packet GetSevenDaysRewardReq(int dayID, ESevenDaysBaseType baseType, int index)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetSevenDaysRewardReq);
        pak.WriteInt(dayID);
        ESevenDaysBaseType.Write(pak, baseType);
        pak.WriteInt(index);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// boxIndex then itemID, two ints: 18 bytes, length 12.
    /// </summary>
    public static Packet getShopBoxItem(int boxIndex, int itemID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_getShopBoxItem);
        pak.WriteInt(boxIndex);
        pak.WriteInt(itemID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GiveAllEnergy()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GiveAllEnergy);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// playerID (long) then energy (int): 22 bytes used, length 16.
    /// </summary>
    public static Packet GiveEnergy(long playerID, int energy)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GiveEnergy);
        pak.WriteLong(playerID);
        pak.WriteInt(energy);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet Guild_RequestGuildId()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Guild_RequestGuildId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// content is one length-prefixed string; a 10-byte message gives 24 bytes used and a length of
    /// 18.
    /// </summary>
    public static Packet Guild_SendMailToAll(string content)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Guild_SendMailToAll);
        pak.WriteString(content);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildApplicantListRequest()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildApplicantListRequest);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// ItemId as a long and Price as an int: 22 bytes, length 16.
    /// </summary>
    public static Packet GuildAuctionPrice(long ItemId, int Price)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildAuctionPrice);
        pak.WriteLong(ItemId);
        pak.WriteInt(Price);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// name then badge; with name "Owl", 6 + 4 + 7 + 4 = 21 bytes are used and Patch writes 15.
    /// </summary>
    public static Packet GuildCreateRequest(string name, int badge)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildCreateRequest);
        pak.WriteString(name);
        pak.WriteInt(badge);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildDailyStatus_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildDailyStatus_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildDataRequest()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildDataRequest);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// num as one int: 14 bytes, length 8; the money donation has the same shape.
    /// </summary>
    public static Packet GuildDonationGoldRequest(int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildDonationGoldRequest);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Same 14-byte layout as the gold donation under its own method ID.
    /// </summary>
    public static Packet GuildDonationMoneyRequest(int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildDonationMoneyRequest);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// time (long) then type (int): 22 bytes, length 16.
    /// </summary>
    public static Packet GuildDynamicRequest(long time, int type)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildDynamicRequest);
        pak.WriteLong(time);
        pak.WriteInt(type);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildExit()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildExit);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// MemberId as a long: 18 bytes, length 12, as in GuildLeaderTransfe.
    /// </summary>
    public static Packet GuildFireMemberRequest(long MemberId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildFireMemberRequest);
        pak.WriteLong(MemberId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// index as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GuildGetPveProgress(int index)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildGetPveProgress);
        pak.WriteInt(index);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// GuildId as a long; 18 bytes used, 12 patched.
    /// </summary>
    public static Packet GuildJoinRequest(long GuildId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildJoinRequest);
        pak.WriteLong(GuildId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// MemberId as a long, the same 18-byte shape as GuildFireMemberRequest.
    /// </summary>
    public static Packet GuildLeaderTransfe(long MemberId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildLeaderTransfe);
        pak.WriteLong(MemberId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildLeaveUp()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildLeaveUp);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// id as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GuildPveRankings_request(int id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildPveRankings_request);
        pak.WriteInt(id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Type then count, two ints: 18 bytes, length 12.
    /// </summary>
    public static Packet GuildRefreshRequest(int Type, int count)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildRefreshRequest);
        pak.WriteInt(Type);
        pak.WriteInt(count);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty name still writes a four-byte zero count: 14 bytes used, length 8.
    /// </summary>
    public static Packet GuildSearchRequest(string name)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildSearchRequest);
        pak.WriteString(name);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The count is in UTF-8 bytes, not characters: five characters that need three bytes each
    /// write a count of 15 and 15 bytes after it.
    /// </summary>
    public static Packet GuildSetDescription(string description)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildSetDescription);
        pak.WriteString(description);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// MemberId (8 bytes) comes before the job, whose size EGuildJobType.Write decides; the length
    /// is 12 plus that size.
    /// </summary>
    public static Packet GuildSetMemberJob(long MemberId, EGuildJobType job)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildSetMemberJob);
        pak.WriteLong(MemberId);
        EGuildJobType.Write(pak, job);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion then Id: 18 bytes, length 12.
    /// </summary>
    public static Packet GuildShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildShop_refresh()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildShop_refresh);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// MapId takes the four bytes before cardList, which starts at offset 14; the length is 8 plus
    /// the vector's size.
    /// </summary>
    public static Packet GuildStartPve(int MapId, vectorInt cardList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildStartPve);
        pak.WriteInt(MapId);
        vectorInt.Write(pak, cardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet GuildTerminate()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildTerminate);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bossDBID as a long: 18 bytes, length 12, like ResetGuildBossAttackCount.
    /// </summary>
    public static Packet InspireGuildBossReq(long bossDBID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_InspireGuildBossReq);
        pak.WriteLong(bossDBID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// friendcode is one length-prefixed string; a 6-byte code gives 20 bytes and a length of 14.
    /// </summary>
    public static Packet InviteFriendCode(string friendcode)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_InviteFriendCode);
        pak.WriteString(friendcode);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID (8) then slot and cardslot (4 each): 26 bytes used, length 20.
    /// </summary>
    public static Packet JoinGuildExpeditionReq(long taskUUID, int slot, int cardslot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_JoinGuildExpeditionReq);
        pak.WriteLong(taskUUID);
        pak.WriteInt(slot);
        pak.WriteInt(cardslot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bossDBID fills offsets 10 to 17, so the member card starts at 18; the attack type and card
    /// list follow in that order.
    /// </summary>
    public static Packet KillBoss(long bossDBID, SMemberCard memberCard, EBossAttackType bossAttackType, vectorPvPAttackCard attackCardList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_KillBoss);
        pak.WriteLong(bossDBID);
        SMemberCard.Write(pak, memberCard);
        EBossAttackType.Write(pak, bossAttackType);
        vectorPvPAttackCard.Write(pak, attackCardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; 10 bytes, length 4.
    /// </summary>
    public static Packet LeaveGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LeaveGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4) put the material list at offset 15; the length is 9 plus its size.
    /// </summary>
    public static Packet LevelUpCard(byte bagID, uint slot, VectorItemSlotCount materialList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LevelUpCard);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        VectorItemSlotCount.Write(pak, materialList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// One byte and four ints after the method ID: 6 + 4 + 1 + 16 = 27 bytes, length 21.
    /// </summary>
    public static Packet LevelupEquip(byte srcbagID, uint srcslot, int materialSlot, int equipslot, int num)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LevelupEquip);
        pak.WriteByte(srcbagID);
        pak.WriteUint(srcslot);
        pak.WriteInt(materialSlot);
        pak.WriteInt(equipslot);
        pak.WriteInt(num);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The source bag goes as a four-byte uint and the destination bag as a single byte, and mineID
    /// closes the packet after both slot lists.
    /// </summary>
    public static Packet linktoCardArray(uint srcBagID, vectorInt srcSlotList, byte dstBagID, vectorInt dstSlotList, long mineID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_linktoCardArray);
        pak.WriteUint(srcBagID);
        vectorInt.Write(pak, srcSlotList);
        pak.WriteByte(dstBagID);
        vectorInt.Write(pak, dstSlotList);
        pak.WriteLong(mineID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion then Id: 18 bytes, length 12.
    /// </summary>
    public static Packet LostIslandShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LostIslandShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet LostIslandShop_refresh()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LostIslandShop_refresh);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet LostIslandShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LostIslandShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet MissionListReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_MissionListReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// cardList is the whole payload, starting at offset 10; the length is 4 plus the vector's
    /// size.
    /// </summary>
    public static Packet OnlineWar_StartWar_request(vectorInt cardList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_OnlineWar_StartWar_request);
        vectorInt.Write(pak, cardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments: the smallest request, 10 bytes with a length of 4.
    /// </summary>
    public static Packet Ping()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Ping);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// uiName is one length-prefixed string; "Shop" gives 18 bytes and a length of 12.
    /// </summary>
    public static Packet PushNewUI(string uiName)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_PushNewUI);
        pak.WriteString(uiName);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// destBagID (1) and destSlot (4) put the equipment part at offset 15, and equipSlot follows
    /// it; the length is 13 plus the part's size.
    /// </summary>
    public static Packet PutOnEquip(byte destBagID, uint destSlot, EEquipmentPart destEquipPart, int equipSlot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_PutOnEquip);
        pak.WriteByte(destBagID);
        pak.WriteUint(destSlot);
        EEquipmentPart.Write(pak, destEquipPart);
        pak.WriteInt(equipSlot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID (long) then minutes (int): 22 bytes, length 16.
    /// </summary>
    public static Packet QuickGuildExpeditionReq(long taskUUID, int minutes)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_QuickGuildExpeditionReq);
        pak.WriteLong(taskUUID);
        pak.WriteInt(minutes);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet QuitIslandGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_QuitIslandGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet QuitMineHolePvPGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_QuitMineHolePvPGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet QuitPvPGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_QuitPvPGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion then Id: 18 bytes, length 12.
    /// </summary>
    public static Packet RaidBossShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RaidBossShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet RaidBossShop_refresh()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RaidBossShop_refresh);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet RaidBossShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RaidBossShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// id (8 bytes) and attack (1 byte): 19 bytes, length 13; RequestBattlefieldReplyInfo writes
    /// the same pair.
    /// </summary>
    public static Packet ReadBattlefieldReport(long id, bool attack)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ReadBattlefieldReport);
        pak.WriteLong(id);
        pak.WriteBool(attack);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet RefreshLostShop()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RefreshLostShop);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet RefreshPvpShop()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RefreshPvpShop);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mineID as a long: 18 bytes, length 12.
    /// </summary>
    public static Packet releaseMineExploreProtect(long mineID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_releaseMineExploreProtect);
        pak.WriteLong(mineID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// One string; a nickname of 8 UTF-8 bytes gives 22 bytes used and a length of 16.
    /// </summary>
    public static Packet RenameNickname(string nickname)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RenameNickname);
        pak.WriteString(nickname);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bossDBID then begin and end: 6 + 4 + 8 + 4 + 4 = 26 bytes, length 20; begin and end are
    /// written exactly as given.
    /// </summary>
    public static Packet RequestBossGuildLeaderboard(long bossDBID, int begin, int end)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestBossGuildLeaderboard);
        pak.WriteLong(bossDBID);
        pak.WriteInt(begin);
        pak.WriteInt(end);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The leaderboard type comes first, so bossDBID, begin and end shift by its size; the length
    /// is 20 plus that size.
    /// </summary>
    public static Packet RequestBossLeaderboard(ELeaderboardType leaderboardType, long bossDBID, int begin, int end)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestBossLeaderboard);
        ELeaderboardType.Write(pak, leaderboardType);
        pak.WriteLong(bossDBID);
        pak.WriteInt(begin);
        pak.WriteInt(end);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet requestDailyRewardList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestDailyRewardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestDayOnlineRewardInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestDayOnlineRewardInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestFirstChargeRewardBag()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestFirstChargeRewardBag);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet requestLevelupRewardList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestLevelupRewardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestLostShop()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestLostShop);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestMapInfoData()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestMapInfoData);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// An empty request; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestMapStarInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestMapStarInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestMineHolePvPOpponent()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestMineHolePvPOpponent);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet requestMyAllMineData()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMyAllMineData);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet requestMyAssistantMineInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMyAssistantMineInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet requestMyFurnanceEquipList()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMyFurnanceEquipList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet requestMyInviteInfo()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMyInviteInfo);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// type as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet requestMyPveActivityRank(int type)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMyPveActivityRank);
        pak.WriteInt(type);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// shopType as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet RequestPlayerShopInfo(int shopType)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPlayerShopInfo);
        pak.WriteInt(shopType);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet requestPVEActivity()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestPVEActivity);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// type (int) first, then the leaderboard type, then begin and end; the length is 16 plus the
    /// leaderboard type's size.
    /// </summary>
    public static Packet RequestPveActivityLeaderboard(int type, ELeaderboardType leaderboardType, int begin, int end)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPveActivityLeaderboard);
        pak.WriteInt(type);
        ELeaderboardType.Write(pak, leaderboardType);
        pak.WriteInt(begin);
        pak.WriteInt(end);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// RequestBossLeaderboard's layout without bossDBID: the length is 12 plus the leaderboard
    /// type's size.
    /// </summary>
    public static Packet RequestPvPLeaderboard(ELeaderboardType leaderboardType, int begin, int end)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPvPLeaderboard);
        ELeaderboardType.Write(pak, leaderboardType);
        pak.WriteInt(begin);
        pak.WriteInt(end);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestPvPOpponent()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPvPOpponent);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestPvPRank()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPvPRank);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet RequestPvpShop()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestPvpShop);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet requestShopBoxData()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestShopBoxData);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// userName then userType; a 5-byte name gives 6 + 4 + 9 + 4 = 23 bytes and a length of 17.
    /// </summary>
    public static Packet RequestToken(string userName, int userType)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestToken);
        pak.WriteString(userName);
        pak.WriteInt(userType);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// star as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet ResetExpeditionReq(int star)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ResetExpeditionReq);
        pak.WriteInt(star);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bossDBID as a long: 18 bytes, length 12.
    /// </summary>
    public static Packet ResetGuildBossAttackCount(long bossDBID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ResetGuildBossAttackCount);
        pak.WriteLong(bossDBID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet ResetLostIsland()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ResetLostIsland);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mapID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet ResetPveMapCount(int mapID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ResetPveMapCount);
        pak.WriteInt(mapID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// slot as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet ReviveIslandCardReq(int slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_ReviveIslandCardReq);
        pak.WriteInt(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID is one byte, so slotVec starts at offset 15 and the length is 5 plus the vector's
    /// size.
    /// </summary>
    public static Packet SaleItem(byte bagID, vectorInt slotVec)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SaleItem);
        pak.WriteByte(bagID);
        vectorInt.Write(pak, slotVec);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID and slot both go as ints here: 18 bytes, length 12.
    /// </summary>
    public static Packet selectCaptainCard(int bagID, int slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_selectCaptainCard);
        pak.WriteInt(bagID);
        pak.WriteInt(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// teamID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet selectDefCardArray(int teamID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_selectDefCardArray);
        pak.WriteInt(teamID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No arguments; 10 bytes, length 4.
    /// </summary>
    public static Packet selectMaxPowerCardArray()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_selectMaxPowerCardArray);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// pushList is the whole payload; the length is 4 plus the vector's size.
    /// </summary>
    public static Packet selectPushNum(vectorInt pushList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_selectPushNum);
        vectorInt.Write(pak, pushList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// level as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet SellSoulRequest(int level)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SellSoulRequest);
        pak.WriteInt(level);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The whole SMailInfo goes first and goldList after it, so goldList's offset depends on how
    /// many bytes SMailInfo.Write produces.
    /// </summary>
    public static Packet SendMail(SMailInfo mailInfo, vectorInt goldList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SendMail);
        SMailInfo.Write(pak, mailInfo);
        vectorInt.Write(pak, goldList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// index as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet SetBossRewardIndex(int index)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SetBossRewardIndex);
        pak.WriteInt(index);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The attack card list goes before the member card here, the reverse of CreateMissionGame.
    /// </summary>
    public static Packet SetIslandAttackCard(vectorPvPAttackCard attackCardList, SMemberCard memberCard)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SetIslandAttackCard);
        vectorPvPAttackCard.Write(pak, attackCardList);
        SMemberCard.Write(pak, memberCard);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// flg takes one byte, so cardList starts at offset 11 and the friend card list follows it.
    /// </summary>
    public static Packet SetPvPAttackCard(bool flg, vectorPvPAttackCard cardList, vectorSPvPFriendCard friendcardList)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SetPvPAttackCard);
        pak.WriteBool(flg);
        vectorPvPAttackCard.Write(pak, cardList);
        vectorSPvPFriendCard.Write(pak, friendcardList);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet SkipPvPCooldownRequest()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SkipPvPCooldownRequest);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4): 15 bytes, length 9.
    /// </summary>
    public static Packet SpeedUpCardPvPCooldown(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SpeedUpCardPvPCooldown);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The byte-and-uint pair of splitComposeReq: 15 bytes, length 9.
    /// </summary>
    public static Packet splitComposeCardReq(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_splitComposeCardReq);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4): 15 bytes, length 9.
    /// </summary>
    public static Packet splitComposeReq(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_splitComposeReq);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet StartIslandGame()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_StartIslandGame);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Names the opponent by account; a 12-byte account gives 26 bytes used and a length of 20,
    /// while StartPvPGame names its opponent by nickname.
    /// </summary>
    public static Packet StartMineHolePvPGame(string account)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_StartMineHolePvPGame);
        pak.WriteString(account);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// nickname is one length-prefixed string; "Ann" gives 17 bytes and a length of 11.
    /// </summary>
    public static Packet StartPvPGame(string nickname)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_StartPvPGame);
        pak.WriteString(nickname);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// taskUUID as a four-byte int, as in CancelExpeditionReq: 14 bytes, length 8.
    /// </summary>
    public static Packet SubmitExpeditionReq(int taskUUID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SubmitExpeditionReq);
        pak.WriteInt(taskUUID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// UUID (long) then subMinute (int): 22 bytes, length 16.
    /// </summary>
    public static Packet subtractEquipComposeTime(long UUID, int subMinute)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_subtractEquipComposeTime);
        pak.WriteLong(UUID);
        pak.WriteInt(subMinute);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// subMinute as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet subtractFurnanceLevelupTime(int subMinute)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_subtractFurnanceLevelupTime);
        pak.WriteInt(subMinute);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mapID as one int, the same shape as SweepMapReq: 14 bytes, length 8.
    /// </summary>
    public static Packet SupperSweepMapReq(int mapID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SupperSweepMapReq);
        pak.WriteInt(mapID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mapID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet SweepMapReq(int mapID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SweepMapReq);
        pak.WriteInt(mapID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4): 15 bytes, length 9.
    /// </summary>
    public static Packet UnEquipCardArray(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UnEquipCardArray);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The fruit list comes first, so bagID and slot are the last five bytes; the length is 9 plus
    /// the list's size.
    /// </summary>
    public static Packet UseDevilFruit(vectorSDevilFruitInfos fruitList, byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UseDevilFruit);
        vectorSDevilFruitInfos.Write(pak, fruitList);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// nickname is one length-prefixed string; a 6-byte name gives 20 bytes and a length of 14.
    /// </summary>
    public static Packet UserCreateAccount(string nickname)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UserCreateAccount);
        pak.WriteString(nickname);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// With a 5-byte userName and an 8-byte token: 6 + 4 + 9 + 4 + 12 + 4 + 1 = 40 bytes, length
    /// 34; isLoggedIn is the final byte.
    /// </summary>
    public static Packet UserLogin(string userName, int userType, string token, int platform, bool isLoggedIn)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UserLogin);
        pak.WriteString(userName);
        pak.WriteInt(userType);
        pak.WriteString(token);
        pak.WriteInt(platform);
        pak.WriteBool(isLoggedIn);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Empty; 10 bytes, length 4.
    /// </summary>
    public static Packet UserLogout()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UserLogout);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Postion then Id: 18 bytes, length 12.
    /// </summary>
    public static Packet VipShop_buy(int Postion, int Id)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_VipShop_buy);
        pak.WriteInt(Postion);
        pak.WriteInt(Id);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// No payload; 10 bytes, length 4.
    /// </summary>
    public static Packet VipShop_refresh()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_VipShop_refresh);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Argument-free; 10 bytes, length 4.
    /// </summary>
    public static Packet VipShop_request()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_VipShop_request);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }
    /// <summary>
    /// Unlike GetFunctionMonthCardRewardReq, which adds an itemID, nothing follows the method ID;
    /// 10 bytes, length 4.
    /// </summary>
    public static Packet GetFunctionMonthCardDataReq()
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetFunctionMonthCardDataReq);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The long-and-bool pair of ReadBattlefieldReport: 19 bytes, length 13.
    /// </summary>
    public static Packet RequestBattlefieldReplyInfo(long id, bool attack)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestBattlefieldReplyInfo);
        pak.WriteLong(id);
        pak.WriteBool(attack);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// reportID as a long: 18 bytes, length 12.
    /// </summary>
    public static Packet RevengePvPOpponent(long reportID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RevengePvPOpponent);
        pak.WriteLong(reportID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4): 15 bytes, length 9.
    /// </summary>
    public static Packet RequestAutoEquip(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RequestAutoEquip);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The 15-byte layout of RequestAutoEquip under its own method ID.
    /// </summary>
    public static Packet UninstallEquip(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UninstallEquip);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// bagID (1) and slot (4): 15 bytes, length 9, whereas UnsetHireCard takes only an int slot.
    /// </summary>
    public static Packet SetHireCard(byte bagID, uint slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SetHireCard);
        pak.WriteByte(bagID);
        pak.WriteUint(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// slot as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet UnsetHireCard(int slot)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_UnsetHireCard);
        pak.WriteInt(slot);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// SelectScoreId as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet Fight5_SelectBaseScore_request(int SelectScoreId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_Fight5_SelectBaseScore_request);
        pak.WriteInt(SelectScoreId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The friend is named by account here, while ApplyFriend names one by nickname; a 7-byte
    /// account gives 21 bytes and a length of 15.
    /// </summary>
    public static Packet AcceptFriend(string account)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_AcceptFriend);
        pak.WriteString(account);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The single-string layout of AcceptFriend under its own method ID.
    /// </summary>
    public static Packet RefuseFriend(string account)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_RefuseFriend);
        pak.WriteString(account);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// One account string; an empty one still writes its four-byte zero count, 14 bytes in all.
    /// </summary>
    public static Packet DeleteFriend(string account)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_DeleteFriend);
        pak.WriteString(account);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// friendAccount as one length-prefixed string; 10 bytes of UTF-8 give 24 used and a length of
    /// 18.
    /// </summary>
    public static Packet SkipFriendCardCooldown(string friendAccount)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SkipFriendCardCooldown);
        pak.WriteString(friendAccount);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// missionID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet CommitMissionReq(int missionID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_CommitMissionReq);
        pak.WriteInt(missionID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// level as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GetLevelupReward(int level)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetLevelupReward);
        pak.WriteInt(level);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// ID as one int: 14 bytes, length 8.
    /// </summary>
    public static Packet GetDayOnlineReward(int ID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GetDayOnlineReward);
        pak.WriteInt(ID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// ApplicantId as a long: 18 bytes, length 12, as in GuildJoinOfReject.
    /// </summary>
    public static Packet GuildJoinOfPass(long ApplicantId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildJoinOfPass);
        pak.WriteLong(ApplicantId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The 18-byte shape of GuildJoinOfPass under its own method ID.
    /// </summary>
    public static Packet GuildJoinOfReject(long ApplicantId)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_GuildJoinOfReject);
        pak.WriteLong(ApplicantId);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mineID as a long: 18 bytes, length 12.
    /// </summary>
    public static Packet getMineResources(long mineID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_getMineResources);
        pak.WriteLong(mineID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// mineID (8 bytes) puts the nickname list at offset 18; the length is 12 plus what
    /// vectorString.Write produces.
    /// </summary>
    public static Packet inviteSharingMineHole(long mineID, vectorString nicknames)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_inviteSharingMineHole);
        pak.WriteLong(mineID);
        vectorString.Write(pak, nicknames);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// inviteID as a long, then inviteAccount; a 4-byte account gives 6 + 4 + 8 + 8 = 26 bytes and
    /// a length of 20.
    /// </summary>
    public static Packet requestMineInviterdetails(long inviteID, string inviteAccount)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMineInviterdetails);
        pak.WriteLong(inviteID);
        pak.WriteString(inviteAccount);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// MineInvitationItem02 sends this from its look button and then waits on
    /// MenuObject.Instance.onRequestMineHoleStatusResult; 18 bytes, length 12.
    /// </summary>
    public static Packet requestMineHoleStatus(long mineID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_requestMineHoleStatus);
        pak.WriteLong(mineID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// srcbagID (1), srcslot (4) and skillID (4): 19 bytes, length 13; AutoLevelUpSkill uses the
    /// same layout.
    /// </summary>
    public static Packet LevelUpSkill(byte srcbagID, uint srcslot, int skillID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_LevelUpSkill);
        pak.WriteByte(srcbagID);
        pak.WriteUint(srcslot);
        pak.WriteInt(skillID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// The 19-byte layout of LevelUpSkill under its own method ID.
    /// </summary>
    public static Packet AutoLevelUpSkill(byte srcbagID, uint srcslot, int skillID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_AutoLevelUpSkill);
        pak.WriteByte(srcbagID);
        pak.WriteUint(srcslot);
        pak.WriteInt(skillID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// Panel_HomeMail.Open builds this only for a mail whose state was 0; 18 bytes, length 12.
    /// </summary>
    public static Packet OpenMail(long mailID)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_OpenMail);
        pak.WriteLong(mailID);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }

    /// <summary>
    /// tutorial as a uint: 14 bytes, length 8.
    /// </summary>
    public static Packet SetPlayerTutorial(uint tutorial)
    {
        Packet pak = new Packet();
        int startIndex = 0;
        Int16 protocolLength = 0;
        pak.WriteInt(startIndex);
        pak.WriteShort(protocolLength);
        pak.WriteInt(ProtocolGame_METHOD.uMethodID_SetPlayerTutorial);
        pak.WriteUint(tutorial);
        startIndex = pak.get_used_size() - 6;
        pak.Patch(startIndex, 0);
        return pak;
    }
}
