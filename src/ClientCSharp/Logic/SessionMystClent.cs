/*
 * Receives guild-myst server replies and pushes through
 * ProtocolGuildMyst_Game_Client_ICallbackReceiver and turns each one into client state and UI
 * updates. Success handlers mostly store the result in the shared PlayerInfomation.Instance, often
 * its GuildMystFightInfo, then close the wait indicator with PanelManagerCtrl.HideWait and call
 * the matching MenuObject.Instance handler. Because the menu is called after the store, it can
 * read the new values back. Failure handlers, except the fight-over one, which only logs, close
 * the wait indicator and show the localized server error in a popup. Handlers that edit
 * GuildMystFightInfo in place rely on an earlier GetInfo, InfoUpdate or FightOverPvp having set
 * it.
 */
using System;
using System.Linq;
using UnityEngine;

namespace ClientCSharp.Logic
{
    public class SessionMystClent : ProtocolGuildMyst_Game_Client_ICallbackReceiver
    {
        #region ClientSide Method

        #region Ondisplay

        /// <summary>
        /// gm活动开启时间，gamming价格，以及战斗回报加分
        /// </summary>
        public void On_GuildMyst_Time_notify(vectorGuildMyst_ActivityTime ActivityTime, vectorGuildInfos_CoolTimeAndCost CoolTimeAndCost, vectorGuildInfos_GamingCost GamingCost, int BaseScore, int ChangeOpponentCostGold)
        {
            LogManager.Log_Debug("On_GuildMyst_Time_notify");
            PlayerInfomation.Instance.MystActivityTime = ActivityTime;
            // Each cooldown entry is routed by its CoolType: 2 goes to MystBattleReset and 1 to
            // MystBattleCardCost. Any other type is ignored. If two entries share a type, the
            // later one overwrites the earlier. With an empty vector neither field changes, so
            // values from an earlier notify stay in place.
            for (int i = 0; i < CoolTimeAndCost.Count; i++)
            {
                // Each element is cast to GuildMyst_CoolTimeAndCost, and an element of any other
                // type makes the cast throw before the remaining fields are stored.
                var Tmp = (GuildMyst_CoolTimeAndCost)CoolTimeAndCost[i];
                if (Tmp.CoolType.Get() == 2)
                {
                    PlayerInfomation.Instance.MystBattleReset = Tmp;
                }
                else if (Tmp.CoolType.Get() == 1)
                {
                    PlayerInfomation.Instance.MystBattleCardCost = Tmp;
                }
            }          
            // The gaming-cost vector, base score and change-opponent gold cost are replaced whole
            // on every notify, with nothing merged from earlier values.
            PlayerInfomation.Instance.MystGamingCost = GamingCost;
            PlayerInfomation.Instance.Myst_AddBasePoint = BaseScore;
            PlayerInfomation.Instance.ChangeOpponentCostGold = ChangeOpponentCostGold;
            // The menu handler takes no arguments, so it has to read everything just stored from
            // PlayerInfomation.
            MenuObject.Instance.On_GuildMyst_Time_notify();
        }

        /// <summary>
        /// gm活动进行时战斗界面在线人数刷新
        /// </summary>
        public void On_GuildMyst_OnlineCount_notify(int OnlineCount)
        {
            // Only the count is stored. The menu handler gets no argument and reads the count back
            // from PlayerInfomation. No HideWait call is made here.
            PlayerInfomation.Instance.MystOnlineCount = OnlineCount;
            MenuObject.Instance.On_GuildMyst_OnlineCount_notify();
        }

        /// <summary>
        /// 游戏时间到，自动查询一次gm信息
        /// </summary>
        public void On_GuildMyst_InfoUpdate_notify(GuildMyst_FightInfo Data)
        {
            LogManager.Log_Debug("On_GuildMyst_InfoUpdate_notify");
            // Replaces the whole fight-info object, the same field GetInfo_succeed sets, so
            // in-place edits made by the handlers below give way to this server copy.
            PlayerInfomation.Instance.GuildMystFightInfo = Data;
            MenuObject.Instance.On_GuildMyst_InfoUpdate_notify(Data);
        }

        #endregion

        #region Select

        /// <summary>
        /// 查询公会结果返回
        /// </summary>
        public void On_GuildMyst_GetInfo_succeed(GuildMyst_FightInfo Data)
        {
            PlayerInfomation.Instance.GuildMystFightInfo = Data;
            LogManager.Log_Debug("On_GuildMyst_GetInfo_succeed");
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GuildMyst_GetInfo_Succeed(Data);
        }

