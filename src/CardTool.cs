/*
 * Answers card questions from the player's owned cards in PlayerInfomation and the static tables
 * in DataManager: filtered card lists, fragment counts, evolution readiness, sort comparers, hire
 * costs and team power. Item IDs are resolved to card table rows in one shared way: item type 16
 * goes through its MergeId, item type 1 is used directly, and any other type gets a fallback
 * value. Team layouts for three modes are written to PlayerPrefs by the Save methods and read back
 * by the Pr/Pre methods. Reading them back needs the same key prefixes and the same stored
 * nickname, and the tutorial state must be past 3. linktoCardArray sends a layout to the server
 * and leaves the target deck ID in TempData for whatever handles the reply.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CardTool
{
    /// <summary>
    /// PlayerPrefs key prefix for PVP team positions; the position index is appended, so position 2
    /// is stored under "DeckInfo_PVP_2".
    /// </summary>
    private static string DeckInfo_PVP_ = "DeckInfo_PVP_";
    /// <summary>
    /// Key prefix for the default team's positions, completed with the position index in the same
    /// way as the PVP prefix.
    /// </summary>
    private static string DeckInfo_ = "DeckInfo_";
    /// <summary>
    /// Key prefix for the Lost Island team's positions, completed with the position index.
    /// </summary>
    private static string DeckInfo_Lostisland_ = "DeckInfo_Lostisland_";
    /// <summary>
    /// PlayerPrefs key holding the nickname that saved the default team; loading compares it with
    /// the current nickname and ignores a layout saved under a different one.
    /// </summary>
    private static string PlayerName_ForTeam = "PlayerName_ForTeam";
    private static string PlayerName_LostIsland_ForTeam = "PlayerName_LostIsland_ForTeam";
    private static string PlayerName_PVP_ForTeam = "PlayerName_PVP_ForTeam";

    public static List<CardInfo> GetDemons()
    {
        // Copies the values so that filtering never touches the player's own dictionary.
        List<CardInfo> tTemp = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);

        tTemp = tTemp.FindAll(x => RetainTypeCanShow(x));
        return tTemp;
    }


    /// <summary>
    /// A card is shown only when it is a whole card, not a fragment, and its sub-data row allows it
    /// to appear.
    /// </summary>
    private static bool RetainTypeCanShow(CardInfo _Info)
    {
        if (_Info.IsFragment == false && IsAppear(_Info.ID) == true)
            return true;
        return false;
    }

    public static bool IsAppear(int _ID)
    {
        // Both conditions are needed: an ID with no CardSubData row counts as not appearing
        // instead of throwing on the indexer.
        if (DataManager.Instance.CardSubData.ContainsKey(_ID) && DataManager.Instance.CardSubData[_ID].IsAppear)
        {
            return true;
        }
        return false;
    }

    public static void LoadCardIcon(CardInfo pCardInfo, NGUITexture pCardIcon)
    {

        // The texture name comes from the card's DataID, not from its ID, so every copy of the
        // same card gets the same small icon.
        ResourceManager.LoadTexture(pCardIcon, GameEnum.GetSmallIcon((pCardInfo.DataID)), true);
    }

    public static bool IsFragment(int _ID)
    {
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
            return false;

        UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];
        // Unknown IDs were already answered false above, so only a known item with type 16 counts
        // as a fragment.
        return tUseItemData.ItemType == 16;
    }

    public static int GetCardFragmentNum(int _ID)
    {
        int tNum = 0;
        foreach (var tItr in PlayerInfomation.Instance.CardData)
        {
            CardInfo tCardInfo = tItr.Value;

            // Matches on DataID and the fragment flag together, so a whole card with the same
            // DataID is never counted.
            if (_ID == tCardInfo.DataID && tCardInfo.IsFragment)
            {

                tNum += tCardInfo.FragmentCount;
                // Stops at the first matching entry, so the result is that single entry's
                // FragmentCount, or 0 when nothing matches.
                break;
            }
        }
        return tNum;
    }

    public static List<CardInfo> CanBattleCards()
    {
        List<CardInfo> tTemp = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        // Walks backwards so RemoveAt does not shift the elements that are still to be checked.
        for (int i = tTemp.Count - 1; i >= 0; i--)
        {
            if (tTemp[i].CanEquip == false)
            {
                tTemp.RemoveAt(i);
            }
        }

        return tTemp;
    }

    public static List<CardInfo> CanBattleCards1()
    {
        // Collects the bag slots used by hire entries so that cards sitting in those slots can be
        // left out below; Add throws if two hire entries share a slot.
        Dictionary<int, int> tTempx = new Dictionary<int, int>();

        foreach (KeyValuePair<int, SHireCardInfo> tIte in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo _SHireCardInfo = tIte.Value;
            tTempx.Add(_SHireCardInfo.cardInfo.slot, _SHireCardInfo.cardInfo.slot);
            Debug.LogError("Add:" + _SHireCardInfo.cardInfo.slot);

        }
        List<CardInfo> tTemp = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        for (int i = tTemp.Count - 1; i >= 0; i--)
        {
            // A card is dropped when it cannot be equipped or when its bagSlot is one of the hire
            // slots collected above.
            if (tTemp[i].CanEquip == false || tTempx.ContainsKey(tTemp[i].bagSlot))
            {
                tTemp.RemoveAt(i);
            }
        }

        return tTemp;
    }


    public static int AttackRang(int _ID)
    {
        int tAttackRang = 0;
        // The fallback is 0 both for an unknown item ID and for item types other than 16 and 1.
        if (DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            int tMergeId = 0;
            UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];
            if (tUseItemData.ItemType == 16)
            {
                // A fragment (type 16) is resolved to the card it merges into, so fragments and
                // whole cards report the same range.
                tMergeId = DataManager.Instance.ItemData[_ID].MergeId;
            }
            else if (tUseItemData.ItemType == 1)
            {
                tMergeId = _ID;
            }
            else
            {
                return 0;
            }

            // The CardData indexer throws if the resolved ID has no card row.
            return CheckAttackRange(DataManager.Instance.CardData[tMergeId]);
        }
        return tAttackRang;
    }

    public static int CheckAttackRange(CardData _CardData)
    {
        // 1 近身 2 一列 3 全体
        if (_CardData.AttackRange >= 701)
        {
            return 3;
        }
        else if (_CardData.AttackRange >= 501)
        {
            return 2;
        }

        return 1;
    }

    /// <summary>
    /// Resolves the item ID to a card in the same way as AttackRang and returns 0 when the ID
    /// cannot be resolved.
    /// </summary>
    public static int GetClassState(int _ID)
    {
        int tClassState = 0;
        if (DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            int tMergeId = 0;
            UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];
            if (tUseItemData.ItemType == 16)
            {
                tMergeId = DataManager.Instance.ItemData[_ID].MergeId;
            }
            else if (tUseItemData.ItemType == 1)
            {
                tMergeId = _ID;
            }
            else
            {
                return 0;
            }
            return CheckClassState(DataManager.Instance.CardData[tMergeId]);

        }

        return tClassState;
    }

    public static int CheckClassState(CardData _CardData)
    {
        // The indexer throws when the card has no CardSubData row; this method does not check for
        // it first.
        CardSubData tCardSubData = DataManager.Instance.CardSubData[_CardData.Id];
        int tCardClassState = 0;
        switch (tCardSubData.Class) // 0 坦克 1 输出 2 辅助
        {
            case 0:
                tCardClassState = 1;
                break;
            case 1:
                tCardClassState = 2;
                break;
            case 2:
                tCardClassState = 3;
                break;
            default:
                tCardClassState = 1;
                break;
        }
        return tCardClassState;

    }

    public static int CheckElementType(int _ID)
    {
        // -1 is returned only for an item ID missing from ItemData; a known item of another type
        // returns 0 below, so callers can tell these two cases apart.
        int tElement = -1;
        if (DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            int tMergeId = 0;
            UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];
            if (tUseItemData.ItemType == 16)
            {
                tMergeId = DataManager.Instance.ItemData[_ID].MergeId;
            }
            else if (tUseItemData.ItemType == 1)
            {
                tMergeId = _ID;
            }
            else
            {
                return 0;
            }
            // Returns the raw Element field of the resolved card row, with no mapping applied.
            return DataManager.Instance.CardData[tMergeId].Element;

        }

        return tElement;
    }

    #region 配置布阵数据

    /// <summary>
    /// Sends one request that places cards from the card bag at team positions 0 to TeamMaxNum-1 of
    /// the target deck.
    /// </summary>
    public static void linktoCardArray(DeckInfo pDeckInfo)
    {
        int tBagID = GameEnum.BAG_CARD;
        int tDstBagID = pDeckInfo.ID;
        vectorInt tbagIDs = new vectorInt();
        vectorInt tPosIDs = new vectorInt();
        // Builds two parallel lists: entry i of tPosIDs is position i, and entry i of tbagIDs is
        // the bag slot of the card there, or -1 when the position is empty.
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            tPosIDs.Add(i);
            if (pDeckInfo.GetCard(i) != null)
            {
                tbagIDs.Add(pDeckInfo.GetCard(i).bagSlot);
            }
            else
            {
                tbagIDs.Add(-1);
            }

        }
        // The destination deck ID is saved before sending so that the reply handler can read it
        // back from TempData under this key.
        TempData.GlobalDatas.AddData("linktoCardArray_DstbagID", tDstBagID);
        // The wait indicator is shown before the request is sent; closing it is left to the reply
        // side.
        PanelManagerCtrl.ShowWait();
        // The (byte) cast keeps only the low 8 bits of the deck ID, and the final argument is
        // always 0 here.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.linktoCardArray((uint)tBagID, tbagIDs, (byte)tDstBagID, tPosIDs, 0));
    }

    #endregion

    public static int CardSlot(int _ID)
    {

        // Linear search by card ID that returns the bag slot of the first match in dictionary
        // order, or -1 when none matches.
        foreach (var titer in PlayerInfomation.Instance.CardData)
        {
            CardInfo tCardInfo = titer.Value;
            if (tCardInfo.ID == _ID)
            {
                return tCardInfo.bagSlot;
            }

        }
        return -1;
    }

    #region 卡牌名颜色

    public static string GetCardNameColor(CardInfo tCardInfo)
    {
        // Returns a format pattern for the name, and "{0}" leaves the name unchanged for any
        // rarity other than 2 to 5.
        string tCardNameColor = "{0}";
        if (tCardInfo.Data.Rarity == 2)
        {
            tCardNameColor = StringLoc.Loc("tOneOrTwoStarColor");
        }
        else if (tCardInfo.Data.Rarity == 3)
        {
            tCardNameColor = StringLoc.Loc("tThreeStarColor");
        }
        else if (tCardInfo.Data.Rarity == 4)
        {
            tCardNameColor = StringLoc.Loc("tFourStarColor");
        }
        else if (tCardInfo.Data.Rarity == 5)
        {
            tCardNameColor = StringLoc.Loc("tFiveStarColor");
        }
        return tCardNameColor;
    }

    #endregion

    public static List<CardInfo> ExpCardList()
    {
        List<CardInfo> tCardDataTemp = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        List<CardInfo> tSourceData = new List<CardInfo>();

        for (int i = 0, tLen = tCardDataTemp.Count; i < tLen; i++)
        {
            CardInfo tCardInfo = tCardDataTemp[i];
            // Keeps only cards whose ID equals one of these three fixed values.
            if (tCardInfo.ID == 4001100 || tCardInfo.ID == 4002100 || tCardInfo.ID == 4003100)
            {
                tSourceData.Add(tCardInfo);
            }
        }
        return tSourceData;

    }

    // 重置 孤岛探险 
    public static int ResetLostisland()
    {
        // Revive cost comes from the type-8 rows of the conversion table, where each row maps a
        // revive count (Num) to a gold cost.
        Dictionary<int, ConversionNumChangeData> dic = DataManager.Instance.ConversionNumChangeData;
        Dictionary<int, int> tTemp = new Dictionary<int, int>();
        int result = 0;
        foreach (var item in dic)
        {
            ConversionNumChangeData _Info = item.Value;
            if (_Info.Type == 8)
            {
                // Add throws if two type-8 rows share the same Num.
                tTemp.Add(_Info.Num, _Info.NeedGold);
                // Tracks the highest cost so that revive counts past the end of the table still
                // get a price.
                if (_Info.NeedGold >= result)
                {
                    result = _Info.NeedGold;
                }
            }
        }
        // Prices the next revive: with rows 1→10, 2→20 and 3→50, a player who has revived once
        // pays 20, and one who has revived five times pays the maximum, 50.
        if (tTemp.ContainsKey(PlayerInfomation.Instance.reviveLostislandNum + 1))
        {
            result = tTemp[PlayerInfomation.Instance.reviveLostislandNum + 1];
        }
        return result;
    }

    #region 本地 记录队伍
    public static void SaveDefaultTeam(DeckInfo _Info)
    {
        // The nickname is stored with the layout so that a different login on the same device does
        // not load it.
        PlayerPrefs.SetString(PlayerName_ForTeam, PlayerInfomation.Instance.NickName);
        // 布阵保存策略
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (_Info.CardSlot.ContainsKey(i))
            {
                CardInfo _CardInfo = _Info.CardSlot[i];
                // Only cards from the card bag keep their slot, and any other bag is saved as -1,
                // so such a card is not restored later.
                if (_CardInfo.BagID == GameEnum.BAG_CARD)
                {
                    PlayerPrefs.SetInt(DeckInfo_ + i, _Info.CardSlot[i].bagSlot);
                }
                else
                {
                    PlayerPrefs.SetInt(DeckInfo_ + i, -1);
                }
            }
            else // 位置上没有卡牌 说明此位置 被锁定
            {

                PlayerPrefs.SetInt(DeckInfo_ + i, -1);
            }

        }

        // Save writes the preferences to disk immediately instead of waiting for the application
        // to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Same scheme as SaveDefaultTeam, but written under the PVP nickname key and the PVP position
    /// prefix.
    /// </summary>
    public static void SavePVPTeam(DeckInfo _Info)
    {
        PlayerPrefs.SetString(PlayerName_PVP_ForTeam, PlayerInfomation.Instance.NickName);
        // 布阵保存策略
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (_Info.CardSlot.ContainsKey(i))
            {
                CardInfo _CardInfo = _Info.CardSlot[i];
                if (_CardInfo.BagID == GameEnum.BAG_CARD)
                {
                    PlayerPrefs.SetInt(DeckInfo_PVP_ + i, _Info.CardSlot[i].bagSlot);
                }
                else
                {
                    PlayerPrefs.SetInt(DeckInfo_PVP_ + i, -1);
                }
            }
            else // 位置上没有卡牌 说明此位置 被锁定
            {

                PlayerPrefs.SetInt(DeckInfo_PVP_ + i, -1);
            }
        }
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Same scheme as SaveDefaultTeam, but written under the Lost Island nickname key and the Lost
    /// Island position prefix.
    /// </summary>
    public static void SaveLostIslandTeam(DeckInfo _Info)
    {
        PlayerPrefs.SetString(PlayerName_LostIsland_ForTeam, PlayerInfomation.Instance.NickName);
        // 布阵保存策略
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (_Info.CardSlot.ContainsKey(i))
            {
                CardInfo _CardInfo = _Info.CardSlot[i];
                if (_CardInfo.BagID == GameEnum.BAG_CARD)
                {
                    PlayerPrefs.SetInt(DeckInfo_Lostisland_ + i, _Info.CardSlot[i].bagSlot);
                }
                else
                {
                    PlayerPrefs.SetInt(DeckInfo_Lostisland_ + i, -1);
                }
            }
            else // 位置上没有卡牌 说明此位置 被锁定
            {

                PlayerPrefs.SetInt(DeckInfo_Lostisland_ + i, -1);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns an empty DeckInfo when there is no saved nickname, when the nickname differs, or
    /// when the tutorial state is 3 or lower.
    /// </summary>
    public static DeckInfo PrDefaultTeam()
    {
        DeckInfo tDeckInfo = new DeckInfo();
        if (!PlayerPrefs.HasKey(PlayerName_ForTeam))
        {
            return tDeckInfo;
        }
        string tNickName = PlayerPrefs.GetString(PlayerName_ForTeam);
        if (!tNickName.Equals(PlayerInfomation.Instance.NickName))
        {
            return tDeckInfo;
        }
        if (PlayerInfomation.Instance.TutorialState > 3)
        {
            // Each of positions 0 to 4 is restored on its own, so an unreadable position leaves a
            // gap and does not stop later positions from loading.
            InitDefaultTeamSingle(0, tDeckInfo, DeckInfo_);
            InitDefaultTeamSingle(1, tDeckInfo, DeckInfo_);
            InitDefaultTeamSingle(2, tDeckInfo, DeckInfo_);
            InitDefaultTeamSingle(3, tDeckInfo, DeckInfo_);
            InitDefaultTeamSingle(4, tDeckInfo, DeckInfo_);

        }

        return tDeckInfo;
    }

    public static DeckInfo PrPVPTeam()
    {
        DeckInfo tDeckInfo = new DeckInfo();
        if (!PlayerPrefs.HasKey(PlayerName_PVP_ForTeam))
        {
            return tDeckInfo;
        }
        string tNickName = PlayerPrefs.GetString(PlayerName_PVP_ForTeam);
        if (!tNickName.Equals(PlayerInfomation.Instance.NickName))
        {
            return tDeckInfo;
        }
        if (PlayerInfomation.Instance.TutorialState > 3)
        {
            // tTemp moves to the next position only when the previous one was restored; otherwise
            // the same key is read again and fails again.
            int tTemp = 0;
            int tAddNum = 0;
            // As a result, restoring stops at the first position that fails: with saved positions
            // 0 and 1 valid, 2 invalid and 3 valid, only positions 0 and 1 are filled.
            tAddNum = InitPVPTeamSingle(tTemp, tDeckInfo, DeckInfo_PVP_);
            tTemp += tAddNum;
            tAddNum = InitPVPTeamSingle(tTemp, tDeckInfo, DeckInfo_PVP_);
            tTemp += tAddNum;
            tAddNum = InitPVPTeamSingle(tTemp, tDeckInfo, DeckInfo_PVP_);
            tTemp += tAddNum;
            tAddNum = InitPVPTeamSingle(tTemp, tDeckInfo, DeckInfo_PVP_);
            tTemp += tAddNum;
            tAddNum = InitPVPTeamSingle(tTemp, tDeckInfo, DeckInfo_PVP_);
        }
        return tDeckInfo;
    }

    public static DeckInfo PreLostisland()
    {
        DeckInfo tDeckInfo = new DeckInfo();
        if (!PlayerPrefs.HasKey(PlayerName_LostIsland_ForTeam))
        {
            return tDeckInfo;
        }
        string tNickName = PlayerPrefs.GetString(PlayerName_LostIsland_ForTeam);
        if (!tNickName.Equals(PlayerInfomation.Instance.NickName))
        {
            return tDeckInfo;
        }
        if (PlayerInfomation.Instance.TutorialState > 3)
        {
            // Same chained loading as PrPVPTeam, so restoring stops at the first position whose
            // card is missing, is a fragment or is not valid for Lost Island.
            int tTemp = 0;
            int tAddNum = 0;
            tAddNum = InitLostIslandTeamSingle(tTemp, tDeckInfo, DeckInfo_Lostisland_);
            tTemp += tAddNum;
            tAddNum = InitLostIslandTeamSingle(tTemp, tDeckInfo, DeckInfo_Lostisland_);
            tTemp += tAddNum;
            tAddNum = InitLostIslandTeamSingle(tTemp, tDeckInfo, DeckInfo_Lostisland_);
            tTemp += tAddNum;
            tAddNum = InitLostIslandTeamSingle(tTemp, tDeckInfo, DeckInfo_Lostisland_);
            tTemp += tAddNum;
            tAddNum = InitLostIslandTeamSingle(tTemp, tDeckInfo, DeckInfo_Lostisland_);
        }

        return tDeckInfo;

    }

    /// <summary>
    /// Looks up the saved bag slot in the player's card dictionary and fills the position only if
    /// it is still empty and the card there is not a fragment.
    /// </summary>
    private static void InitDefaultTeamSingle(int _Index, DeckInfo _Info, string _Key)
    {
        string tKey = _Key + _Index;
        if (PlayerPrefs.HasKey(tKey))
        {
            int _Slot = PlayerPrefs.GetInt(tKey);
            if (PlayerInfomation.Instance.CardData.ContainsKey(_Slot) && !_Info.CardSlot.ContainsKey(_Index))
            {
                CardInfo _CardInfo = PlayerInfomation.Instance.CardData[_Slot];
                if (!_CardInfo.IsFragment)
                {
                    _Info.CardSlot.Add(_Index, _CardInfo);
                }

            }
        }
    }


    /// <summary>
    /// Returns 1 when a card was placed and 0 otherwise; the caller uses that result to advance the
    /// position index.
    /// </summary>
    private static int InitLostIslandTeamSingle(int _Index, DeckInfo _Info, string _Key)
    {
        string tKey = _Key + _Index;
        if (PlayerPrefs.HasKey(tKey))
        {
            int _Slot = PlayerPrefs.GetInt(tKey);
            if (PlayerInfomation.Instance.CardData.ContainsKey(_Slot) && !_Info.CardSlot.ContainsKey(_Index))
            {
                CardInfo _CardInfo = PlayerInfomation.Instance.CardData[_Slot];
                // Besides not being a fragment, the card must also be flagged valid for Lost
                // Island.
                if (!_CardInfo.IsFragment && _CardInfo.LostIslandValid)
                {
                    _Info.CardSlot.Add(_Index, _CardInfo);
                    return 1;
                }
            }
        }
        return 0;
    }


    private static int InitPVPTeamSingle(int _Index, DeckInfo _Info, string _Key)
    {
        string tKey = _Key + _Index;
        if (PlayerPrefs.HasKey(tKey))
        {
            int _Slot = PlayerPrefs.GetInt(tKey);
            if (PlayerInfomation.Instance.CardData.ContainsKey(_Slot) && !_Info.CardSlot.ContainsKey(_Index))
            {
                CardInfo _CardInfo = PlayerInfomation.Instance.CardData[_Slot];
                // Besides not being a fragment, the card must also be flagged valid for PVP.
                if (!_CardInfo.IsFragment && _CardInfo.PVPValid)
                {
                    _Info.CardSlot.Add(_Index, _CardInfo);
                    return 1;
                }
            }
        }
        return 0;
    }



    #endregion

    // 装备是否可以进化
    public static bool CardOfEquipmentCanEvolve(CardInfo _Info)
    {
        bool tCanEavolve = false;
        // An empty equipment collection returns false; a fragment card also returns false even
        // when one of its pieces of equipment could evolve.
        foreach (var item in _Info.Equipments)
        {
            EquipmentInfo _EquipmentInfo = item.Value;
            if (_EquipmentInfo.CanEvolve && !_Info.IsFragment)
            {
                tCanEavolve = true;
                break;
            }
        }
        return tCanEavolve;
    }

    #region 获取背包中可以进化的卡牌数量
    /// <summary>
    /// Counts the owned cards that can evolve either themselves or through at least one of their
    /// pieces of equipment.
    /// </summary>
    public static int BagCanEvolve()
    {
        int tCanEvolveID = 0;
        foreach (var item in PlayerInfomation.Instance.CardData)
        {
            CardInfo _Info = item.Value;

            if (SingleCanEvolve(_Info))
            {
                tCanEvolveID++;
            }
        }
        return tCanEvolveID;
    }
    #endregion

    #region 卡牌排序相关


    /// <summary>
    /// Comparison for List.Sort in descending order: higher Power first, then higher Level, then
    /// higher Rarity, and 0 only when all three are equal.
    /// </summary>
    public static int CardSort(CardInfo _A, CardInfo _B)
    {

        if (_A.Power < _B.Power)
        {
            return 1;
        }
        else if (_A.Power > _B.Power)
        {
            return -1;
        }
        else
        {
            // 强化等级
            if (_A.Level < _B.Level)
            {
                return 1;
            }
            else if (_A.Level > _B.Level)
            {
                return -1;
            }
            else
            {

                if (_A.Data.Rarity < _B.Data.Rarity)
                {
                    return 1;
                }
                else if (_A.Data.Rarity > _B.Data.Rarity)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }

    }
    /// <summary>
    /// Sorts in descending order of DataID, so 5002 comes before 5001.
    /// </summary>
    public static int CardSortID(CardInfo _A, CardInfo _B)
    {
        if (_A.DataID < _B.DataID)
        {
            return 1;
        }
        else if (_A.DataID > _B.DataID)
        {
            return -1;
        }
        return 0;


    }

    // 库存卡牌碎片排序
    public static int SortNum(CardInfo _A, CardInfo _B)
    {
        // Sorts by collection progress in ascending order: 3/10 (0.3) comes before 8/10 (0.8). A
        // FragmentMax of 0 produces Infinity or NaN here, and NaN compares as neither greater nor
        // less, so ties then fall through to rarity.
        float tTemp1 = (float)_A.FragmentCount / (float)_A.FragmentMax;
        float tTemp2 = (float)_B.FragmentCount / (float)_B.FragmentMax;
        if (tTemp1 > tTemp2)
        {
            return 1;
            
        }
        else if (tTemp1 < tTemp2)
        {
            return -1;
        }
        else
        {
            // Equal progress is broken by lower Rarity first, then lower Type, so the order is
            // ascending.
            if (_A.Data.Rarity > _B.Data.Rarity)
            {
                return 1;

            }
            else if (_A.Data.Rarity < _B.Data.Rarity)
            {
                return -1;
            }
            else
            {
                if (_A.Data.Type > _B.Data.Type)
                {
                    return 1;

                }
                else if (_A.Data.Type < _B.Data.Type)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
    #region 未捕捉的恶魔


    /// <summary>
    /// Ascending by Rarity, then by Type; these are table rows (CardData), not owned cards.
    /// </summary>
    public static int SortDemonsNotYetCapturedData(CardData _A, CardData _B)
    {

        if (_A.Rarity > _B.Rarity)
        {
            return 1;
        }
        else if (_A.Rarity < _B.Rarity)
        {
            return -1;
        }
        else
        {
            if (_A.Type > _B.Type)
            {
                return 1;

            }
            else if (_A.Type < _B.Type)
            {
                return -1;
            }
            return 0;
        }

    }
    #endregion


    /// <summary>
    /// Ascending by Power, the opposite direction to CardSort.
    /// </summary>
    public static int CardSortPower(CardInfo _A, CardInfo _B)
    {

        if (_A.Power > _B.Power)
        {
            return 1;
        }
        else if (_A.Power < _B.Power)
        {
            return -1;
        }

        return 0;
    }


    /// <summary>
    /// Ascending by AttackRangeReal, using the card's own value and not the 1 to 3 band from
    /// CheckAttackRange.
    /// </summary>
    public static int CardSortAttackRange(CardInfo _A, CardInfo _B)
    {

        if (_A.AttackRangeReal > _B.AttackRangeReal)
        {
            return 1;
        }
        else if (_A.AttackRangeReal < _B.AttackRangeReal)
        {
            return -1;
        }

        return 0;
    }
    #endregion


    public static int GetEmployTimeMoney(SHireCardInfo _SHireCardInfo)
    {
        if (_SHireCardInfo == null)
        {
            return 0;
        }

        // Elapsed time since the card was hired, in the units of GetSystemTimeLong; a negative
        // gap, for example from clock drift, is clamped to 0.
        int tTemp = (int)(SyncTime.GetSystemTimeLong() - _SHireCardInfo.setTime);
        if (tTemp <= 0)
        {
            tTemp = 0;
        }

        // Integer division charges only completed blocks of 1800: an elapsed value of 4000 is 2
        // blocks, so the result is 2 × timePrice.
        return (tTemp / (30 * 60) * _SHireCardInfo.timePrice);
    }


    public static void InitElement(int _CardType, NGUISprite pSprite)
    {
        pSprite.spriteName = CardTool.GetCardType_SmallIcon(_CardType);
        // MakePixelPerfect resizes the sprite to the native size of the sprite that was just
        // assigned.
        pSprite.MakePixelPerfect();
    }


    public static string GetCardType_SmallIcon(int _Type)
    {
        // Type 0 maps to "liliang", type 2 to "minjie", and type 1 and every other value to
        // "zhili".
        string tDevilCombatClass = "zhili";
        if (_Type == 1)
        {
            tDevilCombatClass = "zhili";
        }
        else if (_Type == 0)
        {
            tDevilCombatClass = "liliang";
        }
        else if (_Type == 2)
        {
            tDevilCombatClass = "minjie";
        }
        return tDevilCombatClass;


    }


    public static int IsDeckInfo_EmployCard(DeckInfo _DeckInfo)
    {
        // Returns the team position of the first card with a positive PlayerID in dictionary
        // order, or -1 when no card in the deck has one.
        foreach (var tItr in _DeckInfo.CardSlot)
        {
            CardInfo _CardInfo = tItr.Value;
            if (_CardInfo.PlayerID > 0)
            {
                // 该卡牌被租赁 
                return tItr.Key;
            }
        }

        return -1;
    }

    public static int IsDeckInfo_EmployCardTips(DeckInfo _DeckInfo)
    {
        // Reuses IsDeckInfo_EmployCard, so only the first such card is priced even when the deck
        // holds several.
        int TempValue = IsDeckInfo_EmployCard(_DeckInfo);
        if (TempValue != -1)
        {
            if (_DeckInfo.CardSlot.ContainsKey(TempValue))
            {
                CardInfo _CardInfo = _DeckInfo.CardSlot[TempValue];
                // The price is found in two steps, first by the owner's PlayerID and then by the
                // card's bag slot; if either lookup misses, 0 is returned.
                if (PlayerInfomation.Instance.GuildHireCardMap.ContainsKey(_CardInfo.PlayerID))
                {
                    MapHireCardInfo _MapHireCardInfo = PlayerInfomation.Instance.GuildHireCardMap[_CardInfo.PlayerID];
                    if (_MapHireCardInfo.ContainsKey(_CardInfo.bagSlot))
                    {
                        
                       return _MapHireCardInfo[_CardInfo.bagSlot].sellPrice;
                    }
                }
            }
        }

        return 0;
    }

    public static bool SingleCanEvolve(CardInfo _Info)
    {
        if (CardCanEvolve(_Info) || CardOfEquipmentCanEvolve(_Info))
        {
            return true;
        }
        return false;
    }

    // 可以进化
    public static bool CardCanEvolve(CardInfo _Info)
    {
        // Checks run in order and any unmet requirement returns false at once: fragment, missing
        // recipe, shards, the four materials, then player level.
        int tID = _Info.ID;
        if (_Info.IsFragment)
        {
            return false;
        }
        // 恶魔实际ID;
        EvoloveStoneData tEvoloveStoneData = GetEvoloveStoneData(tID);
        if (tEvoloveStoneData == null)
        {
            return false;
        }
        // 主材料判断
        if (tEvoloveStoneData.NeedShardNum != 0 && (PlayerInfoDataTool.CardNumInBag(tEvoloveStoneData.NeedShard) < tEvoloveStoneData.NeedShardNum))
        {
            return false;
        }
        // 物品1
        if (tEvoloveStoneData.Evolvematerial1 != 0)
        {
            int tNum = PlayerInfomation.Instance.BankBagData.GetNum(tEvoloveStoneData.Evolvematerial1);
            if (tNum < tEvoloveStoneData.Num1)
            {
                return false;
            }

        }
        // 物品2
        if (tEvoloveStoneData.Evolvematerial2 != 0)
        {
            int tNum = PlayerInfomation.Instance.BankBagData.GetNum(tEvoloveStoneData.Evolvematerial2);
            if (tNum < tEvoloveStoneData.Num2)
            {
                return false;
            }

        }
        // 物品3
        if (tEvoloveStoneData.Evolvematerial3 != 0)
        {
            int tNum = PlayerInfomation.Instance.BankBagData.GetNum(tEvoloveStoneData.Evolvematerial3);
            if (tNum < tEvoloveStoneData.Num3)
            {
                return false;
            }

        }
        // 物品4
        if (tEvoloveStoneData.Evolvematerial4 != 0)
        {
            int tNum = PlayerInfomation.Instance.BankBagData.GetNum(tEvoloveStoneData.Evolvematerial4);
            if (tNum < tEvoloveStoneData.Num4)
            {
                return false;
            }
        }
        // 玩家等级判断
        if (tEvoloveStoneData.EvolveLevel > PlayerInfomation.Instance.Level)
        {
            return false;
        }

        return true;

    }
    // 可以进化
    public static bool CardCanEvolve(int _ID)
    {
        // Builds a temporary CardInfo in the card bag from the ID alone, so the checks run against
        // table data and not against a card the player owns.
        CardInfo tInfo = new CardInfo(_ID, GameEnum.BAG_CARD);
        return CardCanEvolve(tInfo);

    }

    /// <summary>
    /// Returns null in four cases: the card is unknown, its EvolveID is 0, there is no stone row
    /// for the card's Id, or the row's Evolveornot is 1.
    /// </summary>
    public static EvoloveStoneData GetEvoloveStoneData(int _CardId)
    {
        EvoloveStoneData tData = null;
        if (!DataManager.Instance.CardData.ContainsKey(_CardId))
        {
            return null;
        }
        CardData _Data = DataManager.Instance.CardData[_CardId];

        if (_Data.EvolveID == 0)
        {
            return null;
        }
        // The stone table is keyed by the card's own Id and not by EvolveID; EvolveID is only
        // tested for being non-zero.
        if (DataManager.Instance.EvoloveStoneData.ContainsKey(_Data.Id))
        {
            tData = DataManager.Instance.EvoloveStoneData[_Data.Id];
        }
        else
        {
            return null;
        }

        // 不能进化表按钮
        if (tData.Evolveornot == 1)
        {
            return null;
        }
        return tData;
    }
    /// <summary>
    /// Mine types 4 and 5 return fixed IDs whatever the level. Types 0 to 3 index a three-entry
    /// array by level, so only levels 0 to 2 are valid and any other level throws
    /// IndexOutOfRangeException. Type 1 with level 1 returns 20006, and unlisted types return
    /// 20001.
    /// </summary>
    public static int GetDevilID(int _MineLevel, int _MineType)
    {
        // 生命矿
        if (_MineType == 4)
        {
            return 100016;
        }

        // 灵魂矿
        if (_MineType == 5)
        {

            return 100015;
        }
        int[] temp;
        if (_MineType == 1)
        {
            temp = new int[] { 20002, 20006, 20010 };
            return temp[_MineLevel];
        }
        if (_MineType == 2)
        {
            temp = new int[] { 20003, 20007, 20011 };
            return temp[_MineLevel];
        }
        if (_MineType == 0)
        {
            temp = new int[] { 20001, 20005, 20009 };
            return temp[_MineLevel];
        }
        if (_MineType == 3)
        {
            temp = new int[] { 20004, 20008, 20012 };
            return temp[_MineLevel];
        }

        return 20001;
    }

    /// <summary>
    /// Uses the same three-entry triples as GetDevilID but with a different key: attribute 1 here
    /// gives the triple that GetDevilID uses for mine type 0. For example, attribute 2 with level 1
    /// returns 20006. Levels outside 0 to 2 throw IndexOutOfRangeException.
    /// </summary>
    public static int GetDevillBloodID(int _SItemAttribID, int _Level)
    {
        if (_SItemAttribID == 1)
        {

            int[] temp = new int[] { 20001, 20005, 20009 };
            return temp[_Level];
        }
        if (_SItemAttribID == 2)
        {

            int[] temp = new int[] { 20002, 20006, 20010 };
            return temp[_Level];
        }
        if (_SItemAttribID == 4)
        {
            int[] temp = new int[] { 20004, 20008, 20012 };
            return temp[_Level];
        }
        if (_SItemAttribID == 3)
        {
            int[] temp = new int[] { 20003, 20007, 20011 };
            return temp[_Level];
        }
        return 20001;
    }
    #region 矿镐

    public static string InItIcon(MineHoleSimpleInfo _Info)
    {

        int tLevel = _Info.mineLevel.Get() + 1;
        string tIcon = string.Empty;
        if (_Info.mineProduceType.Get() == 1)
        {
            tIcon = "INT";
        }
        else if (_Info.mineProduceType.Get() == 2)
        {
            tIcon = "atk";
        }
        else if (_Info.mineProduceType.Get() == 0)
        {
            tIcon = "hp";
        }
        else if (_Info.mineProduceType.Get() == 3)
        {
            tIcon = "INT";
        }
        else if (_Info.mineProduceType.Get() == 4)
        {
            tIcon = "ore";
        }
        else if (_Info.mineProduceType.Get() == 5)
        {
            tIcon = "crude";
        }

        return string.Empty;
    }

    public static string InItIcon(MineHoleInviteInfo _Info)
    {

        int tLevel = _Info.mineLevel.Get() + 1;
        string tIcon = string.Empty;
        if (_Info.mineProduceType.Get() == 1)
        {
            tIcon = "atk";
        }
        else if (_Info.mineProduceType.Get() == 2)
        {
            tIcon = "def";
        }
        else if (_Info.mineProduceType.Get() == 0)
        {
            tIcon = "hp";
        }
        else if (_Info.mineProduceType.Get() == 3)
        {
            tIcon = "INT";
        }
        else if (_Info.mineProduceType.Get() == 4)
        {
            tIcon = "ore";
        }
        else if (_Info.mineProduceType.Get() == 5)
        {
            tIcon = "crude";
        }

        return string.Empty;

    }
    #endregion

    public static int CardRealID(CardInfo _ID)
    {
        // Takes the middle three digits of the ID: 1234567 / 1000 = 1234, and 1234 % 1000 = 234.
        int tTempValue = (_ID.ID / 1000);
        return tTempValue % 1000;
    }
    public static int CardRealID(CardData _ID)
    {

        // Same digit extraction as the CardInfo overload, applied to the table row's Id.
        int tTempValue = (_ID.Id / 1000);

        return tTempValue % 1000;
    }

    #region 战斗力计算
    public static int TeamPower(vectorItemInfos _cardVec)
    {
        int tPower = 0;
        for (int i = 0; i < _cardVec.Count; i++)
        {
            // Each entry is cast with as, and a full CardInfo is built from it only so that its
            // Power can be read.
            SItemInfo tItemInfo = _cardVec[i] as SItemInfo;
            CardInfo tInfo = new CardInfo(tItemInfo, GameEnum.BAG_CARD);
            tPower += tInfo.Power;
        }
        return tPower;
    }


    /// <summary>
    /// Same total as TeamPower, except that cards not valid for Lost Island add nothing.
    /// </summary>
    public static int TeamPower_LostIsland(vectorItemInfos _cardVec)
    {
        int tPower = 0;
        for (int i = 0; i < _cardVec.Count; i++)
        {
            SItemInfo tItemInfo = _cardVec[i] as SItemInfo;
            CardInfo tInfo = new CardInfo(tItemInfo, GameEnum.BAG_CARD);
            if (tInfo.LostIslandValid)
            {
                tPower += tInfo.Power;
            }

        }
        return tPower;
    }


    #endregion

    #region 生成配置文件
    public static void WriteToFile(Dictionary<int, List<int>> _Info, string fileName, string path)
    {
        // Nothing is written when the map is null or empty or when the file name is null or empty.
        if (_Info == null || _Info.Count < 1 || string.IsNullOrEmpty(fileName))
        {
            return;
        }
        int tTemp = 0;
        // This first pass only counts the IDs that exist in CardData for the log line below; it
        // does not filter what gets written.
        foreach (var item in _Info)
        {
            List<int> tAuraInfos = item.Value;
            for (int i = 0; i < tAuraInfos.Count; i++)
            {
                if (DataManager.Instance.CardData.ContainsKey(tAuraInfos[i]))
                {
                    tTemp++;
                }
            }
        }
        Debug.LogError("Num:" + tTemp + "_ all" + _Info.Count);
        // CreateDirectory does nothing if the directory already exists. The StreamWriter is opened
        // outside the try block, so a failure to open the file reaches the caller instead of the
        // catch.
        Directory.CreateDirectory(path);
        TextWriter tw = new StreamWriter(Path.Combine(path, fileName));

        try
        {
            // Each dictionary entry becomes one line, and the keys are not written: the list [5,
            // 7] becomes "5   7   ", including the trailing separator.
            foreach (var item in _Info)
            {
                List<int> tAuraInfos = item.Value;
                string tIdTemp = string.Empty;
                for (int i = 0; i < tAuraInfos.Count; i++)
                {
                    tIdTemp = tIdTemp + tAuraInfos[i] + "   ";
                }
                tw.WriteLine(string.Format("{0}", tIdTemp));
            }

        }
        catch
        {
            Debug.LogError("Layout export to: " + Path.Combine(path, fileName) + " failed with error");
        }
        finally
        {
            // Close runs on both the success and the failure path, so the file handle is always
            // released.
            tw.Close();
        }
        Debug.Log("Layout exported to: " + Path.Combine(path, fileName));
    }
    #endregion


    #region 是否显示圆点提示
    /// <summary>
    /// 是否需要该物品 
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public static bool IsPlayerNeedItem(int _ID)
    {
        // Returns true as soon as any requirement is short of _ID. Requirements come from the
        // evolution recipes of owned cards, the evolve materials of equipment worn by those cards,
        // and the evolve materials of equipment in the equipment bag.
        bool IsNeed = false;
        // 卡牌
        List<CardInfo> tCardInfo = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        for (int i = 0; i < tCardInfo.Count; i++)
        {
            CardInfo _Info = tCardInfo[i];
            EvoloveStoneData tStoneData = CardTool.GetEvoloveStoneData(_Info.ID);
            if (tStoneData != null)
            {
                // An item counts as needed only when a recipe uses it with a positive amount and
                // the player holds less than that amount, so a requirement that is already met
                // does not trigger the hint.
                if (tStoneData.NeedShardNum > 0 && tStoneData.NeedShard == _ID && OurNum(_ID) < tStoneData.NeedShardNum)
                {
                    return true;
                }
                if (tStoneData.Evolvematerial1 == _ID && tStoneData.Num1 > 0 && OurNum(_ID) < tStoneData.Num1)
                {
                    return true;
                }
                if (tStoneData.Evolvematerial2 == _ID && tStoneData.Num2 > 0 && OurNum(_ID) < tStoneData.Num2)
                {
                    return true;
                }
                if (tStoneData.Evolvematerial3 == _ID && tStoneData.Num3 > 0 && OurNum(_ID) < tStoneData.Num3)
                {
                    return true;
                }
                if (tStoneData.Evolvematerial4 == _ID && tStoneData.Num4 > 0 && OurNum(_ID) < tStoneData.Num4)
                {
                    return true;
                }
            }


            foreach (var item in _Info.Equipments)
            {
                EquipmentInfo tEquipmentInfo = item.Value;

                Dictionary<int, int> tEvolveMaterial = tEquipmentInfo.EvolveMaterial;
                foreach (var item2 in tEvolveMaterial)
                {
                    if (item2.Key == _ID && item2.Value > 0 && OurNum(_ID) < item2.Value)
                    {
                        return true;
                    }
                }
            }

        }
        // Equipment that sits in the bag is also checked, because it is not part of any card's
        // Equipments.
        List<EquipmentInfo> tEquipments = new List<EquipmentInfo>(PlayerInfomation.Instance.EquipmentBagData.Values);
        for (int i = 0; i < tEquipments.Count; i++)
        {
            EquipmentInfo _Info = tEquipments[i];
            Dictionary<int, int> tEvolveMaterial = _Info.EvolveMaterial;
            foreach (var item2 in tEvolveMaterial)
            {
                if (item2.Key == _ID && item2.Value > 0 && OurNum(_ID) < item2.Value)
                {
                    return true;
                }
            }


        }

        return IsNeed;
    }
    /// <summary>
    /// Where the held quantity is counted depends on the item type: types 12 and 13 use the
    /// equipment bag's fragment count, types 16 and 1 use the card bag's fragment count, and all
    /// other types use the bank bag. An ID unknown to ItemData counts as 0.
    /// </summary>
    private static int OurNum(int _ID)
    {
        int tTemp = 0;
        if (!DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            return 0;
        }
        UseItemData tUseItemData = DataManager.Instance.ItemData[_ID];
        if (tUseItemData.ItemType == 13 || tUseItemData.ItemType == 12)
        {
            EquipmentInfo pEquipmentInfo = PlayerInfoDataTool.GetEquipmentBag(_ID);
            tTemp = pEquipmentInfo == null ? 0 : pEquipmentInfo.FragmentCount;
        }
        else if (tUseItemData.ItemType == 16 || tUseItemData.ItemType == 1)
        {
            CardInfo pCardInfo = PlayerInfoDataTool.GetCardBag(_ID);
            tTemp = pCardInfo == null ? 0 : pCardInfo.FragmentCount;
        }
        else
        {
            tTemp = PlayerInfomation.Instance.BankBagData.GetNum(_ID);
        }
        return tTemp;
    }

    #endregion
}
