using UnityEngine;

/// <summary>
/// On the level map after the last stage of a big map was cleared: a button that goes to the next
/// big map, where the next stage is. The battle result sets NextMapID (the stage cleared) and
/// isShow.
/// </summary>
public class ShowNextMapBtn : MonoBehaviour
{
    public static bool isShow = false;

    public static int NextMapID = 0;

    [SerializeField]
    private XUIButton m_NextBtn;

    void Start()
    {
        m_NextBtn.AddClickDelegate(NextDelegate);
        NGUITools.SetActive(gameObject, isShow && GetNextStage() != null);
    }

    /// <summary>
    /// The stage after the one cleared, or null when there is none.
    /// </summary>
    static LevelData GetNextStage()
    {
        if (!DataManager.Instance.LevelData.ContainsKey(NextMapID))
        {
            return null;
        }
        int nextID = DataManager.Instance.LevelData[NextMapID].NextMapId;
        return DataManager.Instance.LevelData.ContainsKey(nextID) ? DataManager.Instance.LevelData[nextID] : null;
    }

    public void HideObj()
    {
        isShow = false;
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// Reloads the level scene on the next big map, with the next stage selected; a hard or
    /// nightmare big map is entered through its normal map, as the level scene lists that.
    /// </summary>
    void NextDelegate(GameObject gObj)
    {
        LevelData next = GetNextStage();
        HideObj();
        if (next == null || !DataManager.Instance.LevelData.ContainsKey(next.BaseMapID))
        {
            return;
        }
        int areaID = next.BaseMapID;
        int sub = DataManager.Instance.LevelData[next.BaseMapID].MapTypeSub;
        if (sub == 2)
        {
            areaID -= GameEnum.BaseMapADDID;
            Panel_PveLevel.m_ModeType = next.Id;
        }
        else if (sub == 6)
        {
            areaID -= GameEnum.BaseMapADDID * 2;
            Panel_PveLevel.m_ModeType = next.Id;
        }
        PveSmallArea.GotutorialTipsFlag = true;
        PveSmallArea.SelectMapID = next.Id;
        TempData.GlobalDatas.AddData("PveBigArena", areaID);
        Panel_PveLevel.FastIntoMap = true;
        UIManager.LoadScene("Menu_PveLevel");
    }
}
