/*
 * Fills a help dialog that lists what a card draw can give, for one of the HelpTYPE shops. Set
 * stores the type and runs Init. Init hides the three reward groups and writes the localized title
 * and labels. It then walks every ShopCardDescriptionData entry: each entry whose SType matches
 * the shop (1 for coin, 2 for gold) adds a BagShowItem to grid 1, 2 or 3 according to its Type,
 * and makes that group visible. The table is repositioned last so the visible groups stack. The OK
 * button, wired in Start, destroys the dialog by its GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_DrawCardDescription : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_OkBtn;
    [SerializeField]
    private NGUIGrid m_Grid01;
    [SerializeField]
    private NGUIGrid m_Grid02;
    [SerializeField]
    private NGUIGrid m_Grid03; 
    [SerializeField]
    private GameObject m_Obj03;
    [SerializeField]
    private GameObject m_Obj02;
    [SerializeField]
    private GameObject m_Obj01;
    [SerializeField]
    private NGUILabel m_Label01;
    [SerializeField]
    private NGUILabel m_Label02;
    [SerializeField]
    private NGUILabel m_Label03;
    [SerializeField]
    private NGUILabel m_Title; 
    [SerializeField]
    private BagShowItem  m_PrefabItem;
    [SerializeField]
    private NGUITable   m_Table;
    /// <summary>
    /// Selects which shop's entries Init shows. DevilSoul has no branch in Init, so with it all
    /// three groups stay hidden and the title and labels keep their earlier text.
    /// </summary>
    public enum HelpTYPE
    {
        HelpTYPE_DevilSoul,
        HelpTYPE_GoldSoul,
        HelpTYPE_CoinSoul,
    }
    /// <summary>
    /// Defaults to the gold shop, but Init only runs through Set, so the caller's type is the one
    /// used.
    /// </summary>
    private HelpTYPE m_Type = HelpTYPE.HelpTYPE_GoldSoul;
    private List<GameObject> m_TestList = new List<GameObject>();
    void Start()
    {
        m_OkBtn.AddClickDelegate(OKBtnDelegate);
    }

    public void Set(HelpTYPE tHelpTYPE)
    {
        // The type must be stored before Init runs, because Init reads it to pick the labels and
        // the SType filter.
        m_Type = tHelpTYPE;
        Init();
    }


    //金币商店
    private void CoinInitList()
    {
        m_Title.text = string.Format(StringLoc.Loc("UI_CoinDrawCardTitle"));
        m_Label01.text = string.Format(StringLoc.Loc("tCoinLabel01"));
        m_Label02.text = string.Format(StringLoc.Loc("tCoinLabel02"));
        m_Label03.text = string.Format(StringLoc.Loc("tCoinLabel03"));
    }
    //钻石商店
    private void GoldInitList()
    {
        m_Title.text = string.Format(StringLoc.Loc("UI_GoldDrawCardTitle"));
        m_Label01.text = string.Format(StringLoc.Loc("tGoldLabel01"));
        m_Label02.text = string.Format(StringLoc.Loc("tGoldLabel02"));
        m_Label03.text = string.Format(StringLoc.Loc("tGoldLabel03"));
    }

    private void Init()
    {
        // Every group starts hidden and is shown only once a matching entry lands in its grid, so
        // a group with no entries takes no space in the table.
        NGUITools.SetActive(m_Obj01, false);
        NGUITools.SetActive(m_Obj02 , false);
        NGUITools.SetActive(m_Obj03, false);
        if (m_Type == HelpTYPE.HelpTYPE_CoinSoul )
        {
            CoinInitList();
            // Example: an entry with SType 1 and Type 2 adds one item to grid 2 and shows group 2.
            // An entry with SType 2 is skipped here and used only in the gold branch. A Type
            // outside 1 to 3 adds nothing.
            foreach (KeyValuePair<int, ShopCardDescriptionData> item in DataManager.Instance.ShopCardDescriptionData)
            {
                if (item.Value.SType == 1)
                {
                    if (item.Value.Type == 1)
                    {
                        NGUITools.SetActive(m_Obj01 , true);
                        CreateItem(m_Grid01, item.Value.PropId, item.Value.PropNum);
                        m_Grid01.Reposition();
                    }
                    if (item.Value.Type == 2)
                    {
                        NGUITools.SetActive(m_Obj02, true);
                        CreateItem(m_Grid02, item.Value.PropId, item.Value.PropNum);
                        m_Grid02.Reposition();
                    }
                    if (item.Value.Type == 3)
                    {
                        NGUITools.SetActive(m_Obj03, true);
                        CreateItem(m_Grid03, item.Value.PropId, item.Value.PropNum);
                        m_Grid03.Reposition();
                    }
                }
            }
            // Repositioned after the grids so the table lays out the groups with their final sizes
            // and visibility.
            m_Table.Reposition();
        }
        if (m_Type == HelpTYPE.HelpTYPE_GoldSoul )
        {
            GoldInitList();

            foreach (KeyValuePair<int, ShopCardDescriptionData> item in DataManager.Instance.ShopCardDescriptionData)
            {
                if (item.Value.SType  == 2)
                {
                    if (item.Value.Type == 1)
                    {
                        NGUITools.SetActive(m_Obj01, true);
                        CreateItem(m_Grid01, item.Value.PropId, item.Value.PropNum);
                        m_Grid01.Reposition();
                    }
                    if (item.Value.Type == 2)
                    {
                        NGUITools.SetActive(m_Obj02, true);
                        CreateItem(m_Grid02, item.Value.PropId, item.Value.PropNum);
                        m_Grid02.Reposition();
                    }
                    if (item.Value.Type == 3)
                    {
                        NGUITools.SetActive(m_Obj03, true);
                        CreateItem(m_Grid03, item.Value.PropId, item.Value.PropNum);
                        m_Grid03.Reposition();
                    }
                }
            }
            m_Table.Reposition();
        }
    }
    
    //创建显示TIEM
    private void CreateItem(NGUIGrid _Grid, int tID, int tNum)
    {
        // Each item is a clone of the prefab parented under the grid. The clone gets an
        // NGUIDragPanelContents component and is named by its prop id.
        GameObject obj = NGUITools.AddChild(_Grid.gameObject , m_PrefabItem.gameObject);
        obj.AddComponent<NGUIDragPanelContents>();
        obj.name = tID.ToString();
        BagShowItem tBag = obj.GetComponent<BagShowItem>();
        // BagShowItem.Set receives the prop id and count from the description entry.
        tBag.Set(tID, tNum);
        m_TestList.Add(obj);
    }


    private void OKBtnDelegate(GameObject tObj)
    {
        // Closes by the panel's own GameObject name, so the dialog has to be known to
        // PanelManagerCtrl under that name.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

}
