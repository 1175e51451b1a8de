/*
 * Dialog for a card or equipment fragment item: it shows the item, how many the player holds
 * against the amount needed to merge, and a list of places to obtain it built from
 * SearchMaterialData. The detail button opens the card detail dialog for the last evolution stage
 * of the card the fragment merges into. Awake publishes the instance through the static Instance
 * field, and Hide and Show move the panel off and on screen, optionally after a delay. m_Flag
 * records whether any source entry was created, which decides the background size and whether
 * m_FlagObj is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_FindFragmentCard : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_Num;
    [SerializeField]
    XUIButton m_CloseBtn;
    [SerializeField]
    BagShowItem m_Item;
    [SerializeField]
    NGUILabel m_TittleName;
    [SerializeField]
    NGUILabel m_NotifyName;
    [SerializeField]
    SearchGoItem m_SearchPrefab;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    GameObject m_FlagObj;
    [SerializeField]
    GameObject m_Bg1;
    [SerializeField]
    GameObject m_Bg2;
    [SerializeField]
    GameObject m_Content;
    [SerializeField]
    XUIButton m_DetailBtn;

    /// <summary>
    /// Card id for the detail button; 0 means it is derived from the merge item when the button is
    /// pressed.
    /// </summary>
    int m_ID;
    int Count;

    /// <summary>
    /// Starts false and only CreateSingleItem sets it, so it turns true once any source entry has
    /// been made.
    /// </summary>
    bool m_Flag;
    List<SearchGoItem> golist = new List<SearchGoItem>();

    public static Panel_FindFragmentCard Instance = null;

    public int m_Slot { get; private set; }
    public int m_BagID { get; private set; }
    public int m_MergeID { get; private set; }
    
    /// <summary>
    /// Tracks the last Hide or Show; Awake starts it as true.
    /// </summary>
    bool m_IsHide;
    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }
    void Start()
    {
        Init();
    }
    void onDestroy()
    {

    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_DetailBtn.AddClickDelegate(DetailBtnDelegate);
        
    }
    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    /// <summary>
    /// Variant that also fixes the card id used by the detail button; the three-argument Set leaves
    /// m_ID as it was.
    /// </summary>
    public void Set(int pMergeID, int pSLot, int pBagID, int pID)
    {
        m_ID = pID;
        Set(pMergeID, pSLot, pBagID);

    }

    /// <summary>
    /// m_Slot is only read for equipment fragments, where it picks the bag entry holding the
    /// fragment count.
    /// </summary>
    public void Set(int pMergeID, int pSLot, int pBagID)
    {
        m_MergeID = pMergeID;
        m_Slot = pSLot;
        m_BagID = pBagID;
        InitInfo();
        CreateSearchMaterial();
    }

    /// <summary>
    /// With no m_ID the card id comes from the merge item's MergeId and is stored, so later presses
    /// take the first branch. Either way the EvolveID chain is followed until it reaches 0 and the
    /// detail dialog shows that last card: if card A evolves into B and B's EvolveID is 0, B is
    /// shown.
    /// </summary>
    void DetailBtnDelegate(GameObject tObj)
    {
        if (m_ID != 0)
        {
            if(DataManager.Instance.CardData.ContainsKey(m_ID))
            {
                CardData mCardData = DataManager.Instance.CardData[m_ID];
                while(mCardData.EvolveID != 0)
                {
                    mCardData = DataManager.Instance.CardData[mCardData.EvolveID];
                }
                CardInfo info = new CardInfo(mCardData.Id);
                PanelManagerCtrl.ShowDialog("CardDetailedInfo_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_CardDetailSkillInfo>("CardDetailedInfo_Dlg").Set(info);
            }
        }
        else
        {
            if (DataManager.Instance.ItemData.ContainsKey(m_MergeID))
            {
                m_ID = DataManager.Instance.ItemData[m_MergeID].MergeId; 
                if (DataManager.Instance.CardData.ContainsKey(m_ID))
                {
                    CardData mCardData = DataManager.Instance.CardData[m_ID];
                    while (mCardData.EvolveID != 0)
                    {
                        mCardData = DataManager.Instance.CardData[mCardData.EvolveID];
                    }
                    CardInfo info = new CardInfo(mCardData.Id);
                    PanelManagerCtrl.ShowDialog("CardDetailedInfo_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_CardDetailSkillInfo>("CardDetailedInfo_Dlg").Set(info);

                }
            }
        }
    }

    /// <summary>
    /// Entries are added in a fixed order: one per map in MapList, using the map value as the sub
    /// id, then one per shop or feature flag equal to 1, and finally V15, which passes its own
    /// value as the data id. Without a SearchMaterialData row no entry is made and m_Flag keeps its
    /// value.
    /// </summary>
    void CreateSearchMaterial()
    {
        if (DataManager.Instance.SearchMaterialData.ContainsKey(m_MergeID))
        {
            SearchMaterialData sData = DataManager.Instance.SearchMaterialData[m_MergeID];
            if (sData.MapList.Count > 0)
            {
                foreach (KeyValuePair<int, int> map in sData.MapList)
                {   
                    int mapSubID = map.Value;
                    CreateSingleItem(m_MergeID, SearchMaterialType.SM_MapID, mapSubID);
                }
            }
            if (sData.RAIDBOSS == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.SM_RaidBoss, 0);
            }

            if (sData.RAIDshop == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.SM_RaidShop, 0);
            }
            if (sData.PVPshop == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.SM_PVPShop, 0);
            }
            if (sData.Lsshop == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_LsShop, 0);
            }
            if (sData.Gshop == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_Gshop, 0);
            }
            if (sData.Daily == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_Daily, 0);
            }
            if (sData.Summon == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_Summon, 0);
            }
            if (sData.Mine == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_Mine, 0);
            }
            if (sData.VipShop == 1)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_VipShop, 0);
            }
            if (sData.V15 != 0)
            {
                CreateSingleItem(m_MergeID, SearchMaterialType.Sm_V15, sData.V15);
            }
        }
        ChangeBg();
        NGUITools.SetActive(m_FlagObj, m_Flag);
    }

    /// <summary>
    /// The short layout, scale 1000 with content at y -45, is used when no source entry exists;
    /// with entries the backgrounds grow to 1500 and the content moves up.
    /// </summary>
    void ChangeBg()
    {
        if (!m_Flag)
        {
            m_Bg1.transform.localScale = new Vector3(m_Bg1.transform.localScale.x, 1000, m_Bg1.transform.localScale.z);
            m_Bg2.transform.localScale = new Vector3(m_Bg2.transform.localScale.x, 1000, m_Bg2.transform.localScale.z);
            m_Content.transform.localPosition = new Vector3(m_Content.transform.localPosition.x, -45, m_Content.transform.localPosition.z);
        }
        else
        {
            m_Bg1.transform.localScale = new Vector3(m_Bg1.transform.localScale.x, 1500, m_Bg1.transform.localScale.z);
            m_Bg2.transform.localScale = new Vector3(m_Bg2.transform.localScale.x, 1500, m_Bg2.transform.localScale.z);
            m_Content.transform.localPosition = new Vector3(m_Content.transform.localPosition.x, 204.922f, m_Content.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Every created entry raises m_Flag, closes this dialog through onSearchClick when clicked,
    /// and is kept in golist so HideGo can reach it later.
    /// </summary>
    void CreateSingleItem(int pSearchID, SearchMaterialType pSearchType, int pDataID)
    {
        m_Flag = true;
        GameObject heroView = NGUITools.AddChild(m_Grid.gameObject, m_SearchPrefab.gameObject);
        SearchGoItem mi = heroView.GetComponent<SearchGoItem>();
        mi.Set(pSearchID, pSearchType, pDataID);
        mi.onSearchClick += onSearchClick;
        golist.Add(mi);
    }

    void onSearchClick()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// ItemData must contain m_MergeID, since it is indexed directly. Item types 12 and 13 take the
    /// equipment count path, 1 and 16 the card count path, and any other type leaves the counter
    /// label unchanged.
    /// </summary>
    void InitInfo()
    {   
        m_Item.Set(m_MergeID, 1);
       UseItemData useData = DataManager.Instance.ItemData[m_MergeID];
        if (useData.ItemType == 13 || useData.ItemType == 12)
        {
            InifEquipmentInfo();
        }
        else if (useData.ItemType == 1 || useData.ItemType == 16)
        {

            InitCardInfo();
        }
        m_TittleName.text = string.Format("{0}", m_Item.ItemName);
    }

    /// <summary>
    /// The count's colour tag depends on whether the bag holds at least MergeMaxNum: with 30 held
    /// and 50 needed the second tag and "30/50" are shown. Without a merge row only the count is
    /// shown and the notify label is not touched.
    /// </summary>
    void InitCardInfo()
    {
        int num = PlayerInfoDataTool.CardNumInBag(m_MergeID);
        if (DataManager.Instance.CardMergeData.ContainsKey(m_MergeID))
        {
            if (num >= DataManager.Instance.CardMergeData[m_MergeID].MergeMaxNum)
            {
                m_Num.text = string.Format("[00ff00]{0}[-]/{1}",num,DataManager.Instance.CardMergeData[m_MergeID].MergeMaxNum);
            }
            else
            {
                m_Num.text = string.Format("[ff0000]{0}[-]/{1}", num, DataManager.Instance.CardMergeData[m_MergeID].MergeMaxNum);
            }
            m_NotifyName.text = string.Format(StringLoc.Loc("UI_FindFragmentCard_TipTittle"), DataManager.Instance.CardMergeData[m_MergeID].MergeMaxNum);
        }
        else
        {
            m_Num.text = string.Format("[00ff00]{0}[-]", num);
        }
    }

    /// <summary>
    /// Unlike the card path, the colour here depends only on having any fragments, not on reaching
    /// MergeMaxNum; a missing bag slot leaves both labels unchanged.
    /// </summary>
    void InifEquipmentInfo()
    {
        if (PlayerInfomation.Instance.EquipmentBagData.ContainsKey(m_Slot))
        {
            EquipmentInfo eInfo = PlayerInfomation.Instance.EquipmentBagData[m_Slot];
            int num = eInfo.FragmentCount;
            if (DataManager.Instance.EquipmentMergeData.ContainsKey(m_MergeID))
            {
                if (num > 0)
                {
                    m_Num.text = string.Format("[00ff00]{0}[-]/{1}", num, DataManager.Instance.EquipmentMergeData[m_MergeID].MergeMaxNum);
                }
                else
                {
                    m_Num.text = string.Format("[ff0000]{0}[-]/{1}", num, DataManager.Instance.EquipmentMergeData[m_MergeID].MergeMaxNum);
                }
                m_NotifyName.text = string.Format(StringLoc.Loc("UI_FindFragmentCard_TipTittle"), DataManager.Instance.EquipmentMergeData[m_MergeID].MergeMaxNum);
            }
            else
            {
                m_Num.text = string.Format("[00ff00]{0}[-]", num);
            }
        }
    }

    void ClosePanel()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// A zero delay hides at once; any other delay runs HideCoroutine, which makes the same move
    /// after waiting.
    /// </summary>
    public void Hide(float delay)
    {
        if (delay == 0)
        {
            this.transform.localPosition = new Vector3(0, 6000, 0);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay)); 
        }
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0, 6000, 0);
        m_IsHide = true;
    }

    /// <summary>
    /// Unlike Hide, Show always goes through the coroutine, even for a zero delay.
    /// </summary>
    public void Show(float delay)
    {
        this.StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.transform.localPosition = new Vector3(0, 0, 0);
        m_IsHide = false;
    }

    public void HideDetailBtn()
    {
        m_DetailBtn.gameObject.SetActive(false);
        m_Num.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies SetBtn(false) to every source entry created so far.
    /// </summary>
    public void HideGo()
    {
        for (int i = 0; i < golist.Count;++i )
        {
            golist[i].SetBtn(false);
        }
    }
}
