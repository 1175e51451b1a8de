/*
 * Handles server callbacks for the raid boss shop, invite codes, the Fight5 mode, PVE activity
 * events, and guild daily events, bosses and box shop, as this part of SessionGameClient. Many
 * handlers follow one pattern: log the arguments, call PanelManagerCtrl.HideWait to clear the wait
 * indicator, write server values into the PlayerInfomation singleton, then notify
 * MenuObject.Instance so the menu redraws from that state. Failures mostly show the localized
 * error text in a popup, and a few specific codes go to dedicated menu handlers instead. Fight5
 * handlers share PlayerInfomation.Instance.Fight5Data, and several copy round or score values into
 * Before* fields before overwriting it, so the order of those assignments matters. Two handlers
 * send follow-up requests: the Fight5 time notice can request Fight5 data, and a box shop reply
 * with no cards for the current event sends a card bag purchase.
 */
namespace ClientCSharp.Logic
{
    using System;
    using UnityEngine;

    internal partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        #region RaidBossShop
        /// <summary>
        /// Passes the refreshed raid boss shop to the menu's general shop handler.
        /// </summary>
        public void On_RaidBossShop_refresh_succeed(uint NextRefreshTime, int PlayerRefreshCount, int RefreshNeedGold, bool HasActivities, vectorShopItems RaidBossShopItems)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_refresh_succeed:{0}:{1}:{2}:{3}:{4}", NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems.Count));
            PanelManagerCtrl.HideWait();
            // NextRefreshTime arrives as uint and is cast to int because the shared shop handler
            // takes an int.
            MenuObject.Instance.On_Shop_request_succeed((int)NextRefreshTime, PlayerRefreshCount, RefreshNeedGold, HasActivities, RaidBossShopItems);
        }

        public void On_RaidBossShop_refresh_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_RaidBossShop_refresh_failed :{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            // Error code 37 goes to the menu's not-enough-gold handler instead of a popup, and
            // every other code shows its localized text.
            if (errorIndex.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            }
        }
        /// <summary>
        /// After a purchase, shows the popup text localized for code 0, then lets the menu update
        /// the bought slot from position, id and count.
        /// </summary>
        public void On_RaidBossShop_buy_succeed(int Postion, int Id, int BuyCount)
        {
            LogManager.Log_Error(string.Format("On_RaidBossShop_buy_succeed:{0},{1},{2}", Postion, Id, BuyCount));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)), null);
            MenuObject.Instance.On_Shop_buy_succeed(Postion, Id, BuyCount);
        }

        /// <summary>
        /// The popup here is a fixed localized string whatever the error code is, and the code
        /// itself appears only in the log.
        /// </summary>
        public void On_RaidBossShop_buy_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error(string.Format("On_RaidBossShop_buy_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGS_LessMoney_RaidStone"), null);
        }

        #endregion

        /// <summary>
        /// Stores the new server code before notifying the menu, so the menu handler reads the
        /// updated PlayerInfomation.ServerCode.
        /// </summary>
        public void On_UpdateServerCode(int serverCode)
        {
            LogManager.Log_Debug("On_UpdateServerCode:" + serverCode);
            PlayerInfomation.Instance.ServerCode = serverCode;
            MenuObject.Instance.On_UpdateServerCode();
        }

        #region 好友邀请
        /// <summary>
        /// 邀请码
        /// </summary>
        /// <param name="result"></param>
        public void On_InviteFriendCodeResult(EServerErrorType result, string friendcode)
        {
            // Only a result of 0 counts as accepted. Then the returned friend code is stored as
            // the player's referrer before the menu's success handler runs. Any other result calls
            // the failure handler and shows the localized error.
            LogManager.Log_Debug("On_InviteFriendCodeResult " + result.GetString());

            PanelManagerCtrl.HideWait();

            if (result.Get() == 0)
            {
                PlayerInfomation.Instance.Friendreferrer = friendcode;
                MenuObject.Instance.On_InviteOK();

            }
            else
            {
                MenuObject.Instance.On_InviteFail();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
            }
        }
        #endregion

        /// <summary>
        /// Clears the wait indicator and passes the leaderboard detail to the menu unchanged. The
        /// log line reads cardArray.iteminfos, so that nested collection must be present.
        /// </summary>
        public void On_GetLeaderboardDetailInfoResult(SLeaderBoardDetailInfo leaderboardDetailInfo)
        {
            LogManager.Log_Debug("On_GetLeaderboardDetailInfoResult" + leaderboardDetailInfo.cardArray.iteminfos.Count);
            PanelManagerCtrl.HideWait();

            MenuObject.Instance.On_GetLeaderboardDetailInfoResult(leaderboardDetailInfo);
        }

        public void On_UpdateMapActivityData(MapActivityDataMap mapActivityData)
        {
        }

        #region 五联战
        /// <summary>
        /// Server push of the remaining Fight5 attack count and the next recovery time. The values
        /// are stored only if Fight5Data has been loaded, but the menu is notified either way.
        /// </summary>
        public void On_Fight5_FightCount_Notify(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_FightCount_Notify,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }

            MenuObject.Instance.On_Fight5_FightCount_Notify();
        }

        /// <summary>
        /// Replaces the whole cached Fight5Data with the server copy and also mirrors its
        /// Fight5Money into PlayerInfomation.
        /// </summary>
        public void On_Fight5_Data_request_succeed(Fight5_Data Data)
        {

            // Panel_HomeFivebattle.GetDataFlag is set on both the success and the failure path, so
            // it records that a reply came back, not that the data loaded.
            Panel_HomeFivebattle.GetDataFlag = true;
            LogManager.Log_Debug("On_Fight5_Data_request_succeed:" + Data.CurrentRound + "OpponentData:" + Data.OpponentData.Count + "Data.time:" + Data.Round5LoseTime + "Data.OverTime:" + Data.OverTime);
            PlayerInfomation.Instance.Fight5Data = Data;
            PlayerInfomation.Instance.Fight5Money = Data.Fight5Money;
            MenuObject.Instance.On_Fight5_Data_request(true);
        }

        /// <summary>
        /// On failure the cached Fight5Data is left as it was, and the menu is told the request
        /// failed.
        /// </summary>
        public void On_Fight5_Data_request_failed(EServerErrorType errorIndex)
        {
            Panel_HomeFivebattle.GetDataFlag = true;
            LogManager.Log_Debug("On_Fight5_Data_request_failed:" + EServerErrorTypeLoc.GetLocalizedString(errorIndex));
            MenuObject.Instance.On_Fight5_Data_request(false);
        }

        public void On_Fight5_SelectBaseScore_request_succeed(int LoseRound5BeforeInOnHour, Fight5_Data Data)
        {
            LogManager.Log_Debug("On_Fight5_SelectBaseScore_request_succeed:" + LoseRound5BeforeInOnHour + "Data:" + Data.OpponentData.Count + "Data:" + Data.CurrentRound + "CurrentRoundOpenCardWhich:" + Data.CurrentRoundOpenCardWhich);

            PanelManagerCtrl.HideWait();
            // The previous TodayScore must be copied into BeforeTodayScore before the next line
            // replaces Fight5Data, or the old score would be lost.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;
            PlayerInfomation.Instance.Fight5Data = Data;
            PlayerInfomation.Instance.Fight5Money = Data.Fight5Money;
            MenuObject.Instance.On_Fight5_SelectBaseScore_request_succeed(Data.SelectScore);
        }

        public void On_Fight5_SelectBaseScore_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_SelectBaseScore_request_failed");
            PanelManagerCtrl.HideWait();
            // Error code 323 goes to the not-enough-gold handler, and any other code shows its
            // localized text in a popup.
            if (errorIndex.Get() == 323)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            }
        }

        /// <summary>
        /// CardPostion is zero-based. The handler sets the matching bit in the
        /// CurrentRoundOpenCardWhich mask and raises the open-card count, capped at 3.
        /// </summary>
        public void On_Fight5_OpenCard_request_succeed(int CardPostion)
        {
            LogManager.Log_Debug("On_Fight5_OpenCard_request_succeed:" + CardPostion);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                // Positions 1 to 4 map to bits 1, 2, 4 and 8. For example, mask 5 (cards 1 and 3
                // open) and CardPostion 1 give tCardPostion 2 and tValue 2, so the new mask is 7.
                // A position outside 0 to 3 leaves tValue at 0 and the mask unchanged.
                int tCardPostion = CardPostion + 1;
                uint oldValue = PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich;
                int newValue = (int)oldValue;
                int tValue = 0;
                if (tCardPostion == 1)
                {
                    tValue = 1;
                }
                else if (tCardPostion == 2)
                {
                    tValue = 2;
                }
                else if (tCardPostion == 3)
                {
                    tValue = 4;
                }
                else if (tCardPostion == 4)
                {
                    tValue = 8;
                }
                // OR-ing keeps bits already set, so opening the same card twice leaves the mask as
                // it was.
                PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = (uint)(newValue | tValue);

                int openCount = PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount;
                openCount += 1;

                // The count is capped at 3. A count of 2 becomes 3, and a count already at 3 stays
                // 3 even though the mask may gain a fourth bit.
                PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = openCount >= 3 ? 3 : openCount;
            }
            MenuObject.Instance.On_Fight5_OpenCard_request_succeed(CardPostion);
        }

        public void On_Fight5_OpenCard_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Error("On_Fight5_OpenCard_request_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// GameType and MapID are written before LoadScene, so whatever reads them while the battle
        /// scene loads sees the Fight5 values. The FightType and Postion arguments are only
        /// received here.
        /// </summary>
        public void On_Fight5_StartFight_request_succeed(Fight5_FightType FightType, int Postion)
        {
            LogManager.Log_Debug("On_Fight5_StartFight_request_succeed");
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.GameType = (int)EGameType.EGT_OneRound5;
            PlayerInfomation.Instance.MapID = -4;
            UIManager.LoadScene("Menu_Battle");
        }

        public void On_Fight5_StartFight_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_StartFight_request_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// Type 0 shows the popup text for code 0. Types 1 and 2 save the old round and round score
        /// and run the menu's game-over handler. Any other Type does neither, but the data is still
        /// replaced and the menu still refreshed.
        /// </summary>
        public void On_Fight5_ClearFight_request_succeed(int Type, Fight5_Data Data)
        {
            LogManager.Log_Error("On_Fight5_ClearFight_request_succeed:Type:" + Type + "CurrentRound:" + Data.CurrentRound + "OpponentData:" + Data.OpponentData.Count + "Data.Round5LoseTime:" + Data.Round5LoseTime + "Data:" + Data.CurrentRoundOpenCardWhich);
            // These snapshots read the old Fight5Data, so they must run before the assignment
            // below replaces it with Data.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;
            if (Type == 0)
            {
                PanelManagerCtrl.HideWait();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)), null);
            }
            else if (Type == 1 || Type == 2)
            {
                // BeforeRound and BeforeRoundScore come from the cached data, not from the
                // server's Data, so they record the state from before the clear.
                PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
                PlayerInfomation.Instance.BeforeRoundScore = PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
                MenuObject.Instance.On_FiveBattleGameOver();
            }
            // The clear screen and the rank info are refreshed only after the new data is in
            // place, so both menu calls read the updated Fight5Data.
            PlayerInfomation.Instance.Fight5Data = Data;

            MenuObject.Instance.On_Fight5_ClearFight_request();
            MenuObject.Instance.On_UpdateFight5RankInfo();
        }

        public void On_Fight5_ClearFight_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_ClearFight_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// Buying fight count and exchanging hope for it end the same way: store the new count and
        /// recovery time if Fight5Data exists, then fire both the exchange-success and the
        /// count-changed menu handlers.
        /// </summary>
        public void On_Fight5_BuyFightCount_request_succeed(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_BuyFightCount_request_succeed,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }

            MenuObject.Instance.On_Fight5_ExchangeAttackCount_succeed();
            MenuObject.Instance.On_Fight5_FightCount_Notify();
        }

        public void On_Fight5_BuyFightCount_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_BuyFightCount_request_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        public void On_Fight5_UseHopeExchangeAttackCount_request_succeed(int CanFightCount, uint NextAddFightCountTime)
        {
            LogManager.Log_Debug("On_Fight5_UseHopeExchangeAttackCount_request_succeed,CanFightCount:" + CanFightCount + ",NextAddFightCountTime:" + NextAddFightCountTime);
            PanelManagerCtrl.HideWait();
            if (PlayerInfomation.Instance.Fight5Data != null)
            {
                PlayerInfomation.Instance.Fight5Data.NumberOfAttack = CanFightCount;
                PlayerInfomation.Instance.Fight5Data.NextRecoverTime = NextAddFightCountTime;
            }
            MenuObject.Instance.On_Fight5_ExchangeAttackCount_succeed();
            MenuObject.Instance.On_Fight5_FightCount_Notify();
        }

        public void On_Fight5_UseHopeExchangeAttackCount_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug("On_Fight5_UseHopeExchangeAttackCount_request_failed");
            PanelManagerCtrl.HideWait();
            // Error code 324 goes to the menu's exchange-failed handler, and any other code shows
            // its localized text.
            if (errorIndex.Get() == 324)
            {
                MenuObject.Instance.On_Fight5_ExchangeAttackCount_failed();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            }
        }

        /// <summary>
        /// Today and world rankings both feed the same menu method. The boolean flag tells success
        /// apart from failure.
        /// </summary>
        public void On_Fight5_GetTodayRankings_request_succeed(vectorFight5_RankingsList TodayRankingsList)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetTodayRankings_request_succeed:{0}", TodayRankingsList.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(true, TodayRankingsList);
        }

        public void On_Fight5_GetTodayRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetTodayRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            // On failure the menu still gets a call, with false and a new empty list, so the
            // rankings view is never left without data for the request.
            vectorFight5_RankingsList TodayRankingsList = new vectorFight5_RankingsList();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(false, TodayRankingsList);
        }

        public void On_Fight5_GetWorldRankings_request_succeed(vectorFight5_RankingsList TodayRankingsList)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetWorldRankings_request_succeed:{0}", TodayRankingsList.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(true, TodayRankingsList);
        }

        public void On_Fight5_GetWorldRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_GetWorldRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
            vectorFight5_RankingsList TodayRankingsList = new vectorFight5_RankingsList();
            MenuObject.Instance.On_Fight5_GetRankings_request_succeed(false, TodayRankingsList);
        }

        /// <summary>
        /// A win or a loss updates the cached round state the same way, and only the flag passed to
        /// On_Fight5_FightResult differs.
        /// </summary>
        public void On_Fight5_FightWin(int Round, int BeforeScore, int NowScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_FightWin,Round:{0},BeforeScore:{1},NowScore:{2}", Round, BeforeScore, NowScore));
            // BeforeRound is read from Fight5Data before CurrentRound is overwritten two lines
            // below. Unlike BeforeRound, BeforeRoundScore comes from the server argument.
            PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
            PlayerInfomation.Instance.BeforeRoundScore = BeforeScore;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundScore = NowScore;
            PlayerInfomation.Instance.Fight5Data.CurrentRound = Round;
            // The open-card mask and count are reset to 0 so the next round starts with no cards
            // open, which the open-card handler above then builds on.
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = 0;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = 0;
            MenuObject.Instance.On_Fight5_FightResult(true);
        }

        public void On_Fight5_FightLose(int Round, int BeforeScore, int NowScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_FightLose,Round:{0},BeforeScore:{1},NowScore:{2}", Round, BeforeScore, NowScore));
            PlayerInfomation.Instance.BeforeRound = PlayerInfomation.Instance.Fight5Data.CurrentRound;
            PlayerInfomation.Instance.BeforeRoundScore = BeforeScore;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundScore = NowScore;
            PlayerInfomation.Instance.Fight5Data.CurrentRound = Round;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich = 0;
            PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount = 0;
            MenuObject.Instance.On_Fight5_FightResult(false);
        }

        /// <summary>
        /// Shows the popup text for code 0, then overwrites the world and today ranking values in
        /// Fight5Data.
        /// </summary>
        public void On_Fight5_RefreshRankings_request_succeed(int WorldRankings, int WorldScore, int TodayRankings, int TodayScore)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_RefreshRankings_request_succeed,WorldRankings:{0},WorldScore:{1},TodayRankings:{2},TodayScore:{3}", WorldRankings, WorldScore, TodayRankings, TodayScore));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(0)), null);

            // TodayScore is copied into BeforeTodayScore before it is overwritten, so the previous
            // score stays available.
            PlayerInfomation.Instance.BeforeTodayScore = PlayerInfomation.Instance.Fight5Data.TodayScore;
            PlayerInfomation.Instance.Fight5Data.WorldRankings = WorldRankings;
            PlayerInfomation.Instance.Fight5Data.WorldScore = WorldScore;
            PlayerInfomation.Instance.Fight5Data.TodayScore = TodayScore;
            PlayerInfomation.Instance.Fight5Data.TodayRankings = TodayRankings;
            MenuObject.Instance.On_UpdateFight5RankInfo();
        }

        public void On_Fight5_RefreshRankings_request_failed(EServerErrorType errorIndex)
        {
            LogManager.Log_Debug(string.Format("On_Fight5_RefreshRankings_request_failed:{0}", EServerErrorTypeLoc.GetLocalizedString(errorIndex)));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(errorIndex), null);
        }

        /// <summary>
        /// Stores the Fight5 currency and the prize and end times, then asks the server for Fight5
        /// data only while the synced clock is after StartTime and before ParzeOverTime.
        /// </summary>
        public void On_Fight5_Time(uint StartTime, uint OverTime, uint ParzeStartTime, uint ParzeOverTime, int FightCoin)
        {
            LogManager.Log_Debug("On_Fight5_Time,ParzeStartTime" + ParzeStartTime + "ParzeOverTime" + ParzeOverTime + "OverTime:" + OverTime);
            PlayerInfomation.Instance.Fight5Money = FightCoin;
            PlayerInfomation.Instance.ParzeStartTime = ParzeStartTime;
            PlayerInfomation.Instance.ParzeOverTime = ParzeOverTime;
            PlayerInfomation.Instance.FiveBattleOverTime = OverTime;
            // Both bounds are strict. A clock equal to StartTime or ParzeOverTime sends no
            // request, and the uint times widen to long for the comparison.
            if (SyncTime.GetSystemTimeLong() > StartTime && SyncTime.GetSystemTimeLong() < ParzeOverTime)
            {
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_Data_request());
            }
        }

        /// <summary>
        /// Only updates the cached currency. No menu handler is notified here.
        /// </summary>
        public void On_Fight5_Money_Update(int NowMoney)
        {
            LogManager.Log_Error("On_Fight5_Money_Update" + NowMoney);
            PlayerInfomation.Instance.Fight5Money = NowMoney;
        }
        #endregion

        #region pve活动
        /// <summary>
        /// Stores the PVE activity state and its time window in PlayerInfomation, then refreshes
        /// the activity UI. baseSummonPrice is only logged.
        /// </summary>
        public void On_requestPVEActivityResult(int isEvent, int eventEndTime, int pointEndTime, int DoubleBeginTime, int DoubleEndTime, int baseSummonPrice, SPVEActivityRelate pveActivityRelate)
        {
            LogManager.Log_Debug(string.Format("On_requestPVEEventReulst,isEvent:{0},eventEndTime:{1},pointEndTime:{2},DoubleBeginTime:{3},DoubleEndTime:{4},baseSummonPrice:{5}", isEvent, eventEndTime, pointEndTime, DoubleBeginTime, DoubleEndTime, baseSummonPrice));
            PlayerInfomation.Instance.PveActivityRelate = pveActivityRelate;
            PlayerInfomation.Instance.PveEventIsEvent = isEvent;
            PlayerInfomation.Instance.EventEndTime = eventEndTime;
            PlayerInfomation.Instance.PointEndTime = pointEndTime;
            PlayerInfomation.Instance.DoubleBeginTime = DoubleBeginTime;
            PlayerInfomation.Instance.DoubleEndTime = DoubleEndTime;

            MenuObject.Instance.On_Update_PVEActivity();
        }

        /// <summary>
        /// Updates only the double-reward window and notifies nothing, so the UI picks up the new
        /// times the next time it reads them.
        /// </summary>
        public void On_UpdatePveActivityDoubleEndtime(int DoubleBeginTime, int DoubleEndTime)
        {
            LogManager.Log_Debug(string.Format("On_UpdateDoubleEndtime,{0},{1}", DoubleBeginTime, DoubleEndTime));
            PlayerInfomation.Instance.DoubleBeginTime = DoubleBeginTime;
            PlayerInfomation.Instance.DoubleEndTime = DoubleEndTime;
        }

        public void On_UpdatePveActivityPoint(SPVEActivityRelate pveActivityRelate)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePveActivityPoint"));
            // The point data is replaced only when an activity record is already cached, so this
            // push cannot create one before the full activity result has arrived. The menu is
            // notified in either case.
            if (PlayerInfomation.Instance.PveActivityRelate != null)
            {
                PlayerInfomation.Instance.PveActivityRelate = pveActivityRelate;
            }
            MenuObject.Instance.On_Update_PveActivityPoint();
        }

        public void On_requestMyPveActivityRankResult(int type, int rank)
        {
            LogManager.Log_Debug(string.Format("On_requestMyPveEventRankResult,{0},{1}", type, rank));
            PanelManagerCtrl.HideWait();
            // Ranks are stored only while an activity record is cached. Personal goes to
            // PveEventTodayRank, Guild goes to PveEventAllTodayRank, and any other type is
            // ignored, but the menu refresh still runs.
            if (PlayerInfomation.Instance.PveActivityRelate != null)
            {
                if (type == (int)EActivityRankType.Personal)
                {
                    PlayerInfomation.Instance.PveEventTodayRank = rank;
                }
                else if (type == (int)EActivityRankType.Guild)
                {
                    PlayerInfomation.Instance.PveEventAllTodayRank = rank;
                }
            }

            MenuObject.Instance.On_Update_MyPveEventRank();
        }

        /// <summary>
        /// Passes only the card map and the two card counts to the menu. money and curboxNum are
        /// not forwarded.
        /// </summary>
        public void On_UpdateBoxGachaInfo(GachaInfoMap ActivityCardMap, int NotActivityCardNumber, int TotalCardNumber, int money, int curboxNum)
        {
            LogManager.Log_Debug(string.Format("On_UpdateBoxGachaInfo,{0},{1},{2}", ActivityCardMap.Count, NotActivityCardNumber, TotalCardNumber));
            MenuObject.Instance.On_UpdateBoxGachaInfo(ActivityCardMap, NotActivityCardNumber, TotalCardNumber);
        }

        /// <summary>
        /// returncode is wrapped in an EServerErrorType and its localized text is shown whatever
        /// its value is.
        /// </summary>
        public void On_changeGachaAck(int curBoxNum, int returncode)
        {
            LogManager.Log_Debug(string.Format("On_changeGachaAck,{0},{1}", curBoxNum, returncode));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(new EServerErrorType(returncode)), null);
        }

        public void On_UpdateGachaInfo(int cardNum, int moneyType, int money, int rate, int step)
        {
            LogManager.Log_Debug(string.Format("On_UpdateGachaInfo,{0},{1},{2}", cardNum, moneyType, money));
        }
        #endregion

        #region pve活动排行

        /// <summary>
        /// The leaderboard type is received but not used on failure. Only the localized error text
        /// is shown.
        /// </summary>
        public void On_RequestPveActivityLeaderboardFailed( ELeaderboardType leaderboardType, EServerErrorType result )
	    {
            LogManager.Log_Debug(string.Format("On_RequestPveActivityLeaderboardFailed"));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        /// <summary>
        /// Clears the wait indicator and forwards the leaderboard type and entries to the menu.
        /// </summary>
        public void On_RequestPveActivityLeaderboardOK( ELeaderboardType leaderboardType, vectorPvPLeaderBoardInfos leadboard )
	    {
            LogManager.Log_Debug(string.Format("On_RequestPveActivityLeaderboardOK.{0},{1}", leaderboardType.Get(), leadboard.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_RequestPveActivityLeaderboardOK(leaderboardType, leadboard);
        }

        #endregion

        #region 公会活动副本
        /// <summary>
        /// The attack-count map is cached in PlayerInfomation, while the boss and HP maps go
        /// straight to the menu.
        /// </summary>
        public void On_GetEliteBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap, mapInt64Int bossAttackNumMap)
        {
            LogManager.Log_Debug(string.Format("On_GetEliteBossListResult {0}", bossMap.Count));
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.ElitebossAttackNumMap = bossAttackNumMap;
            MenuObject.Instance.On_GetEliteBossListResult(bossMap, bossHPMap);
        }
        #endregion

        #region 军团每日活动
        /// <summary>
        /// Stores the guild daily status and today's guild level, then raises GuildLivenessMax to
        /// the largest NeedPoints among the configured daily events.
        /// </summary>
        public void On_GuildDailyStatus_rsponse(mapIntInt Status, int TodayGuildLevel)
        {
            LogManager.Log_Debug(string.Format("On_GuildDailyStatus_rsponse {0}", Status.Count));
            PlayerInfomation.Instance.GuildDailyStatus = Status;
            PlayerInfomation.Instance.TodayGuildLevel = TodayGuildLevel;
            if (DataManager.Instance.GuildDailyEventData != null)
            {
                foreach (var i in DataManager.Instance.GuildDailyEventData)
                {
                    GuildDailyEventData tempData = i.Value;
                    // The maximum only grows. A cached value already above every event's
                    // NeedPoints is kept, and with no event data loaded it is left unchanged.
                    if (tempData.NeedPoints() > PlayerInfomation.Instance.GuildLivenessMax)
                    {
                        PlayerInfomation.Instance.GuildLivenessMax = tempData.NeedPoints();
                    }
                }
            }
            MenuObject.Instance.On_GuildDailyStatus_rsponse();
        }
        #endregion

        #region 军团boss
        /// <summary>
        /// The three guild boss action results below share one shape: on NET_ERROR_SUCCESS the menu
        /// handler runs first, and the localized result text is shown as a popup on success and
        /// failure alike.
        /// </summary>
        public void On_ResetGuildBossAttackCountResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_ResetGuildBossAttackCountResult {0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorCode.NET_ERROR_SUCCESS)
            {
                MenuObject.Instance.On_ResetGuildBossAttackCountResult();
            }

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        public void On_InspireGuildBossResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_InspireGuildBossResult {0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorCode.NET_ERROR_SUCCESS)
            {
                MenuObject.Instance.On_InspireGuildBossResult();
            }

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }

        public void On_CreateGuildBossResult(EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_CreateGuildBossResult {0}", EServerErrorTypeLoc.GetLocalizedString(result)));
            PanelManagerCtrl.HideWait();
            if (result.Get() == (int)EServerErrorCode.NET_ERROR_SUCCESS)
            {
                MenuObject.Instance.On_CreateGuildBossResult();
            }
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
        /// <summary>
        /// No wait indicator is cleared here. A non-zero bossID also refreshes liveness, while a
        /// bossID of 0 only updates the boss view.
        /// </summary>
        public void On_GetGuildBossResult(SBossInfo bossInfo, SPlayerBossInfo playerBossInfo)
        {
            LogManager.Log_Debug(string.Format("On_GetGuildBossResult"));
            MenuObject.Instance.On_GetGuildBossResult(bossInfo, playerBossInfo);
            if (bossInfo.bossID != 0)
            {
                MenuObject.Instance.On_UpdateLiveness();
            }
        }

        /// <summary>
        /// Forwards pushed boss state straight to the menu without caching it.
        /// </summary>
        public void On_UpdateBossInfo(SBossInfo bossInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdateBossInfo"));
            MenuObject.Instance.On_UpdateBossInfo(bossInfo);
        }

        /// <summary>
        /// Forwards the player's own boss record to the menu without caching it.
        /// </summary>
        public void On_UpdatePlayerBossInfo(SPlayerBossInfo playerBossInfo)
        {
            LogManager.Log_Debug(string.Format("On_UpdatePlayerBossInfo"));
            MenuObject.Instance.On_UpdatePlayerBossInfo(playerBossInfo);
        }
        #endregion

        #region 军团活跃没有参与活动
        /// <summary>
        /// Both liveness values are cached only when Clan is loaded, but the menu is notified with
        /// the pushed values regardless.
        /// </summary>
        public void On_GuildDailyLiveness_update(long GuildLiveness, long SelfLiveness)
        {
            LogManager.Log_Debug("On_GuildDailyLiveness_update:" + GuildLiveness);
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.DailyLiveness = GuildLiveness;
                PlayerInfomation.Instance.Clan.SelfDailyLiveness = SelfLiveness;
            }
            MenuObject.Instance.On_GuildDailyLiveness_update(GuildLiveness, SelfLiveness);
            MenuObject.Instance.On_UpdateLiveness();
        }

        /// <summary>
        /// Unlike the update above, this notice reaches the menu only when Clan is loaded, because
        /// it reuses the cached SelfDailyLiveness as the second value.
        /// </summary>
        public void On_GuildDailyLiveness_Notify(long DailyLiveness)
        {
            LogManager.Log_Debug("On_GuildDailyLiveness_Notify:" + DailyLiveness);
            if (PlayerInfomation.Instance.Clan != null)
            {
                PlayerInfomation.Instance.Clan.DailyLiveness = DailyLiveness;
                MenuObject.Instance.On_GuildDailyLiveness_update(DailyLiveness, PlayerInfomation.Instance.Clan.SelfDailyLiveness);
                MenuObject.Instance.On_UpdateLiveness();
            }
        }
        #endregion

        #region 军团boss排行榜
        /// <summary>
        /// bossDBID is not used. bossAttackHP is narrowed from long to int for the menu call.
        /// </summary>
        public void On_RequestBossGuildLeaderboardOK(long bossDBID, vectorPvPLeaderBoardInfos leadboard, int rank, long bossAttackHP)
        {
            LogManager.Log_Debug("On_RequestBossGuildLeaderboardOK" + leadboard.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GetGuildBossLeaderboard(leadboard, rank, (int)bossAttackHP);
        }

        public void On_RequestBossGuildLeaderboardFailed(long bossDBID, EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result), null);
        }
        #endregion

        #region 军团boss商店
        /// <summary>
        /// Looks up the daily event at LivenessInfoItem.sBoxIndex. If the reply has a non-empty
        /// card list under that event's Index, it is shown; otherwise a purchase of the event's
        /// card bag is sent instead.
        /// </summary>
        public void On_requestShopBoxDataResult(mapitemInfoSimple boxShopCardInfosMap)
        {
            LogManager.Log_Debug(string.Format("boxShopCardInfosMap:{0}", boxShopCardInfosMap.Count));
            // Indexes GuildDailyEventData directly, so the entry at sBoxIndex must already be
            // loaded when this reply arrives.
            GuildDailyEventData tempEventData = DataManager.Instance.GuildDailyEventData[LivenessInfoItem.sBoxIndex];
            if (boxShopCardInfosMap.ContainsKey(tempEventData.Index) && boxShopCardInfosMap[tempEventData.Index].Count > 0)
            {
                PanelManagerCtrl.HideWait();
                MenuObject.Instance.On_requestShopBoxData(boxShopCardInfosMap[tempEventData.Index]);
                //更新初始状态
                if (PlayerInfomation.Instance.GuildDailyStatus.ContainsKey(Panel_GuildLivenessDetailInfo.GuildEventIndex))
                {
                    // The detail panel's event is marked Ongoing only if it already has a status
                    // entry, and liveness is then refreshed so the menu shows the new state.
                    PlayerInfomation.Instance.GuildDailyStatus[Panel_GuildLivenessDetailInfo.GuildEventIndex] = (int)EGuildDailyStatus.EGDS_Ongoing;
                    MenuObject.Instance.On_UpdateLiveness();
                }
            }
            else
            {
                // The purchase asks for one item of the event's PropID with currency type 0. The
                // wait indicator is not cleared on this path, so it stays up while the purchase
                // request is pending.
                SBuyItemInfo temInfo = new SBuyItemInfo();
                temInfo.itemID = tempEventData.PropID;
                temInfo.currencyType = 0;
                temInfo.count = 1;
                Debug.LogError("tInfo.itemID:" + temInfo.itemID);
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuyCardBagForGuidBox(temInfo));
            }
        }
        #endregion
    }
}
