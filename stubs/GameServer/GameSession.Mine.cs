using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>
    /// Mines. Digging (exploreMine 0) opens a private mine for the player to man with cards
    /// (linktoCardArray with the mine's id); searching (1, for GameEnum.SearchMineCost coins) finds
    /// another player's public mine, or when none is to be found a wild one held by guards (this
    /// server's rule: the monsters of the last wave of normal stage FirstMapID + its level), and keeps
    /// it for the searcher for SearchMineLeftTime. Winning a fight for it (an attack a day of
    /// GameEnum.MineAttackMax) makes it the attacker's, manned by the attacking cards; the loser keeps
    /// what the mine gave it so far to collect. A mine works MINE_HOURS; its fruit is collected once
    /// it is spent. A public mine's owner may ask guild members to help hold it with a card.
    /// The player holds at most the VIP level's MineMaxNum mines at a time.
    /// </summary>
    public partial class GameSession
    {
        private const int MINE_PRIVATE = 0;
        private const int MINE_PUBLIC = 1;
        private const int MINE_HOURS = 8;
        private const int MINE_LEVELS = 3;
        /// <summary>Fruit kinds a mine may give (CardTool.GetDevilID's 0 to 3).</summary>
        private const int MINE_PRODUCES = 4;
        /// <summary>A mine's fruit an hour by level: more of the small fruit, fewer of the large.</summary>
        private static readonly int[] s_MineSpeed = { 6, 3, 1 };
        /// <summary>How long a mine stays kept for its attacker once the fight starts: longer than a fight lasts.</summary>
        private const int MINE_FIGHT_SECONDS = 600;
        /// <summary>How long a mine just taken is not found by searches.</summary>
        private const int MINE_PROTECT_SECONDS = 3600;
        /// <summary>The percent a helper's card adds to the mine's defenders (by the card's type: HP, MATK, ATK).</summary>
        private const int MINE_HELP_BUFF = 10;
        // mineOperateType of On_updateMineHoleSimpleInfo.
        private const int MINE_OP_UPDATE = 0;
        private const int MINE_OP_ADD = 1;
        /// <summary>The map id the client gives a mine fight.</summary>
        private const int MINE_MAP = -3;

        /// <summary>The player's mines (own, searched, and those whose fruit waits) and the attacks left.</summary>
        private void requestMyAllMineData()
        {
            UpdateMines();
            SendChanges();
            vectorBattlefieldReports reports = new vectorBattlefieldReports();
            foreach (BattleReport report in m_Player.DefenceReports)
            {
                if (report.Report.isMine)
                {
                    reports.Add(report.Report);
                }
            }
            Client.On_UpdateDefenceBattlefieldReportList(reports);
            Client.On_sendServerMineHoleListResult(MyMines(), Manage());
        }

        private void requestMyInviteInfo()
        {
            Client.On_sendMyMineHoleInviteInfoList(m_Player.MineInvites);
        }

        /// <summary>The mines the player helps to hold.</summary>
        private void requestMyAssistantMineInfo()
        {
            UpdateMines();
            vectorMineHoleSimpleInfo helped = new vectorMineHoleSimpleInfo();
            foreach (Mine mine in m_World.Mines.Values)
            {
                if (mine.Assistant == m_Player)
                {
                    helped.Add(MineView(mine));
                }
            }
            Client.On_sendMyAssistantMineInfoList(helped);
        }

        private long MineNow
        {
            get { return Clock.Unix(m_Now); }
        }

        /// <summary>The attacks left today.</summary>
        private PlayerManageMineHoleInfo Manage()
        {
            if (m_Player.MineDay != m_Now.Date)
            {
                m_Player.MineDay = m_Now.Date;
                m_Player.MineMoney = GameEnum.MineAttackMax;
            }
            PlayerManageMineHoleInfo manage = new PlayerManageMineHoleInfo();
            manage.attackMoney = m_Player.MineMoney;
            return manage;
        }

        private vectorMineHoleSimpleInfo MyMines()
        {
            vectorMineHoleSimpleInfo mines = new vectorMineHoleSimpleInfo();
            foreach (Mine mine in m_World.Mines.Values)
            {
                if (mine.Owner == m_Player || mine.ViewedBy(m_Player, MineNow))
                {
                    mines.Add(MineView(mine));
                }
            }
            mines.AddRange(m_Player.Mines);
            return mines;
        }

        /// <summary>A mine as the client shows it, with what its owner has won from it so far.</summary>
        private MineHoleSimpleInfo MineView(Mine mine)
        {
            MineHoleSimpleInfo view = new MineHoleSimpleInfo();
            view.mineID = mine.Id;
            view.mineNumber = (int)(mine.Id % 100);
            view.mineType = new EMineHoleType(mine.Type);
            view.mineLevel = new EMineLevel(mine.Level);
            view.mineProduceType = new EMineProduceType(mine.Produce);
            view.mineProduceSpeed = mine.Speed;
            view.mineLeftTime = mine.Ends;
            view.isMineValild = 1;
            if (mine.Owner != null)
            {
                view.mineOwner = m_World.AccountName(mine.Owner);
                view.mineOwnerNick = mine.Owner.Nickname;
            }
            view.allOwnerList = mine.Owners;
            view.cardinfo = Defence(mine);
            SItemInfo card = mine.Assistant != null ? mine.Assistant.FindCard(mine.AssistantSlot) : null;
            if (card != null)
            {
                view.assistantNick = mine.Assistant.Nickname;
                view.assistantCardInfo.iteminfos.Add(card);
                view.buflist[Table.Int(m_World.Tables["card.General"].Find("Id", card.ID), "Type")] = MINE_HELP_BUFF;
            }
            view.currentCanGetResources[mine.ItemId] = mine.Produced(MineNow);
            return view;
        }

        /// <summary>The cards holding a mine: its owner's, or a wild mine's guards.</summary>
        private static SDefCardArrayInfo Defence(Mine mine)
        {
            SDefCardArrayInfo defence = new SDefCardArrayInfo();
            if (mine.Owner == null)
            {
                defence.iteminfos.AddRange(mine.Guards);
            }
            foreach (int slot in mine.Cards)
            {
                SItemInfo card = mine.Owner.FindCard(slot);
                if (card != null)
                {
                    defence.iteminfos.Add(card);
                }
            }
            return defence;
        }

        /// <summary>
        /// Mines spent by now end: their owners keep what they gave to collect (a mine of theirs
        /// no longer valid), the cards in them come back.
        /// </summary>
        private void UpdateMines()
        {
            foreach (Mine mine in new List<Mine>(m_World.Mines.Values))
            {
                if (mine.Ends != 0 && MineNow >= mine.Ends)
                {
                    if (mine.Owner != null)
                    {
                        mine.Owner.Mines.Add(Spent(mine));
                    }
                    CloseMine(mine);
                }
            }
        }

        /// <summary>What a mine leaves a player who worked it: its fruit won so far, to collect; the mine no longer valid.</summary>
        private MineHoleSimpleInfo Spent(Mine mine)
        {
            MineHoleSimpleInfo view = MineView(mine);
            view.isMineValild = 0;
            view.cardinfo = new SDefCardArrayInfo();
            return view;
        }

        /// <summary>A mine leaves the world: its owner's and helper's cards come back.</summary>
        private void CloseMine(Mine mine)
        {
            FreeMineCards(mine);
            m_World.Mines.Remove(mine.Id);
        }

        private void FreeMineCards(Mine mine)
        {
            foreach (int slot in mine.Cards)
            {
                FreeMineCard(mine.Owner, slot);
            }
            mine.Cards.Clear();
            if (mine.Assistant != null)
            {
                FreeMineCard(mine.Assistant, mine.AssistantSlot);
                mine.Assistant = null;
            }
        }

        private static void FreeMineCard(Player player, int slot)
        {
            SItemInfo card = player.FindCard(slot);
            if (card != null)
            {
                card.flag &= ~Player.FLAG_MINE;
                player.Touch(player.CardBag, slot);
            }
        }

        private int OwnMines()
        {
            int count = 0;
            foreach (Mine mine in m_World.Mines.Values)
            {
                if (mine.Owner == m_Player)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>Digs a private mine (0) or searches for a public one (1); the mine found joins the player's list.</summary>
        private void exploreMine(EMineHoleType mineType)
        {
            UpdateMines();
            int type = mineType.Get();
            int error = EServerErrorType.eSuccess;
            if (m_Player.Level < GameEnum.OPEN_Mine_LEVEL || (type != MINE_PRIVATE && type != MINE_PUBLIC))
            {
                error = EServerErrorType.eMineHole_cannot_operate_other_mine;
            }
            else if (OwnMines() >= Table.Int(m_Player.VipRow(), "MineMaxNum"))
            {
                error = EServerErrorType.eMineHole_Limit_Number;
            }
            else if (type == MINE_PUBLIC && m_Player.Coin < GameEnum.SearchMineCost)
            {
                error = EServerErrorType.eGS_LessMoney_Coin;
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_exploreMineResult(Error(error), new vectorMineHoleSimpleInfo());
                return;
            }
            foreach (Mine viewed in m_World.Mines.Values)
            {
                if (viewed.Viewer == m_Player)
                {
                    viewed.Viewer = null;
                }
            }
            Mine mine;
            if (type == MINE_PRIVATE)
            {
                mine = NewMine(MINE_PRIVATE, s_Dice.Next(MINE_LEVELS));
                mine.Owner = m_Player;
                mine.Owners.Add(m_Player.Nickname);
            }
            else
            {
                m_Player.Coin -= GameEnum.SearchMineCost;
                SendMoney();
                mine = FindPublicMine();
                mine.Viewer = m_Player;
                mine.ViewedUntil = MineNow + GameEnum.SearchMineLeftTime;
            }
            MineHoleSimpleInfo view = MineView(mine);
            Client.On_updateMineHoleSimpleInfo(new mineOperateType(MINE_OP_ADD), view);
            vectorMineHoleSimpleInfo found = new vectorMineHoleSimpleInfo();
            found.Add(view);
            Client.On_exploreMineResult(Error(EServerErrorType.eSuccess), found);
        }

        private Mine NewMine(int type, int level)
        {
            Mine mine = m_World.AddMine();
            mine.Type = type;
            mine.Level = level;
            mine.Produce = s_Dice.Next(MINE_PRODUCES);
            mine.Speed = s_MineSpeed[level];
            return mine;
        }

        /// <summary>Another player's public mine free to be found, else a new wild one (of level 0).</summary>
        private Mine FindPublicMine()
        {
            List<Mine> found = new List<Mine>();
            foreach (Mine mine in m_World.Mines.Values)
            {
                if (mine.Type == MINE_PUBLIC && mine.Owner != null && mine.Owner != m_Player && mine.ProtectedUntil < MineNow
                    && (mine.Viewer == null || mine.ViewedUntil < MineNow))
                {
                    found.Add(mine);
                }
            }
            if (found.Count > 0)
            {
                return found[s_Dice.Next(found.Count)];
            }
            Mine wild = NewMine(MINE_PUBLIC, 0);
            wild.Ends = MineNow + MINE_HOURS * 3600;
            wild.Guards = WaveCards(GameEnum.FirstMapID + wild.Level, true);
            return wild;
        }

        /// <summary>Puts cards into the player's dug mine, which starts to work (linktoCardArray with a mine's id).</summary>
        private void LinkMineCards(vectorInt srcSlotList, long mineID)
        {
            Mine mine;
            int error = EServerErrorType.eSuccess;
            List<int> slots = new List<int>();
            if (!m_World.Mines.TryGetValue(mineID, out mine) || mine.Owner != m_Player || mine.Type != MINE_PRIVATE || mine.Cards.Count > 0)
            {
                error = EServerErrorType.eMineHole_cannot_operate_other_mine;
            }
            else
            {
                foreach (int slot in srcSlotList)
                {
                    SItemInfo card = slot < 0 ? null : m_Player.FindCard(slot);
                    if (slot >= 0 && (card == null || slots.Contains(slot) || (card.flag & (Player.FLAG_MINE | Player.FLAG_EXPEDITION)) != 0))
                    {
                        error = EServerErrorType.eGS_CardNotmatch;
                    }
                    else if (slot >= 0)
                    {
                        slots.Add(slot);
                    }
                }
                if (slots.Count == 0)
                {
                    error = EServerErrorType.eGS_CardNotmatch;
                }
            }
            if (error != EServerErrorType.eSuccess)
            {
                Client.On_linktoCardArrayResult(Error(error));
                return;
            }
            Man(mine, slots);
            mine.Ends = MineNow + MINE_HOURS * 3600;
            SendChanges();
            Client.On_updateMineHoleSimpleInfo(new mineOperateType(MINE_OP_UPDATE), MineView(mine));
            Client.On_linktoCardArrayResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>The player's cards take a mine over: they work it from now on.</summary>
        private void Man(Mine mine, List<int> slots)
        {
            mine.Cards.AddRange(slots);
            foreach (int slot in slots)
            {
                m_Player.FindCard(slot).flag |= Player.FLAG_MINE;
                m_Player.Touch(m_Player.CardBag, slot);
            }
            mine.Since = MineNow;
        }

        /// <summary>
        /// Drops a mine from the player's list: fruit waiting (after it is collected), a searched
        /// mine no longer looked at, or a mine of the player's given up with what it gave.
        /// </summary>
        private void abortMine(long mineID, bool isOwner)
        {
            UpdateMines();
            foreach (MineHoleSimpleInfo done in m_Player.Mines)
            {
                if (done.mineID == mineID)
                {
                    m_Player.Mines.Remove(done);
                    Client.On_abortMineResult(mineID, Error(EServerErrorType.eSuccess));
                    return;
                }
            }
            Mine mine;
            int error = EServerErrorType.eSuccess;
            if (m_World.Mines.TryGetValue(mineID, out mine) && mine.Owner == m_Player)
            {
                CloseMine(mine);
                SendChanges();
            }
            else if (mine != null && mine.ViewedBy(m_Player, MineNow))
            {
                mine.Viewer = null;
            }
            else if (mine != null)
            {
                error = EServerErrorType.eMineHole_cannot_operate_other_mine;
            }
            Client.On_abortMineResult(mineID, Error(error));
        }

        private void releaseMineExploreProtect(long mineID)
        {
            Mine mine;
            if (!m_World.Mines.TryGetValue(mineID, out mine) || !mine.ViewedBy(m_Player, MineNow))
            {
                Client.On_releaseMineExploreProtectResult(Error(EServerErrorType.eMineHole_exploreTimeExceed), mineID);
                return;
            }
            mine.Viewer = null;
            Client.On_releaseMineExploreProtectResult(Error(EServerErrorType.eSuccess), mineID);
        }

        /// <summary>Collects the fruit of a mine spent or lost; the client then drops it (abortMine).</summary>
        private void getMineResources(long mineID)
        {
            UpdateMines();
            MineHoleSimpleInfo done = null;
            foreach (MineHoleSimpleInfo mine in m_Player.Mines)
            {
                if (mine.mineID == mineID)
                {
                    done = mine;
                }
            }
            if (done == null)
            {
                Log("getMineResources: no fruit waits at mine " + mineID + ", no reply");
                return;
            }
            int itemId = CardTool.GetDevilID(done.mineLevel.Get(), done.mineProduceType.Get());
            int count = done.currentCanGetResources[itemId];
            if (!m_Player.HasRoomFor(itemId, count))
            {
                Client.On_updatemineOwnerStatus(Error(EServerErrorType.eItemError_BagFull));
                return;
            }
            m_Player.GiveItem(itemId, count);
            done.currentCanGetResources[itemId] = 0;
            SendChanges();
            Client.On_getMineResourcesResutl(mineID, itemId, count);
        }

        /// <summary>Whether a mine is standing (1) or not (0).</summary>
        private void requestMineHoleStatus(long mineID)
        {
            UpdateMines();
            Client.On_requestMineHoleStatusResult(mineID, m_World.Mines.ContainsKey(mineID) ? 1 : 0);
        }

        /// <summary>Prepares the fight for the mine the player searched, at the cost of one of today's attacks when it starts.</summary>
        private void attackMine(long mineID)
        {
            UpdateMines();
            Mine mine;
            int error = EServerErrorType.eSuccess;
            if (!m_World.Mines.TryGetValue(mineID, out mine) || !mine.ViewedBy(m_Player, MineNow))
            {
                error = EServerErrorType.eMineHole_exploreTimeExceed;
            }
            else if (Manage().attackMoney <= 0)
            {
                error = EServerErrorType.eMineHole_attackCoinLess;
            }
            m_Player.MineAttack = error == EServerErrorType.eSuccess ? mine : null;
            Client.On_CreateMineHolePvPGameResult(Error(error));
        }

        /// <summary>Who holds the mine being attacked, with the cards that defend it.</summary>
        private void RequestMineHolePvPOpponent()
        {
            Mine mine = m_Player.MineAttack;
            if (mine == null || !m_World.Mines.ContainsKey(mine.Id))
            {
                Client.On_RequestMineHolePvPOpponentFailed(Error(EServerErrorType.eMineHole_exploreTimeExceed));
                return;
            }
            SPvPOpponentInfo info = new SPvPOpponentInfo();
            info.defBag = Defence(mine);
            if (mine.Owner != null)
            {
                info.account = m_World.AccountName(mine.Owner);
                info.nickname = mine.Owner.Nickname;
                info.level = mine.Owner.Level;
                info.pvpRank = mine.Owner.PvpRank;
                info.guildName = mine.Owner.Guild != null ? mine.Owner.Guild.Name : string.Empty;
            }
            vectoPvPOpponentInfos opponents = new vectoPvPOpponentInfos();
            opponents.Add(info);
            Client.On_RequestMineHolePvPOpponentOK(opponents);
        }

        /// <summary>Starts the fight for the mine attacked: the attack team (SetPvPAttackCard, GameSession.Arena) against its defenders and helper.</summary>
        private void StartMineHolePvPGame(string account)
        {
            UpdateMines();
            Mine mine = m_Player.MineAttack;
            int error = EServerErrorType.eSuccess;
            if (mine == null || !m_World.Mines.ContainsKey(mine.Id) || !mine.ViewedBy(m_Player, MineNow)
                || account != (mine.Owner != null ? m_World.AccountName(mine.Owner) : string.Empty))
            {
                error = EServerErrorType.eMineHole_cannot_attack_last_explore_expire;
            }
            else if (m_Player.ArenaAttackCards.Count == 0 || m_Player.ArenaAttackCards.Exists(c => m_Player.FindCard(c.slot) != c || (c.flag & Player.FLAG_MINE) != 0))
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            else if (Manage().attackMoney <= 0)
            {
                error = EServerErrorType.eMineHole_attackCoinLess;
            }
            if (error == EServerErrorType.eSuccess)
            {
                m_Player.MineMoney--;
                mine.ViewedUntil = MineNow + MINE_FIGHT_SECONDS;
                BattleGame game = new BattleGame();
                game.GameType = EGameType.eGameType_MineHolePVP;
                game.MapId = MINE_MAP;
                foreach (SItemInfo card in m_Player.ArenaAttackCards)
                {
                    game.Allies.Add(Agent(card));
                }
                foreach (SItemInfo card in Defence(mine).iteminfos)
                {
                    game.Enemies.Add(Agent(card));
                }
                SItemInfo helper = mine.Assistant != null ? mine.Assistant.FindCard(mine.AssistantSlot) : null;
                if (helper != null)
                {
                    game.Enemies.Add(Agent(helper));
                }
                m_Player.Battle = game;
                Client.On_updateMineHoleManageInfo(Manage());
            }
            Client.On_StartMineHolePvPGameResult(Error(error));
        }

        /// <summary>Gives the attack up before it starts (a fight under way goes on).</summary>
        private void QuitMineHolePvPGame()
        {
            if (m_Player.Battle == null || m_Player.Battle.GameType != EGameType.eGameType_MineHolePVP)
            {
                m_Player.MineAttack = null;
            }
            Client.On_QuitMineHolePvPGameResult(Error(EServerErrorType.eSuccess));
        }

        /// <summary>The mine the fight is for, and what it has given its owner so far: the attacker's if it wins.</summary>
        private mapIntInt MineStake()
        {
            mapIntInt stake = new mapIntInt();
            Mine mine = m_Player.MineAttack;
            if (mine != null)
            {
                stake[mine.ItemId] = mine.Produced(MineNow);
            }
            return stake;
        }

        /// <summary>
        /// A mine fight's end. A win takes the mine: its owner keeps what it gave so far, to collect,
        /// and its cards and helper's come back; the attacking cards work it from now on, and no search
        /// finds it for MINE_PROTECT_SECONDS. Either way the mine is free to be searched again and, for a
        /// player's mine, both sides get the report (RecordBattle, GameSession.Arena).
        /// </summary>
        private void FinishMineFight(BattleGame game, int result, string replayFile)
        {
            Mine mine = m_Player.MineAttack;
            m_Player.MineAttack = null;
            bool win = ReplayedPvp(game, result, replayFile, new List<int>(), new List<int>()) == MY_TEAM;
            Player owner = mine != null ? mine.Owner : null;
            if (mine != null && m_World.Mines.ContainsKey(mine.Id))
            {
                mine.Viewer = null;
                if (win)
                {
                    if (owner != null)
                    {
                        MineHoleSimpleInfo lost = Spent(mine);
                        lost.mineOwner = m_World.AccountName(m_Player);
                        lost.mineOwnerNick = m_Player.Nickname;
                        owner.Mines.Add(lost);
                        GameSession session = m_World.SessionOf(owner);
                        if (session != null)
                        {
                            session.Client.On_updateMineHoleSimpleInfo(new mineOperateType(MINE_OP_UPDATE), lost);
                        }
                    }
                    FreeMineCards(mine);
                    mine.Owner = m_Player;
                    mine.Owners.Add(m_Player.Nickname);
                    mine.Guards = new List<SItemInfo>();
                    mine.ProtectedUntil = MineNow + MINE_PROTECT_SECONDS;
                    Man(mine, m_Player.ArenaAttackCards.ConvertAll(c => c.slot));
                    SendChanges();
                }
            }
            if (owner != null)
            {
                RecordBattle(m_Player, owner, game.Allies, game.Enemies, replayFile, true, win);
            }
            Battle.On_GameFinish((byte)(win ? MY_TEAM : ENEMY_TEAM), (sbyte)(win ? MAX_STARS : 0), 0, 0, new vectorRewardItems());
        }

        /// <summary>The owner of a public mine asks guild members by nickname to help hold it.</summary>
        private void inviteSharingMineHole(long mineID, vectorString nicknames)
        {
            UpdateMines();
            Mine mine;
            if (!m_World.Mines.TryGetValue(mineID, out mine) || mine.Owner != m_Player || mine.Type != MINE_PUBLIC || m_Player.Guild == null)
            {
                Client.On_inviteSharingMineHoleResult(Error(EServerErrorType.eMineHole_cannot_operate_other_mine), new MineHoleInviteInfo());
                return;
            }
            MineHoleInviteInfo invite = new MineHoleInviteInfo();
            invite.ID = mine.Id;
            invite.inviteAccount = m_World.AccountName(m_Player);
            invite.inviteNickname = m_Player.Nickname;
            invite.mineLevel = new EMineLevel(mine.Level);
            invite.mineProduceType = new EMineProduceType(mine.Produce);
            foreach (string nickname in nicknames)
            {
                Player member = m_World.FindPlayer(nickname);
                if (member == null || member == m_Player || member.Guild != m_Player.Guild || new List<MineHoleInviteInfo>(Invites(member)).Exists(i => i.ID == mine.Id))
                {
                    continue;
                }
                member.MineInvites.Add(invite);
                GameSession session = m_World.SessionOf(member);
                if (session != null)
                {
                    vectorMineHoleInviteInfo added = new vectorMineHoleInviteInfo();
                    added.Add(invite);
                    session.Client.On_RecvNewMineInvite(added);
                }
            }
            Client.On_inviteSharingMineHoleResult(Error(EServerErrorType.eSuccess), invite);
        }

        private static IEnumerable<MineHoleInviteInfo> Invites(Player player)
        {
            foreach (MineHoleInviteInfo invite in player.MineInvites)
            {
                yield return invite;
            }
        }

        /// <summary>The mine an invitation is for.</summary>
        private void requestMineInviterdetails(long inviteID, string inviteAccount)
        {
            UpdateMines();
            Mine mine;
            if (!m_World.Mines.TryGetValue(inviteID, out mine))
            {
                Client.On_requestMineInviterdetailsAck(Error(EServerErrorType.eMineHole_Inviter_mine_expire), new MineHoleSimpleInfo());
                return;
            }
            Client.On_requestMineInviterdetailsAck(Error(EServerErrorType.eSuccess), MineView(mine));
        }

        /// <summary>Answers an invitation: Agree with one card that then helps hold the mine; any other answer declines.</summary>
        private void acceptInviteForMineHole(long ID, string inviteAccount, string inviteNickname, int inviteType, vectorInt slotList)
        {
            UpdateMines();
            MineHoleInviteInfo invite = new List<MineHoleInviteInfo>(Invites(m_Player)).Find(i => i.ID == ID);
            Mine mine;
            int error = EServerErrorType.eSuccess;
            SItemInfo card = slotList.Count == 1 ? m_Player.FindCard((int)slotList[0]) : null;
            if (invite == null || !m_World.Mines.TryGetValue(ID, out mine) || mine.Owner == null || mine.Owner.Nickname != invite.inviteNickname)
            {
                error = EServerErrorType.eMineHole_Inviter_mine_not_valid;
                mine = null;
            }
            else if (mine.Assistant != null)
            {
                error = EServerErrorType.eMineHole_beAccepted_ByAnother_or_notexist;
            }
            else if (inviteType == (int)EInviteType.Agree && (card == null || (card.flag & (Player.FLAG_MINE | Player.FLAG_EXPEDITION)) != 0))
            {
                error = EServerErrorType.eGS_CardNotmatch;
            }
            if (error == EServerErrorType.eGS_CardNotmatch)
            {
                Client.On_acceptInviteForMineHoleResult(ID, inviteAccount, Error(error));
                return;
            }
            if (invite != null)
            {
                m_Player.MineInvites.Remove(invite);
            }
            if (error == EServerErrorType.eSuccess && inviteType == (int)EInviteType.Agree)
            {
                mine.Assistant = m_Player;
                mine.AssistantSlot = card.slot;
                card.flag |= Player.FLAG_MINE;
                m_Player.Touch(m_Player.CardBag, card.slot);
                SendChanges();
                Client.On_updateMyAssistantMineInfo(MineView(mine));
                GameSession owner = m_World.SessionOf(mine.Owner);
                if (owner != null)
                {
                    owner.Client.On_updateMineHoleSimpleInfo(new mineOperateType(MINE_OP_UPDATE), MineView(mine));
                }
            }
            Client.On_acceptInviteForMineHoleResult(ID, inviteAccount, Error(error));
        }
    }
}