        /// <summary>
        /// 公会查询结果失败返回
        /// </summary>
        public void On_GuildMyst_GetInfo_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_GetInfo_failed");
            PanelManagerCtrl.HideWait();
            // The error code becomes text through EServerErrorTypeLoc. Nothing in PlayerInfomation
            // changes on failure, so state from the last success stays.
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        #endregion

        #region Rank

        // 游戏记录查询

        /// <summary>
        /// 玩家排名查询成功
        /// </summary>
        public void On_GuildMyst_GetRankList_Self_succeed(vectorGuildMyst_SelfRank Data)
        {
            // Data.Count is read for the log, so Data must not be null. Rank lists are handed
            // straight to the menu and are not stored in PlayerInfomation.
            LogManager.Log_Debug("On_GuildMyst_GetRankList_Self_succeed" + Data.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GuildMyst_GetRankList_Self_Succeed(Data);
        }
        /// <summary>
        /// 玩家排名查询失败
        /// </summary>
        public void On_GuildMyst_GetRankList_Self_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_GetRankList_Self_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }


        /// <summary>
        /// 公会排名查询成功
        /// </summary>
        public void On_GuildMyst_GetRankList_Guild_succeed(vectorGuildMyst_GuildRank Data)
        {
            LogManager.Log_Debug("On_GuildMyst_GetRankList_Guild_succeed" + Data.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GuildMyst_GetRankList_Guild_Succeed(Data);
        }
        /// <summary>
        /// 公会排名查询失败
        /// </summary>
        public void On_GuildMyst_GetRankList_Guild_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_GetRankList_Guild_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }


        /// <summary>
        /// 玩家公会排名查询成功
        /// </summary>
        public void On_GuildMyst_GetRankList_GuildMember_succeed(vectorGuildMyst_GuildMemberRank Data)
        {
            LogManager.Log_Debug("On_GuildMyst_GetRankList_GuildMember_succeed" + Data.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_GuildMyst_GetRankList_GuildMember_Succeed(Data);
        }
        /// <summary>
        /// 玩家公会排名查询失败
        /// </summary>
        public void On_GuildMyst_GetRankList_GuildMember_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_GetRankList_GuildMember_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        #endregion

        #region DefenseCards

        /// <summary>
        /// 防守卡牌查询失败
        /// </summary>
        public void On_GuildMyst_GetDefenseCards_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_GetDefenseCards_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }
        /// <summary>
        /// 防守卡牌设置成功
        /// </summary>
        public void On_GuildMyst_SetDefenseCards_succeed()
        {
            LogManager.Log_Debug("On_GuildMyst_SetDefenseCards_succeed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));
            // The reply carries no card list, so the stored cards are taken from the static
            // Panel_HomeMyst.DefCardArray. That array must still hold the cards sent with the
            // request when this reply arrives.
            PlayerInfomation.Instance.GuildMystFightInfo.DefCardArray = Panel_HomeMyst.DefCardArray;
            MenuObject.Instance.On_GuildMyst_SetDefenseCards_Succeed();
        }

        /// <summary>
        /// 设置防守卡牌失败
        /// </summary>
        public void On_GuildMyst_SetDefenseCards_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_SetDefenseCards_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        #endregion

        #region FightOp

        /// <summary>
        /// 攻防复活死亡卡牌
        /// </summary>
        public void On_GuildMyst_ReliveCard_succeed(int Slot)
        {
            LogManager.Log_Debug("On_GuildMyst_ReliveCard_succeed");
            PanelManagerCtrl.HideWait();
            // The cooldown is zeroed only for a slot already in CardCoolTime. An unknown slot adds
            // no entry and leaves the map unchanged, yet the menu is still told the slot was
            // revived.
            if (PlayerInfomation.Instance.GuildMystFightInfo.CardCoolTime.ContainsKey(Slot))
            {
                PlayerInfomation.Instance.GuildMystFightInfo.CardCoolTime[Slot] = 0;
            }
            MenuObject.Instance.On_GuildMyst_ReliveCard_Succeed(Slot);
        }

        /// <summary>
        /// 复活卡牌失败
        /// </summary>
        public void On_GuildMyst_ReliveCard_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_ReliveCard_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        /// <summary>
        /// 立即重置挑战次数
        /// </summary>
        public void On_GuildMyst_ClearFightCoolTime_succeed()
        {
            LogManager.Log_Debug("On_GuildMyst_ClearFightCoolTime_succeed");
            PanelManagerCtrl.HideWait();
            // The reset is applied locally by setting FightCoolTime to 0, so the menu sees it
            // without another GetInfo query.
            PlayerInfomation.Instance.GuildMystFightInfo.FightCoolTime = 0;
            MenuObject.Instance.On_GuildMyst_ClearFightCoolTime_Succeed();
        }

        /// <summary>
        /// 重置挑战次数失败
        /// </summary>
        public void On_GuildMyst_ClearFightCoolTime_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_ClearFightCoolTime_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        /// <summary>
        /// 查询对手成功
        /// </summary>
        public void On_GuildMyst_SearchOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent)
        {
            LogManager.Log_Debug("On_GuildMyst_SearchOpponent_succeed");
            PanelManagerCtrl.HideWait();
            // Clearing before the add keeps exactly one opponent in the list, the one just
            // received.
            PlayerInfomation.Instance.GuildMystFightInfo.Opponent.Clear();
            PlayerInfomation.Instance.GuildMystFightInfo.Opponent.Add(Opponent);
            // The server's next-change time is stored unchanged as a uint, with no conversion.
            PlayerInfomation.Instance.GuildMystFightInfo.NextChangeOpponentTime = NextChangeTime;
            MenuObject.Instance.On_GuildMyst_SearchOpponent_Succeed(Opponent);
        }


