using UnityEngine;

/// <summary>
/// A big map on the PVE home (PVEHomeNormalItem): its name, the stages cleared in it, and a lock
/// while it is not open. Tapping an open map enters it in the level scene.
/// </summary>
public class PveBigArea : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLabel;

    [SerializeField]
    private NGUILabel m_StarLabel;

    [SerializeField]
    private GameObject m_LockObj;

    [SerializeField]
    private XUIButton m_EnterBtn;

    private int m_MapID;

    void Start()
    {
        m_EnterBtn.AddClickDelegate(EnterDelegate);
    }

    public void Set(int pMapID)
    {
        m_MapID = pMapID;
        m_NameLabel.text = string.Empty;
        if (DataManager.Instance.LevelData.ContainsKey(pMapID))
        {
            m_NameLabel.text = DataManager.Instance.LevelData[pMapID].Name;
        }
        if (m_StarLabel != null)
        {
            m_StarLabel.text = MapTool.GetMapStart(pMapID).ToString();
        }
        if (m_LockObj != null)
        {
            NGUITools.SetActive(m_LockObj, !MapTool.IsUnlockMap(pMapID));
        }
    }

    /// <summary>
    /// A hard or nightmare big map is entered through its normal map, as the level scene lists the
    /// stages of the normal map; the home tab to come back to is remembered.
    /// </summary>
    void EnterDelegate(GameObject gObj)
    {
        if (!DataManager.Instance.LevelData.ContainsKey(m_MapID))
        {
            return;
        }
        LevelData tData = DataManager.Instance.LevelData[m_MapID];
        if (!MapTool.IsUnlockMap(m_MapID))
        {
            PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("tMapIsLock"), tData.Name), null);
            return;
        }

        int areaID = m_MapID;
        if (tData.MapTypeSub == 2)
        {
            areaID = m_MapID - GameEnum.BaseMapADDID;
            Panel_HomePve.DefaultMapType1 = 1;
        }
        else if (tData.MapTypeSub == 6)
        {
            areaID = m_MapID - GameEnum.BaseMapADDID * 2;
            Panel_HomePve.DefaultMapType1 = 0;
        }
        else if (tData.MapTypeSub == 3)
        {
            Panel_HomePve.DefaultMapType1 = 2;
        }
        else
        {
            Panel_HomePve.DefaultMapType1 = 0;
        }
        TempData.GlobalDatas.AddData("PveBigArena", areaID);
        Panel_PveLevel.FastIntoMap = true;
        UIManager.LoadScene("Menu_PveLevel");
    }
}
