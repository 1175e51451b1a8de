/*
 * Fills and controls a tooltip dialog for a shard or item id. One of three Set overloads is called
 * after the dialog is shown. Each writes the name, bag icon and description labels from
 * DataManager tables and the player's bag counts, and logs an error when the id is missing from
 * ItemData. The detail button opens the card detail dialog for the fully evolved merge target; it
 * is hidden by the two- and three-argument Set and, in the battle scene, by the one-argument Set.
 * Closing destroys the dialog, while Hide and Show move it off and back on screen after an
 * optional delay.
 */
using UnityEngine;
using System.Collections;



public class Panel_ToolTipShard : MonoBehaviour
{

    [SerializeField]
    private SearchInfoItem m_SearchInfoItem;

    [SerializeField]
    private NGUILabel m_MaterialName;
    [SerializeField]
    private BagShowItem m_BagItem;

    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private XUIButton m_DetailBtn;

    [SerializeField]
    private NGUILabel m_Des;

    [SerializeField]
    private NGUILabel m_Number;

    /// <summary>
    /// Id passed to the last Set call; the detail button reads it and then replaces it with the
    /// merge id.
    /// </summary>
    private int m_Id;

    /// <summary>
    /// Assigned in Awake to the most recently awoken panel.
    /// </summary>
    public static Panel_ToolTipShard Instance = null;


    void Awake()
    {
        Instance = this;
        // Starts in the hidden state; only Hide and the show coroutine change it afterwards.
        m_IsHide = true;
    }
    void Start()
    {
        // Each button is wired once here; the detail handler reads m_Id, so Set must have run
        // before a click does anything useful.
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_DetailBtn.AddClickDelegate(DetailBtnDelegate);
    }