        /// <summary>
        /// 查询对手失败
        /// </summary>
        public void On_GuildMyst_SearchOpponent_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_SearchOpponent_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }


        /// <summary>
        /// 进行压注成功
        /// </summary>
        public void On_GuildMyst_Gaming_succeed()
        {
            LogManager.Log_Debug("On_GuildMyst_Gaming_succeed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"));
            // The reply carries no new multiple, so each successful bet raises the stored value by
            // exactly one: for example, 1 becomes 2 and a second success makes it 3.
            PlayerInfomation.Instance.GuildMystFightInfo.GamingMultiple++;
            MenuObject.Instance.On_GuildMyst_Gaming_Succeed();
        }

        /// <summary>
        /// 进行压注失败
        /// </summary>
        public void On_GuildMyst_Gaming_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_Gaming_failed");
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        /// <summary>
        /// 开始战斗失败
        /// </summary>
        public void On_GuildMyst_StartFight_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_StartFight_failed" + EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }


        /// <summary>
        /// 战斗开始成功
        /// </summary>
        public void On_GuildMyst_StartFightPvp_succeed()
        {
            LogManager.Log_Debug("On_GuildMyst_StartFight_succeed");
            PanelManagerCtrl.HideWait();
            // Game type and map ID are written before LoadScene is called, so both are in place
            // when the Menu_Battle scene starts. The map ID value is used as given.
            PlayerInfomation.Instance.GameType = EGameType.eGameType_GuildMyst_PVE;
            PlayerInfomation.Instance.MapID = -5;
            UIManager.LoadScene("Menu_Battle");
        }
        /// <summary>
        /// 玩家PVP战斗结束成功
        /// </summary>
        public void On_GuildMyst_FightOverPvp_succeed(GuildMyst_FightInfo Data)
        {
            LogManager.Log_Debug("On_GuildMyst_FightOverPvp_succeed");
            // Only the stored fight info is replaced. No wait indicator, popup or menu call
            // follows.
            PlayerInfomation.Instance.GuildMystFightInfo = Data;
        }

        /// <summary>
        /// 玩家PVP战斗结束失败 只打log
        /// </summary>
        public void On_GuildMyst_FightOverPvp_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_StartFight_failed" + EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        /// <summary>
        /// 改变对手成功
        /// </summary>
        public void On_GuildMyst_ChangeOpponent_succeed(uint NextChangeTime, GuildMyst_Opponent Opponent)
        {
            LogManager.Log_Debug("On_GuildMyst_ChangeOpponent_succeed" + NextChangeTime);
            PanelManagerCtrl.HideWait();
            // Applies the same state update as SearchOpponent_succeed and reuses that handler's
            // menu callback with the new opponent.
            PlayerInfomation.Instance.GuildMystFightInfo.Opponent.Clear();
            PlayerInfomation.Instance.GuildMystFightInfo.Opponent.Add(Opponent);
            PlayerInfomation.Instance.GuildMystFightInfo.NextChangeOpponentTime = NextChangeTime;
            MenuObject.Instance.On_GuildMyst_SearchOpponent_Succeed(Opponent);
        }

        /// <summary>
        /// 改变对手失败
        /// </summary>
        public void On_GuildMyst_ChangeOpponent_failed(EServerErrorType ErrorIndex)
        {
            LogManager.Log_Debug("On_GuildMyst_ChangeOpponent_failed" + EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(ErrorIndex));
        }

        #endregion


        #endregion
    }
}
