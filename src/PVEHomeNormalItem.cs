/*
 * Fills a grid with map entries of one type chosen in the inspector, then repositions the grid
 * once. Normal and hard modes collect level records with BaseMapID 0 and sub-type 1 or 2 and sort
 * their IDs in ascending order. They then add the next map to unlock in that type, plus each
 * unlocked map. Event mode adds the player's open maps and upcoming maps. Each entry's GameObject
 * name is built from IDs, flags and star counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVEHomeNormalItem : MonoBehaviour {

    [SerializeField]
    private MapType m_MapType;

    [SerializeField]
    private GameObject m_BigMapPrefab;

    [SerializeField]
    private NGUITable m_Grid;

    void Start() {
        Init();
    }

    void Init() {
        if(m_MapType == MapType.MAP_Normal) {
            InitNormal();
        }
        else if(m_MapType == MapType.MAP_Event) {
            InitEvent();
        }
        else if(m_MapType == MapType.MAP_Hard) {
            InitHard();
        }
        // Runs once after all children are added, whatever the map type.
        m_Grid.Reposition();
    }

    void InitHard() {
        // The dictionary only removes duplicate IDs; key and value are the same ID.
        Dictionary<int, int> tMapIDDic = new Dictionary<int, int>();
        foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            LevelData tLevelData = pair.Value;
            if(tLevelData.BaseMapID == 0 && tLevelData.MapTypeSub == 2) {
                if(!tMapIDDic.ContainsKey(tLevelData.Id)) {
                    tMapIDDic.Add(tLevelData.Id, tLevelData.Id);
                }
            }
        }
        List<int> tMapIDList = new List<int>(tMapIDDic.Keys);
        tMapIDList.Sort(SortMap);

        //Add next unlock mappage in hard type
        int tBaseMapID = MapTool.UnlockNextBaseMapIDInType(2);
        // A result of 0 means there is no next map to unlock in this type, so no entry is added.
        // The next-unlock entry is named "0".
        if(tBaseMapID != 0) {
            GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
            go.GetComponent<PveBigArea>().Set(tBaseMapID);
            go.name = 0.ToString();
        }

        int myOrder = 0;
        //Add exist Map 
        for(int i = 0, l = tMapIDList.Count; i < l; i++) {
            if(MapTool.IsUnlockMap(tMapIDList[i])) {
                GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
                go.GetComponent<PveBigArea>().Set(tMapIDList[i]);
                myOrder++;
                // The name is 999999 minus the ID, so higher IDs give smaller numbers: map 1005
                // becomes "998994".
                go.name = (999999-tMapIDList[i]).ToString();
            }
        }

    }

    void InitNormal() {
        Dictionary<int, int> tMapIDDic = new Dictionary<int, int>();
        foreach(KeyValuePair<int, LevelData> pair in DataManager.Instance.LevelData) {
            LevelData tLevelData = pair.Value;
            if(tLevelData.BaseMapID == 0 && tLevelData.MapTypeSub == 1) {
                if(!tMapIDDic.ContainsKey(tLevelData.Id)) {
                    tMapIDDic.Add(tLevelData.Id, tLevelData.Id);
                }
            }
        }
        List<int> tMapIDList = new List<int>(tMapIDDic.Keys);
        tMapIDList.Sort(SortMap);

        //Add next unlock mappage in normal type
        int tBaseMapID = MapTool.UnlockNextBaseMapIDInType(1);
        if(tBaseMapID != 0) {
            GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
            go.GetComponent<PveBigArea>().Set(tBaseMapID);
            go.name = 0.ToString();
        }
        else {
            Debug.LogWarning("PVEHomeNormalItem Error");
        }

        int myOrder = 0;
        //Add exist Map 
        for(int i = 0, l = tMapIDList.Count; i < l; i++) {
            if(MapTool.IsUnlockMap(tMapIDList[i])) {
                GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
                go.GetComponent<PveBigArea>().Set(tMapIDList[i]);
                myOrder++;
                go.name = (999999-tMapIDList[i]).ToString();
            }
        }

    }

    void InitEvent() {

        // Open maps map an ID to a star count. Every open map gets an entry, but only valid IDs
        // are renamed.
        List<int> mapIDList = new List<int>(PlayerInfomation.Instance.openMapIDs.Keys);
        //order
        for(int i = 0, l = mapIDList.Count; i < l; i++) {
            GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
            PveBigArea tPveBigArea = go.GetComponent<PveBigArea>();
            tPveBigArea.Set(mapIDList[i]);
            int tStarNum = PlayerInfomation.Instance.openMapIDs[mapIDList[i]];
            if(MapTool.IsValidMapID(mapIDList[i])) {
                // The name starts with "01", then 99 minus SpecialMapFlag as two digits, then the
                // star count: flag 4 with 12 stars gives "0195End:12".
                go.name = string.Format("01{1:00}End:{0}", tStarNum.ToString(), (99-DataManager.Instance.LevelData[mapIDList[i]].SpecialMapFlag));
            }
        }

        mapIDList = new List<int>(PlayerInfomation.Instance.nextOpenMap.Keys);
        for(int i = 0, l = mapIDList.Count; i < l; i++) {
            GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_BigMapPrefab);
            PveBigArea tPveBigArea = go.GetComponent<PveBigArea>();
            tPveBigArea.Set(mapIDList[i]);
            int tStarNum = PlayerInfomation.Instance.nextOpenMap[mapIDList[i]];
            // Upcoming maps are prefixed "0200", e.g. 3 stars gives "0200Start:3", so their names
            // follow the "01" open-map names in string order.
            go.name = string.Format("0200Start:{0}", tStarNum);
        }
    }

    /// <summary>
    /// Ascending integer comparison: 3 against 7 returns -1, so lists sort with the smallest ID
    /// first.
    /// </summary>
    int SortMap(int mapA, int mapB) {
        if(mapA > mapB) {
            return 1;
        }
        else if(mapA < mapB) {
            return -1;
        }
        return 0;
    }
}