    private void DetailBtnDelegate(GameObject tObj)
    {
        // Acts only when m_Id is an ItemData entry; the stored id is then swapped for that entry's
        // MergeId and looked up in CardData.
        if (DataManager.Instance.ItemData.ContainsKey(m_Id))
        {
            m_Id = DataManager.Instance.ItemData[m_Id].MergeId;
            if (DataManager.Instance.CardData.ContainsKey(m_Id))
            {
                var m_Card = DataManager.Instance.CardData[m_Id];
                // Walks the evolve chain to its end: if card 101 evolves to 102 and 102 has
                // EvolveID 0, the dialog shows card 102. Each link must exist in CardData or the
                // indexer throws.
                while (m_Card.EvolveID != 0)
                {
                    m_Card = DataManager.Instance.CardData[m_Card.EvolveID];
                }
                CardInfo m_Info = new CardInfo(m_Card.Id);
                // The detail dialog is shown first so that its component can be fetched by name
                // and filled.
                PanelManagerCtrl.ShowDialog("CardDetailedInfo_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_CardDetailSkillInfo>("CardDetailedInfo_Dlg").Set(m_Info);


                // Moves this tooltip off screen after 0.1 s rather than destroying it.
                Hide(0.1f);
            }
        }
    }

    public void Set(int ID)
    {
        m_Id = ID;
        // In the battle scene the detail button is hidden; otherwise its active state is left as
        // it is.
        if (UIManager.currentScene == "Menu_Battle")
        {
            NGUITools.SetActive(m_DetailBtn.gameObject, false);
        }

        m_SearchInfoItem.Set(ID, gameObject.name);
        if (DataManager.Instance.ItemData.ContainsKey(ID))
        {
            // Shard count in the bag, compared against the recipe's MergeMaxNum below.
            int has = PlayerInfoDataTool.CardNumInBag(ID);
            m_BagItem.Set(ID, 0);
            // Shows the name of the card this shard merges into.
            if (DataManager.Instance.ItemData.ContainsKey(DataManager.Instance.ItemData[ID].MergeId))
            {
                m_MaterialName.text = string.Format("{0}", DataManager.Instance.CardData[DataManager.Instance.ItemData[ID].MergeId].Name);
            }
            if (DataManager.Instance.CardMergeData.ContainsKey(ID))
            {
                // New cards get text with both the count and MergeMaxNum, others get only the
                // count. In both cases the key depends on whether the count exceeds the max: has
                // 12 with MergeMaxNum 10 picks fShardToolTip1 with (12, 10), while has 10 picks
                // fShardToolTip2.
                if (PlayerInfoDataTool.IsNewCard(DataManager.Instance.ItemData[ID].MergeId))
                {
                    if (has > DataManager.Instance.CardMergeData[ID].MergeMaxNum)
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip1"), has, DataManager.Instance.CardMergeData[ID].MergeMaxNum);
                    }
                    else
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip2"), has, DataManager.Instance.CardMergeData[ID].MergeMaxNum);
                    }
                    m_Des.FitLabel();
                }
                else
                {
                    if (has > DataManager.Instance.CardMergeData[ID].MergeMaxNum)
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip11"), has);
                    }
                    else
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip22"), has);
                    }
                    m_Des.FitLabel();
                }
            }
        }
        else
        {
            Debug.LogError("Id Not Exist" + ID);
        }
    }

    public void Set(int ID, bool IsEquipmentShard)
    {
        // The detail button is always hidden for these tooltips.
        NGUITools.SetActive(m_DetailBtn.gameObject, false);
        m_SearchInfoItem.Set(ID, gameObject.name);
        // Equipment shards read merge data from the equipment tables; other items just show their
        // own name and introduction.
        if (IsEquipmentShard)
        {
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                int has = PlayerInfoDataTool.EquipmentShardNumInBag(ID);
                m_BagItem.Set(ID, 0);
                if (DataManager.Instance.ItemData.ContainsKey(DataManager.Instance.ItemData[ID].MergeId))
                {
                    m_MaterialName.text = string.Format("{0}", DataManager.Instance.EquipmentData[DataManager.Instance.ItemData[ID].MergeId].Name);
                }
                if (DataManager.Instance.EquipmentMergeData.ContainsKey(ID))
                {
                    // The text key depends only on whether any shards are owned: 0 picks
                    // fShardToolTip4, 1 or more picks fShardToolTip3, and both get the count and
                    // MergeMaxNum.
                    if (has > 0)
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip3"), has, DataManager.Instance.EquipmentMergeData[ID].MergeMaxNum);
                    }
                    else
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip4"), has, DataManager.Instance.EquipmentMergeData[ID].MergeMaxNum);
                    }
                    m_Des.FitLabel();
                }
            }
            else
            {
                Debug.LogError("Id Not Exist" + ID);
            }
        }
        else
        {
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                m_BagItem.Set(ID, 0);
                m_MaterialName.text = string.Format("{0}", DataManager.Instance.ItemData[ID].Name);
                m_Des.text = string.Format("{0}", DataManager.Instance.ItemData[ID].Introduction);
                m_Des.FitLabel();
            }
            else
            {
                Debug.LogError("Id Not Exist" + ID);
            }
        }
    }
    /// <summary>
    /// Same as the two-argument Set, except that plain items also show the bank bag count in
    /// m_Number.
    /// </summary>
    public void Set(int ID, bool IsEquipmentShard, bool IsMaterial)
    {
        NGUITools.SetActive(m_DetailBtn.gameObject, false);
        m_SearchInfoItem.Set(ID, gameObject.name);
        if (IsEquipmentShard)
        {
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                int has = PlayerInfoDataTool.EquipmentShardNumInBag(ID);
                m_BagItem.Set(ID, 0);
                if (DataManager.Instance.ItemData.ContainsKey(DataManager.Instance.ItemData[ID].MergeId))
                {
                    m_MaterialName.text = string.Format("{0}", DataManager.Instance.EquipmentData[DataManager.Instance.ItemData[ID].MergeId].Name);
                }
                if (DataManager.Instance.EquipmentMergeData.ContainsKey(ID))
                {
                    if (has > 0)
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip3"), has, DataManager.Instance.EquipmentMergeData[ID].MergeMaxNum);
                    }
                    else
                    {
                        m_Des.text = string.Format(StringLoc.Loc("fShardToolTip4"), has, DataManager.Instance.EquipmentMergeData[ID].MergeMaxNum);
                    }
                    m_Des.FitLabel();
                }
            }
            else
            {
                Debug.LogError("Id Not Exist" + ID);
            }
        }
        else
        {
            if (DataManager.Instance.ItemData.ContainsKey(ID))
            {
                m_BagItem.Set(ID, 0);

                // m_Number is switched on only here; the other overloads leave it as it is.
                NGUITools.SetActive(m_Number.gameObject, true);

                // Negative counts are clamped, so GetNum returning -1 shows ×0 and 3 shows ×3.
                m_Number.text = '×' + Mathf.Max(PlayerInfomation.Instance.BankBagData.GetNum(ID), 0).ToString();

                m_MaterialName.text = string.Format("{0}", DataManager.Instance.ItemData[ID].Name);
                m_Des.text = string.Format("{0}", DataManager.Instance.ItemData[ID].Introduction);
                m_Des.FitLabel();
            }
            else
            {
                Debug.LogError("Id Not Exist" + ID);
            }
        }
    }





    void CloseDelegate(GameObject tObj)
    {
        // Destroys the dialog by its fixed name instead of hiding it, so Set is needed again when
        // it is reopened.
        PanelManagerCtrl.DestroyDialog("ToolTipShard_Dlg");
    }

    /// <summary>
    /// A click message on the panel itself closes it the same way as the close button.
    /// </summary>
    void OnClick()
    {
        PanelManagerCtrl.DestroyDialog("ToolTipShard_Dlg");
    }

    private bool m_IsHide;


    /// <summary>
    /// Parks the panel 6000 units up instead of deactivating it. A delay of exactly 0 does this at
    /// once; any other value waits in a coroutine.
    /// </summary>
    public void Hide(float delay)
    {
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0, 6000, 0);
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


        transform.localPosition = new Vector3(0, 6000, 0);

        m_IsHide = true;
    }

    /// <summary>
    /// Always goes through the coroutine, so even a 0 delay waits for a later frame before moving
    /// back to the origin.
    /// </summary>
    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0, 0, 0);

        m_IsHide = false;
    }

    /// <summary>
    /// Unlike Hide(float), this only hides the search info item's button and leaves the panel where
    /// it is.
    /// </summary>
    public void Hide()
    {
        m_SearchInfoItem.HideBtn();
    }
}
