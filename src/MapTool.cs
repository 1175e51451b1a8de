/*
 * Decides which maps in the level table the player may enter, using each map's MapTypeSub (1 to 6)
 * and whether it is a region entry (BaseMapID 0) or a stage inside one (BaseMapID set to its
 * region). IsUnlockMap is the entry point: it sends region IDs to checks that scan the table for
 * any open child stage, and stage IDs to per-type checks. Those checks share three steps: a
 * prerequisite on another track, a first-map shortcut, and a comparison against the player's
 * stored progress ID for that type. All state is read from the DataManager and PlayerInfomation
 * singletons and nothing is written, so results change only when those change. The public helpers
 * after the region reuse the same lookups for "next map", star counting and opening the guild
 * panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapTool
{
    /// <summary>
    /// Ascending integer order; used only to sort region IDs in UnlockNextBaseMapIDInType so the
    /// first ID above the progress mark is the nearest one.
    /// </summary>
    static Comparison<int> comp = (a, b) => a.CompareTo(b);
    #region IsFirstMap
    //添加一个专门判断地图是否解锁的判断
    public static bool IsUnlockMap(int _MapID)
    {
        // Unknown IDs fall out as locked here, so every dispatched check below can index LevelData
        // without its own existence test.
        bool mtest = false;
        if (!IsValidMapID(_MapID))
            return mtest;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        int mapType = levelData.MapTypeSub;
        // A zero BaseMapID marks a region entry; any other value names the region that this stage
        // belongs to.
        if (levelData.BaseMapID == 0)
        {
            if (mapType == 1)
            {
                return IsUnlockMap_Big_Normal(_MapID);
            }
            else if (mapType == 2)
            {
                return IsUnlockMap_Big_Hard(_MapID);
            }
            else if (mapType == 3)
            {
                return IsUnlock_Big_Event(_MapID);
            }
            else if (mapType == 4)
            {
                return IsUnlock_Big_LostIsland(_MapID);
            }
            else if (mapType == 5)
            {
                return IsUnLock_Map_Guild(_MapID);
            }
            else if (mapType == 6)
            {
                return IsUnLock_Map_Nightmare(_MapID);
            }
            // Region entries with a MapTypeSub outside 1 to 6 are reported locked.
            return false;
        }
        if (mapType == 1)
        {
            return IsUnlock_Map_SmallNormal(_MapID);
        }
        else if (mapType == 2)
        {
            return IsUnlock_Map_SmallHard(_MapID);
        }
        else if (mapType == 3)
        {
            return IsUnlock_Map_SmallEvent(_MapID);
        }
        else if (mapType == 4)
        {
            return IsUnlock_Map_SmallLostIsland(_MapID);
        }
        else if (mapType == 5)
        {
            return IsUnlock_Map_SmallGuild(_MapID);
        }
        else if (mapType == 6)
        {
            return IsUnlock_Map_SmallNightmare(_MapID);
        }
        // Stages with an unrecognised MapTypeSub are also locked.
        return false;
    }
    //添加一个解锁一批大地图
    private static bool IsUnlockMap_Big_Normal(int _BaseMapID)
    {
        //有任意一个小地图可以开启那大地图就可以开启
        foreach (var map in DataManager.Instance.LevelData)
        {
            // Walks the entire level table on every call, so cost grows with the table size. The
            // region opens as soon as one child stage passes the type 1 stage check.
            if (map.Value.BaseMapID == _BaseMapID)
            {
                if (IsUnlock_Map_SmallNormal(map.Key))
                    return true;
            }
        }
        return false;
    }
    private static bool IsUnlockMap_Big_Hard(int _BaseMapID)
    {
        foreach (var map in DataManager.Instance.LevelData)
        {
            if (map.Value.BaseMapID == _BaseMapID)
            {
                // Same any-child scan as the type 1 region, but with the type 2 stage check.
                if (IsUnlock_Map_SmallHard(map.Key))
                    return true;
            }
        }
        return false;
    }

    private static bool IsUnlock_Big_Event(int _BaseMapID)
    {
        // Type 3 regions are not derived from child stages; they open only when the player's
        // openMapIDs has the region ID as a key.
        if (PlayerInfomation.Instance.openMapIDs.ContainsKey(_BaseMapID))
        {
            return true;
        }
        return false;
    }
    private static bool IsUnlock_Big_LostIsland(int pMapID)
    {
        // The argument is not consulted: every type 4 region is open once LostIslandID is nonzero.
        if (PlayerInfomation.Instance.LostIslandID == 0)
            return false;
        return true;
    }
    private static bool IsUnLock_Map_Guild(int _BaseMapID)
    {
        //有任意一个小地图可以开启那大地图就可以开启
        foreach (var map in DataManager.Instance.LevelData)
        {
            if (map.Value.BaseMapID == _BaseMapID)
            {
                // A type 5 region opens when any child stage is in CompletePveMapId.
                if (IsUnlock_Map_SmallGuild(map.Key))
                    return true;
            }
        }
        return false;
    }

    private static bool IsUnLock_Map_Nightmare(int _BaseMapID) {
        //有任意一个小地图可以开启那大地图就可以开启
        foreach (var map in DataManager.Instance.LevelData)
        {
            if (map.Value.BaseMapID == _BaseMapID)
            {
                // A type 6 region opens when any of its child stages passes the type 6 stage
                // check.
                if (IsUnlock_Map_SmallNightmare(map.Key))
                    return true;
            }
        }
        return false;
    }

    //扩展到小地图是否解锁中
    private static bool IsUnlock_Map_SmallNormal(int _MapID)
    {
        bool mtest = false;
        //是不是上一地图的下一地图（普通地图和困难地图是两条线）
        if (!Check_PreCondition_UnlockMap(_MapID))
            return false;
        //第一张地图是不是它把
        if (Check_IsUnlock_FirstMap(_MapID))
        {
            // The first-map shortcut still requires the level and open-type condition; if that
            // fails, the progress check below is tried anyway.
            if (Check_Condition_UnlockMap(_MapID))
                return true;
        }
        int missionID = PlayerInfomation.Instance.MissionState;
        // With no progress (MissionState 0), this lookup fails unless the table has an ID 0, so
        // only the first map can be open.
        if (!IsValidMapID(missionID))
            return false;
        // Only stages up to the next stage after the stored progress are reachable. Example: if
        // MissionState is 1005 and its NextMapId is 1006, then 1006 passes and 1007 is rejected.
        if (DataManager.Instance.LevelData[missionID].NextMapId < _MapID)
        {
            return false;
        }
        //等级开启
        if (Check_Condition_UnlockMap(_MapID))
            mtest = true;
        // A stage that is reachable by progress but fails the level or open-type condition stays
        // locked.
        return mtest;
    }
    /// <summary>
    /// 当前地图提条件是否可以打
    /// </summary>
    /// <param name="_MapID"></param>
    public static bool IsLockCurrentMap(int _MapID)
    {
        // Despite the name, true means playable by progress. Unlike IsUnlockMap, it does not test
        // player level or Opentype.
        bool mtest = false;
        if (!(DataManager.Instance.LevelData.ContainsKey(_MapID)))
            return mtest;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        int mapType = levelData.MapTypeSub;
        int missionID = 0;
        // Region entries are never reported as playable here.
        if (levelData.BaseMapID == 0)
            return false;
        if (mapType == 1)
        {
            // 获得当前小关卡ID
            missionID = PlayerInfomation.Instance.MissionState;
        }
        else if (mapType == 2)
        {
            missionID = PlayerInfomation.Instance.MissionStateHard;
        }
        else if (mapType == 3)
        {
            missionID = GetEventMapID(_MapID);
        }
        else if (mapType == 4)
        {
            missionID = PlayerInfomation.Instance.LostIslandID;
        }
        else if (mapType == 5)
        {
            // Type 5 stages skip the progress comparison and count as playable only when they are
            // already in CompletePveMapId.
            if (PlayerInfomation.Instance.CompletePveMapId.ContainsKey(_MapID))
                return true;
            return false;
        }
        else if (mapType == 6)
        {
            missionID = PlayerInfomation.Instance.MissionStatenigHtmare;
        }
        // A type outside 1 to 6 leaves missionID at 0, and that is rejected here unless the table
        // has an ID 0.
        if (!IsValidMapID(missionID))
            return false;
        // Uses the same NextMapId rule as the stage unlock checks: the stage may be at most one
        // step past the stored progress.
        if (DataManager.Instance.LevelData[missionID].NextMapId < _MapID)
        {
            return false;
        }
        return true;
    }
    //扩展到小地图是否解锁中
    private static bool IsUnlock_Map_SmallHard(int _MapID)
    {
        //是不是上一地图的下一地图（普通地图和困难地图是两条线）
        if (!Check_PreCondition_UnlockMap(_MapID))
            return false;
        //第一张地图是不是它把
        if (Check_IsUnlock_FirstMap(_MapID))
        {
            if (Check_Condition_UnlockMap(_MapID))
                return true;
        }
        // For a type 2 stage this reads MissionStateHard, so progress is tracked separately from
        // type 1.
        int missionID = GetCurrentMapID_Type(_MapID);
        if (!IsValidMapID(missionID))
            return false;
        if (DataManager.Instance.LevelData[missionID].NextMapId < _MapID)
        {
            return false;
        }
        //等级开启
        if (!Check_Condition_UnlockMap(_MapID))
            return false;

        return true;
    }
    //活动解锁关卡
    private static bool IsUnlock_Map_SmallEvent(int _MapID)
    {
        //检查大地图是否开启
        if (!IsValidMapID(_MapID))
            return false;
        // Type 3 stages have no cross-track prerequisite. Instead, the owning region must be in
        // openMapIDs.
        int baseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
        if (!IsUnlock_Big_Event(baseMapID))
            return false;
        //第一张地图是不是它把
        if (Check_IsUnlock_FirstMap(_MapID))
        {
            if (Check_Condition_UnlockMap(_MapID))
                return true;
        }
        // GetEventMapID returns 0 when there is no stored progress for this region, so after this
        // only the first-stage shortcut can open a stage.
        int missionID = GetCurrentMapID_Type(_MapID);
        if (!IsValidMapID(missionID))
            return false;
        if (DataManager.Instance.LevelData[missionID].NextMapId < _MapID)
        {
            return false;
        }
        // On the progress path, type 3 stages skip the level and open-type condition.
        return true;
    }

    /// <summary>
    /// A type 4 stage opens when its ID is not above LostIslandID and the level and open-type
    /// condition holds.
    /// </summary>
    private static bool IsUnlock_Map_SmallLostIsland(int _MapID)
    {   if (PlayerInfomation.Instance.LostIslandID >= _MapID && Check_Condition_UnlockMap(_MapID))
            return true;
        return false;
    }
    private static bool IsUnlock_Map_SmallGuild(int _MapID)
    {
        Debug.LogError("_MapID" + _MapID);
        // Type 5 stage unlocking depends only on CompletePveMapId and ignores Clan.CurrentMapID.
        if (PlayerInfomation.Instance.CompletePveMapId.ContainsKey(_MapID))
        {
            Debug.LogError("_MapIDHave");
            return true;
        }
        return false;
    }
    private static bool IsUnlock_Map_SmallNightmare(int _MapID)
    {
        //是不是上一地图的下一地图
        if (!Check_PreCondition_UnlockMap(_MapID))
            return false;
        //第一张地图是不是它把
        if (Check_IsUnlock_FirstMap(_MapID))
        {
            if (Check_Condition_UnlockMap(_MapID))
                return true;
        }
        int missionID = GetCurrentMapID_Type(_MapID);
        if (!IsValidMapID(missionID))
            return false;
        if (DataManager.Instance.LevelData[missionID].NextMapId < _MapID)
        {
            return false;
        }
        //等级开启
        if (Check_Condition_UnlockMap(_MapID))
            return true;

        return false;
    }
    //判断是不是第一张地图
    private static  bool Check_IsUnlock_FirstMap(int _MapID)
    {
        // Answers whether _MapID is the starting stage of its track. Callers must still apply
        // Check_Condition_UnlockMap when this is true.
        if (!IsValidMapID(_MapID))
            return false;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        if (levelData.MapTypeSub == 1 && _MapID == GameEnum.FirstMapID)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 2 && _MapID == GameEnum.FirstMapIDHard && PlayerInfomation.Instance.MissionState != 0)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 3)
        {
            int baseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
            // Example: a type 3 stage in region 5000 is the first stage only if its ID is 5001.
            int firstId = baseMapID  + 1;
            if (_MapID == firstId)
            {
                return true;
            }
        }
        else if (levelData.MapTypeSub == 4)
        {
            // For type 4, every stage up to LostIslandID counts as a starting stage, not just one.
            return PlayerInfomation.Instance.LostIslandID >= _MapID;
        }
        else if (levelData.MapTypeSub == 5)
        {
            // For type 5, every stage up to the clan's CurrentMapID counts as a starting stage.
            return _MapID <= PlayerInfomation.Instance.Clan.CurrentMapID;
        }
            //BaseMapID和开启条件上就应该是1到好多关的顺序排列。
        else if (levelData.MapTypeSub == 6 && _MapID == GameEnum.FirstMapIDNightmare && PlayerInfomation.Instance.MissionStateHard != 0)
        {
            return true;
        }
        return false;
    }
    //判断当前关卡
    private static int GetCurrentMapID_Type(int _MapID)
    {
        // Indexes without checking that the ID exists; every caller validates _MapID first.
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        int mapType = levelData.MapTypeSub;
        if (mapType == 1)
        {
            // 获得当前小关卡ID
            return PlayerInfomation.Instance.MissionState;
        }
        else if (mapType == 2)
        {
            return PlayerInfomation.Instance.MissionStateHard;
        }
        else if (mapType == 3)
        {
            // Type 3 progress is stored per region, so it is looked up through the stage's
            // BaseMapID.
            return GetEventMapID(_MapID);
        }
        else if (mapType == 4)
        {
            return PlayerInfomation.Instance.LostIslandID;
        }
        else if (mapType == 5)
        {
            return PlayerInfomation.Instance.Clan.CurrentMapID;
        }
        else if (mapType == 6)
        {
            return PlayerInfomation.Instance.MissionStatenigHtmare;
        }
        Debug.LogError("_MapID:" + _MapID + " Error ID");
        // The 0 returned for an unknown type is rejected by the IsValidMapID check that each
        // caller applies next.
        return 0;
    }
    //检查开启条件
    private static bool Check_Condition_UnlockMap(int _MapID)
    {
        bool mtest =false;
        if (!IsValidMapID(_MapID))
            return mtest;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        // Player level is checked before Opentype, so a level shortfall locks the map whatever its
        // open type.
        if (PlayerInfomation.Instance.Level < levelData.Levellimit)
        {
            return false;
        }
        // Opentype 0 and 1 need nothing beyond the level; 2 needs the map in Openparamete to count
        // as passed; any other value leaves the map locked.
        if (levelData.Opentype == 0 || levelData.Opentype == 1)
        {
            mtest =true;
        }
        //是否打完某一地图关卡MapID可打
        else if( levelData.Opentype == 2 )
        {
            if (Check_MapID_Pass(levelData.Openparamete))
                mtest = true;
        }
        return mtest;
    }
    //检查己方的开启条件
    public static bool Check_PreCondition_UnlockMap(int _MapID)
    {
        bool mtest = false;
        if (!IsValidMapID(_MapID))
            return mtest;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        // Type 1 has no cross-track prerequisite. Types 2 and 6 look 10000 IDs down, and every
        // other type returns false.
        if (levelData.MapTypeSub == 1)
            return true;
        if (levelData.MapTypeSub == 2)
            return Check_MapID_Pass(_MapID - 10000);
        if (levelData.MapTypeSub == 6)
            return Check_MapID_Pass(_MapID - 10000);
        return mtest;
    }
    //活动地图的MAPihD名字
    public static int GetEventMapID(int _MapID)
    {

        // Returns 0 when no event progress is loaded or when this stage's region has no entry;
        // callers treat 0 as no progress.
        if (PlayerInfomation.Instance.EventMapLevelInfo == null)
        {
            return 0;
        }
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        if (!PlayerInfomation.Instance.EventMapLevelInfo.ContainsKey(levelData.BaseMapID))
        {
            return 0;
        }
        // The stored value is a stage ID inside the region, and callers use it as the progress
        // point for the NextMapId comparison.
        int mapID = PlayerInfomation.Instance.EventMapLevelInfo[levelData.BaseMapID];
        return mapID;
    }
    //检查某地图的进度是够通过
    private static bool Check_MapID_Pass(int _MapID)
    {
        if (!IsValidMapID(_MapID))
            return false;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        // Types 1, 2 and 6 count as passed when their track's progress ID has reached _MapID;
        // types 3, 4 and 5 pass whenever the ID exists.
        if (levelData.MapTypeSub == 1 && PlayerInfomation.Instance.MissionState >= _MapID)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 2 && PlayerInfomation.Instance.MissionStateHard >= _MapID)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 3)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 4)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 5)
        {
            return true;
        }
        else if (levelData.MapTypeSub == 6 && PlayerInfomation.Instance.MissionStatenigHtmare >= _MapID)
        {
            return true;
        }
        return false;
    }
    //判断一个地图ID是否存在
    public static bool IsValidMapID(int _MapID)
    {
        // The level table is the single source of valid IDs; every lookup in this class either
        // follows this check or a ContainsKey on the same table.
        if (DataManager.Instance.LevelData.ContainsKey(_MapID))
            return true;
        return false;
    }
    #endregion  

    public static bool IsPveMap(int _MapID)
    {
        if (!IsValidMapID(_MapID))
            return false;
        int mapType = DataManager.Instance.LevelData[_MapID].MapTypeSub;
        // Only types 1, 2 and 6 count as PVE; IsPVEType below returns the same result.
        return mapType == 1 || mapType == 2 || mapType == 6;
    }

    /// <summary>
    /// True when _MapID is the next stage to play on its track: the track's first stage while
    /// progress is 0, otherwise the NextMapId of the current progress stage.
    /// </summary>
    public static bool IsNewMap(int _MapID)
    {
        if (!IsValidMapID(_MapID))
            return false;
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        int mapType = levelData.MapTypeSub;
        if (mapType == 1)
        {
            if (PlayerInfomation.Instance.MissionState == 0)
            {
                if (_MapID == GameEnum.FirstMapID)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Example: if MissionState is 1005 and its NextMapId is 1006, only 1006 is
                // reported as new.
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionState].NextMapId;
            }
        }
        else if (mapType == 2)
        {
            if (PlayerInfomation.Instance.MissionStateHard == 0)
            {
                if (_MapID == GameEnum.FirstMapIDHard)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStateHard].NextMapId;
            }
        }
        else if (mapType == 3)
        {
            // Type 3 uses per-region progress; with none stored, the region's first stage
            // (BaseMapID plus 1) is new.
            int mapId = GetEventMapID(_MapID);
            if (mapId == 0)
            {
                int baseMapID = DataManager.Instance.LevelData[_MapID].BaseMapID;
                int firstId = baseMapID +  1;
                if (_MapID == firstId)
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (DataManager.Instance.LevelData[mapId].NextMapId == _MapID)
                {
                    return true;
                }
                return false;
            }
        }
        else if (mapType == 4)
        {
           // For type 4, the stage equal to LostIslandID is new, not the one after it.
           return _MapID == PlayerInfomation.Instance.LostIslandID;
        }
        else if (mapType == 5)
        {
            // A type 5 stage counts as new while the stage after it is not yet in
            // CompletePveMapId.
            if (!PlayerInfomation.Instance.CompletePveMapId.ContainsKey(DataManager.Instance.LevelData[_MapID].NextMapId))
                return true;
            return false;
        }
        else if (mapType == 6)
        {
            if (PlayerInfomation.Instance.MissionStatenigHtmare == 0)
            {
                if (_MapID == GameEnum.FirstMapIDNightmare)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return _MapID == DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStatenigHtmare].NextMapId;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true when this stage's successor exists and belongs to a different region, meaning
    /// _MapID is the last stage of its region. It returns false when there is no successor. _MapID
    /// must exist in the table.
    /// </summary>
    public static bool MapBaseIdIsSome(int _MapID)
    {
        //对应的baseid相同就认为是同一个大图
        LevelData levelData = DataManager.Instance.LevelData[_MapID];
        if (!DataManager.Instance.LevelData.ContainsKey(levelData.NextMapId))
        {
            return false;
        }
        LevelData nextLevelData = DataManager.Instance.LevelData[levelData.NextMapId];
        if (nextLevelData.BaseMapID != levelData.BaseMapID)
        {
            return true;
        }
        return false;
    }

    public static bool IsEventMap(int _MapID)
    {
        if (!IsValidMapID(_MapID))
            return false;
        return DataManager.Instance.LevelData[_MapID].MapTypeSub == 3;
    }

    public static bool IsPVEType(int _MapID)
    {
        if (!IsValidMapID(_MapID))
            return false;
        int mapType = DataManager.Instance.LevelData[_MapID].MapTypeSub;
        if (mapType == 1 || mapType == 2 || mapType == 6)
        {
            return true;
        }
        return false;
    }
    public static int UnlockNextBaseMapIDInType(int _MapType)
    {
        // Collects the region entries (BaseMapID 0) of the requested type; keys and values are
        // both the region ID.
        Dictionary<int, int> dictmap = new Dictionary<int, int>();
        foreach (var val in DataManager.Instance.LevelData)
        {
            LevelData levelData = val.Value;
            if (levelData.BaseMapID != 0)
            {
                continue;
            }
            if (_MapType != levelData.MapTypeSub)
            {
                continue;
            }
            if (dictmap.ContainsKey(levelData.Id))
            {
                continue;
            }
            dictmap.Add(levelData.Id, levelData.Id);
        }
        // missionState becomes the progress mark that the next region must exceed. For types 3 and
        // 4 it stays 0, so the lowest region ID of that type is returned.
        int missionState = 0;
        if (_MapType == 1)
        {
            if (PlayerInfomation.Instance.MissionState == 0)
            {
                missionState = GameEnum.FirstMapID;
            }
            else
            {
                // Moves the mark to the next stage only if IsUnlockMap says it is open; otherwise
                // it stays on the current progress stage.
                missionState = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionState].NextMapId;
                if (!IsUnlockMap(missionState))
                    missionState = PlayerInfomation.Instance.MissionState;
            }
        }
        else if (_MapType == 2)
        {
            if (PlayerInfomation.Instance.MissionStateHard == 0)
            {
                missionState = GameEnum.FirstMapIDHard;
            }
            else
            {
                missionState = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStateHard].NextMapId;
                if (!IsUnlockMap(missionState))
                    missionState = PlayerInfomation.Instance.MissionStateHard;
            }
        }
        else if (_MapType == 5)
        {
            //工会是特殊的特殊的ID对应的就是最后一关
            foreach (var key in dictmap)
            {
                //检查是不是打完的工会
                int currentmissionstate = key.Key;
                // Type 5 returns directly: the first region, in dictionary enumeration order (not
                // sorted), whose ID plus 1 is not completed and whose SpecialMapFlag is not 1. If
                // none qualifies, it returns 0.
                if (!PlayerInfomation.Instance.CompletePveMapId.ContainsKey(currentmissionstate + 1))
                {
                    //检查是不是到了开启等级和是不是已经打完了
                    if (DataManager.Instance.LevelData[currentmissionstate].SpecialMapFlag != 1)
                        return currentmissionstate;
                }
            }
            return 0;
        }
        else if (_MapType == 6)
        {
            if (PlayerInfomation.Instance.MissionStatenigHtmare == 0)
            {
                missionState = GameEnum.FirstMapIDNightmare;
            }
            else
            {
                missionState = DataManager.Instance.LevelData[PlayerInfomation.Instance.MissionStatenigHtmare].NextMapId;
                if (!IsUnlockMap(missionState))
                    missionState = PlayerInfomation.Instance.MissionStatenigHtmare;
            }
        }
        // Returns the smallest region ID above the mark, or 0 if none. Example: with region IDs
        // 1000 and 2000 and a mark of 1006, it returns 2000. This relies on region and stage IDs
        // sharing one ordering.
        List<int> keyList = new List<int>(dictmap.Values);
        keyList.Sort(comp);
        for (int i = 0; i < keyList.Count; i++)
        {
            if(keyList[i] > missionState)
            return keyList[i];
        }
        return 0;
    }

    //获得大地图上的星星
    public static int GetMapStart( int _MapID)
    {
        // Missing star data or an unknown ID both yield 0 stars.
        if (PlayerInfomation.Instance.MapStarInfo == null || !(DataManager.Instance.LevelData.ContainsKey(_MapID)))
            return 0;
        int star = 0;
        LevelData level = DataManager.Instance.LevelData[_MapID];
        // A stage is resolved to its region ID, so any stage in a region gives the same total as
        // the region entry.
        int realStart = level.BaseMapID;
        if (level.BaseMapID == 0)
            realStart = level.Id;
        // Counts stages, not star values: each stage with at least one star adds 1. The count
        // covers the region plus the regions offset by BaseMapADDID and twice BaseMapADDID. Other
        // types always return 0.
        if ( level.MapTypeSub == 2 || level.MapTypeSub == 6 || level.MapTypeSub == 1)
        {
            foreach (var it in DataManager.Instance.LevelData)
            {
                LevelData itLevel = it.Value;
                bool contain = PlayerInfomation.Instance.MapStarInfo.ContainsKey(itLevel.Id);
                // The three branches are mutually exclusive, so a stage is counted at most once
                // even if more than one condition could match.
                if (contain &&
                    PlayerInfomation.Instance.MapStarInfo[itLevel.Id] > 0 &&
                    realStart == itLevel.BaseMapID)
                {
                    star++;
                }
                else if (contain &&
                    PlayerInfomation.Instance.MapStarInfo[itLevel.Id] > 0 &&
                    realStart + GameEnum.BaseMapADDID == itLevel.BaseMapID)
                {
                    star++;
                }
                else if (contain &&
                    PlayerInfomation.Instance.MapStarInfo[itLevel.Id] > 0 &&
                    realStart + GameEnum.BaseMapADDID * 2 == itLevel.BaseMapID)
                {
                    star++;
                }
            }
        }
        else
        {
        }
        return star;
    }

    public static void OpenGuild() 
    {
        // The gift home menu is closed before the lock check, so it closes even when the guild
        // turns out to be locked.
        MenuObject.Instance.On_CloseGiftHome();
        if (!(PlayerInfoDataTool.OpenGuild()))
        {
            // The localized tip is a format string, and GameEnum.OPEN_Guild_LEVEL fills its
            // placeholder.
            string str = string.Format(StringLoc.Loc("tTips_GuildIsLock"), GameEnum.OPEN_Guild_LEVEL);
            PanelManagerCtrl.ShowPopup(str, null);
            return;
        }
        // A player with no Clan gets the empty guild panel; a player with a Clan gets the guild
        // home panel.
        if (PlayerInfomation.Instance.Clan == null)
            PanelManagerCtrl.BringIn("GuildHomeEmpty_Panel", SwitchType.None);
        else
            PanelManagerCtrl.BringIn("GuildHome_Panel", SwitchType.None);
    }
}
