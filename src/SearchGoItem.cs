/*
 * One "where to get it" row. Set stores the search id, source type and data id, then writes the
 * row's text based on the type. Clicking Go raises onSearchClick first and then passes the three
 * values to PlayerInfoDataTool.SearchMaterial. SearchInfoItem calls Set right after instantiating
 * the row, before Start hooks up the button.
 */
using UnityEngine;

public class SearchGoItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Conent;

    [SerializeField]
    private XUIButton m_GoBtn;

    /// <summary>
    /// Filled by Set and read back by GoDelegate.
    /// </summary>
    public SearchMaterialType m_SearchType;
    public int m_DataID;
    public int m_SearchID;

    public delegate void OnSearchClick();
    public event OnSearchClick onSearchClick;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        m_GoBtn.AddClickDelegate(GoDelegate);
    }

    private void InitInfo()
    {

        // The Go button is switched on only in these two scenes; elsewhere it keeps whatever
        // active state the prefab had.
        if (UIManager.currentScene == "Menu_Main" || UIManager.currentScene == "Menu_PveLevel")
        {
            NGUITools.SetActive(m_GoBtn.gameObject, true);
        }

        if (m_SearchType == SearchMaterialType.SM_MapID)
        {
            // For map sources m_DataID is a LevelData key. Subtypes 3 and 4 reuse the normal text,
            // and any other subtype leaves the text unchanged.
            LevelData _data = DataManager.Instance.LevelData[m_DataID];
            if (_data.MapTypeSub == 1)
            {
                m_Conent.text = string.Format(StringLoc.Loc("tSearchInMapNormal"), DataManager.Instance.LevelData[m_DataID].Name);
            }
            else if (_data.MapTypeSub == 2)
            {
                m_Conent.text = string.Format(StringLoc.Loc("tSearchInMapHard"), DataManager.Instance.LevelData[m_DataID].Name);
            }
            else if (_data.MapTypeSub == 6)
            {
                m_Conent.text = string.Format(StringLoc.Loc("tSearchInMapLimit"), DataManager.Instance.LevelData[m_DataID].Name);
            }
            else
            if (_data.MapTypeSub == 3 || _data.MapTypeSub == 4)
            {
                m_Conent.text = string.Format(StringLoc.Loc("tSearchInMapNormal"), DataManager.Instance.LevelData[m_DataID].Name);
            }
        }
        else if (m_SearchType == SearchMaterialType.SM_RaidBoss)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInRaidBoss"));
        }
        else if (m_SearchType == SearchMaterialType.SM_RaidShop)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInRaidShop"));
        }
        else if (m_SearchType == SearchMaterialType.SM_PVPShop)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInPVPShop"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_LsShop)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInLsShop"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_Gshop)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInGshop"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_Daily)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInDaily"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_Summon)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInSummon"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_Mine)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInMine"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_VipShop)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInVipShop"));
        }
        else if (m_SearchType == SearchMaterialType.Sm_V15)
        {
            m_Conent.text = string.Format(StringLoc.Loc("tSearchInV15"));

            // The V15 source never offers a Go button.
            SetBtn(false);
        }
    }

    private void GoDelegate(GameObject Obj)
    {
        // Listeners run before SearchMaterial, so SearchInfoItem asks for its dialog to be
        // destroyed before the search itself starts.
        if (onSearchClick != null)
        {
            onSearchClick.Invoke();
        }

        PlayerInfoDataTool.SearchMaterial(m_SearchType, m_SearchID, m_DataID);
    }

    public void Set(int pSearchID, SearchMaterialType pSearchType, int pDataID)
    {
        m_SearchID = pSearchID;
        m_DataID = pDataID;
        m_SearchType = pSearchType;
        InitInfo();
    }

    /// <summary>
    /// Also called by SearchInfoItem.HideBtn for every row.
    /// </summary>
    public void SetBtn(bool falg)
    {
        NGUITools.SetActive(m_GoBtn.gameObject, falg);
    }
}
