/*
 * Builds the list of sources for one material. Set records the search id and the dialog to close.
 * CreateSearchMaterial then adds a SearchGoItem under the grid for each map in the material's
 * MapList and for each set source flag, in a fixed order. Any added row sets m_Flag, which selects
 * the taller background layout and shows m_FlagObj. A click on any row's Go destroys the recorded
 * dialog.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Source kinds for one row; SearchGoItem picks its text from this value and passes it to
/// SearchMaterial.
/// </summary>
public enum SearchMaterialType
{
    SM_None,
    SM_MapID,       //查找材料所在地图
	SM_RaidBoss,    //查找材料所在Raid Boss
	SM_RaidShop,    //查找材料所在Raid商店
	SM_PVPShop,     //查找材料所在Pvp积分商店
    Sm_LsShop,      //岛积分商店
    Sm_Gshop,       //公会商店
    Sm_Daily,       //日常
    Sm_Summon,      //公会召唤
	Sm_Mine,        //矿
    Sm_VipShop,     //vip商店
    Sm_V15,         //新手15级前
}

public class SearchInfoItem : MonoBehaviour
{
    [SerializeField]
    private SearchGoItem m_SearchPrefab;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private GameObject m_FlagObj;

    /// <summary>
    /// Becomes true once any row is created; drives ChangeBg and m_FlagObj.
    /// </summary>
    private bool m_Flag;

    private int m_SearchID;

    [SerializeField]
    private GameObject m_Bg1;

    [SerializeField]
    private GameObject m_Bg2;

    [SerializeField]
    private GameObject m_Bg3;

    [SerializeField]
    private GameObject m_Content;

    private List<SearchGoItem> m_GoList = new List<SearchGoItem>();

    /// <summary>
    /// Name of the dialog destroyed when any row's Go is clicked.
    /// </summary>
    private string m_DestroyName;

    // Use this for initialization
    void Start()
    {

    }

    public void Set(int pSearchID, string pPanelName)
    {
        m_DestroyName = pPanelName;
        m_SearchID = pSearchID;
        CreateSearchMaterial();
    }

    private void CreateSearchMaterial()
    {
        // An id missing from SearchMaterialData adds no rows.
        if (DataManager.Instance.SearchMaterialData.ContainsKey(m_SearchID))
        {
            SearchMaterialData _data = DataManager.Instance.SearchMaterialData[m_SearchID];
            //地图
            if (_data.MapList.Count > 0)
            {
                foreach (KeyValuePair<int, int> tmpPair in _data.MapList)
                {
                    // Only the value of each MapList pair is used, as the LevelData id the row
                    // shows.
                    int _value = tmpPair.Value;
                    CreateSingleItem(m_SearchID, SearchMaterialType.SM_MapID, _value);
                }
            }

            //Raid Boss
            if (_data.RAIDBOSS == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.SM_RaidBoss, 0);
            }
            //Raid商店
            if (_data.RAIDshop == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.SM_RaidShop, 0);
            }
            //PVPshop展示
            if (_data.PVPshop == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.SM_PVPShop, 0);
            }
            //lsshop
            if (_data.Lsshop == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_LsShop, 0);
            }
            //gshop
            if (_data.Gshop == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_Gshop, 0);
            }
            //日常挑战
            if (_data.Daily == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_Daily, 0);
            }
            //主线召唤
            if (_data.Summon == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_Summon, 0);
            }
            //矿
            if (_data.Mine == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_Mine, 0);
            }
            //vipshop
            if (_data.VipShop == 1)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_VipShop, 0);
            }
            // V15 counts as set when nonzero, and its value is also passed as the row's data id.
            if (_data.V15 != 0)
            {
                CreateSingleItem(m_SearchID, SearchMaterialType.Sm_V15, _data.V15);
            }
        }

        ChangeBg();
        NGUITools.SetActive(m_FlagObj, m_Flag);
    }

    private void ChangeBg()
    {
        //做背景
        if (m_Flag == false)
        {
            // No rows: shorter fixed background heights and a lower content position.
            m_Bg1.transform.localScale = new Vector3(m_Bg1.transform.localScale.x, 978, m_Bg1.transform.localScale.z);
            m_Bg2.transform.localScale = new Vector3(m_Bg2.transform.localScale.x, 481.3f, m_Bg2.transform.localScale.z);
            m_Bg3.transform.localScale = new Vector3(m_Bg3.transform.localScale.x, 803, m_Bg3.transform.localScale.z);

            m_Content.transform.localPosition = new Vector3(m_Content.transform.localPosition.x, 132f, m_Content.transform.localPosition.z);
        }
        else
        {
            // With rows: taller background heights and a higher content position.
            m_Bg1.transform.localScale = new Vector3(m_Bg1.transform.localScale.x, 1493.211f, m_Bg1.transform.localScale.z);
            m_Bg2.transform.localScale = new Vector3(m_Bg2.transform.localScale.x, 750, m_Bg2.transform.localScale.z);
            m_Bg3.transform.localScale = new Vector3(m_Bg3.transform.localScale.x, 1070.6f, m_Bg3.transform.localScale.z);

            m_Content.transform.localPosition = new Vector3(m_Content.transform.localPosition.x, 450.2197f, m_Content.transform.localPosition.z);
        }
    }

    private void CreateSingleItem(int pSearchID, SearchMaterialType pSearchType, int pDataID)
    {
        m_Flag = true;
        // AddChild instantiates the prefab under the grid, and Set runs immediately, before the
        // new row's Start.
        GameObject _all = NGUITools.AddChild(m_Grid.gameObject, m_SearchPrefab.gameObject);
        SearchGoItem _item = _all.GetComponent<SearchGoItem>();
        _item.Set(pSearchID, pSearchType, pDataID);
        // Every row shares one handler, so a click on any of them closes the same dialog.
        _item.onSearchClick += onSearchClick;
        m_GoList.Add(_item);
    }

    private void onSearchClick()
    {
        PanelManagerCtrl.DestroyDialog(m_DestroyName);
    }

    /// <summary>
    /// 隐藏所有Btn
    /// </summary>
    public void HideBtn()
    {
        for (int i = 0; i < m_GoList.Count; i++)
        {
            SearchGoItem _item = m_GoList[i];

            _item.SetBtn(false);
        }
    }
}
