/// <summary>
/// Decodes incoming battle packets and forwards them to a ProtocolBattle_ICallbackReceiver. Parse
/// reads an int method ID from the packet's current position and switches on it. A known ID goes to
/// its private parser, which reads the fields in one fixed order using the types' Read methods and
/// the primitive readers, then calls the receiver method of the same name; Parse then returns true.
/// Any other ID, including request-only ones such as ImReady, returns false with nothing more read.
/// Fields are positional, so one field read out of order misaligns every later field.
/// </summary>
public sealed class ProtocolBattle_ReceiveCallback
{
    private static void __parse__On_StartPvE(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos pvealliesInfo;
        vectorAgentInfos.Read(ins, out pvealliesInfo);
        SAgentInfo pveenemyInfo;
        SAgentInfo.Read(ins, out pveenemyInfo);
        int pveEnemeyId = ins.ReadInt();
        vectorRewardItems rewardItems;
        vectorRewardItems.Read(ins, out rewardItems);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartPvE(pvealliesInfo, pveenemyInfo, pveEnemeyId, rewardItems, allBattleData);
    }

    private static void __parse__On_StartPvP(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos pvpalliesInfo;
        vectorAgentInfos.Read(ins, out pvpalliesInfo);
        vectorAgentInfos pvpenemysInfo;
        vectorAgentInfos.Read(ins, out pvpenemysInfo);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartPvP(pvpalliesInfo, pvpenemysInfo, allBattleData);
    }

    private static void __parse__On_StartMinePvP(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos alliesInfo;
        vectorAgentInfos.Read(ins, out alliesInfo);
        vectorAgentInfos enemysInfo;
        vectorAgentInfos.Read(ins, out enemysInfo);
        mapIntInt reward;
        mapIntInt.Read(ins, out reward);
        MineHoleBattleData mineholebattledata;
        MineHoleBattleData.Read(ins, out mineholebattledata);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartMinePvP(alliesInfo, enemysInfo, reward, mineholebattledata, allBattleData);
    }

    private static void __parse__On_StartLostIsland(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos alliesInfo;
        vectorAgentInfos.Read(ins, out alliesInfo);
        vectorAgentInfos EnemysInfo;
        vectorAgentInfos.Read(ins, out EnemysInfo);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartLostIsland(alliesInfo, EnemysInfo, allBattleData);
    }

    private static void __parse__On_StartBoss(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos BossallyInfo;
        vectorAgentInfos.Read(ins, out BossallyInfo);
        SAgentInfo BossenemyInfo;
        SAgentInfo.Read(ins, out BossenemyInfo);
        long BossenemyStatus = ins.ReadLong();
        int BossRankingScore = ins.ReadInt();
        long BossEndTime = ins.ReadLong();
        EBossAttackType bossAttackType;
        EBossAttackType.Read(ins, out bossAttackType);
        float zeroDamageMultiple = ins.ReadFloat();
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartBoss(BossallyInfo, BossenemyInfo, BossenemyStatus, BossRankingScore, BossEndTime, bossAttackType, zeroDamageMultiple, allBattleData);
    }

    private static void __parse__On_GameStart(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        receiver.On_GameStart();
    }

    private static void __parse__On_GameFinish(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        byte result = ins.ReadByte();
        sbyte star = ins.ReadInt8();
        int bossID = ins.ReadInt();
        int bossScore = ins.ReadInt();
        vectorRewardItems rewardItems;
        vectorRewardItems.Read(ins, out rewardItems);
        receiver.On_GameFinish(result, star, bossID, bossScore, rewardItems);
    }

    private static void __parse__On_InGameItemUsed(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        int itemID = ins.ReadInt();
        receiver.On_InGameItemUsed(itemID);
    }

    private static void __parse__On_ReviveInBattleResult(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        EServerErrorType resultInfo;
        EServerErrorType.Read(ins, out resultInfo);
        int cost = ins.ReadInt();
        receiver.On_ReviveInBattleResult(resultInfo, cost);
    }

    private static void __parse__On_StartGuildPve(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        int playerGuildId = ins.ReadInt();
        vectorAgentInfos guildpveallessInfo;
        vectorAgentInfos.Read(ins, out guildpveallessInfo);
        mapInt64Int64 GuildBossHpInfos;
        mapInt64Int64.Read(ins, out GuildBossHpInfos);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartGuildPve(playerGuildId, guildpveallessInfo, GuildBossHpInfos, allBattleData);
    }

    private static void __parse__On_StartFight5Pvp(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        Fight5_FightType fighttype;
        Fight5_FightType.Read(ins, out fighttype);
        vectorAgentInfos LeftAllyInfo;
        vectorAgentInfos.Read(ins, out LeftAllyInfo);
        vectorAgentInfos RightAllyInfo;
        vectorAgentInfos.Read(ins, out RightAllyInfo);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartFight5Pvp(fighttype, LeftAllyInfo, RightAllyInfo, allBattleData);
    }

    private static void __parse__On_StartGuildMystPvp(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        vectorAgentInfos alliesInfo;
        vectorAgentInfos.Read(ins, out alliesInfo);
        vectorAgentInfos enemysInfo;
        vectorAgentInfos.Read(ins, out enemysInfo);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        receiver.On_StartGuildMystPvp(alliesInfo, enemysInfo, allBattleData);
    }

    private static void __parse__On_OnlineWar_StartWar(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        uint battle_beginTime = ins.ReadUint();
        vectorAgentInfos alliesInfo;
        vectorAgentInfos.Read(ins, out alliesInfo);
        vectorAgentInfos enemysInfo;
        vectorAgentInfos.Read(ins, out enemysInfo);
        SAllBattleData allBattleData;
        SAllBattleData.Read(ins, out allBattleData);
        int DelayFrame = ins.ReadInt();
        receiver.On_OnlineWar_StartWar(battle_beginTime, alliesInfo, enemysInfo, allBattleData, DelayFrame);
    }

    private static void __parse__On_OnlineWar_Frame(Packet ins, ProtocolBattle_ICallbackReceiver receiver)
    {
        int FrameId = ins.ReadInt();
        vecOnlineWar_ActionData Actions;
        vecOnlineWar_ActionData.Read(ins, out Actions);
        receiver.On_OnlineWar_Frame(FrameId, Actions);
    }

    public static bool Parse(ProtocolBattle_ICallbackReceiver receiver, Packet pak)
    {
        int methodId = 0;
        methodId = pak.ReadInt();
        switch (methodId)
        {
            case ProtocolBattle_METHOD.uMethodID_StartPvE:
                __parse__On_StartPvE(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartPvP:
                __parse__On_StartPvP(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartMinePvP:
                __parse__On_StartMinePvP(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartLostIsland:
                __parse__On_StartLostIsland(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartBoss:
                __parse__On_StartBoss(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_GameStart:
                __parse__On_GameStart(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_GameFinish:
                __parse__On_GameFinish(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_InGameItemUsed:
                __parse__On_InGameItemUsed(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_ReviveInBattleResult:
                __parse__On_ReviveInBattleResult(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartGuildPve:
                __parse__On_StartGuildPve(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartFight5Pvp:
                __parse__On_StartFight5Pvp(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_StartGuildMystPvp:
                __parse__On_StartGuildMystPvp(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_OnlineWar_StartWar:
                __parse__On_OnlineWar_StartWar(pak, receiver);
                return true;
            case ProtocolBattle_METHOD.uMethodID_OnlineWar_Frame:
                __parse__On_OnlineWar_Frame(pak, receiver);
                return true;
            default:
                return false;
        }
    }
}
