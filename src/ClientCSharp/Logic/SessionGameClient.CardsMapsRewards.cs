/*
 * Handles server responses for the session game client: deck changes, bag contents, map stars and
 * missions, PVE map counts, card and skill upgrades, level-up, online and daily rewards, shop
 * purchases and the arena shop. Most handlers follow one path: hide the wait indicator, log, and
 * compare the server error with EServerErrorTypeDef.seNone. On success they update the
 * PlayerInfomation singleton and notify MenuObject.Instance; on failure they show the localized
 * error text through PanelManagerCtrl. Shared state lives in PlayerInfomation and in static fields
 * such as the GameEnum bag IDs, which On_SendBagInfo assigns and the item notification handlers
 * compare incoming bag IDs against. Some handlers read back request details from
 * TempData.GlobalDatas under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace ClientCSharp.Logic
{
    partial class SessionGameClient : ProtocolGame_ICallbackReceiver
    {
        #region On Link Card

        /// <summary>
        /// Answer to a card-array link request. The destination bag ID is read back from
        /// TempData.GlobalDatas under linktoCardArray_DstbagID and used for the log and the success
        /// notification. Success tells the menu which bag was linked, and any code other than
        /// success or 305 shows its localized text.
        /// </summary>
        public void On_linktoCardArrayResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            int dstBagID = TempData.GlobalDatas.GetData<int>("linktoCardArray_DstbagID");
            LogManager.Log_Debug("On_linktoCardArrayResult " + reason.GetString()+"DstBagID:" + dstBagID);
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_linktoCardArray(dstBagID);
            }
            else if (reason.Get() == 305)
            {
                // Code 305 shows no popup; it calls PlayerInfoDataTool.SendAllMineData instead.
                PlayerInfoDataTool.SendAllMineData();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        /// <summary>
        /// Answer to choosing the defence card array. The stored destination bag ID only feeds the
        /// log line. The menu is notified only on success, but the localized popup after the branch
        /// is shown for success as well as failure.
        /// </summary>
        public void On_selectDefCardArrayResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            int dstBagID = TempData.GlobalDatas.GetData<int>("selectDefCardArray_DstbagID");
            LogManager.Log_Debug("On_selectDefCardArrayResult:" + EServerErrorTypeLoc.GetLocalizedString(reason) + "DstbagID:" + dstBagID);
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_selectDefCardArrayResult();
            }

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        /// <summary>
        /// Same shape as the defence-array answer: the stored slot and bag ID are read only for the
        /// log, the menu is notified on success, and the popup is shown for every result.
        /// </summary>
        public void On_selectCaptainCardResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            int dstSlot = TempData.GlobalDatas.GetData<int>("selectCaptainCard_Dstslot");
            int dstBagID = TempData.GlobalDatas.GetData<int>("selectCaptainCard_DstbagID");
            LogManager.Log_Debug("On_selectCaptainCardResult:" + EServerErrorTypeLoc.GetLocalizedString(reason) +"DstbagID"+dstBagID+"Dstslot:"+dstSlot);

            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_selectCaptainCardResult();
            }

            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        /// <summary>
        /// On success the returned slot list is written into deck 1 position by position.
        /// slotVec[i] becomes the bag slot of position i, so a result of [12, 7, 30] puts slot 12
        /// at position 0, 7 at 1 and 30 at 2. Positions at or beyond slotVec.Count are not touched.
        /// The popup is shown for every result.
        /// </summary>
        public void On_selectMaxPowerCardArrayResult(vectorInt slotVec, EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_selectMaxPowerCardArrayResult:" + EServerErrorTypeLoc.GetLocalizedString(reason)+"slotVec"+slotVec.Count);
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                // The deck key is fixed at 1, and this handler reads the existing DeckData entry
                // rather than creating one.
                int deckIndex = 1;
                DeckInfo deck = PlayerInfomation.Instance.DeckData[deckIndex];
                for (int i = 0; i < slotVec.Count; i++)
                {
                    deck.UpdateCardInfoSlot(i, (int)slotVec[i]);
                }

                MenuObject.Instance.On_selectMaxPowerCardArrayResult();
            }


            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        }

        /// <summary>
        /// Unlike the select handlers above, the popup appears only on failure, and success goes
        /// straight to the menu.
        /// </summary>
        public void On_UnEquipCardArrayResult(EServerErrorType reason)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug("On_UnEquipCardArrayResult:"+ EServerErrorTypeLoc.GetLocalizedString(reason));

            if (reason.Get() != EServerErrorTypeDef.seNone)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
            else
            {
                MenuObject.Instance.On_UnEquipCardArrayResult();
            }
        }

        /// <summary>
        /// Replaces one deck with the server's position-to-card map. An ArrayID equal to
        /// GameEnum.DefTeamID goes to the separate DefDeck object. Any other ID is stored in
        /// DeckData as a new DeckInfo under that key. Each map key is cast to int as the position
        /// and its value is passed to UpdateCardInfo. The menu refresh runs in both cases.
        /// </summary>
        public void On_UpdateCardArrayInfo(int ArrayID, CardArrayCardInfoMap SingelArray)
        {

            LogManager.Log_Debug("On_UpdateCardArrayInfo:"+ArrayID+"slotVec"+SingelArray.Count);
            int nDeckIndex = ArrayID;
            if (nDeckIndex == GameEnum.DefTeamID)
            {
                // DefDeck keeps its object identity: its ID is reset and CardSlot cleared before
                // refilling, so an empty map leaves it with no cards.
                PlayerInfomation.Instance.DefDeck.ID = GameEnum.DefTeamID;
                PlayerInfomation.Instance.DefDeck.CardSlot.Clear();
                foreach (var item in SingelArray)
                {
                    PlayerInfomation.Instance.DefDeck.UpdateCardInfo((int)item.Key, item.Value);
                }
            }
            else
            {
                // Assigning a fresh DeckInfo before filling means cards from the previous contents
                // of this deck do not survive, and an empty SingelArray leaves a deck with only
                // its ID set.
                PlayerInfomation.Instance.DeckData[nDeckIndex] = new DeckInfo();
                PlayerInfomation.Instance.DeckData[nDeckIndex].ID = nDeckIndex;
                if (PlayerInfomation.Instance.DeckData.ContainsKey(nDeckIndex))
                {
                    DeckInfo deck = PlayerInfomation.Instance.DeckData[nDeckIndex];
                    foreach (var item in SingelArray)
                    {
                        deck.UpdateCardInfo((int)item.Key, item.Value);
                    }
                }
                else
                {
                    DeckInfo deck = PlayerInfomation.Instance.DeckData[nDeckIndex];
                    foreach (var item in SingelArray)
                    {
                        deck.UpdateCardInfo((int)item.Key, item.Value);
                    }
                }

            }
            MenuObject.Instance.On_UpdateCardArrayInfoResult();
        }

        #endregion On Link Card

        #region On Add Card

        /// <summary>
        /// Applies a full snapshot of the card, bank and equipment bags. Capacities and bag IDs are
        /// copied first. Each bag's local collection is then emptied and refilled from the
        /// snapshot, so items absent from it are dropped. One menu refresh runs after all three
        /// bags are rebuilt.
        /// </summary>
        public void On_SendBagInfo(SBagGroup baggroupinfo)
        {
            LogManager.Log_Debug("On_SendBagInfo Time:"+System.DateTime.UtcNow);
            LogManager.Log_Debug(string.Format("On_SendBagInfo,Card:{0}Bank:{1}Equipment:{2}", 
                                              baggroupinfo.cardbag.iteminfos.Count, baggroupinfo.bankbag.iteminfos.Count,
                                              baggroupinfo.realEquipbag.iteminfos.Count));

            PlayerInfomation.Instance.BagCardCapacity = (int)baggroupinfo.cardbag.capacity;
            PlayerInfomation.Instance.BagEquipmentCapacity = (int)baggroupinfo.realEquipbag.capacity;
            PlayerInfomation.Instance.BagBankCapacity = (int)baggroupinfo.bankbag.capacity;

            // These static IDs are what On_UpdateBagCapacity, On_NotifyItemUpdate and
            // On_NotifyItemDestroy compare incoming bag IDs against, so they follow whatever IDs
            // the server sends here.
            GameEnum.BAG_CARD = baggroupinfo.cardbag.bagID;
            GameEnum.BAG_BANK = baggroupinfo.bankbag.bagID;
            GameEnum.BAG_EQUIPMENT = baggroupinfo.realEquipbag.bagID;

            PlayerInfomation.Instance.CardData.Clear();
            PlayerInfomation.Instance.EquipmentBagData.Clear();

            // Cards are keyed by their bag slot and tagged with the card bag ID assigned just
            // above.
            foreach (var _cardItem in baggroupinfo.cardbag.iteminfos)
            {
                var card = new CardInfo(_cardItem, GameEnum.BAG_CARD);
                PlayerInfomation.Instance.CardData.Add(_cardItem.slot, card);
            }

            // The bank uses Reset and Update instead of the clear-and-add pattern used for cards
            // and equipment.
            PlayerInfomation.Instance.BankBagData.Reset();

            foreach (var _bankItem in baggroupinfo.bankbag.iteminfos)
            {
                PlayerInfomation.Instance.BankBagData.Update(_bankItem);
            }

            PlayerInfomation.Instance.EquipmentBagData.Clear();

            foreach(var _eqItem in baggroupinfo.realEquipbag.iteminfos)
            {
                // Equipment is keyed by the bagSlot of the constructed EquipmentInfo.
                EquipmentInfo eqInfo = new EquipmentInfo(_eqItem, GameEnum.BAG_EQUIPMENT);
                PlayerInfomation.Instance.EquipmentBagData.Add(eqInfo.bagSlot,eqInfo);
            }

            MenuObject.Instance.On_BagUpdate();
        }

        /// <summary>
        /// Each comparison is independent. A bag ID that matches none of the three known IDs
        /// changes no capacity but still triggers the menu's capacity refresh. The uint capacity is
        /// cast to int, so in an unchecked context values above int.MaxValue become negative.
        /// </summary>
        public void On_UpdateBagCapacity(byte bagID, uint capacity)
        {
            LogManager.Log_Error("On_UpdateBagCapacity");
            if (bagID == GameEnum.BAG_CARD)
                PlayerInfomation.Instance.BagCardCapacity = (int)capacity;
            if (bagID == GameEnum.BAG_EQUIPMENT)
                PlayerInfomation.Instance.BagEquipmentCapacity = (int)capacity;
            if (bagID == GameEnum.BAG_BANK)
                PlayerInfomation.Instance.BagBankCapacity = (int)capacity;
            MenuObject.Instance.On_BagCapacityUpdate();


        }

        public void On_NotifyItemSwap(byte srcbagID, uint srcslot, byte dstbagID, uint dstslot)
        {
        }


        /// <summary>
        /// Applies a single-item change. In the card bag, removing the slot if present and then
        /// adding it acts as insert-or-replace. The new card data is then pushed into any deck
        /// holding that slot, and the menu is told which slot changed. Bank items go through
        /// BankBagData.Update, and equipment uses the same remove-then-add replacement. Unknown bag
        /// IDs only reach the final On_BagUpdate, which runs on every call.
        /// </summary>
        public void On_NotifyItemUpdate(byte bagID, SItemInfo iteminfo)
        {
            LogManager.Log_Debug(string.Format("On_NotifyItemUpdate {0} BagID:{1},{2}", iteminfo.ID, bagID,iteminfo.count));

            if (bagID == GameEnum.BAG_CARD)
            {
                if (PlayerInfomation.Instance.CardData.ContainsKey(iteminfo.slot))
                    PlayerInfomation.Instance.CardData.Remove(iteminfo.slot);
                PlayerInfomation.Instance.CardData.Add(iteminfo.slot, new CardInfo(iteminfo, (int)bagID));
                // A second CardInfo is built from the same record for the deck refresh, and decks
                // are matched by its bagSlot.
                UpdateDeckInfo(iteminfo.slot,new CardInfo(iteminfo, (int)bagID));
                MenuObject.Instance.On_NotifyItemUpdate(iteminfo.slot);
            }
            else if (bagID == GameEnum.BAG_BANK)
            {
                PlayerInfomation.Instance.BankBagData.Update(iteminfo);
            }
            else if (bagID == GameEnum.BAG_EQUIPMENT)
            {
                if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey(iteminfo.slot))
                    PlayerInfomation.Instance.EquipmentBagData.Remove(iteminfo.slot);
                PlayerInfomation.Instance.EquipmentBagData.Add(iteminfo.slot, new EquipmentInfo(iteminfo, (int)bagID));
            }

            MenuObject.Instance.On_BagUpdate();


        }
        /// <summary>
        /// 卡牌的强化或升级後需要刷新组队內的卡牌
        /// </summary>
        private void UpdateDeckInfo(int slot, CardInfo pCardInfo)
        {
            // Every deck in DeckData is checked, so a card held in several decks is refreshed in
            // each one; UpdateCardInfo receives only the bag slot.
            foreach (var item in PlayerInfomation.Instance.DeckData)
            {
                DeckInfo deck = item.Value;
                if (deck.IsHaveCard(pCardInfo.bagSlot))
                {
                    deck.UpdateCardInfo(pCardInfo.bagSlot);
                }
            }
            // DefDeck is kept outside DeckData, so it needs its own check.
            if (PlayerInfomation.Instance.DefDeck.IsHaveCard(pCardInfo.bagSlot))
            {
                PlayerInfomation.Instance.DefDeck.UpdateCardInfo(pCardInfo.bagSlot);
            }
        }
        /// <summary>
        /// Removes one item. Bank removal is unconditional. Card and equipment entries are removed,
        /// and the menu told of the destroyed slot, only when the slot is present, so a repeated or
        /// unknown destroy changes nothing there. The uint slot is cast to int for every lookup,
        /// and the general bag refresh at the end runs on every call.
        /// </summary>
        public void On_NotifyItemDestroy(byte bagID, uint slot)
        {
            LogManager.Log_Debug(string.Format("On_NotifyItemDestroy bagID:{0}  slot:{1}", bagID, slot));

            if (bagID == GameEnum.BAG_BANK)
            {
                PlayerInfomation.Instance.BankBagData.Remove((int)slot);
                MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
            }
            else if (bagID == GameEnum.BAG_CARD)
            {
                if (PlayerInfomation.Instance.CardData.ContainsKey((int)slot))
                {
                    PlayerInfomation.Instance.CardData.Remove((int)slot);
                    MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
                }

            }
            else if (bagID == GameEnum.BAG_EQUIPMENT)
            {
                if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey((int)slot))
                {
                    PlayerInfomation.Instance.EquipmentBagData.Remove((int)slot);
                    MenuObject.Instance.On_NotifyItemDestroy(bagID, (int)slot);
                }
            }

            MenuObject.Instance.On_BagUpdate();
        }

        /// <summary>
        /// Both sale outcomes end in MenuObject.On_SellItem. A failure passes the server's reason
        /// and uses the slot list only for the log. Success builds an EServerErrorType from 0, so
        /// the menu tells the outcomes apart by the code alone.
        /// </summary>
        public void On_SaleItemFailed(EServerErrorType reason, vectorInt slotVec)
        {
            LogManager.Log_Debug("On_SaleItemFailed" + slotVec.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_SellItem(reason);
                
         }

        public void On_SaleItemSucceed()
        {
            LogManager.Log_Debug("On_SaleItemSucceed");
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_SellItem(new EServerErrorType(0));
        }


        #endregion

        #region On StarReward

        /// <summary>
        /// On success the map and reward IDs go to the menu; otherwise the localized error is
        /// shown. Local star reward data is left unchanged here.
        /// </summary>
        public void On_GetMapStarRewardResult(EServerErrorType result, int mapID, int rewardID)
        {
            LogManager.Log_Debug(string.Format("On_GetMapStarRewardResult, mapID : {0} ", mapID));
            PanelManagerCtrl.HideWait();

            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_GetMapStarRewardResult(mapID, rewardID);

            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));

            }

        }

        /// <summary>
        /// The server's object replaces the stored reference as a whole, and no menu refresh
        /// follows, unlike On_SendMapStarInfo.
        /// </summary>
        public void On_UpdateMapStarRewardData(StarRewardDataMap mapStarRewardData)
        {
            PlayerInfomation.Instance.MapStarRewardData = mapStarRewardData;
        }

        public void On_SendMapStarRewardInfo(StarRewardMap mapStarRewardInfo)
        {
            LogManager.Log_Debug("On_SendMapStarRewardInfo"+mapStarRewardInfo.Count);
            PlayerInfomation.Instance.MapStarRewardInfo = mapStarRewardInfo;

        }

        /// <summary>
        /// Replaces the whole star table, whereas On_UpdateMapStar below changes one entry; both
        /// end with the same menu refresh.
        /// </summary>
        public void On_SendMapStarInfo(mapIntInt mapStarInfo)
        {
            PlayerInfomation.Instance.MapStarInfo = mapStarInfo;
            MenuObject.Instance.On_UpdateMapStar();

        }

        public void On_UpdateMapStar(int mapID, int star)
        {
            LogManager.Log_Debug("On_UpdateMapStar:"+mapID+"star:"+star);
            // Insert-or-update by map ID: a new map is added, and an existing map has its star
            // value overwritten, even with a lower value.
            if (PlayerInfomation.Instance.MapStarInfo.ContainsKey(mapID))
                PlayerInfomation.Instance.MapStarInfo[mapID] = star;
            else
                PlayerInfomation.Instance.MapStarInfo.Add(mapID, star);
            MenuObject.Instance.On_UpdateMapStar();
        }

        /// <summary>
        /// Stores the mission progress value in the PlayerInfomation field for its map type
        /// (normal, hard or nightmare); other map types store nothing. Only the normal PVE type
        /// calls UpdateNewPlayer and checks the two specific mission values below.
        /// </summary>
        public void On_UpdateUserMission(int mission,EMapType mapType)
        {
            LogManager.Log_Debug("mission"+mission);
            if(mapType.Get() == EMapType.emtPVEMAP) //地图类型
            {
                PlayerInfomation.Instance.MissionState = mission;
                UpdateNewPlayer();
                // These checks run after UpdateNewPlayer, so that call already sees the new
                // MissionState. The two flags set here are statics and stay set until other code
                // changes them.
                if (mission==10103)
                {
                    ShowBaoxiangItem01.IsShowRewardStart = true;
                    ShowNextMapBtn.isShow = false;
                }
                if (mission == 105)
                {
                    ChargeManager.Instance.PostMessage("level5");
                }
            }
            else if(mapType.Get() == EMapType.emtPVEMAP_HARD)
            {
                PlayerInfomation.Instance.MissionStateHard = mission;
            }
            else if (mapType.Get() == EMapType.emtPVEMAP_NIGHTMARE)
            {
                PlayerInfomation.Instance.MissionStatenigHtmare = mission;
            }
                // The unlock check runs for every map type, including types that stored no mission
                // value above. A mission that is a key in DataManager.UnlockData is added to
                // UnlockInfo on each call that carries it.
                if (DataManager.Instance.UnlockData.ContainsKey(mission)) //解锁
                PlayerInfomation.Instance.UnlockInfo.Add(mission);


        }


        #endregion

        #region On Map
        /// <summary>
        /// The count record replaces the stored one as received, then the menu redraws the PVE
        /// numbers from it.
        /// </summary>
        public void On_GetPveMapCountInfoResult(SPveMapCount pveMapCountInfo)
        {
            PlayerInfomation.Instance.pveMapCountInfo = pveMapCountInfo;

            MenuObject.Instance.UpdatePVENum();
        }

        /// <summary>
        /// The menu's On_RepeatAction receives a plain success flag before any branching, so it
        /// runs for every result. On success, a set IsNotNormalShowSuccess suppresses the popup
        /// once and is then cleared, so the next success shows it again. The PVE counts are
        /// refreshed only on success. Code 37 goes to On_NoEnoughGold instead of a popup.
        /// </summary>
        public void On_ResetPveMapCountResult(int mapID, EServerErrorType result)
        {
            LogManager.Log_Debug(string.Format("On_ResetPveMapCountResult, mapID : {0} ", mapID));
            PanelManagerCtrl.HideWait();

            MenuObject.Instance.On_RepeatAction((result.Get()==EServerErrorTypeDef.seNone)?true:false);
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                if (!PlayerInfomation.Instance.IsNotNormalShowSuccess)
                {
                    PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                }
                else
                {
                    PlayerInfomation.Instance.IsNotNormalShowSuccess = false;
                }
                MenuObject.Instance.UpdatePVENum();
            }
            else if (result.Get() == 37)
            {
                MenuObject.Instance.On_NoEnoughGold();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }


        /// <summary>
        /// GameType is set to 2 before the scene load starts, so code reading it once the load
        /// begins sees the new value.
        /// </summary>
        public void On_CreateMissionGameOK(int mapID)
        {
            PanelManagerCtrl.HideWait();
            LogManager.Log_Debug(string.Format("On_CreateMissionGameOK, mapID : {0} ", mapID));

            PlayerInfomation.Instance.GameType = 2;
            UIManager.LoadScene("Menu_Battle");
        }
        public void On_UpdateMapInfoData(IDSMapInfoDataMap mapInfoData)
        {
        }
        /// <summary>
        /// Both maps are stored by reference as received, replacing the previous ones, and no UI
        /// refresh is triggered.
        /// </summary>
        public void On_UpdateMapOpenInfo(mapIntInt openMapIDs, mapIntInt nextOpenMap)
        {
            LogManager.Log_Debug("On_UpdateMapOpenInfo openMapIDs:"+openMapIDs.Count+"nextOpenMap:"+nextOpenMap.Count);
            PlayerInfomation.Instance.openMapIDs = openMapIDs;
            PlayerInfomation.Instance.nextOpenMap = nextOpenMap;
        }

        /// <summary>
        /// Stored as received with no UI refresh. The same applies to the level map below, which is
        /// kept in EventMapLevelInfo.
        /// </summary>
        public void On_UpdateMapSwithData(IDSMapSwithDataMap mapSwithData)
        {
            PlayerInfomation.Instance.mapSwithData = mapSwithData;
        }

        public void On_UpdateMapLevelInfo(mapIntInt mapLevelInfoMap)
        {
            PlayerInfomation.Instance.EventMapLevelInfo = mapLevelInfoMap;
            
        }
        #endregion

        #region On Upgrade

        /// <summary>
        /// Four outcomes. Success passes the total experience to the menu, and insufficient money
        /// opens the menu's coin prompt. A wrong material shows the fixed localized key
        /// EMaterialError_WrongMaterial instead of the server text. Anything else shows the server
        /// error's localized string.
        /// </summary>
        public void On_LevelUpCardResult(EServerErrorType reason, int totalExp)
        {

            LogManager.Log_Debug(string.Format("On_LevelUpCardResult {0} exp = {1}", reason.GetString(), totalExp));

            PanelManagerCtrl.HideWait();
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_LevelUpCardOK(totalExp);
            }
            else if (reason.Get() == EServerErrorTypeDef.seInsufficientMoney)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == EServerErrorTypeDef.seMaterialWrong)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("EMaterialError_WrongMaterial"));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        /// <summary>
        /// The localized result is shown for both outcomes; only success also refreshes the
        /// experience card view.
        /// </summary>
        public void On_ExchangeExpCardResult(EServerErrorType result)
        {
            PanelManagerCtrl.HideWait();

            
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_UpdateExpCard();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// levelup  success by eaten 
        /// </summary>
        public void On_AutoLevelUpSkillResult(EServerErrorType result, byte srcbagID, uint srcslot, int skillID)
        {
            // On success only skillID is forwarded to the menu. A failure shows the localized
            // error and makes no menu call.
            LogManager.Log_Debug(string.Format("On_AutoLevelUpSkillResult {0}", result.GetString()));

            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                //刷新当前界面
                MenuObject.Instance.On_AutoLevelUpSkill(skillID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

        }

        /// <summary>
        /// 技能点数更新
        /// </summary>
        public void On_UpdateSkillPoint(uint skillPoint, uint maxSkillPoint, ulong lastUpdateTime)
        {
            // Copies the server's skill point state, narrowing the unsigned values to signed ones:
            // the counts to int and the update time to long. In an unchecked context, values
            // beyond the signed range wrap. The menu refresh follows.
            LogManager.Log_Debug(string.Format("On_UpdateSkillPoint{0} {1} {2}", skillPoint, maxSkillPoint, lastUpdateTime));

            PlayerInfomation.Instance.SkillPoint = (int)skillPoint;
            PlayerInfomation.Instance.SkillPointMax = (int)maxSkillPoint;
            PlayerInfomation.Instance.SkillPointUpdateTime = (long)lastUpdateTime;
            MenuObject.Instance.On_SkillPointUpdate();

        }

        public void On_BuySkillPointResult(EServerErrorType result, int pointNum)
        {
            // Every result shows the localized server text; success also calls the menu's
            // On_BuySkillPoint.
            LogManager.Log_Error(string.Format("On_BuySkillPointResult {0}",result.GetString()));

            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_BuySkillPoint();
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }

        }

        /// <summary>
        /// levelup  success by click
        /// </summary>
        public void On_LevelUpSkillResult(EServerErrorType result, byte srcbagID, uint srcslot, int skillID)
        {
            // Unlike the auto level-up result, a failure here also calls On_LevelUpSkillResultFail
            // with the skill ID after the popup.
            LogManager.Log_Debug(string.Format("On_LevelUpSkillResult {0}", result.GetString()));
            PanelManagerCtrl.HideWait();

            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_LevelUpSkill(skillID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
                MenuObject.Instance.On_LevelUpSkillResultFail(skillID);
            }
        }

        public void On_EvolveCardResult(EServerErrorType reason)
        {
            // Success notifies the menu and posts "first_evolve" to ChargeManager; the post
            // happens on each successful evolve handled here. Insufficient money uses the coin
            // prompt, and insufficient material shows the fixed key eInsufficientShard. Other
            // codes show the generic localized error.
            LogManager.Log_Debug(string.Format("On_EvolveCardResult {0}", reason.GetString()));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {

                MenuObject.Instance.On_CardEvolveOK();
                ChargeManager.Instance.PostMessage("first_evolve");   //First Evolve
            }
            else if (reason.Get() == EServerErrorTypeDef.seInsufficientMoney)
            {
                MenuObject.Instance.On_NoEnoughCoin();
            }
            else if (reason.Get() == EServerErrorTypeDef.seInsufficientMaterial)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eInsufficientShard"));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }

        }



        /// <summary>
        /// 卡拆分返回消息
        /// </summary>
        public void On_splitComposeCardAck(byte bagID, uint slot, uint desslot, int returncode)
        {
            // The integer return code is wrapped in an EServerErrorType, so the same seNone check
            // and localization apply. Success passes the bag, source slot and destination slot to
            // the menu, and failure shows only the popup.
            LogManager.Log_Debug(string.Format("On_splitComposeCardAck bagID{0}:slot{1}", bagID, slot));

            PanelManagerCtrl.HideWait();
            EServerErrorType result = new EServerErrorType(returncode);
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_splitComposeCardAck(bagID, slot, desslot);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        /// <summary>
        /// 拆分强化装备
        /// </summary>
        public void On_splitComposeAck(byte bagID, uint slot, int returncode)
        {
            // Unlike the card variant, the localized popup is shown before the check, so it
            // appears for success too, and no destination slot is involved.
            LogManager.Log_Debug(string.Format("On_splitComposeCardAck bagID{0}:slot{1}", bagID, slot));

            PanelManagerCtrl.HideWait();
            EServerErrorType result = new EServerErrorType(returncode);
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_splitComposeAck(bagID, slot);
            }
        }
        #endregion

        #region On AccumulationPay

        public void On_GetLevelupRewardAck(int level, vectorInt itemIDVec, EServerErrorType returnCode)
        {
            // On success, every stored level-up reward whose levelID equals the claimed level gets
            // flag 2 before the menu is notified, so the menu already sees the changed flag. The
            // loop scans all entries instead of looking one up by key.
            LogManager.Log_Debug("On_GetLevelupRewardAck"+returnCode.GetString());
            PanelManagerCtrl.HideWait();
            if (returnCode.Get() == EServerErrorTypeDef.seNone)
            {
                foreach (var item in PlayerInfomation.Instance.LevelupReward)
                {
                    if (item.Value.LevelupRewardInfo.levelID == level)
                    {
                        item.Value.LevelupRewardInfo.flag = 2;
                    }
                }
                MenuObject.Instance.On_GetLevelupReward(level);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(returnCode));
            }
        }



        public void On_SendLevelupRewardList(vectorSLevelupReward levelupRwardVec)
        {
            // Merges the list into LevelupReward by levelID: matching entries are replaced, new
            // ones are added, and entries missing from the list are kept. If the list repeats a
            // levelID, the last one wins.
            LogManager.Log_Debug("On_SendLevelupRewardList " + levelupRwardVec.Count);
            PanelManagerCtrl.HideWait();
            foreach (var item in levelupRwardVec)
            {
                if(PlayerInfomation.Instance.LevelupReward.ContainsKey(item.LevelupRewardInfo.levelID))
                {
                    PlayerInfomation.Instance.LevelupReward[item.LevelupRewardInfo.levelID] = item;
                }
                else
                {
                    PlayerInfomation.Instance.LevelupReward.Add(item.LevelupRewardInfo.levelID,item);
                }
            }
            MenuObject.Instance.On_SendLevelupReward();
        }

        public void On_UpdateLevelReward(SLevelupReward levelupReward)
        {
            // Single-entry version of the merge above; it makes no menu call.
            if (PlayerInfomation.Instance.LevelupReward.ContainsKey(levelupReward.LevelupRewardInfo.levelID))
            {
                PlayerInfomation.Instance.LevelupReward[levelupReward.LevelupRewardInfo.levelID] = levelupReward;
            }
            else
            {
                PlayerInfomation.Instance.LevelupReward.Add(levelupReward.LevelupRewardInfo.levelID, levelupReward);
            }
        }

        #endregion

        #region On TimeGift

        public void On_GetDayOnlineRewardResult(EServerErrorType result, int ID, vectorInt itemVec)
        {
            // On success, each online reward entry with the given ID has its getflag set through
            // the entry's Value before the menu update and the popup. Failure only shows the
            // popup.
            LogManager.Log_Debug("On_GetDayOnlineRewardResult " + result.GetString()+" "+ID);
            PanelManagerCtrl.HideWait();
            if (result.Get() == EServerErrorTypeDef.seNone)
            {
                foreach (var _item in PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo)
                {
                    SOnlineOneRewardInfo _info = _item.Value;
                    if (_info.OnlineOneRewardInfoSimple.ID == ID)
                    {
                        _info.OnlineOneRewardInfoSimple.getflag = true;
                    }
                }
                MenuObject.Instance.On_GetDayOnlineReward(ID);
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(result));
            }
        }

        public void On_UpdateDayOnlineRewardInfo(SDayOnlineRewardInfo info)
        {
            // The whole online reward state is replaced, and Panel_TimeGift.GiftTime records the
            // UTC time at which this update was handled.
            LogManager.Log_Debug("On_UpdateDayOnlineRewardInfo " + info.rewardinfo.Count);
            PlayerInfomation.Instance.OnlineRewardInfo = info;
            Panel_TimeGift.GiftTime = DateTime.UtcNow;
            MenuObject.Instance.On_UpdateDayOnlineReward();
        }

        #endregion

        #region on DailyReward

        public void On_GetDayeRewardAck(int DayID, EServerErrorType reason, vectorInt itemIDVec)
        {
            // Day IDs are 1-based against a 0-based status array, so DayID 3 sets
            // dayRewardStatusVec[2] to 2. The status changes only when DayID is a key of
            // itemInfoSimpleMap; otherwise only the menu is notified.
            LogManager.Log_Debug("On_GetDayeRewardAck " + reason.GetString()+"DayID"+DayID);
            PanelManagerCtrl.HideWait();
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                foreach (var _item in PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap)
                {
                    int key = _item.Key;
                    if (key == DayID)
                    {
                        PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[key - 1] =
                            2;
                    }
                }
                MenuObject.Instance.On_GetDayeReward(DayID);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        public void On_SendDailyRewardList(SDayReward dayRewardSerial, mapIntInt dayRewardVipMap)
        {
            // The daily reward record and the VIP map are both replaced as received before the
            // menu is told.
            PanelManagerCtrl.HideWait();
            PlayerInfomation.Instance.DayRewrad = dayRewardSerial;
            PlayerInfomation.Instance.dayRewardVipMap = dayRewardVipMap;
            MenuObject.Instance.On_SendDailyReward();
        }

        #endregion

        #region On CumulativeReward

        public void On_GetAccumulateRewardAck(int DayID, EServerErrorType reason)
        {
            
        }

        public void On_SendCumulativeRewardList(SDayReward dayRewardAccumulate)
        {
            
        }
        #endregion

        #region On Shop

        public void On_UpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
        {
            // Logs the free card bag state and passes all three values to the menu unchanged.
            LogManager.Log_Debug(string.Format("On_UpdateFreeShopCardBagBegin:{0}:{1}:{2}", cardbagID, isBegin,
                                              leftTime));
            MenuObject.Instance.On_UpdateFreeShopCardBagBegin(cardbagID, isBegin, leftTime);
        }

        public void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
        {
            // Passes the update flag and item list straight to the menu without storing them.
            LogManager.Log_Error("On_SendShopRareitemTrackInfo " + isUpdate + "vectorShopItem:" + vectorShopItem.Count);
            MenuObject.Instance.On_SendShopRareitemTrackInfo(isUpdate, vectorShopItem);
        }

        public void On_BuyItemSuccAck(int isRare, SBuyItemInfo info, VecItemInfoSimple cardVec)
        {
            // Paid and free purchases end in the same menu handler and the same success sound;
            // shopType appears only in the log.
            LogManager.Log_Debug("On_BuyItemSuccAck " + cardVec.Count);
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_BuyItemSuccAck(info, cardVec);
            SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
        }

        public void On_BuyShopCardBagForFreeAck(int shopType, SBuyItemInfo info, VecItemInfoSimple cardVec)
        {
            LogManager.Log_Debug(string.Format("On_BuyShopCardBagForFreeAck,shopType:{0}cardVec:{1} ", shopType,cardVec.Count));
            PanelManagerCtrl.HideWait();
            MenuObject.Instance.On_BuyItemSuccAck(info, cardVec);
            SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
        }
        #endregion

        #region On Arena

        public void On_UpdatePvpMoney(uint pvpMoney)
        {
            // The uint amount is cast to int for storage and again for the menu; in an unchecked
            // context, values above int.MaxValue turn negative.
            PlayerInfomation.Instance.pvpMoney = (int) pvpMoney;
            MenuObject.Instance.On_UpdatePvpMoney((int) pvpMoney);
        }

        public void On_RequestPvpShopResult(EServerErrorType reason, vectorInt pvplist, int pvpMoney, ulong state,
                                            int refreshGold, ulong freshTime)
        {
            // On success the ulong values are narrowed for the menu. The state becomes an int,
            // keeping only its low 32 bits in an unchecked context, and the refresh time becomes a
            // long.
            LogManager.Log_Debug(string.Format("On_RequestPvpShopResult:{0}:{1}:{2}:{3}:{4}:{5}", reason.GetString(), pvplist.Count,pvpMoney,state,refreshGold,freshTime));
            PanelManagerCtrl.HideWait();
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_RequestPVPShop(pvplist, pvpMoney, (int)state, refreshGold, (long) freshTime);
            }
            else
            {
                PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            }
        }

        public void On_BuyPvpShopItemResult(EServerErrorType reason)
        {
            // The localized result is shown first for every outcome. The success or failure sound
            // is then chosen by the code, and only success refreshes the arena shop.
            LogManager.Log_Debug(string.Format("On_BuyPvpShopItemResult"));
            PanelManagerCtrl.HideWait();
            PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
            if (reason.Get() == EServerErrorTypeDef.seNone)
            {
                MenuObject.Instance.On_BuyArenaShopItem();
                SoundManager.Instance.uiSounds.Play("UI_Success", SoundManager.Instance.gameObject);
            }
            else
            {
                SoundManager.Instance.uiSounds.Play("UI_Failure", SoundManager.Instance.gameObject);
            }
        }
        #endregion
    }


}
