/*
 * Static helpers that read and update the player singleton (PlayerInfomation.Instance) and the
 * config tables (DataManager.Instance) for menu screens. They sum card and team power, filter
 * card, equipment and bank collections, and send a "where to get this material" request to the
 * right scene, panel or dialog. They also format countdowns and mail text, check VIP purchase
 * allowances and pending-reward flags, and list team subsets to find which card-set effects a team
 * can trigger. The shared static state is the power baselines and three card pools: callers take a
 * snapshot before a change (set OldPower/OldTeamPower, call SaveOldCard) and compare after it
 * (ShowCardPowerDlg, ShowTeamPowerDlg, SaveNewCard). Navigation code branches on
 * UIManager.currentScene and handles only "Menu_Main" and "Menu_PveLevel".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A class with only static members. Its state is the two power baselines and three card
/// dictionaries below, which persist across scenes because they are static.
/// </summary>
public class PlayerInfoDataTool
{
    /// <summary>
    /// Baseline card power that ShowCardPowerDlg subtracts from a card's current power. Nothing in
    /// this class assigns it, so the caller must store the card's power here before the change it
    /// wants to report.
    /// </summary>
    public static int OldPower = 0;
    /// <summary>
    /// Baseline team power for ShowTeamPowerDlg. The caller must store it, usually from
    /// GetTeamPower, before the deck changes.
    /// </summary>
    public static int OldTeamPower = 0;

    /// <summary>
    /// Snapshot of equippable cards taken by SaveOldCard. It is keyed by the three digits that ID /
    /// 1000 % 1000 extracts from a card ID, so two cards that differ only outside those digits
    /// share one entry.
    /// </summary>
    public static Dictionary<int, CardInfo> OldCardPool = new Dictionary<int, CardInfo>();
    /// <summary>
    /// Filled by SaveNewCard with the same key scheme. Keys already in OldCardPool are then
    /// removed, so afterwards it holds only card groups that were not owned at snapshot time.
    /// </summary>
    public static Dictionary<int, CardInfo> NewCardPool = new Dictionary<int, CardInfo>();
    /// <summary>
    /// Cards that became new between SaveOldCard and SaveNewCard, keyed by full card ID.
    /// SaveOldCard clears it; SaveNewCard only adds to it.
    /// </summary>
    public static Dictionary<int, CardInfo> NewList = new Dictionary<int, CardInfo>();
    
    /// <summary>
    /// Shows the power-gain dialog for one card and returns true when it did. It returns false
    /// without any UI when the power did not rise.
    /// </summary>
    public static bool ShowCardPowerDlg(CardInfo pCardInfo)
    {
        // Example: card power 1250 with OldPower 1000 gives AddNum 250, and the dialog shows 250.
        // Power equal to or below the baseline gives AddNum ≤ 0 and an early false.
        int AddNum = pCardInfo.Power - OldPower;

        Debug.Log("NewPower:" + pCardInfo.Power + "OldPower:" + OldPower);
        if (AddNum <= 0)
            return false;
        // The localized "tAddPower" text is a format string whose {0} receives the gain.
        string tString = string.Format(StringLoc.Loc("tAddPower"), AddNum.ToString());
        // The dialog is opened first and then its Panel_ShowPower component is fetched by the same
        // name, so the name string must match in both calls.
        PanelManagerCtrl.ShowDialog("ShowPower_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ShowPower>("ShowPower_Dlg").Set(tString);
        return true;
    }

    /// <summary>
    /// Same dialog as ShowCardPowerDlg, but for the whole team and with no return value.
    /// </summary>
    public static void ShowTeamPowerDlg(int pTeamID)
    {
        int NewTeamPower = GetTeamPower(1);// 不管传什么参数都直接取数值
        // GetTeamPower returns 0 when deck 1 is missing. AddNum is then ≤ 0 unless the baseline is
        // negative, so nothing is shown.
        int AddNum = NewTeamPower - OldTeamPower;
        if (AddNum <= 0)
            return;

        string tString = string.Format(StringLoc.Loc("tAddPower"), AddNum.ToString());
        PanelManagerCtrl.ShowDialog("ShowPower_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_ShowPower>("ShowPower_Dlg").Set(tString);
    }

    /// <summary>
    /// Sends the UI to the place where a material can be obtained and reports whether navigation
    /// started. It fails on an unknown SearchMaterialID, on a locked feature (OpenBoss, OpenPVP and
    /// OpenMine show their own popup first), or when the type and the row flags do not match any
    /// branch. Only the RaidBoss, Mine and VipShop branches also require a flag of 1 in the
    /// SearchMaterialData row; SM_MapID uses the separate MapID argument.
    /// </summary>
    public static bool SearchMaterial(SearchMaterialType pSearchMaterialType, int SearchMaterialID, int MapID)
    {
#region 判断材料类型
        // The ID is checked before the type, so every type, SM_MapID included, needs a valid
        // SearchMaterialID or the method logs and returns false.
        if (!DataManager.Instance.SearchMaterialData.ContainsKey(SearchMaterialID))
        {
            Debug.LogError("Dont Have this ID");
            return false;
        }
        SearchMaterialData tSearchMaterialData = DataManager.Instance.SearchMaterialData[SearchMaterialID];
        #endregion
       
        // If the type is SM_RaidBoss but the row's RAIDBOSS flag is not 1, no later branch matches
        // that type. Control reaches the final else, which logs an error and returns false.
        if (tSearchMaterialData.RAIDBOSS == 1 && pSearchMaterialType == SearchMaterialType.SM_RaidBoss)
        {
            // When OpenBoss fails it has already shown the level-lock popup. Control then drops to
            // the closing return false.
            if (OpenBoss())
            {
                // In the main scene the boss info panel can be brought in directly. The current
                // dialog is closed first so the panel is not covered.
                if (UIManager.currentScene == "Menu_Main")
                {
                    MenuObject.Instance.On_CloseDlg();
                    OpenMainPVEUI(3, true);
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    // From the PVE scene the panel cannot be brought in here. Its name, from
                    // OpenMainPVEUIStr(3), is passed in Scene_Main.StartPanelName before Menu_Main
                    // loads, so the two PVE helpers must map 3 to the same panel.
                    Scene_Main.StartPanelName = OpenMainPVEUIStr(3);
                    UIManager.LoadScene("Menu_Main");
                }
                // True is returned once the boss is unlocked, even if the current scene is neither
                // of the two handled ones and nothing changed on screen.
                return true;
            }
            
        }
        else if (pSearchMaterialType == SearchMaterialType.SM_RaidShop)
        {
            // The raid shop uses the same level gate as the raid boss but ignores the row's
            // RAIDBOSS flag.
            if (OpenBoss())
            {
                if (UIManager.currentScene == "Menu_Main")
                {
                    MenuObject.Instance.On_CloseDlg();
                    // In the main scene the boss info panel is brought in with ShowPanel(false),
                    // the shop dialog is opened over it and set to the boss shop, and then the
                    // bottom bar of the top panel is hidden.
                    OpenMainPVEUI(3, false);
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_Boss);
                    Panel_Top.Instance.ShowBottom(false);
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    MenuObject.Instance.On_CloseDlg();
                    // In the PVE scene only the shop dialog is opened; no boss panel is brought in
                    // behind it.
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_Boss);
                }
                return true;
            }
            
        }
        else if (pSearchMaterialType == SearchMaterialType.SM_PVPShop)
        {
            if (OpenPVP())
            {
                if (UIManager.currentScene == "Menu_Main")
                {
                    MenuObject.Instance.On_CloseDlg();

                    // The PVP home panel is brought in first so the shop has a parent screen.
                    // After the shop dialog is set up, that panel is hidden with ShowPanel(false).
                    PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_PVP);

                    PanelManagerCtrl.GetPanelComponent<Panel_PVPHome>("PVPHome_Panel").ShowPanel(false);
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    MenuObject.Instance.On_CloseDlg();
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_PVP);
                }


                return true;
            }
            
        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_LsShop)
        {
            // The lost-island shop checks the level with no popup. Below the level the branch is
            // skipped silently and the method returns false.
            if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_LostIsland_LEVEL)
            {
                if (UIManager.currentScene == "Menu_Main")
                {
                    MenuObject.Instance.On_CloseDlg();
                    // From the main scene the shop cannot open directly. The lost-island map ID
                    // and a shop flag are placed in TempData.GlobalDatas, and FastIntoMap is set,
                    // before Menu_PveLevel loads and reads them.
                    TempData.GlobalDatas.AddData("PveBigArena", GameEnum.LostIsLandMapID);
                    TempData.GlobalDatas.AddData("IsLostIslandShop", true);
                    Panel_PveLevel.FastIntoMap = true;
                    UIManager.LoadScene("Menu_PveLevel");
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    MenuObject.Instance.On_CloseDlg();
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_LostIsLand);
                }


                return true;
            }
        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_Gshop)
        {
            // The guild shop needs the player to belong to a clan. With Clan null no popup is
            // shown and the method returns false.
            if (PlayerInfomation.Instance.Clan != null)
            {
                if (UIManager.currentScene == "Menu_Main")
                {
                    MenuObject.Instance.On_CloseDlg();

                    // Same pattern as the PVP shop: bring in the guild home panel, open and set
                    // the shop dialog, then hide the home panel behind it.
                    PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHOmeType_Guild);

                    PanelManagerCtrl.GetPanelComponent<Panel_GuildHome>("GuildHome_Panel").ShowPanel(false);
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    MenuObject.Instance.On_CloseDlg();
                    PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHOmeType_Guild);
                }

                return true;
            }
        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_Daily)
        {
            // The current dialog is closed before the scene and reward checks. A daily request
            // that ends in false has still closed it.
            MenuObject.Instance.On_CloseDlg();
            if (UIManager.currentScene == "Menu_Main")
            {
                // The gift dialog opens only when day-reward data has arrived. Without it the
                // method falls through to return false.
                if (PlayerInfomation.Instance.DayRewrad != null)
                {
                    PanelManagerCtrl.ShowDialog("GiftHome_Dlg");
                    PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
                    return true;
                }
                
            }
            else if (UIManager.currentScene == "Menu_PveLevel")
            {
                // Daily rewards are not reachable from the PVE scene. A "coming soon" popup is
                // shown and the method returns false.
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tcomingsoon"), null);
            }
        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_Summon)
        {
            // Summon has no level or flag gate and returns true in every scene.
            MenuObject.Instance.On_CloseDlg();
            if (UIManager.currentScene == "Menu_Main")
            {
                PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
            }
            else if (UIManager.currentScene == "Menu_PveLevel")
            {
                // Same hand-over as the raid boss branch: the panel name is stored before
                // Menu_Main loads.
                Scene_Main.StartPanelName = "Shop_Panel";
                UIManager.LoadScene("Menu_Main");
            }

           
            return true;
        }
        else if (pSearchMaterialType == SearchMaterialType.SM_MapID)
        {
            // SM_MapID works on the MapID argument. A locked map shows a popup with its name from
            // LevelData and returns false before any state is changed.
            if (!MapTool.IsUnlockMap(MapID))
            { 
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tMapIsLock"), DataManager.Instance.LevelData[MapID].Name), null);
                return false;
            }

            LevelData tLevelData = DataManager.Instance.LevelData[MapID];
            // Maps whose base map ID is 3 also require OPEN_EVENT_LEVEL. This check returns false
            // without a popup.
            if (tLevelData.BaseMapID == 3 && PlayerInfomation.Instance.Level < GameEnum.OPEN_EVENT_LEVEL)
            {
                return false;
            }

            MenuObject.Instance.On_CloseDlg();
            // When the card advance panel is open in the main scene, its card info and the search
            // ID are stored in TempData.GlobalDatas before the scene is left.
            if (Panel_CardAdvanced.Instance != null && UIManager.currentScene == "Menu_Main")
            {
                TempData.GlobalDatas.AddData("CardAdvancedSearch", Panel_CardAdvanced.Instance.Info);
                TempData.GlobalDatas.AddData("CardAdvancedSearchId", SearchMaterialID);
            }
            // The same applies to the card collection panel, for which only the search ID is
            // stored.
            if (Panel_CardCollection.Instance != null && UIManager.currentScene == "Menu_Main")
            {
                TempData.GlobalDatas.AddData("CardAllTeamSearchId", SearchMaterialID);
            }
            int tBaseMapID = tLevelData.BaseMapID;
            // These static flags on PVE classes are set before the load, so the PVE scene opens
            // with this map selected and its detail defaults applied.
            PveSmallArea.GotutorialTipsFlag = true;
            PveSmallArea.SelectMapID = MapID;
            PveLevelDetailInfo.FlagDefaultSet = true;
            PveLevelDetailInfo.Search_MapID = MapID;
            LevelData tBaseMapData = DataManager.Instance.LevelData[tBaseMapID];
            // The big-arena ID comes from the base map ID. Sub-type 2 subtracts BaseMapADDID once,
            // sub-type 6 subtracts it twice, and other sub-types use the base map ID as is.
            // Example with a hypothetical offset of 1000: base map 2105 of sub-type 6 becomes
            // arena 105.
            if (tBaseMapData.MapTypeSub == 2)
            {
                TempData.GlobalDatas.AddData("PveBigArena", tBaseMapID - GameEnum.BaseMapADDID);
                // For the offset sub-types the chosen map ID is also stored as the PVE mode type.
                Panel_PveLevel.m_ModeType = MapID;
            }
            else if (tBaseMapData.MapTypeSub == 6)
            {
                TempData.GlobalDatas.AddData("PveBigArena", tBaseMapID - GameEnum.BaseMapADDID * 2);
                Panel_PveLevel.m_ModeType = MapID;
            }
            else
            {
                TempData.GlobalDatas.AddData("PveBigArena", tBaseMapID);
            }
            Panel_PveLevel.FastIntoMap = true;
            // DefaultMapType1 is assigned after the LoadScene call in the same method call.
            // Sub-types 1, 2 and 3 map to indices 0, 1 and 2, and any other sub-type maps to 0.
            UIManager.LoadScene("Menu_PveLevel");

            if (tBaseMapData.MapTypeSub == 1)
            {
                Panel_HomePve.DefaultMapType1 = 0;
            }
            else if (tBaseMapData.MapTypeSub == 2)
            {
                Panel_HomePve.DefaultMapType1 = 1;
            }
            else if (tBaseMapData.MapTypeSub == 3)
            {
                Panel_HomePve.DefaultMapType1 = 2;
            }
            else
            {
                Panel_HomePve.DefaultMapType1 = 0;
            }
            return true;

        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_Mine && tSearchMaterialData.Mine == 1)
        {
            if (OpenMine())
            {
                MenuObject.Instance.On_CloseDlg();
                if (UIManager.currentScene == "Menu_Main")
                {
                    PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
                }
                else if (UIManager.currentScene == "Menu_PveLevel")
                {
                    // The same hand-over to the main scene as for the summon and raid boss panels.
                    Scene_Main.StartPanelName = "Mine_Panel";
                    UIManager.LoadScene("Menu_Main");
                }
                
                return true;
            }
        }
        else if (pSearchMaterialType == SearchMaterialType.Sm_VipShop && tSearchMaterialData.VipShop == 1)
        {
            if (UIManager.currentScene == "Menu_Main")
            {
                MenuObject.Instance.On_CloseDlg();
                // From the main scene the home panel is brought in under the VIP shop dialog.
                PanelManagerCtrl.BringIn("Home_Panel", SwitchType.None);
                PanelManagerCtrl.ShowDialog("ShopVIP_Dlg");
            }
            else if (UIManager.currentScene == "Menu_PveLevel")
            {
                MenuObject.Instance.On_CloseDlg();
                PanelManagerCtrl.ShowDialog("ShopVIP_Dlg");
            }
            
            return true;
        }
        else
        {
            // Reached by types this method does not handle, and by RaidBoss, Mine or VipShop
            // requests whose row flag is not 1.
            Debug.LogError("pSearchMaterialType:" + pSearchMaterialType + "ID:" + SearchMaterialID);
        }
        // Reached after a failed gate, an unhandled type, or a daily request that opened nothing.
        return false;
    }

    /// <summary>
    /// Level gate for the raid boss. When the level is too low it shows a localized lock popup
    /// containing the required level and returns false. OpenPVP, OpenEvent, OpenExpedition and
    /// OpenMine follow the same pattern.
    /// </summary>
    public static bool OpenBoss()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_BOSS_LEVEL)
            return true;
        else 
        {
            string tips = string.Format(StringLoc.Loc("tTip_LockBossMapForLevel"), GameEnum.OPEN_BOSS_LEVEL);
            PanelManagerCtrl.ShowPopup(tips, null);
            return false;
        }
    }

    public static bool OpenPVP()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_PVP_LEVEL)
            return true;
        else 
        {
            string tips = string.Format(StringLoc.Loc("tTip_LockPVPForLevel"), GameEnum.OPEN_PVP_LEVEL);
            PanelManagerCtrl.ShowPopup(tips, null);
            return false;
        }
    }

    /// <summary>
    /// Unlike the other Open* gates, the guild check shows no popup and only returns the level
    /// comparison.
    /// </summary>
    public static bool OpenGuild()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Guild_LEVEL)
            return true;
        else return false;
    }

    public static bool OpenEvent()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_EVENT_LEVEL)
            return true;
        else 
        {
            string tips = string.Format(StringLoc.Loc("tTip_LockEventMapForLevel"), GameEnum.OPEN_EVENT_LEVEL);
            PanelManagerCtrl.ShowPopup(tips, null);
            return false;
        }
    }

    /// <summary>
    /// A null-tolerant wrapper around NGUITools.SetActive. It returns false, and does nothing, when
    /// the object is null.
    /// </summary>
    public static bool SetActive(GameObject gObj, bool state) 
    {
        if (gObj == null) return false;
        NGUITools.SetActive(gObj, state);
        return true;
    }

    /// <summary>
    /// 获取所有卡片
    /// </summary>
    /// <returns></returns>
    public static List<CardInfo> GetAllCards()
    {

        // A new list is built from CardData.Values so callers can sort or remove items without
        // changing the dictionary. The CardInfo objects themselves are shared.
        List<CardInfo> tList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        return tList;
    }

    /// <summary>
    /// Without a filter, every bag item is returned. With a filter, only items for which
    /// eFilter.PredicateEquipment returns true are returned, in a new list either way.
    /// </summary>
    public static List<EquipmentInfo> GetAllEquipment(EquipmentFilter eFilter = null)
    {
        if (eFilter == null)
        {
            List<EquipmentInfo> tList0 = new List<EquipmentInfo>(PlayerInfomation.Instance.EquipmentBagData.Values);
            return tList0;
        }

        List<EquipmentInfo> tList = new List<EquipmentInfo>(PlayerInfomation.Instance.EquipmentBagData.Values);
        List<EquipmentInfo> tWaitDeleteList = tList.FindAll(x => { return eFilter.PredicateEquipment(x); });
        return tWaitDeleteList;
    }

    public static List<CardInfo> GetAllCardsExceptDeck()// 得到没有在阵型中的卡片
    {
        List<CardInfo> tList;
        tList= new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        // The loop runs backwards so that RemoveAt(i) only shifts items already visited. DeckValid
        // scans every deck for each card.
        for (int i = tList.Count - 1; i >= 0; i--)
		{
			if(DeckValid(tList[i]))
			{
				tList.RemoveAt(i);
			}
		}
        return tList;
    }

    public static List<CardInfo> CanBattleCards()
    {
        List<CardInfo> tList;

        tList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        // Cards whose CanEquip is false are removed. The loop runs backwards for the same reason
        // as GetAllCardsExceptDeck.
        for (int i = tList.Count - 1; i >= 0; i--)
        {
            if (tList[i].CanEquip == false)
            {
                tList.RemoveAt(i);
            }
        }
        return tList;
    }

    public static List<BankItem> GetExpCardList()
    {
        List<BankItem> tList = new List<BankItem>(PlayerInfomation.Instance.BankBagData.BagData.Values);
        // Keeps only the bank items that RetainType accepts. Every item's ID must exist in
        // ItemData, because RetainType indexes it directly.
        tList = tList.FindAll(x => { return RetainType(x); });
        return tList;
    } 

    /// <summary>
    /// Accepts an item when its ItemData entry has ItemType 22.
    /// </summary>
    private static bool RetainType(BankItem obj)
    {
        UseItemData uD = DataManager.Instance.ItemData[obj.ID];
        if (uD.ItemType == 22)
            return true;
        else
            return false;
    }

    /// <summary>
    /// True when the card is in the card bag and its bagSlot appears in any slot of any deck. Cards
    /// from other bags return false at once; only slot numbers are compared, not card IDs.
    /// </summary>
    public static bool DeckValid(CardInfo cCardInfo)
    {

        if (cCardInfo.BagID != GameEnum.BAG_CARD)
        {
            return false;
        }

        foreach (var kv in PlayerInfomation.Instance.DeckData)
        {
            DeckInfo dInfo = kv.Value;
            foreach (var ff in dInfo.CardSlot)
            {
                int deckID = ff.Value.bagSlot;

                   
                if(deckID == cCardInfo.bagSlot)
                {
                    return true;
                }
            }


        }
        return false;
        

    }

    /// <summary>
    /// Same test as the other overload, limited to the deck with key iDstbagID. A missing deck
    /// gives false.
    /// </summary>
    public static bool DeckValid(CardInfo cCardInfo, int iDstbagID)
    {
        if (cCardInfo.BagID != GameEnum.BAG_CARD)
        {
            return false;
        }

        if (PlayerInfomation.Instance.DeckData.ContainsKey(iDstbagID))
        {
            DeckInfo dInfo = PlayerInfomation.Instance.DeckData[iDstbagID];
            foreach (var ff in dInfo.CardSlot)
            {
                int deckID = ff.Value.bagSlot;
 
                if (deckID == cCardInfo.bagSlot)
                {
                    return true;
                }
            }
        }
        return false;


    }

    /// <summary>
    /// The upgrade cost is the IntParam of the item's ItemData row. No lookup check is made before
    /// indexing.
    /// </summary>
    public static int GetUpgradeNeedMoney(int tID)
    {
        int gold = DataManager.Instance.ItemData[tID].IntParam;
        return gold;
    }

    /// <summary>
    /// Returns the key of the deck slot that holds the card in deck iDstbagID. It returns -1 for a
    /// card outside the card bag, a missing deck, or a card that is not in that deck. IsEquipInDeck
    /// relies on the -1.
    /// </summary>
    public static int DeckTeamIndex(CardInfo cCardInfo, int iDstbagID)
    {
        if (cCardInfo.BagID != GameEnum.BAG_CARD)
        {
            return -1;
        }

        if (PlayerInfomation.Instance.DeckData.ContainsKey(iDstbagID))
        {
            DeckInfo dInfo = PlayerInfomation.Instance.DeckData[iDstbagID];
            foreach (var ff in dInfo.CardSlot)
            {
                int deckID = ff.Value.bagSlot;

                if (deckID == cCardInfo.bagSlot)
                {
                    return ff.Key;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Clears the caller's list, then appends the Id of every level whose BaseMapID matches. The
    /// order follows the enumeration of LevelData.
    /// </summary>
    public static void GetSomeBaseMapList(List<int> tMapList,int BaseMapID)
    {
        tMapList.Clear();
        foreach (KeyValuePair<int, LevelData> kv in DataManager.Instance.LevelData)
        {
            LevelData levelInfo = kv.Value;
            if (levelInfo.BaseMapID == BaseMapID)
            {
                tMapList.Add(levelInfo.Id);
            }
        }
    }

    /// <summary>
    /// The player counts as new while MissionState is below NewPlayerMapID.
    /// </summary>
    public static bool isNewPlay()
    { 
        if (PlayerInfomation.Instance.MissionState >= GameEnum.NewPlayerMapID)
            return false;
        else
            return true;
    }

    /// <summary>
    /// 根据卡片bagid和slot和装备栏位置获取装备信息
    /// </summary>
    /// <param name="srcbagID">卡片或装备Id</param>
    /// <param name="srcslot">卡片或装备所在的栏位编号</param>
    /// <param name="equipslot">装备栏位位置</param>
    /// <returns>没有就是null</returns>
    public static EquipmentInfo GetEquipment(int srcbagID, int srcslot, int equipslot) 
    {
        // For the card bag, srcslot is the CardData key and equipslot indexes that card's
        // Equipments. For the equipment bag, srcslot is the EquipmentBagData key. Any other bag
        // ID, or a missing key, returns null.
        EquipmentInfo tEquipmentInfo = null;
        if (srcbagID == GameEnum.BAG_CARD)
        {
            if (PlayerInfomation.Instance.CardData.ContainsKey((srcslot)))
            {
                CardInfo tCardInfo = PlayerInfomation.Instance.CardData[srcslot];
                tEquipmentInfo = tCardInfo.Equipments[equipslot];
            }
        }
        else if (srcbagID == GameEnum.BAG_EQUIPMENT)
        {
            if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey(srcslot))
            {
                tEquipmentInfo = PlayerInfomation.Instance.EquipmentBagData[srcslot];
            }
            
        }
        return tEquipmentInfo;
    }

    public static void FindMaxPowerEquipment(int pEEquipmentPart, CardInfo pCardInfo, Dictionary<int, List<CardInfo>> tEquipDicionary)
    {
    }

    /// <summary>
    /// Returns the first owned card whose config ID matches, or null. With duplicates, which copy
    /// is returned depends on dictionary enumeration order.
    /// </summary>
    public static CardInfo GetCardBag(int iID)
    {
        foreach (var kv in PlayerInfomation.Instance.CardData)
        {
            CardInfo cCardInfo =kv.Value;
            if (cCardInfo.ID == iID)
                return cCardInfo;
        }
        return null;
    }

    //根据装备ID获取背包里的道具（处理：有可能有多件一样的道具）
    public static EquipmentInfo GetEquipmentBag(int iID)
    {
        // Linear scan that returns the first matching item in enumeration order, or null when none
        // matches.
        foreach (var kv in PlayerInfomation.Instance.EquipmentBagData)
        {
            EquipmentInfo tEquipmentInfo = kv.Value;
            if (tEquipmentInfo.ID == iID)
                return tEquipmentInfo;
        }
        return null;
    }

    /// <summary>
    /// Sums Power over every slot of one deck. A missing deck gives 0, as does an empty one.
    /// </summary>
    public static int GetTeamPower(int pTeamID)
    {
		
        int tPower = 0;
        if (PlayerInfomation.Instance.DeckData.ContainsKey(pTeamID))
        {
            var pTeam = PlayerInfomation.Instance.DeckData[pTeamID];
            foreach (KeyValuePair<int, CardInfo> pKv in pTeam.CardSlot)
            {
				tPower += pKv.Value.Power;
            }
        }
        return tPower;
    }

    /// <summary>
    /// Each SItemInfo is wrapped in a temporary CardInfo in bag BAG_Other only to read its computed
    /// Power. Example: items with power 300, 450 and 500 give 1250.
    /// </summary>
    public static int TeamPower(SDefCardArrayInfo cardList)
    {
        int power = 0;
        foreach (SItemInfo item in cardList.iteminfos)
        {
           
            CardInfo card = new CardInfo(item, GameEnum.BAG_Other);
            power += card.Power;
        }
        return power;
    }

    /// <summary>
    /// Sums the power of another player's deck. A null deck gives 0.
    /// </summary>
    public static int PlayerInfoPower(PlayerInfo pPlayerInfo)
    {
        int tPower = 0;
        if (pPlayerInfo.Deck == null)
        {
            return 0;
        }
        Dictionary<int, CardInfo> pTeam = pPlayerInfo.Deck;
        {
            foreach (KeyValuePair<int, CardInfo> pCard in pTeam)
            {
                tPower += pCard.Value.Power;
            }
        }
        return tPower;
       
    }

    public static bool IsEquipInDeck(EquipmentInfo pEquitment, int pTeamID)
    {
        bool bIsInDeck = false;

        // Equipment with no owner card is never in a deck. Otherwise the owner card is checked
        // against the given deck through DeckTeamIndex.
        CardInfo cCardInfo = pEquitment.OwnerCard;
        if (cCardInfo != null && DeckTeamIndex(cCardInfo,pTeamID) != -1)
        {
            bIsInDeck = true;
        }

        return bIsInDeck;
    }

    /// <summary>
    /// A fragment entry adds its FragmentCount and a whole card adds 1. Example: one whole card
    /// plus a fragment stack of 30 with the same ID gives 31.
    /// </summary>
    public static int CardNumInBag(int pID)
    {
        int tNum = 0;
        foreach (KeyValuePair<int, CardInfo> kv in PlayerInfomation.Instance.CardData)
        {
            CardInfo pCard = kv.Value;
            if (pID == pCard.ID && pCard.IsFragment == true)
            {
                tNum += pCard.FragmentCount;
            }
            else if (pID == pCard.ID && pCard.IsFragment == false)
            {
                tNum++;
            }
        }
        return tNum;
    }

    /// <summary>
    /// Same counting rule as CardNumInBag, applied to the equipment bag.
    /// </summary>
    public static int EquipmentShardNumInBag(int pID)
    {
        int tNum = 0;
        foreach (KeyValuePair<int, EquipmentInfo> kv in PlayerInfomation.Instance.EquipmentBagData)
        {
            EquipmentInfo pCard = kv.Value;

            if (pID == pCard.ID && pCard.IsFragment == true)
            {
                tNum += pCard.FragmentCount;
            }
            else if (pID == pCard.ID && pCard.IsFragment == false)
            {
                tNum++;
            }
        }
        return tNum;
    }

    /// <summary>
    /// Returns the bagSlot of a card with this ID, or -1. There is no break, so with duplicates the
    /// slot of the last match in enumeration order wins.
    /// </summary>
    public static int CardSlotInBag(int pID)
    {
        int tSlot = -1;
        foreach (KeyValuePair<int, CardInfo> kv in PlayerInfomation.Instance.CardData)
        {
            CardInfo pCard = kv.Value;
            if (pID == pCard.ID)
            {
                tSlot = pCard.bagSlot;
            }
        }
        return tSlot;
    }

 
    public static bool CardIsHaveSomeCard(int pID)
    {
        // Integer division keeps everything above the last three digits. Example: 4001100 and
        // 4001205 both give 4001, so any owned card in that group counts.
        int tSameCardBase = pID / 1000 ;
        foreach (KeyValuePair<int, CardInfo> kv in PlayerInfomation.Instance.CardData)
        {
            CardInfo pCard = kv.Value;
            int tSameBase = pCard.ID / 1000 ;
            if (tSameCardBase == tSameBase)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A card can be compounded when its CanCompound flag is set and the player owns no card in the
    /// same ID / 1000 group as its MergeId result.
    /// </summary>
    public static bool CardCanCompound(CardInfo pCardInfo)
    {
        if (true == pCardInfo.CanCompound)
        { 
            int tMid =   DataManager.Instance.ItemData[pCardInfo.ID].MergeId;
            if (false == CardIsHaveSomeCard(tMid))
            {
                return true;
            }
        }
        return false;
    }

    public static void LoadBigCardIcon(CardInfo pCardInfo, NGUITexture pNGUITexture)
    {
        // The large image is loaded from the card data's BundleName.
        CardData tCardData = pCardInfo.Data;
        string tBundName = tCardData.BundleName;
        ResourceManager.LoadTexture(pNGUITexture, tBundName, true);

    }

    public static void LoadCardIcon(CardInfo pCardInfo, NGUITexture pCardIcon)
    {
        CardData tCardData = pCardInfo.Data;
        string tBundName = tCardData.BundleName;
        if(pCardInfo.Data.Rarity>0)
        {
            tBundName=tBundName+"_"+ pCardInfo.Data.Rarity;
        }
        // The small icon texture is taken from GameEnum.GetSmallIcon using the card's DataID.
        ResourceManager.LoadTexture(pCardIcon, GameEnum.GetSmallIcon( pCardInfo.DataID), true);
    }

    /// <summary>
    /// Builds a daily mission's display text by using its Description as a format string. With a
    /// {1} placeholder, {0} gets the target name and {1} the count; an objectID of 0 puts "any" as
    /// the target. Track types 1, 4, 6, 7 and 8 name a level and type 2 names a skill, with the
    /// numeric ID as fallback when the lookup fails. Other track types with {1} keep the raw
    /// description. With only {0}, track type 18 gets the VIP level and the rest get the count.
    /// </summary>
    public static string GetMissionName(SDailyMissionTrackInfo info)
    {
        DayMissionData dayMissionData = DataManager.Instance.DayMissionData[info.missionId];
        string name = string.Empty;
        string target = dayMissionData.Description;
        name = target;
        if(dayMissionData.Description.Contains("{1}"))
        {
            if(info.objectID == 0)
            {
                name = string.Format(target, "any",info.Count);
            }
            else if (info.trackType == 1 ||
                info.trackType == 4 ||
                info.trackType == 6 ||
                info.trackType == 7 ||
                info.trackType == 8)
            {
                int temp = info.objectID;
                string tStr = temp.ToString();
                if (DataManager.Instance.LevelData.ContainsKey(temp))
                {
                    tStr = DataManager.Instance.LevelData[temp].Name;
                    name = string.Format(target, tStr, info.Count);
                }
                else
                {
                    name = string.Format(target, tStr, info.Count);
                }
            }
            else if (info.trackType == 2)
            {
                int temp = info.objectID;
                string tStr = temp.ToString();
                if (DataManager.Instance.SkillData.ContainsKey(temp))
                {
                    tStr = DataManager.Instance.SkillData[temp].Name;
                    name = string.Format(target, tStr, info.Count);
                }
                else
                {
                    name = string.Format(target, tStr, info.Count);
                }
            }
        }
        else if(dayMissionData.Description.Contains("{0}"))
        {
          // Track type 18 is the one case where the placeholder is the player's VIP level and not
          // the mission count.
          if(info.trackType ==18)
          {
              name = string.Format(target, PlayerInfomation.Instance.VIPLevel);
          }else
          {
              name = string.Format(target, info.Count);
          }
        }
        

        return name;
    }

    /// <summary>
    /// ff:ff
    /// </summary>
    /// <returns></returns>
    public static string LeftTime02(long pTime)
    {
        // Minutes are cast from TotalMinutes, so they can exceed 59. Example: 1h 5m 7s left gives
        // 65 and 7.
        string strLeftTime = string.Empty;
        TimeSpan tp = SyncTime.GetLeftTime(pTime);
        // An expired or past time is shown as zero in every field, not as a negative value.
        if (tp.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime02"),0,0);
        }
        strLeftTime = string.Format(StringLoc.Loc("tLeftTime02"), (int)tp.TotalMinutes, tp.Seconds);
        return strLeftTime;
    }


    /// <summary>
    /// hh:ff:ss
    /// </summary>
    /// <returns></returns>
    public static string LeftTime03(long pTime)
    {
        string strLeftTime = string.Empty;
        TimeSpan tp = SyncTime.GetLeftTime(pTime);
        if (tp.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime03"), 0,0,0);
        }
        // The day format is used only when strictly more than one day is left. Exactly 24h left
        // fails TotalDays > 1 and uses the hour format with 24 hours. Example: 1.5 days gives 1,
        // 12 and the remaining minutes.
        if (tp.TotalDays > 1)
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTimeDay03"), (int)tp.TotalDays, tp.Hours, tp.Minutes);
        }
        else if (tp.TotalHours > 1)
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTimeHour03"), (int)tp.TotalHours, tp.Minutes, tp.Seconds);
        }
        else
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTimeHour03"), (int)tp.TotalHours, tp.Minutes, tp.Seconds);
        }
        return strLeftTime;
    }

    /// <summary>
    /// Every non-expired branch prints total hours, minutes and seconds. Example: 2 days 3h 4m 5s
    /// left gives 51, 4 and 5.
    /// </summary>
    public static string LeftTime03_Hour(long pTime)
    {
        string strLeftTime = string.Empty;
        TimeSpan tp = SyncTime.GetLeftTime(pTime);
        if (tp.TotalMilliseconds <= 0)
        {
            return string.Format(StringLoc.Loc("tLeftTime03"), 0, 0, 0);
        }
        if (tp.TotalDays > 1)
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTime03"), (int)tp.TotalHours, tp.Minutes, tp.Seconds);
        }
        else if (tp.TotalHours > 1)
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTime03"), (int)tp.TotalHours, tp.Minutes, tp.Seconds);
        }
        else
        {
            strLeftTime = string.Format(StringLoc.Loc("tLeftTime03"), (int)tp.TotalHours, tp.Minutes, tp.Seconds);
        }
        return strLeftTime;
    }

    public static string TimeToString(long time)
    {
        // The value is taken as seconds since the Unix epoch and added to a DateTime with no time
        // zone conversion. The result is formatted with the localized "fLastLoginTime" pattern.
        string sTime = string.Format("{0}", new DateTime(1970, 1, 1).AddSeconds(time).ToString(StringLoc.Loc("fLastLoginTime")));
        return sTime;
    }

    public static string DetailTimeToString(long time)
    {
        DateTime dd = new DateTime(1970, 1, 1).AddSeconds(time);
        // The localized format receives month, day, year, hour, minute and second in that order as
        // {0} to {5}.
        string sTime = string.Format(StringLoc.Loc("fDetailLastLoginTime"), dd.Month, dd.Day, dd.Year, dd.Hour, dd.Minute, dd.Second) ;
        return sTime;
    }

    public static int GetNewMail()
    {
        int num = 0;
        foreach (KeyValuePair<long, SMailInfo> kv in PlayerInfomation.Instance.Mails)
        {
            SMailInfo info = kv.Value;
            // Mails with state 0 are counted as new.
            if (info.state.Get() == 0)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Mail type 0 reads the "type" key from the JSON content and uses that MailData row's title if
    /// it exists, otherwise the title of row 0. Other mail types use the generic inbox title.
    /// Unlike GetSystemMailContent there is no try block here, so a non-numeric "type" throws to
    /// the caller.
    /// </summary>
    public static string GetMailTitle(SMailInfo pSMailInfo)
    {
        string sMailTitle = DataManager.Instance.MailData[0].Title;
        if (pSMailInfo.type.Get() == 0)
        {
            JSONObject results = JSONConvert.DeserializeObject(pSMailInfo.content);
            if (results.ContainsKey("type"))
            {
                int type = int.Parse(results["type"].ToString().Trim());
                if (DataManager.Instance.MailData.ContainsKey(type))
                {
                    sMailTitle = DataManager.Instance.MailData[type].Title;
                }
            }
        }
        else
        {
            sMailTitle = StringLoc.Loc("mInboxTitle");
        }
        return sMailTitle;
    }
    /// <summary>
    /// The sender shown is the localized system label for every mail; the argument is not read.
    /// </summary>
    public static string GetSystemFrom(SMailInfo pSMailInfo)
    {
        string sMailTitle = StringLoc.Loc("tFromSystem");
        return sMailTitle;
    }
    /// <summary>
    /// Builds a system mail's text from the MailData row selected by the JSON "type". The row's
    /// Content is a format string with Num placeholders, and p[i] gives the parse kind for argument
    /// i (see ParseMail). Without parameters the plain content is used. Parse failures fall back to
    /// the content of row 0.
    /// </summary>
    public static string GetSystemMailContent(SMailInfo pSMailInfo)
    {
        string sContent = DataManager.Instance.MailData[0].Content;
        JSONObject results = JSONConvert.DeserializeObject(pSMailInfo.content);
        if (results.ContainsKey("type"))
        {
           try
           {
                int type = int.Parse(results["type"].ToString().Trim());
                if (DataManager.Instance.MailData.ContainsKey(type))
                {
                    MailData pMailData = DataManager.Instance.MailData[type];
                    string tMailContent = pMailData.Content;
                    int num = pMailData.Num;
                    // No parameters configured, or no parse-kind array, means the content is used
                    // as is.
                    if (num == 0 || pMailData.p == null)
                    {
                        sContent = pMailData.Content;
                    }
                    else
                    {
                        string[] tContentArray = new string[num];
                        // Some mail types read named JSON keys in place of p1, p2 and so on. For
                        // this type the row must define at least three parse kinds and Num ≥ 3, or
                        // the array index throws and the catch restores the default content.
                        if (type == (int)ServerEnumType.noPlayerInGuildBossBattle)
                        {
                            tContentArray[0] = ParseMail(pMailData.p[0], "GuildPveMapId", results);
                            tContentArray[1] = ParseMail(pMailData.p[1], "Rankings", results);
                            tContentArray[2] = ParseMail(pMailData.p[2], "Dedicate", results);
                        }
                        else if (type == 52)
                        {
                            tContentArray[0] = ParseMail(pMailData.p[0], "GuildPveMapId", results);
                        }
                        else if (type == 53)
                        {
                            tContentArray[0] = ParseMail(pMailData.p[0], "GuildName", results);
                            tContentArray[1] = ParseMail(pMailData.p[1], "OperateBy", results);
                        }
                        else if (type == 54)
                        {
                            tContentArray[0] = ParseMail(pMailData.p[0], "GuildName", results);
                        }
                        else if (type == 55)
                        {
                            tContentArray[0] = ParseMail(pMailData.p[0], "GuildName", results);
                        }
                        else
                        {
                            // Generic case: argument i is read from key "p" + (i + 1), so the
                            // first argument comes from "p1", and its parse kind from
                            // pMailData.p[i].
                            for (int i = 0; i < tContentArray.Length; i++)
                            {
                                tContentArray[i] = ParseMail(pMailData.p[i], "p" + ( i + 1), results);
                            }
                        }

                        // Arguments are passed one by one for counts of 1 to 4.
                        if (tContentArray.Length == 1)
                        {
                            sContent = string.Format(tMailContent, tContentArray[0]);
                        }
                        else if (tContentArray.Length == 2)
                        {
                            sContent = string.Format(tMailContent, tContentArray[0], tContentArray[1]);
                        }
                        else if (tContentArray.Length == 3)
                        {
                            sContent = string.Format(tMailContent, tContentArray[0], tContentArray[1], tContentArray[2]);
                        }
                        else if (tContentArray.Length == 4)
                        {
                            sContent = string.Format(tMailContent, tContentArray[0], tContentArray[1], tContentArray[2], tContentArray[3]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception here, from int.Parse, an array index, an indexer or string.Format,
                // is logged with the raw content, and the default content of row 0 is used.
                Debug.LogError("Error:" + pSMailInfo.content);
                sContent = DataManager.Instance.MailData[0].Content;
            }
        }
        else
        {
            // Without a "type" key the content of row 0 set above is returned, and the raw content
            // is logged.
            Debug.LogError("can find Type" + pSMailInfo.content);
        }
        return sContent;
    }
    /// <summary>
    /// 
    /// </summary>
    /// <param name="type">类型1为参数2.为卡片名称3为一般ID</param>
    /// <param name="index">具体的ID</param>
    /// <returns></returns>
    private static string ParseMail(int type, string index, JSONObject result)
    {
        // Chooses how a JSON value becomes text from the parse kind: 1 raw value, 2 level name, 3
        // card name, 4 equipment name, 5 item name, 6 raid boss name. Any other kind yields an
        // empty string. A missing key yields an empty string in every parser.
        string pResult = string.Empty;
        if (type == 1)
        {
            pResult = ParseMailContent(type, index, result);
        }
        else if (type == 2)
        {
            pResult = ParseMailMapName(type, index, result);
        }
        else if (type == 3)
        {
            pResult = ParseMailCardName(type, index, result);
        }
        else if (type == 6)
        {
            pResult = ParseMailRaidName(type, index, result);
        }
        else if (type == 4)
        {
            pResult = ParseMailEquipmentName(type, index, result);
        }
        else if (type == 5)
        {
            pResult = ParseMailProName(type, index, result);
        }
        return pResult;
         
    }

    private static string ParseMailContent(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            // The JSON value's ToString is used unchanged, with no lookup.
            strMailContent = result[index].ToString();

        }
        return strMailContent;
    }

    private static string ParseMailMapName(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            // A non-numeric value makes int.Parse throw. GetSystemMailContent catches that and
            // falls back to its default content.
            int key = int.Parse(result[index].ToString());
            if (DataManager.Instance.LevelData.ContainsKey(key))
            {
                LevelData tLevel = DataManager.Instance.LevelData[key];
                strMailContent = tLevel.Name;
            }
            else
            {
                // A known key with an unknown map ID yields this fixed marker text in place of a
                // name.
                strMailContent = "Error Map ID";
            }
        }
        return strMailContent;
    }

    private static string ParseMailCardName(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int key = int.Parse(result[index].ToString());
            if (DataManager.Instance.CardData.ContainsKey(key))
            {
                CardData tCard = DataManager.Instance.CardData[key];
                strMailContent = tCard.Name;
            }
            else
            {
                // The unresolved ID is appended to the marker text.
                strMailContent = "Error Card ID:" + key;
            }
        }
        return strMailContent;
    }

    private static string ParseMailRaidName(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            // The value is first treated as a monster ID and resolved to that monster's card name.
            // If that fails it is tried as a card ID. If both fail the result is an empty string.
            int key = int.Parse(result[index].ToString());
            if (DataManager.Instance.MonsterData.ContainsKey(key))
            {
                int tRaidBossID = DataManager.Instance.MonsterData[key].CardID;
                if (DataManager.Instance.CardData.ContainsKey(tRaidBossID))
                {
                    strMailContent = DataManager.Instance.CardData[tRaidBossID].Name;
                    return strMailContent;
                }
            }
            if (DataManager.Instance.CardData.ContainsKey(key))
            {
                return DataManager.Instance.CardData[key].Name;
            }
        }
        return strMailContent;
    }

    private static string ParseMailEquipmentName(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int key = int.Parse(result[index].ToString());
            if (DataManager.Instance.EquipmentData.ContainsKey(key))
            {
                EquipmentData Equipment = DataManager.Instance.EquipmentData[key];
                strMailContent = Equipment.Name;
            }
            else
            {
                // The same fixed marker text is used here for an unknown equipment ID.
                strMailContent = "Error Card ID";
            }
        }
        return strMailContent;
    }

    private static string ParseMailProName(int pID, string index, JSONObject result)
    {
        string strMailContent = string.Empty;
        if (result.ContainsKey(index))
        {
            int key = int.Parse(result[index].ToString());
            // ItemData is indexed with no existence check. A missing ID throws and is handled by
            // GetSystemMailContent's catch.
            UseItemData tItem = DataManager.Instance.ItemData[key];
            strMailContent = tItem.Name;
        }
        return strMailContent;
    }

    /// <summary>
    /// 判断是否是最大值
    /// </summary>
    /// <param name="m_EKeyType"></param>
    /// <returns></returns>
    public static bool TestInfoIsMax(int m_EKeyType)
    {
        // True only when the entry exists and getnum exactly equals totalnum. A missing key gives
        // false, and so does getnum above totalnum.
        if (PlayerInfomation.Instance.KeyValueRMap.ContainsKey(m_EKeyType))
        {
            keyValueInfo pKeyInfo = PlayerInfomation.Instance.KeyValueRMap[m_EKeyType];
            if (pKeyInfo.getnum == pKeyInfo.totalnum)
            {
                return true;
            }
        }
        return false;
    }
   
    public static string GetCardNameColor(CardInfo tCardInfo)
    {
        string ColorStr = string.Empty;
        // Rarities 1 and 2 share one color key, and 3, 4 and 5 each have their own. Any other
        // rarity yields an empty string.
        if (tCardInfo.Data.Rarity == 1 || tCardInfo.Data.Rarity == 2)
        {
            ColorStr = StringLoc.Loc("tOneOrTwoStarColor");
        }
        else if (tCardInfo.Data.Rarity == 3)
        {
            ColorStr = StringLoc.Loc("tThreeStarColor");
        }
        else if (tCardInfo.Data.Rarity == 4)
        {
            ColorStr = StringLoc.Loc("tFourStarColor");
        }
        else if (tCardInfo.Data.Rarity == 5)
        {
            ColorStr = StringLoc.Loc("tFiveStarColor");
        }
        return ColorStr;
    }
    public static string GetEquipmentNameColor(EquipmentInfo tEquipmentInfo)
    {
        string ColorStr = string.Empty;
        // Same rarity-to-color mapping as GetCardNameColor, for equipment.
        if (tEquipmentInfo.Data.Rarity == 1 || tEquipmentInfo.Data.Rarity == 2)
        {
            ColorStr = StringLoc.Loc("tOneOrTwoStarColor");
        }
        else if (tEquipmentInfo.Data.Rarity == 3)
        {
            ColorStr = StringLoc.Loc("tThreeStarColor");
        }
        else if (tEquipmentInfo.Data.Rarity == 4)
        {
            ColorStr = StringLoc.Loc("tFourStarColor");
        }
        else if (tEquipmentInfo.Data.Rarity == 5)
        {
            ColorStr = StringLoc.Loc("tFiveStarColor");
        }
        return ColorStr;
    }

    /// <summary>
    /// Purchase categories used by FindVip, ShowTip, PoupUpVipBuyItemNeedMoney and GetVIPMaxNum.
    /// Each of those handles only a subset of the values.
    /// </summary>
    public enum VIPTYPE
    {
        eVIPTYPE_BossBuyNum = 0,
        eVIPTYPE_ArenaAttackNum = 1,
        eVIPTYPE_HardNum = 2,
        eVIPTYPE_LostIslandReset = 3,
        eVIPTYPE_LostIslandReward = 4,
        eVIPTYPE_ShortTimeCoin = 5,
        eVIPTYPE_ShortTimeGold = 6,
        eVIPTYPE_Purge = 7,
        eVIPTYPE_BuyHopeNum = 8,
        eVIPTYPE_TouchStone = 9,
        eVIPTYPE_VipShop = 10,
        eVIPTYPE_PurgeTicket = 11,
    }

    /// <summary>
    /// Reports whether the current VIP level still allows another purchase of this kind. It
    /// compares the VIP row's allowance with the count already bought: RaidbossNum 3 with
    /// BossBuyNum 2 gives true, and at 3 gives false. For arena and hope purchases an allowance of
    /// 999999 allows purchases with no limit. HardNum gives false, Purge depends on Sweeping being
    /// 2, and unlisted types give false.
    /// </summary>
    public static bool FindVip(VIPTYPE pVIPTYPE)
    {
        VIPnewVIPData vipVip = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel];
        if (pVIPTYPE == VIPTYPE.eVIPTYPE_BossBuyNum)
        {
            if (vipVip.RaidbossNum > PlayerInfomation.Instance.BossBuyNum)
                return true;
            else return false;

        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_ArenaAttackNum)
        {
            if (vipVip.ArenaAttackNum > PlayerInfomation.Instance.PvpBuyNum || vipVip.ArenaAttackNum == 999999)
                return true;
            else return false;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_BuyHopeNum)
        {
            if (vipVip.BuyHopeNum > PlayerInfomation.Instance.HopeBuyNum || vipVip.BuyHopeNum == 999999)
                return true;
            else return false;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_LostIslandReset)
        {
            if (vipVip.LsReset > PlayerInfomation.Instance.resetNum)
                return true;
            else return false;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_HardNum)
        {
            return false;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_Purge)
        {
            if (vipVip.Sweeping == 2)
            {
                return true;
            }
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_TouchStone)
        {
            if (vipVip.TouchStone > PlayerInfomation.Instance.CoinBuy)
                return true;
        }
        return false;
    }

    public static void ShowTip(VIPTYPE pVIPTYPE)
    {
        // Every branch follows one pattern: find the first VIP level, in VIPnewVIPData enumeration
        // order, whose allowance is higher than the current one. Then show how much more recharge
        // reaches it, using SpendMoney minus VIPGold, with a confirm button that opens the
        // recharge dialog.
        VIPnewVIPData vipVip = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel];
        int num = 0;
        int vipLevel = 0;
        if (pVIPTYPE == VIPTYPE.eVIPTYPE_BossBuyNum)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.RaidbossNum > vipVip.RaidbossNum)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    // Example: VIP 3 costs 1000 with 400 already spent, so num is 600. If VIP 3
                    // grants 5 raid boss buys, the tip shows 600, 3 and 5.
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.RaidbossNum;
                    break;
                }
            }
            // vipLevel stays 0 when no level grants more, and the "VIP limit" popup is shown.
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tVIPBuyBossNumTips"), num, vipLevel,PreNum);
                PanelManagerCtrl.ShowConfirm(text,new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
            return;

        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_ArenaAttackNum)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.ArenaAttackNum > vipVip.ArenaAttackNum)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.ArenaAttackNum;
                    break;
                }
            }
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tVIPBuyArenaNumTips"), num, vipLevel, PreNum);
                PanelManagerCtrl.ShowConfirm(text,new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
            return;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_BuyHopeNum)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.BuyHopeNum > vipVip.BuyHopeNum)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.BuyHopeNum;
                    break;
                }
            }
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tVIPBuyHopeTips"), num, vipLevel, PreNum);
                PanelManagerCtrl.ShowConfirm(text,new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
            return;
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_LostIslandReset)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.LsReset > vipVip.LsReset)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.LsReset;
                    break;
                }
            }
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tVIPLSIslandResetNum"), num, vipLevel, PreNum);
                PanelManagerCtrl.ShowConfirm(text,new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_HardNum)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.HardNum > vipVip.HardNum)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.HardNum;
                    break;
                }
            }
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tVIPHardNum"), num, vipLevel, PreNum);
                PanelManagerCtrl.ShowConfirm(text,new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_TouchStone)
        {
            int PreNum = 0;
            foreach (var i in DataManager.Instance.VIPnewVIPData)
            {
                if (i.Value.TouchStone > vipVip.TouchStone)
                {
                    var vlData = DataManager.Instance.VIPLevelData[i.Key];
                    num = vlData.SpendMoney - PlayerInfomation.Instance.VIPGold;
                    vipLevel = i.Key;
                    PreNum = i.Value.TouchStone;
                    break;
                }
            }
            if (vipLevel != 0)
            {
                string text = string.Format(StringLoc.Loc("tTouchStone"), num, vipLevel, PreNum);
                PanelManagerCtrl.ShowConfirm(text, new PopUpEndEvent(VipRecharge));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tVIpLimit"), null);
            }
        }

    }
    /// <summary>
    /// Confirm callback of ShowTip. Only OK closes the current dialog and opens the recharge
    /// dialog.
    /// </summary>
    static void VipRecharge(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            MenuObject.Instance.On_CloseDlg();
            PanelManagerCtrl.ShowDialog("Recharge_Dlg");
        }
    }


    /// <summary>
    /// Builds the "buy one more" prompt. The next price comes from the ConversionNumChangeData row
    /// of the matching Type (2 arena, 3 boss, 0 hope, 4 lost island) whose Num equals purchases
    /// made plus one. Example: PvpBuyNum 2 selects the type-2 row with Num 3. The remaining count
    /// is the VIP maximum minus purchases made. Without a matching row the price stays 0.
    /// </summary>
    static public string PoupUpVipBuyItemNeedMoney(VIPTYPE pVIPTYPE)
    {
        string tstr = string.Empty;
        if (pVIPTYPE == VIPTYPE.eVIPTYPE_ArenaAttackNum)
        {
            int BuyNum = 0;
            int MaxBuynum = 0;
            foreach (var i in DataManager.Instance.ConversionNumChangeData)
            {
                ConversionNumChangeData Mdata = i.Value;
                if (Mdata.Type == 2)
                {
                    if (PlayerInfomation.Instance.PvpBuyNum + 1 == Mdata.Num)
                    {
                        BuyNum = Mdata.NeedGold;
                        break;
                    }
                    else
                    {
                        // The highest price seen among rows of this type. When no row matches the
                        // next purchase number, this is the full maximum, since the loop then
                        // never breaks.
                        MaxBuynum = Mdata.NeedGold > MaxBuynum ? Mdata.NeedGold : MaxBuynum;
                    }
                }
            }
            // 999999 means unlimited, so no remaining count is shown and the "Tips2" text with
            // only the price is used.
            if (GetVIPMaxNum(pVIPTYPE) != 999999)
            {
                int num = GetVIPMaxNum(pVIPTYPE) - PlayerInfomation.Instance.PvpBuyNum;
                tstr = string.Format(StringLoc.Loc("tBuyArenaNumTips"), BuyNum, num);
            }
            else
            {
                if (BuyNum != 0)
                {
                    tstr = string.Format(StringLoc.Loc("tBuyArenaNumTips2"), BuyNum);
                }
                else
                {
                    // Past the last configured purchase number the highest configured price is
                    // shown in place of 0.
                    tstr = string.Format(StringLoc.Loc("tBuyArenaNumTips2"), MaxBuynum);
                }
            }

        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_BossBuyNum)
        {
            int BuyNum = 0;
            foreach (var i in DataManager.Instance.ConversionNumChangeData)
            {
                ConversionNumChangeData Mdata = i.Value;
                if (Mdata.Type == 3)
                {
                    if (PlayerInfomation.Instance.BossBuyNum + 1 == Mdata.Num)
                    {
                        BuyNum = Mdata.NeedGold;
                        break;
                    }
                }
            }
            // Boss and lost-island purchases have no unlimited case, so the remaining count is
            // always shown.
            int num = GetVIPMaxNum(pVIPTYPE) - PlayerInfomation.Instance.BossBuyNum;
            tstr = string.Format(StringLoc.Loc("tBuyBossNumTips"), BuyNum, num);
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_BuyHopeNum)
        {
            int BuyNum = 0;
            int MaxBuynum = 0;
            foreach (var i in DataManager.Instance.ConversionNumChangeData)
            {
                ConversionNumChangeData Mdata = i.Value;
                if (Mdata.Type == 0)
                {
                    if (PlayerInfomation.Instance.HopeBuyNum + 1 == Mdata.Num)
                    {
                        BuyNum = Mdata.NeedGold;
                        break;
                    }
                    else
                    {
                        MaxBuynum = Mdata.NeedGold > MaxBuynum ? Mdata.NeedGold : MaxBuynum;
                    }
                }
            }
            if (GetVIPMaxNum(pVIPTYPE) != 999999)
            {
                int num = GetVIPMaxNum(pVIPTYPE) - PlayerInfomation.Instance.HopeBuyNum;
                tstr = string.Format(StringLoc.Loc("tBuyHopeNumTips"), BuyNum, num);
            }
            else
            {
                if (BuyNum != 0)
                {
                    tstr = string.Format(StringLoc.Loc("tBuyHopeNumTips2"), BuyNum);
                }
                else
                {
                    tstr = string.Format(StringLoc.Loc("tBuyHopeNumTips2"), MaxBuynum);
                }
            }
        }
        else if (pVIPTYPE == VIPTYPE.eVIPTYPE_LostIslandReset)
        {
            int BuyNum = 0;
            foreach (var i in DataManager.Instance.ConversionNumChangeData)
            {
                ConversionNumChangeData Mdata = i.Value;
                if (Mdata.Type == 4)
                {
                    if (PlayerInfomation.Instance.resetNum + 1 == Mdata.Num)
                    {
                        BuyNum = Mdata.NeedGold;
                        break;
                    }
                }
            }
            int num = GetVIPMaxNum(pVIPTYPE) - PlayerInfomation.Instance.resetNum;
            tstr = string.Format(StringLoc.Loc("tBuyLostislandTips"), BuyNum, num);
        }
        return tstr;
    }

    /// <summary>
    /// 根据VIP类型获取最大购买次数
    /// </summary>
    /// <param name="pVIPType"></param>
    /// <returns></returns>
    public static int GetVIPMaxNum(VIPTYPE pVIPType)
    {
        if (pVIPType == VIPTYPE.eVIPTYPE_ArenaAttackNum)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].ArenaAttackNum;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_HardNum)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].HardNum;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_LostIslandReset)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].LsReset;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_ShortTimeGold)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].GoldShortTime;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_BuyHopeNum)
        {
            if (PlayerInfomation.Instance.BuyHopeFlag == true)
                return PlayerInfomation.Instance.MaxBuyHopeNum;
            else
                return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].BuyHopeNum;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_TouchStone)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].TouchStone;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_VipShop)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].VipShop;
        }
        else if (pVIPType == VIPTYPE.eVIPTYPE_BossBuyNum)
        {
            return DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].RaidbossNum;
        }
        LogManager.Log_Error("VIP Type Error");
        return 0;
    }
    /// <summary>
    /// Same "not enough coin" confirm as OnNoEnoughCoin, except that its callback opens the
    /// touchstone dialog without closing the current dialog first.
    /// </summary>
    public static void OnNoEnoughCoinLinshi()
    {
        EServerErrorType tError = new EServerErrorType((int)ServerEnumType.noEnoughCoin);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), StringLoc.Loc("tGetMoneyCoin"),  StringLoc.Loc("OK"),new PopUpEndEvent(ShowTouchStonelingshi));

    }
    static void ShowTouchStonelingshi(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
        }
    }
    /// <summary>
    /// Shows the localized not-enough-coin error with a button that leads to the touchstone dialog.
    /// </summary>
    public static void OnNoEnoughCoin()
    {
        
        EServerErrorType tError = new EServerErrorType((int)ServerEnumType.noEnoughCoin);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), StringLoc.Loc("tGetMoneyCoin"),  StringLoc.Loc("OK"),new PopUpEndEvent(ShowTouchStone));

    }
    /// <summary>
    /// Only OK acts. The current dialog is closed before the touchstone dialog opens.
    /// </summary>
    static void ShowTouchStone(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            MenuObject.Instance.On_CloseDlg();
            PanelManagerCtrl.ShowDialog("TouchStone_Dlg");
        }
    }
    /// <summary>
    /// Shows the localized not-enough-gold error. OK then opens the recharge dialog.
    /// </summary>
    public static void OnNoEnoughGold()
    {
        EServerErrorType tError = new EServerErrorType((int)ServerEnumType.noEnoughGold);
        PanelManagerCtrl.ShowConfirm(EServerErrorTypeLoc.GetLocalizedString(tError), StringLoc.Loc("tGetMoneyGold"),StringLoc.Loc("OK"),new PopUpEndEvent(onLessGoldPopupOpenCharge));

    }
    private static void onLessGoldPopupOpenCharge(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            MenuObject.Instance.On_CloseDlg();
            PanelManagerCtrl.ShowDialog("Recharge_Dlg");
        }
    }

    public static bool GetOnlineState()
    {
        bool bInOnlineState = false;
        // No online reward data means nothing is pending.
        if (PlayerInfomation.Instance.OnlineRewardInfo == null)
        {
            return false;
        }
        foreach (KeyValuePair<int, SOnlineOneRewardInfo> item in PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo)
        {
            // An online reward is pending when it is finished but not yet collected. The first one
            // found ends the scan.
            if (item.Value.OnlineOneRewardInfoSimple.finishflag == true && item.Value.OnlineOneRewardInfoSimple.getflag == false)
            {
                bInOnlineState = true;
                return bInOnlineState;
            }
        }
        return bInOnlineState;
    }

    public static bool GetLevelUpdState()
    {
        bool bInGetState = false;
        foreach (KeyValuePair<int, SLevelupReward> item in PlayerInfomation.Instance.LevelupReward)
        {
            // A level-up reward with flag 1 counts as collectable.
            if (item.Value.LevelupRewardInfo.flag == 1 )
            {
                bInGetState = true;
                return bInGetState;
            }
        }
        return bInGetState;
    }

    public static bool GetAchievementState()
    {
        bool bInGetState = false;

        foreach (KeyValuePair<int, bool> kv in PlayerInfomation.Instance.AchievementRewardFlag)
        {
            int iID = kv.Key;
            // Each achievement key must exist in AchivementData. Hidden ones (IsShow 0) are
            // skipped, and a false reward flag on a visible one counts as pending.
            AchievementData aD = DataManager.Instance.AchivementData[iID];
            if (aD.IsShow == 0)
                continue;
                
            if (!kv.Value)
            {
                bInGetState = true;
                return bInGetState;
            }
        }
        return bInGetState;
    }

    public static bool GetDayReWardState()
    {
        bool bInGetState = false;
        if (PlayerInfomation.Instance.DayRewrad == null)
        {
            return false;
        }
        
        // The loop runs as many times as itemInfoSimpleMap has entries but reads status by index
        // from dayRewardStatusVec, so that vector must have at least as many entries.
        for (int i = 0, c = PlayerInfomation.Instance.DayRewrad.itemInfoSimpleMap.Count; i < c; i++)
        {
            if ((DayReward)PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec[i] == DayReward.AllowReward)
            {
                bInGetState = true;
                return bInGetState;
            }
        }
        return bInGetState;
    }

    public static bool MissionRewardstate()
    {
        bool tMissionState = false;
        foreach (KeyValuePair<int, SDailyMissionTrackInfo> kv in PlayerInfomation.Instance.DailyMissionInfo)
        { 
            SDailyMissionTrackInfo sInfo = kv.Value;
            // A daily mission with state 4 counts as having a reward to collect.
            if (sInfo.state == 4)
            {
                tMissionState = true;
                break;
            }
        }
        return tMissionState;
    }

    public static bool MissionRewardstateNoFB()
    {
        bool tMissionState = false;
        foreach (KeyValuePair<int, SDailyMissionTrackInfo> kv in PlayerInfomation.Instance.DailyMissionInfo)
        {
            SDailyMissionTrackInfo sInfo = kv.Value;
            // Same check as MissionRewardstate, but missions of the sendHope100 track type are
            // ignored.
            if (GameEnum.MissionTrackType_sendHope100 == sInfo.trackType)
            {
                continue;
            }
            if (sInfo.state == 4)
            {
                tMissionState = true;
                break;
            }
        }
        return tMissionState;
    }

    public static string FriendNickName(string account)
    { 
        // The friend's nickname is shown when known, otherwise the account string itself.
        if (PlayerInfomation.Instance.FriendDict.ContainsKey(account))
        {
            return PlayerInfomation.Instance.FriendDict[account].Nickname;
        }
        else
        {
            return account;
        }
    }
    /// <summary>
    /// 好友能否给我互助
    /// </summary>
    /// <param name="PlayerId"></param>
    /// <returns></returns>
    public static bool CanFriendRecv(long PlayerId)
    {
        if (!PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(PlayerId))
            return false;
        if (PlayerInfomation.Instance.CharacterID == PlayerId)
            return false;
        // All three must hold: the friend has recvValue left, the current time is before their
        // recvTime, and the player's own RecvHopeNum is below GetEnergyMax. A missing entry or the
        // player's own ID returns false earlier.
        bool pResult = PlayerInfomation.Instance.GuildUseCardMap[PlayerId].recvValue > 0 && (SyncTime.GetSystemTimeLong() < PlayerInfomation.Instance.GuildUseCardMap[PlayerId].recvTime)&&PlayerInfomation.Instance.RecvHopeNum<GameEnum.GetEnergyMax;
        return pResult;

    }

    public static bool HaveFriendReve(PlayerInfo Info)
    {
        // Same value-and-time test as CanFriendRecv, on a PlayerInfo, with no self or energy-cap
        // check.
        bool pResult = Info.recvValue > 0 && (SyncTime.GetSystemTimeLong() < Info.recvTime);
        return pResult;

    }

    /// <summary>
    /// 服务器返回上一个地图进度的时候可能其它地图进度数值是错误的。。。需要进行检查
    /// </summary>
    /// <param name="pID"></param>
    /// <returns></returns>
    public static bool IsCorrectDataForPVE(int pID)
    {
        // True only when map count data has arrived and it has an entry for this map ID.
        if (PlayerInfomation.Instance.pveMapCountInfo == null)
            return false;

        if(!PlayerInfomation.Instance.pveMapCountInfo.dayPveMap.ContainsKey(pID))
            return false;
        return true;
    }

    /// <summary>
    /// 加了一个输入框之后数量会变所以改了一个判断逻辑
    /// </summary>
    /// <param name="pNum"></param>
    /// <param name="pMax"></param>
    /// <param name="pLabel"></param>
    public static void SetLabelNum(int pNum, int pMax,NGUILabel pLabel)
    {
        if (pLabel == null)
            return;
        // Colors the value with NGUI markup: green once pNum reaches pMax, red below it. Example:
        // 3 of 5 gives "[ff0000]3[-]/5", and 5 of 5 shows green.
        if (pNum >= pMax)
        {
            pLabel.text = string.Format("[00ff00]{0}[-]/{1}", pNum, pMax);
        }
        else
        {
            pLabel.text = "[ff0000]" + pNum + "[-]/" + pMax;
        }
    }
    /// <summary>
    /// 测试远征是否开启
    /// </summary>
    /// <returns></returns>
    public static bool OpenExpedition()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Expedition_LEVEL)
            return true;
        else
        {
            string tips = string.Format(StringLoc.Loc("tTip_LockExpexitionForLevel"), GameEnum.OPEN_Expedition_LEVEL);
            PanelManagerCtrl.ShowPopup(tips, null);
            return false;
        }
    }
    /// <summary>
    /// 能否打开挖矿地图
    /// </summary>
    /// <returns></returns>
    public static bool OpenMine()
    {
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mine_LEVEL)
            return true;
        else
        {
            string tips = string.Format(StringLoc.Loc("tTip_LockMineForLevel"), GameEnum.OPEN_Mine_LEVEL);
            PanelManagerCtrl.ShowPopup(tips, null);
            return false;
        }
    }
    /// <summary>
    /// 测试远征是否结束
    /// </summary>
    /// <param name="pInfo"></param>
    /// <returns></returns>
    public static bool IsFinishedExpedition(SExpeditionTask pInfo)
    {
        // The task counts as finished 5 units of SyncTime.GetSystemTimeLong before its timeout.
        // Example: timeout 1000 is finished when the time value is 996 or more.
        bool pResult = pInfo.timeout - 5 <SyncTime.GetSystemTimeLong();
        return pResult;
    }
    /// <summary>
    /// 测试远征是否结束
    /// </summary>
    /// <param name="pInfo"></param>
    /// <returns></returns>
    public static bool IsFinishedExpedition(SGuildExpeditionTask pInfo)
    {
        bool pResult = pInfo.timeout - 5 < SyncTime.GetSystemTimeLong();
        return pResult;
    }
    /// <summary>
    /// 带稀有度的排序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int SortCardForRarity(CardInfo a, CardInfo b)
    {
        // Ascending comparer for List.Sort: the lower rarity comes first and equal rarities
        // compare as 0.
        if (a.Data.Rarity > b.Data.Rarity)
        {
            return 1;
        }
        else if (a.Data.Rarity < b.Data.Rarity)
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// 卡牌稀有度从低到高存储
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int SortCard(CardInfo a, CardInfo b)
    {
        // Sorts by ascending rarity, then by ascending Element among cards of equal rarity.
        if (a.Data.Rarity > b.Data.Rarity)
        {
            return 1;
        }
        else if (a.Data.Rarity < b.Data.Rarity)
        {
            return -1;
        }
        else
        {
            if (a.Data.Element > b.Data.Element)
            {
                return 1;
            }
            else if (a.Data.Element< b.Data.Element)
            {
                return -1;
            }
        }
        return 0;
    }

    /// <summary>
    /// 保存昵称到本地QA测试用
    /// </summary>
    public static void SaveNickNameInLocal()
    {
        // Stores the login identity and the recent server in PlayerPrefs, deletes any stored
        // password key, and calls Save so the changes are written right away.
        PlayerPrefs.SetString("KNickName", PlayerInfomation.Instance.NickName);
        PlayerPrefs.SetString("KGUserName", PlayerInfomation.Instance.UserName);
        PlayerPrefs.SetString("kRecentServerID", PlayerInfomation.Instance.ServerID);
        PlayerPrefs.SetString("kRecentServerName", PlayerInfomation.Instance.ServerName);
		PlayerPrefs.SetInt(PlayerInfomation.Instance.KEY_LoginType, Panel_StartNew.LoginType);
        PlayerPrefs.DeleteKey("KGPassword");
        PlayerPrefs.Save();
    }

    public static void SendGiveUpSearchMine(MineHoleSimpleInfo Info)
    {
        // A null mine sends no request.
        if (Info == null)
            return;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.releaseMineExploreProtect(Info.mineID));
    }

    public static void SendAllMineData()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.requestMyAllMineData());
    }

    public static void RemoveMineInfo(long mineID)
    {
        // Removes the first entry with this mine ID and tells the menu. The break follows the
        // RemoveAt, so the shifted indices and the stale count c are never used.
        if (PlayerInfomation.Instance.MineinfoSimpleVec != null)
        {
            for (int i = 0, c = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < c; i++)
            {
                MineHoleSimpleInfo index = (MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i];
                if (index.mineID == mineID)
                {
                    PlayerInfomation.Instance.MineinfoSimpleVec.RemoveAt(i);
                    MenuObject.Instance.On_UpdateMineHoleSimpleInfo(OperationResponse.Remove, index);
                    break;
                }
            }
        }
    }

    public static void RemoveSearchMine()
    {
        // The entries are copied first, because RemoveMineInfo removes from MineinfoSimpleVec
        // during the loop.
        List<MineHoleSimpleInfo> DeleteArray = new List<MineHoleSimpleInfo>();

        for (int i = 0, c = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < c; i++)
        {
            DeleteArray.Add((MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i]);
        }

        for (int i = 0, c = DeleteArray.Count; i < c; i++) 
        {
            MineHoleSimpleInfo index = DeleteArray[i];
            // Only valid mines owned by another nickname are released. Each gets an abortMine
            // request with false and is removed from local data.
            if (index.mineOwnerNick != PlayerInfomation.Instance.NickName && index.isMineValild == 1)
            {
                Debug.LogError("Remove MIne:" + index.mineOwnerNick+"tInfo.isMineValild:"+index.isMineValild);
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(index.mineID, false));
                RemoveMineInfo(index.mineID);
            }
        }
    }

    public static bool isMineValild(MineHoleSimpleInfo tInfo)
    {
        if (tInfo.isMineValild == 1)
            return true;
        return false; 
    }

    public static bool isSelfMine(MineHoleSimpleInfo Info)
    {
        // An empty owner list counts as the player's own mine. Otherwise the mine owner must equal
        // the last name in allOwnerList.
        if (Info.allOwnerList.Count == 0)
            return true;
        if (Info.mineOwnerNick.Equals(Info.allOwnerList[Info.allOwnerList.Count - 1]))
            return true;
        return false;
    }

    public static void AbortMine(long pMineID)
    {
        // Works on a copy for the same reason as RemoveSearchMine.
        List<MineHoleSimpleInfo> DeleteArray = new List<MineHoleSimpleInfo>();

        for (int i = 0, c = PlayerInfomation.Instance.MineinfoSimpleVec.Count; i < c; i++)
        {
            DeleteArray.Add((MineHoleSimpleInfo)PlayerInfomation.Instance.MineinfoSimpleVec[i]);
        }

        for (int i = 0, c = DeleteArray.Count; i < c; i++) 
        {
            MineHoleSimpleInfo index = DeleteArray[i];
            if (index.mineID== pMineID)
            {
                // The second abortMine argument is true only when the mine's owner nickname is the
                // player's own.
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.abortMine(index.mineID, index.mineOwnerNick == PlayerInfomation.Instance.NickName));
                RemoveMineInfo(index.mineID);
            }
        }
    }

    /// <summary>
    /// A card counts as new when no owned non-fragment card of rarity 2 or more has the same ID /
    /// 1000 % 1000 digits. Example: 4012305 gives 4012 and then 12. IDs missing from CardData, and
    /// the three listed IDs, are never new.
    /// </summary>
    public static bool IsNewCard(int CardID)
    {
        if (!DataManager.Instance.CardData.ContainsKey(CardID))
        {
            return false;
        }
        if (CardID == 4001100 || CardID == 4002100 || CardID == 4003100)
        {
            return false;
        }
        Dictionary<int, int> tList1 = new Dictionary<int, int>();
        List<CardInfo> tList = new List<CardInfo>(PlayerInfomation.Instance.CardData.Values);
        tList.Sort(SortCard);
        for (int i = 0, c = tList.Count; i < c; i++) 
        {
            CardInfo index = tList[i];
            if (index.Data.Rarity >= 2 && !index.IsFragment)
            {
                int tID = index.ID / 1000;
                tID = tID % 1000;
                if (!tList1.ContainsKey(tID))
                {
                    tList1.Add(tID, tID);
                }
            }
        }
        int tECardID = CardID / 1000;
        tECardID = tECardID % 1000;
        if (tList1.ContainsKey(tECardID))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Starts a new-card comparison. All three pools are cleared, then the equippable cards
    /// currently owned are stored in OldCardPool. SaveNewCard must be called after cards are
    /// gained.
    /// </summary>
    public static void SaveOldCard()
    {
        OldCardPool.Clear();
        NewCardPool.Clear();
        NewList.Clear();
        SaveCard(OldCardPool);
    }

    /// <summary>
    /// Takes a second snapshot and removes the keys that were already in the old one. The remaining
    /// cards go into NewList by full ID. Repeated calls without SaveOldCard keep adding to
    /// NewCardPool and NewList.
    /// </summary>
    public static void SaveNewCard()
    {
        SaveCard(NewCardPool);
        foreach (var kv in OldCardPool)
        {
            int key = kv.Key;
            if (NewCardPool.ContainsKey(key))
            {
                NewCardPool.Remove(key);
            }
        }
        foreach (var kv in NewCardPool)
        {
            int key = kv.Key;
            CardInfo tCardInfo = kv.Value;
            if (!NewList.ContainsKey(tCardInfo.ID))
            {
                NewList.Add(tCardInfo.ID, tCardInfo);
            }
        }
    }

    private static void SaveCard(Dictionary<int, CardInfo> tPool)
    {
        foreach (var i in  PlayerInfomation.Instance.CardData)
        {
            int key = i.Key;
            var CardInfo = i.Value;
            // Cards that cannot be equipped are not part of the comparison.
            if (!CardInfo.CanEquip)
            {
                continue;
            }
            int tECardID = CardInfo.ID ;
            tECardID = tECardID / 1000;
            tECardID = tECardID % 1000;
            // Only the first card met for each ID / 1000 % 1000 key is kept, in CardData
            // enumeration order.
            if (!tPool.ContainsKey(tECardID))
            {
                tPool.Add(tECardID, CardInfo);
            }
        }
    }

    /// <summary>
    /// Picks the next visible achievement to show after AchievementID: the first one, in
    /// enumeration order, with a larger ID and the same CriteriaType. A matching CriteriaEntry
    /// returns that ID. For per-map types, and for per-card entries of 101000 or more, the current
    /// ID is kept; other types move on. With no candidate, or if AchievementID is missing from the
    /// table, the current ID is returned or the indexer throws.
    /// </summary>
    public static int GetNextAchievementId(int AchievementID)
    {
        AchievementData data = DataManager.Instance.AchivementData[AchievementID];
        foreach (var i in DataManager.Instance.AchivementData)
        {
            int id = i.Key;
            AchievementData adata = DataManager.Instance.AchivementData[id];
            if (adata.IsShow == 0)
                continue;
            if (id > AchievementID)
            {
                AchievementData tdata = DataManager.Instance.AchivementData[id];
                if (tdata.CriteriaType == data.CriteriaType)
                {
                    if (tdata.CriteriaEntry == data.CriteriaEntry)
                    {
                        return id;
                    }
                    else if (data.CriteriaType == (int)AchievementType.EachPassMap || data.CriteriaType == (int)AchievementType.EachPassDataMap)
                    {
                        return AchievementID;
                    }
                    else if (data.CriteriaType == (int)AchievementType.EachCard)
                    {
                        if (data.CriteriaEntry >= 101000)
                        {
                            return AchievementID;
                        }
                        else
                        {
                            return id;
                        }
                    }
                    else
                    {
                        return id;
                    }
                }
            }
        }
        return AchievementID;
    }

    

    public static bool IsFiveBattleOver()
    {
        // True while five-battle data exists and the current time has not passed
        // FiveBattleOverTime. Null data or a later time gives false.
        if (PlayerInfomation.Instance.Fight5Data == null || SyncTime.GetSystemTimeLong() > PlayerInfomation.Instance.FiveBattleOverTime)
        {
            return false;
        }
        return true;
    }

    public static string PlayFiveBattleRank(bool isWorld)
    {
        // From hour 23 of the synced clock the "ranking being prepared" text replaces the numbers.
        if (SyncTime.GetSystemTime().Hour >= 23)
            return StringLoc.Loc("tReadyFiveBattleRank");
        if (isWorld)
        {
            // A negative world ranking means no rank and falls through to the no-rank text. The
            // today ranking is shown without such a check.
            if (PlayerInfomation.Instance.Fight5Data.WorldRankings >= 0)
            {
                return PlayerInfomation.Instance.Fight5Data.WorldRankings.ToString();
            }
        }
        else
        {
            return PlayerInfomation.Instance.Fight5Data.TodayRankings.ToString();
        }

        return StringLoc.Loc("tFiveBattleNoRank");
    }

    public static bool IsNewMap(int _MapID)
    {
        // Delegates to MapTool.IsNewMap.
        return MapTool.IsNewMap(_MapID);
    }

    /// <summary>
    /// Turns config card IDs into ID / 1000 groups, the form the card-set lists use. IDs missing
    /// from CardData are dropped, so the result can be shorter than the input.
    /// </summary>
    public static List<int> TeamRealdID(List<int> _TeamList)
    { 
        List<int> tTeamRealdID = new List<int>();
        for (int i = 0, c = _TeamList.Count; i < c; i++)
        {
            int _CardID = _TeamList[i];
            if (!DataManager.Instance.CardData.ContainsKey(_CardID))
            {
                continue;
            }

            int tECardID = _CardID / 1000;
            tTeamRealdID.Add(tECardID);
        }
        List<int> _ResultList = new List<int>(tTeamRealdID);
        return _ResultList;
    }

    public static int GetCardReadlID(int _ID)
    {
        // Same ID / 1000 grouping as TeamRealdID. Example: 4001205 gives 4001.
        int tECardID = _ID / 1000;
        return tECardID;
    }

    /// <summary>
    /// Lists every non-empty subset of a team of 1 to 5 members. Keys are size times 100 plus an
    /// ordinal, and the pair (1, 2) has key 205 whatever the team size. Example: 3 members give 7
    /// subsets: 101 to 103, then 201, 202 and 205, then 301. Teams of 0 or more than 5 members
    /// yield an empty dictionary.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> TeamComStumbles(List<int> tmpTeamList)
    {
        Dictionary<int, Dictionary<int, int>> tmpComList = new Dictionary<int, Dictionary<int, int>>();
        if (tmpTeamList.Count == 1)
        {
            tmpComList.Add(101, GetStumblesComOneList(tmpTeamList, 0));
        }
        else if (tmpTeamList.Count == 2)
        {
            tmpComList.Add(101, GetStumblesComOneList(tmpTeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(tmpTeamList, 1));

            tmpComList.Add(201, GetStumblesComTwoList(tmpTeamList, 0, 1));
            
        }
        else if (tmpTeamList.Count == 3)
        {
            tmpComList.Add(101, GetStumblesComOneList(tmpTeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(tmpTeamList, 1));
            tmpComList.Add(103, GetStumblesComOneList(tmpTeamList, 2));

            tmpComList.Add(201, GetStumblesComTwoList(tmpTeamList, 0, 1));
            tmpComList.Add(202, GetStumblesComTwoList(tmpTeamList, 0, 2));
            tmpComList.Add(205, GetStumblesComTwoList(tmpTeamList, 1, 2));

            tmpComList.Add(301, GetStumblesComThreeList(tmpTeamList, 0, 1, 2));
        }
        else if (tmpTeamList.Count == 4)
        {
            tmpComList.Add(101, GetStumblesComOneList(tmpTeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(tmpTeamList, 1));
            tmpComList.Add(103, GetStumblesComOneList(tmpTeamList, 2));
            tmpComList.Add(104, GetStumblesComOneList(tmpTeamList, 3));

            tmpComList.Add(201, GetStumblesComTwoList(tmpTeamList, 0, 1));
            tmpComList.Add(202, GetStumblesComTwoList(tmpTeamList, 0, 2));
            tmpComList.Add(203, GetStumblesComTwoList(tmpTeamList, 0, 3));
            tmpComList.Add(205, GetStumblesComTwoList(tmpTeamList, 1, 2));
            tmpComList.Add(206, GetStumblesComTwoList(tmpTeamList, 1, 3));
            tmpComList.Add(208, GetStumblesComTwoList(tmpTeamList, 2, 3));

            tmpComList.Add(301, GetStumblesComThreeList(tmpTeamList, 0, 1, 2));
            tmpComList.Add(302, GetStumblesComThreeList(tmpTeamList, 0, 1, 3));
            tmpComList.Add(304, GetStumblesComThreeList(tmpTeamList, 0, 2, 3));
            tmpComList.Add(307, GetStumblesComThreeList(tmpTeamList, 1, 2, 3));

            tmpComList.Add(401, GetStumblesComFourList(tmpTeamList, 0, 1, 2, 3));
        }
        else if (tmpTeamList.Count == 5)
        {
            tmpComList.Add(101, GetStumblesComOneList(tmpTeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(tmpTeamList, 1));
            tmpComList.Add(103, GetStumblesComOneList(tmpTeamList, 2));
            tmpComList.Add(104, GetStumblesComOneList(tmpTeamList, 3));
            tmpComList.Add(105, GetStumblesComOneList(tmpTeamList, 4));

            tmpComList.Add(201, GetStumblesComTwoList(tmpTeamList, 0, 1));
            tmpComList.Add(202, GetStumblesComTwoList(tmpTeamList, 0, 2));
            tmpComList.Add(203, GetStumblesComTwoList(tmpTeamList, 0, 3));
            tmpComList.Add(204, GetStumblesComTwoList(tmpTeamList, 0, 4));
            tmpComList.Add(205, GetStumblesComTwoList(tmpTeamList, 1, 2));
            tmpComList.Add(206, GetStumblesComTwoList(tmpTeamList, 1, 3));
            tmpComList.Add(207, GetStumblesComTwoList(tmpTeamList, 1, 4));
            tmpComList.Add(208, GetStumblesComTwoList(tmpTeamList, 2, 3));
            tmpComList.Add(209, GetStumblesComTwoList(tmpTeamList, 2, 4));
            tmpComList.Add(210, GetStumblesComTwoList(tmpTeamList, 3, 4));

            tmpComList.Add(301, GetStumblesComThreeList(tmpTeamList, 0, 1, 2));
            tmpComList.Add(302, GetStumblesComThreeList(tmpTeamList, 0, 1, 3));
            tmpComList.Add(303, GetStumblesComThreeList(tmpTeamList, 0, 1, 4));
            tmpComList.Add(304, GetStumblesComThreeList(tmpTeamList, 0, 2, 3));
            tmpComList.Add(305, GetStumblesComThreeList(tmpTeamList, 0, 2, 4));
            tmpComList.Add(306, GetStumblesComThreeList(tmpTeamList, 0, 3, 4));
            tmpComList.Add(307, GetStumblesComThreeList(tmpTeamList, 1, 2, 3));
            tmpComList.Add(308, GetStumblesComThreeList(tmpTeamList, 1, 2, 4));
            tmpComList.Add(309, GetStumblesComThreeList(tmpTeamList, 1, 3, 4));
            tmpComList.Add(310, GetStumblesComThreeList(tmpTeamList, 2, 3, 4));

            tmpComList.Add(401, GetStumblesComFourList(tmpTeamList, 0, 1, 2, 3));
            tmpComList.Add(402, GetStumblesComFourList(tmpTeamList, 0, 1, 2, 4));
            tmpComList.Add(403, GetStumblesComFourList(tmpTeamList, 0, 1, 3, 4));
            tmpComList.Add(404, GetStumblesComFourList(tmpTeamList, 0, 2, 3, 4));
            tmpComList.Add(405, GetStumblesComFourList(tmpTeamList, 1, 2, 3, 4));
            // The five indices come in a rotated order. IsStumblesHaveThis only counts members in
            // a set, so the order does not change the result.
            tmpComList.Add(501, GetStumblesComFiveList(tmpTeamList, 1, 2, 3, 4, 0));
        }
        return tmpComList;
    }

    /// <summary>
    /// Checks every subset against every card-set effect and collects the IDs of effects that at
    /// least one subset triggers, each stored as key and value. _AddNum counts extra members as if
    /// they were present.
    /// </summary>
    private static Dictionary<int, int> TeamComCanStumbles(Dictionary<int, Dictionary<int, int>> tmpComList, int _AddNum)
    {
        Dictionary<int, CardSetEffectData> tmpDictionary = DataManager.Instance.CardSetEffectData;
        Dictionary<int, int> tmpCanList = new Dictionary<int, int>();

        foreach (var i in tmpComList)
        {
            Dictionary<int, int> tmpCom = i.Value;
            foreach (var j in tmpDictionary)
            {
                int tID = j.Key;
                bool flg = IsStumblesHaveThis(j.Value, tmpCom, _AddNum);
                if (flg && !tmpCanList.ContainsKey(tID))
                {
                    tmpCanList.Add(tID, tID);
                }
            }
        }

        return tmpCanList;
    }

    public static Dictionary<int, int> CheckStumbles(List<int> _TeamList, bool _FlagAlready)
    {
        // The team is reduced to ID / 1000 groups before subsets are built.
        List<int> tmpTeamList = TeamRealdID(_TeamList);
        Dictionary<int, Dictionary<int, int>> tmpComList = new Dictionary<int, Dictionary<int, int>>();
        // With _MinNum 1, GetStumblesMayCom yields the same subsets as TeamComStumbles for teams
        // of 1 to 5, so both branches give the same result today.
        if (_FlagAlready)
        {
            tmpComList = TeamComStumbles(tmpTeamList);
        }
        else
        {
            tmpComList = GetStumblesMayCom(tmpTeamList, 1);
        }
        Dictionary<int, int> tmpCanList = new Dictionary<int, int>();
        tmpCanList.Clear();
        tmpCanList = TeamComCanStumbles(tmpComList, 0);

        return tmpCanList;
    }

    /// <summary>
    /// The same as the two-argument overload, but set requirements are checked as if _AddNum more
    /// matching members were present.
    /// </summary>
    public static Dictionary<int, int> CheckStumbles(List<int> _TeamList, bool _FlagAlready, int _AddNum)
    {
        List<int> tmpTeamList = TeamRealdID(_TeamList);
        Dictionary<int, CardSetEffectData> tmpDictionary = DataManager.Instance.CardSetEffectData;
        Dictionary<int, Dictionary<int, int>> tmpComList = new Dictionary<int, Dictionary<int, int>>();
        if (_FlagAlready)
        {
            tmpComList = TeamComStumbles(tmpTeamList);
        }
        else
        {
            tmpComList = GetStumblesMayCom(tmpTeamList, 1);
        }
        Dictionary<int, int> tmpCanList = TeamComCanStumbles(tmpComList, _AddNum);

        return tmpCanList;
    }

    /// <summary>
    /// Converts IDs, builds subsets with minimum 1 and tests every set effect with no extra
    /// members. This gives the same result as CheckStumbles(_TeamList, false).
    /// </summary>
    public static Dictionary<int, int> CheckStumblesForOne(List<int> _TeamList)
    {
        List<int> tmpTeamList = new List<int>();
        for (int i = 0, c = _TeamList.Count; i < c; i++)
        {
            int _CardID = _TeamList[i];
            if (!DataManager.Instance.CardData.ContainsKey(_CardID))
            {
                continue;
            }

            int tECardID = _CardID / 1000;
            tmpTeamList.Add(tECardID);
        }
        List<int> _ResultList = new List<int>(tmpTeamList);
        Dictionary<int, CardSetEffectData> tmpDictionary = DataManager.Instance.CardSetEffectData;
        Dictionary<int, Dictionary<int, int>> tmpComList = new Dictionary<int, Dictionary<int, int>>();
        tmpComList = GetStumblesMayCom(_ResultList, 1);
        Dictionary<int, int> tmpCanList = new Dictionary<int, int>();
        foreach (var i in tmpComList)
        {
            Dictionary<int, int> tmpCom = i.Value;
            foreach (var j in tmpDictionary)
            {
                int tID = j.Key;

                bool flg = IsStumblesHaveThis(j.Value, tmpCom,0);
                if (flg && !tmpCanList.ContainsKey(tID))
                {
                    tmpCanList.Add(tID, tID);
                }
            }
        }
        return tmpCanList;
    }

    public static bool CheckMergeId(int _ID, List<int> _SutbelData)
    {
        // The ID must exist in both CardData and ItemData, and its ID / 1000 group must be in the
        // given list.
        if (DataManager.Instance.CardData.ContainsKey(_ID) && DataManager.Instance.ItemData.ContainsKey(_ID))
        {
            int tSubID = _ID / 1000;
            if (_SutbelData.Contains(tSubID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 找出MonsterID对应符合成员
    /// </summary>
    /// <param name="_StumbelID"></param>
    /// <returns></returns>
    public static int FindSomeCardForStumbel(int _StumbelID, List<int> _TeamListID)
    { 
        // Counts how many team members belong to the card set. Unknown set IDs give 0, and members
        // missing from CardData or ItemData are skipped. Example: set cards {4001, 4002} with team
        // IDs 4001100, 4002100 and 4009100 gives 2.
        if (!DataManager.Instance.CardSetEffectData.ContainsKey(_StumbelID))
        {
            return 0;
        }

        CardSetEffectData tDataType = DataManager.Instance.CardSetEffectData[_StumbelID];
        List<int> sublist = tDataType.Cards;
        int _Num = 0;
        for (int i = 0, c = _TeamListID.Count; i < c; i++)
        {   
            int _CardID= _TeamListID[i];
            if (!DataManager.Instance.CardData.ContainsKey(_CardID) || !DataManager.Instance.ItemData.ContainsKey(_CardID))
            {
                continue;
            }

            int itemID = _CardID / 1000;

            if (sublist.Contains(itemID))
            {
                _Num++;
            }
        }

        return _Num;
    }

    /// <summary>
    /// _MinNum的个数包含4个。。。并不是<4
    /// </summary>
    /// <param name="_TeamList"></param>
    /// <param name="_MinNum"></param>
    /// <returns></returns>
    private static Dictionary<int, Dictionary<int, int>> GetStumblesMayCom(List<int> _TeamList,int _MinNum)
    {
        Dictionary<int, Dictionary<int, int>> tmpComList = new Dictionary<int, Dictionary<int, int>>();

		// The conditions are independent ifs, but only the block whose size equals the team count
		// can run. For a given count, a larger _MinNum than the count skips it and yields an empty
		// dictionary.
		if (_TeamList.Count == 1 && _MinNum <= 1)
		{
			tmpComList.Add(101, GetStumblesComOneList(_TeamList, 0));
		}

		if (_TeamList.Count == 2 && _MinNum <= 2)
		{
			tmpComList.Add(101, GetStumblesComOneList(_TeamList, 0));
			tmpComList.Add(102, GetStumblesComOneList(_TeamList, 1));

			tmpComList.Add(201, GetStumblesComTwoList(_TeamList, 0, 1));

		}

		if (_TeamList.Count == 3 && _MinNum <= 3)
		{
			tmpComList.Add(101, GetStumblesComOneList(_TeamList, 0));
			tmpComList.Add(102, GetStumblesComOneList(_TeamList, 1));
			tmpComList.Add(103, GetStumblesComOneList(_TeamList, 2));

			tmpComList.Add(201, GetStumblesComTwoList(_TeamList, 0, 1));
			tmpComList.Add(202, GetStumblesComTwoList(_TeamList, 0, 2));
			tmpComList.Add(205, GetStumblesComTwoList(_TeamList, 1, 2));

			tmpComList.Add(301, GetStumblesComThreeList(_TeamList, 0, 1, 2));
		}
        if (_TeamList.Count == 4 && _MinNum <= 4)
        {
            tmpComList.Add(101, GetStumblesComOneList(_TeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(_TeamList, 1));
            tmpComList.Add(103, GetStumblesComOneList(_TeamList, 2));
            tmpComList.Add(104, GetStumblesComOneList(_TeamList, 3));

            tmpComList.Add(201, GetStumblesComTwoList(_TeamList, 0, 1));
            tmpComList.Add(202, GetStumblesComTwoList(_TeamList, 0, 2));
            tmpComList.Add(203, GetStumblesComTwoList(_TeamList, 0, 3));
            tmpComList.Add(205, GetStumblesComTwoList(_TeamList, 1, 2));
            tmpComList.Add(206, GetStumblesComTwoList(_TeamList, 1, 3));
            tmpComList.Add(208, GetStumblesComTwoList(_TeamList, 2, 3));

            tmpComList.Add(301, GetStumblesComThreeList(_TeamList, 0, 1, 2));
            tmpComList.Add(302, GetStumblesComThreeList(_TeamList, 0, 1, 3));
            tmpComList.Add(304, GetStumblesComThreeList(_TeamList, 0, 2, 3));
            tmpComList.Add(307, GetStumblesComThreeList(_TeamList, 1, 2, 3));

            tmpComList.Add(401, GetStumblesComFourList(_TeamList, 0, 1, 2, 3));
        }
        else if (_TeamList.Count == 5 && _MinNum <= 5)
        {
            tmpComList.Add(101, GetStumblesComOneList(_TeamList, 0));
            tmpComList.Add(102, GetStumblesComOneList(_TeamList, 1));
            tmpComList.Add(103, GetStumblesComOneList(_TeamList, 2));
            tmpComList.Add(104, GetStumblesComOneList(_TeamList, 3));
            tmpComList.Add(105, GetStumblesComOneList(_TeamList, 4));

            tmpComList.Add(201, GetStumblesComTwoList(_TeamList, 0, 1));
            tmpComList.Add(202, GetStumblesComTwoList(_TeamList, 0, 2));
            tmpComList.Add(203, GetStumblesComTwoList(_TeamList, 0, 3));
            tmpComList.Add(204, GetStumblesComTwoList(_TeamList, 0, 4));
            tmpComList.Add(205, GetStumblesComTwoList(_TeamList, 1, 2));
            tmpComList.Add(206, GetStumblesComTwoList(_TeamList, 1, 3));
            tmpComList.Add(207, GetStumblesComTwoList(_TeamList, 1, 4));
            tmpComList.Add(208, GetStumblesComTwoList(_TeamList, 2, 3));
            tmpComList.Add(209, GetStumblesComTwoList(_TeamList, 2, 4));
            tmpComList.Add(210, GetStumblesComTwoList(_TeamList, 3, 4));

            tmpComList.Add(301, GetStumblesComThreeList(_TeamList, 0, 1, 2));
            tmpComList.Add(302, GetStumblesComThreeList(_TeamList, 0, 1, 3));
            tmpComList.Add(303, GetStumblesComThreeList(_TeamList, 0, 1, 4));
            tmpComList.Add(304, GetStumblesComThreeList(_TeamList, 0, 2, 3));
            tmpComList.Add(305, GetStumblesComThreeList(_TeamList, 0, 2, 4));
            tmpComList.Add(306, GetStumblesComThreeList(_TeamList, 0, 3, 4));
            tmpComList.Add(307, GetStumblesComThreeList(_TeamList, 1, 2, 3));
            tmpComList.Add(308, GetStumblesComThreeList(_TeamList, 1, 2, 4));
            tmpComList.Add(309, GetStumblesComThreeList(_TeamList, 1, 3, 4));
            tmpComList.Add(310, GetStumblesComThreeList(_TeamList, 2, 3, 4));

            tmpComList.Add(401, GetStumblesComFourList(_TeamList, 0, 1, 2, 3));
            tmpComList.Add(402, GetStumblesComFourList(_TeamList, 0, 1, 2, 4));
            tmpComList.Add(403, GetStumblesComFourList(_TeamList, 0, 1, 3, 4));
            tmpComList.Add(404, GetStumblesComFourList(_TeamList, 0, 2, 3, 4));
            tmpComList.Add(405, GetStumblesComFourList(_TeamList, 1, 2, 3, 4));
            tmpComList.Add(501, GetStumblesComFiveList(_TeamList, 1, 2, 3, 4, 0));
        }
        return tmpComList;
    }

    /// <summary>
    /// Counts the subset's members that appear in the set's Cards list. Any effect with a non-zero
    /// type whose key, the required member count, is at most that count plus _AddNum triggers the
    /// set. Example: Cards {4001, 4002, 4003}, subset {4001, 4002}, effects keyed 2 and 3 with
    /// non-zero type: 2 ≥ 2 gives true.
    /// </summary>
    private static bool IsStumblesHaveThis(CardSetEffectData _CardSetEffectData, Dictionary<int, int> _ComData,int _AddNum)
    {
        bool _IsHave = false;
        List<int> tList = _CardSetEffectData.Cards;
        // A null subset comes from a failed index check in the subset builders. It is logged and
        // treated as no match.
        if (_ComData == null)
        {
            Debug.LogError("IsStumblesHaveThis Error");
            return _IsHave;
        }
        if (_ComData.Count == 0)
        {
            return _IsHave;
        }
        int _Num = 0;

        foreach (var i in _ComData)
        {
            // Each value in the subset is counted separately, so a group listed twice on the team
            // counts twice.
            int _CardID = i.Value;
            if (tList.Contains(_CardID))
            {
                _Num++;
            }
        }

        foreach (var i in _CardSetEffectData.Effects)
        {
            int _EffectNum = i.Key;
            CardSetEffect tData= i.Value;
            if (tData.type != 0 && _Num + _AddNum >= _EffectNum)
            {
                return true;
            }
        }

        return _IsHave;
    }

    /// <summary>
    /// 获取开启碰撞ID 1 个
    /// </summary>
    /// <param name="_TeamList">队伍列表</param>
    /// <param name="i">数组里面的第i位</param>
    /// <returns></returns>
    private static Dictionary<int, int> GetStumblesComOneList(List<int> _TeamList, int i)
    {
        if (i < 0 || i >= _TeamList.Count)
        {
            Debug.LogError("PlayerInfoDatatool Class ,GetStumblesComList Function Error");
            return null;
        }
        return new Dictionary<int, int>() { { 0, _TeamList[i] }};
    }

    /// <summary>
    /// 获取开启碰撞ID 2 个
    /// </summary>
    /// <param name="_TeamList">队伍列表</param>
    /// <param name="i">数组里面的第i位</param>
    /// <param name="i1">数组里面的第i1位</param>
    /// <returns></returns>
    private static Dictionary<int, int> GetStumblesComTwoList(List<int> _TeamList, int i, int i1)
    {
        if (i < 0 || i1 < 0 || i >= _TeamList.Count || i1 >= _TeamList.Count)
        {
            Debug.LogError("PlayerInfoDatatool Class ,GetStumblesComList Function Error");
            return null;
        }
        return new Dictionary<int, int>() { { 0, _TeamList[i] }, { 1, _TeamList[i1] } };
    }

    /// <summary>
    /// 获取开启碰撞ID 3 个
    /// </summary>
    /// <param name="_TeamList">队伍列表</param>
    /// <param name="i">数组里面的第i位</param>
    /// <param name="i1">数组里面的第i1位</param>
    /// <param name="i2">数组里面的第i2位</param>
    /// <returns></returns>
    private static Dictionary<int, int> GetStumblesComThreeList(List<int> _TeamList, int i, int i1, int i2)
    {
        if (i < 0 || i1 < 0 || i2 < 0 || i >= _TeamList.Count || i1 >= _TeamList.Count || i2 >= _TeamList.Count)
        {
            Debug.LogError("PlayerInfoDatatool Class ,GetStumblesComList Function Error");
            return null;
        }
        return new Dictionary<int, int>() { { 0, _TeamList[i] }, { 1, _TeamList[i1] }, { 2, _TeamList[i2] } };
    }

    /// <summary>
    /// 获取开启碰撞ID 4 个
    /// </summary>
    /// <param name="_TeamList">队伍列表</param>
    /// <param name="i">数组里面的第i位</param>
    /// <param name="i1">数组里面的第i1位</param>
    /// <param name="i2">数组里面的第i2位</param>
    /// <param name="i3">数组里面的第i3位</param>
    /// <returns></returns>
    private static Dictionary<int, int> GetStumblesComFourList(List<int> _TeamList, int i, int i1, int i2, int i3)
    {
        if (i < 0 || i1 < 0 || i2 < 0 || i3 < 0 || i >= _TeamList.Count || i1 >= _TeamList.Count || i2 >= _TeamList.Count || i3 >= _TeamList.Count)
        {
            Debug.LogError("PlayerInfoDatatool Class ,GetStumblesComList Function Error");
            return null;
        }
        return new Dictionary<int, int>() { { 0, _TeamList[i] }, { 1, _TeamList[i1] }, { 2, _TeamList[i2] }, { 3, _TeamList[i3] } };
    }

    /// <summary>
    /// 获取开启碰撞ID 5 个
    /// </summary>
    /// <param name="_TeamList">队伍列表</param>
    /// <param name="i">数组里面的第i位</param>
    /// <param name="i1">数组里面的第i1位</param>
    /// <param name="i2">数组里面的第i2位</param>
    /// <param name="i3">数组里面的第i3位</param>
    /// <param name="i4">数组里面的第i4位</param>
    /// <returns></returns>
    private static Dictionary<int, int> GetStumblesComFiveList(List<int> _TeamList, int i, int i1, int i2, int i3, int i4)
    {
        if (i < 0 || i1 < 0 || i2 < 0 || i3 < 0 || i4 < 0 || i >= _TeamList.Count || i1 >= _TeamList.Count || i2 >= _TeamList.Count || i3 >= _TeamList.Count)
        {
            Debug.LogError("PlayerInfoDatatool Class ,GetStumblesComList Function Error");
            return null;
        }
        return new Dictionary<int, int>() { { 0, _TeamList[i] }, { 1, _TeamList[i1] }, { 2, _TeamList[i2] }, { 3, _TeamList[i3] }, { 4, _TeamList[i4] } };
    }

    /// <summary>
    /// 检查是否使用过公会卡牌了
    /// </summary>
    /// <returns></returns>
    public static bool AlreadyUseGuildCard()
    {
        // No island member info means no guild card has been used. A non-zero member ID means one
        // has.
        if (PlayerInfomation.Instance.sSIslandMemberInfo == null)
        {
            return false;
        }
        if (PlayerInfomation.Instance.sSIslandMemberInfo.memeberID != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// btInit_EveryDay
    /// </summary>
    /// <param name="_day"></param>
    /// <returns></returns>
    public static bool InitDayRewardIconSingleType_EveryDay(int _day)
    {
        if (PlayerInfomation.Instance.sSevenDaysData.curDay >= _day)//是否已经到领取期限
        {
            if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_day))
            {
                SEachDayData SEachData = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_day];
                for (int i = 0; i < 2; i++)//这个类型有两个
                {
                    if (SEachData.daily.ContainsKey(i) && SEachData.daily[i].isGot == (int)ToggleDayState.NoGot)
                    {
                        return true;
                    }
                    else if (!SEachData.daily.ContainsKey(i))//没有领取信息
                    {
                        return true;
                    }
                }

            }
            else
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="_Day"></param>
    /// <returns></returns>
    public static bool InitDayRewardIconSingleType_Rechange(int _Day)//充值按钮
    {
        // The recharge reward needs the day reached, a config row, and goldNum at least equal to
        // the row's Rechange threshold. After that, a missing day record, a missing slot 0, or
        // slot 0 marked NoGot makes it collectable.
        if (PlayerInfomation.Instance.sSevenDaysData.curDay >= _Day && DataManager.Instance.SevendaysData.ContainsKey(_Day))//是否已经到领取期限
        {
            SevendaysData pData = DataManager.Instance.SevendaysData[_Day];
            if (PlayerInfomation.Instance.sSevenDaysData.goldNum >= pData.Rechange)
            {
                if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_Day))
                {
                    SEachDayData SEachData = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_Day];
                    if (PlayerInfomation.Instance.sSevenDaysData.goldNum >= pData.Rechange && SEachData.recharge.ContainsKey(0) && SEachData.recharge[0].isGot == (int)ToggleDayState.NoGot)
                    {
                        return true;
                    }
                    else if (PlayerInfomation.Instance.sSevenDaysData.goldNum >= pData.Rechange && !SEachData.recharge.ContainsKey(0))
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

        }

        return false;
    }


    /// <summary>
    /// 特殊任务的检测
    /// </summary>
    /// <param name="_Day"></param>
    /// <param name="_index">索引值</param>
    /// <returns></returns>
    public static bool InitDayRewardIconSingleType_SpecialMission(int _Day, int _index)
    {
        if (PlayerInfomation.Instance.sSevenDaysData.curDay >= _Day
            && PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_Day)
            && DataManager.Instance.SevendaysData.ContainsKey(_Day))//是否已经到领取期限
        {
            SEachDayData SEachData = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_Day];
            SevendaysData pData = DataManager.Instance.SevendaysData[_Day];
            int pType = 0;
            // Index 0 selects the Special1 type, and any other index selects Special2.
            if (_index == 0)
            {
                pType = DataManager.Instance.SevendaysData[_Day].Special1;
            }
            else
            {
                pType = DataManager.Instance.SevendaysData[_Day].Special2;
            }
            List<int> missionIDlist = new List<int>();
            // Collects every mission configured for this type and day. The loop below then looks
            // for one whose progress reached MaxMissionNum and is not yet collected.
            foreach (var i in DataManager.Instance.SevendaymissionData)
            {
                SevendaymissionData pmData = i.Value;
                if (pmData.Type == pType && pmData.Day == _Day)
                {
                    missionIDlist.Add(i.Key);
                }
            }
            for (int i = 0; i < missionIDlist.Count; i++)
            {
                int MissionID = missionIDlist[i];
                if (DataManager.Instance.SevendaymissionData.ContainsKey(MissionID))
                {
                    SevendaymissionData MData = DataManager.Instance.SevendaymissionData[MissionID];
                    //判断任务是否完成
                    if (SEachData.special.ContainsKey(MissionID) && SEachData.special[MissionID].num >= MData.MaxMissionNum && SEachData.special[MissionID].isGot == (int)ToggleDayState.NoGot)
                    {
                        return true;
                    }

                }
            }
        }

        return false;
    }
   

    public static bool InitDayRewardIconSingleType_HalfPrice(int _Day)
    {

        // Half-price items count once the day is reached and configured. A missing day record
        // means collectable; otherwise any item index that NewPlayerSupprotHaflPriceItem reports
        // as not yet collected makes it collectable.
        if (PlayerInfomation.Instance.sSevenDaysData.curDay >= _Day)//是否已经到领取期限
        {
            if (DataManager.Instance.SevendaysData.ContainsKey(_Day))
            {
                SevendaysData pData = DataManager.Instance.SevendaysData[_Day];
                if (PlayerInfomation.Instance.sSevenDaysData.eachDayMap.ContainsKey(_Day))
                {
                    SEachDayData SEachData = PlayerInfomation.Instance.sSevenDaysData.eachDayMap[_Day];
                    for (int i = 0; i < pData.HalfPrice.Count; ++i)
                    {
                        if (!NewPlayerSupprotHaflPriceItem.IsGetReward(_Day, i))
                        {
                            return true;
                        }

                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }


	
    /// <summary>
    /// Returns the member count of the clan row for today's guild level, or 20 when the table is
    /// missing or has no key equal to that level. The row used is the first whose Level field
    /// matches, found by scanning the rows.
    /// </summary>
    public static int GuildLivenessRat()
    {
        int pResult = 20;
        if (DataManager.Instance.ClanData != null && DataManager.Instance.ClanData.ContainsKey(PlayerInfomation.Instance.TodayGuildLevel))
        {
            ClanData tempData = null;
            foreach(var i in DataManager.Instance.ClanData)
            {
                if(i.Value.Level == PlayerInfomation.Instance.TodayGuildLevel)
                {
                    tempData = i.Value;
                    break;
                }
            }
            pResult = tempData.Member;
        }
        return pResult;
    }
	

    public static void InitGuildDailyEventData()
    {
        // Raises GuildLivenessMax to the largest NeedPoints among all daily guild events. It never
        // lowers the value, so repeated calls are harmless.
        foreach (var i in DataManager.Instance.GuildDailyEventData)
        {
            GuildDailyEventData mdata = i.Value;
            if (mdata.NeedPoints() > PlayerInfomation.Instance.GuildLivenessMax)
                PlayerInfomation.Instance.GuildLivenessMax = mdata.NeedPoints();
        }
    }

    /// <summary>
    /// Type 2 opens the event panel. Type 3 opens the boss info panel and passes _flg to its
    /// ShowPanel. Any other value opens the PVE home panel.
    /// </summary>
    public static void OpenMainPVEUI(int _Type, bool _flg)
    {
        if (_Type == 2)
        {
            PanelManagerCtrl.BringIn("HomeEvent_Panel", SwitchType.None);
        }
        else if (_Type == 3)
        {
            PanelManagerCtrl.BringIn("HomeBossInfo_Panel", SwitchType.None);
            PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(_flg);
        }
        else
        {
            PanelManagerCtrl.BringIn("PVEHome_Panel", SwitchType.None);
        }
    }

    /// <summary>
    /// The name-only counterpart of OpenMainPVEUI, used when the panel must be opened after a scene
    /// load. Both must map each type to the same panel.
    /// </summary>
    public static string OpenMainPVEUIStr(int _Type)
    {
        if (_Type == 2)
        {
            return "HomeEvent_Panel";
        }
        else if (_Type == 3)
        {
            return "HomeBossInfo_Panel";
        }
        else
        {
            return "PVEHome_Panel";
        }
    }

    /// <summary>
    /// Guild level values copied out of one ClanData row by GetGuildLevelData.
    /// </summary>
    public struct GuildLevelData
    {
        public int NeedExp;
        public int MaxMember;
        public int BaseMapId;
    }

    /// <summary>
    /// Per-map guild data copied out of one ClanData row by GetMapInfo.
    /// </summary>
    public struct GuildLevelMaplist
    {
        public int NeedComepleteMapId;
        public int Progress;
        public int BossId;
    }


    /// <summary>
    /// Uses the first ClanData row with this level. BaseMapId stays 0 when the row unlocks no area,
    /// and an unknown level yields an all-zero struct.
    /// </summary>
    public static GuildLevelData GetGuildLevelData(int Level)
    {
        GuildLevelData tData = new GuildLevelData();
        foreach (var i in DataManager.Instance.ClanData)
        {
            if (i.Value.Level == Level)
            {
                tData.NeedExp = i.Value.NeedExp;
                tData.MaxMember = i.Value.Member;
                if (i.Value.UnlockArea != 0)
                {
                    tData.BaseMapId = DataManager.Instance.LevelData[i.Value.UnlockArea].BaseMapID;
                }
                break;
            }
        }
        return tData;
    }

    public static GuildLevelMaplist GetMapInfo(int MapId)
    {
        GuildLevelMaplist tData = new GuildLevelMaplist();
        foreach (var i in DataManager.Instance.ClanData)
        {
            if (i.Value.UnlockArea == MapId)
            {
                // Progress is stored as a string in the table and parsed here, so a non-numeric
                // value throws.
                tData.Progress = int.Parse(i.Value.Progress);
                tData.BossId = i.Value.BossId;
                tData.NeedComepleteMapId = i.Value.NeedCompleteMapId;
                break;
            }
        }
        return tData;
    }

    /// <summary>
    /// Collects the distinct base map IDs of all areas that clan levels unlock, as key and value.
    /// </summary>
    public static Dictionary<int, int> GetGuildBaseMapId()
    {
        Dictionary<int, int> tList = new Dictionary<int, int>();
        foreach (var i in DataManager.Instance.ClanData)
        {

            if (i.Value.UnlockArea != 0)
            {
                int tMapId = DataManager.Instance.LevelData[i.Value.UnlockArea].BaseMapID;
                if (!tList.ContainsKey(tMapId))
                    tList.Add(tMapId, tMapId);
            }
        }
        return tList;
    }
    public struct GuildBaseMapDataInfo
    {
        public int AttackCount;
        public int ResetCost;
        public int GuildLevel;
    }

    public static GuildBaseMapDataInfo GetGuildBaseMapDataInfo(int BaseMapId)
    {
        GuildBaseMapDataInfo tData = new GuildBaseMapDataInfo();
        // There is no break, so when several clan rows unlock areas on the same base map, the
        // values of the last such row in enumeration order are returned.
        foreach (var i in DataManager.Instance.ClanData)
        {
            if (i.Value.UnlockArea != 0)
            {
                int tMapId = DataManager.Instance.LevelData[i.Value.UnlockArea].BaseMapID;
                if (tMapId == BaseMapId)
                {
                    tData.AttackCount = i.Value.AttackCount;
                    tData.ResetCost = i.Value.ResetCost;
                    tData.GuildLevel = i.Value.Level;
                }

            }
        }
        return tData;
    }

    /// <summary>
    /// Sums monster HP over every wave of the battle into a long. Example: a first wave with
    /// monsters of 1000 and 2000 HP and a second with 3000 gives 6000.
    /// </summary>
    public static long GetGuildMapAllProgress(int tMapId)
    {
        long AllProgress = 0;
        BattleData LevelData = DataManager.Instance.BattleData[tMapId];
        for (int i = 0; i < LevelData.Waves.Count; i++)
        {
            BattleWaveData BWData = DataManager.Instance.BattleWaveData[LevelData.Waves[i]];
            foreach (var Monsterj in BWData.Monsters)
            {
                AllProgress += DataManager.Instance.MonsterData[Monsterj.Value].HP;
            }
        }
        return AllProgress;
    }

    /// <summary>
    /// Returns the number of active effects for a set ID, or 0 for an unknown ID.
    /// </summary>
    public static int EffectNum(int _ID)
    {
        if (DataManager.Instance.CardSetEffectData.ContainsKey(_ID))
        {
            return EffectNum((DataManager.Instance.CardSetEffectData[_ID]));
        }
        return 0;
    }

    /// <summary>
    /// Counts the effects with a non-zero type, the same ones IsStumblesHaveThis can trigger.
    /// </summary>
    public static int EffectNum(CardSetEffectData _Data)
    {
        int _EffectNum = 0;
        foreach (var i in _Data.Effects)
        {
            CardSetEffect tData = i.Value;
            if (tData.type != 0)
            {
                _EffectNum++;
            }
        }
        return _EffectNum;
    }
}
