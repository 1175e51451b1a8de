/*
 * Shows one card-fragment entry: its icon, how many are in the bag, and a normal or greyed look.
 * Set records the item ID (and optionally a slot). InitInfo then checks that the ItemData entry is
 * a card item (ItemType 1) and takes its MergeId. It fills the count label, loads the icon and
 * picks the shader. CardInBagItemDelegate opens the merge dialog when the count reaches the merge
 * requirement, or the find-fragment dialog otherwise. Start only shows the loading texture.
 */
using UnityEngine;

public class CardShaderItem01 : MonoBehaviour {

    [SerializeField]
    private NGUITexture m_Icon;
    [SerializeField]
    private NGUISprite m_FragmentIcon;
    [SerializeField]
    private NGUILabel m_label;

    public int m_DataID = 0;//搜索该卡的ID
    private int m_Num;//卡牌碎片数量
    private int m_MergeID;
    
    /// <summary>
    /// Starts at -1. For card items, InitInfo overwrites it with CardTool.CardSlot for the merge
    /// ID, even when the two-argument Set supplied a slot.
    /// </summary>
    private int m_Slot = -1;

    public int Slot
    {
        get { return m_Slot; }
    }

    public int FragmentNum
    {
        get { return m_Num; }
    }

  
    void Start()
    {
        Init();
    }

    void Init()
    {
        m_Icon.mainTexture = ResourceManager.Instance.loadingTexture;
    }
    /// <summary>
    /// 初始化所有数据
    /// </summary>
    void InitInfo()
    {
        // An unknown ID logs an error and leaves the display unchanged. A non-card item returns
        // silently.
        if (!DataManager.Instance.ItemData.ContainsKey(m_DataID))
        {
            LogManager.Log_Error("CardInBagItem Class InitInfo,ID:" + m_DataID);
            return;
        }
        //检测是否是卡牌物品//
        if (DataManager.Instance.ItemData[m_DataID].ItemType != 1)
            return;
        //添加合成ID
        m_MergeID = DataManager.Instance.ItemData[m_DataID].MergeId;
        m_Slot = CardTool.CardSlot(m_MergeID);
      
        InitNum();

        LoadIcon();

        CheckState();
    }

    void InitNum()
    {
        if (!DataManager.Instance.CardMergeData.ContainsKey(m_MergeID))
        {
            // Without merge data, the label is blanked and m_Num keeps its previous value.
            m_label.text = string.Empty;
            return;
        }

        MergeData tItem = DataManager.Instance.CardMergeData[m_MergeID];

        //检索背包中的卡牌碎片数量
        m_Num = PlayerInfoDataTool.CardNumInBag(m_MergeID);
        m_label.text = string.Format("[ffffff]{0} {1}[-] ", '×', m_Num);
        // The name prefix is 0 once the count reaches MergeMaxNum and 1 otherwise, followed by the
        // ID padded to six digits. For example, 3 of 10 fragments for ID 4021 gives "1_004021".
        int tFalg = m_Num < tItem.MergeMaxNum ? 1 : 0;
        gameObject.name = string.Format("{0}_{1:000000}", tFalg, m_DataID);
    }


    void CheckState()
    {
        bool isHave = false;
        //如果数据中不包含
        if (!DataManager.Instance.CardMergeData.ContainsKey(m_MergeID))
            return;

        MergeData tItem = DataManager.Instance.CardMergeData[m_MergeID];

        //检索背包中的卡牌碎片数量
        m_Num = PlayerInfoDataTool.CardNumInBag(m_MergeID);
        // Any nonzero count gives full colour. A zero count switches every NGUITexture under this
        // object to the desaturate shader.
        if (m_Num != 0)
        {
            isHave = true;
        }

        if (isHave == false)
        {
            NGUITexture[] textures = transform.GetComponentsInChildren<NGUITexture>();
            foreach (NGUITexture item in textures)
            {
                item.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
            }
        }
        else
        {
            NGUITexture[] textures = transform.GetComponentsInChildren<NGUITexture>();
            foreach (NGUITexture item in textures)
            {
                item.shader = Shader.Find("Unlit/Transparent Colored");
            }
        }
    }

    void LoadIcon()
    {
        // The icon is loaded through a temporary CardInfo built from the item ID.
        CardInfo tInfo = new CardInfo(m_DataID);
        PlayerInfoDataTool.LoadCardIcon(tInfo, m_Icon);
        return;
    }

    #region 设置此ITEM的数据
    public void Set(int _ID)
    {
        m_DataID = _ID;

        InitInfo();
    }
    #endregion

    public void Set(int _DataID, int _Slot)
    {
        m_Slot = _Slot;
        m_DataID = _DataID;
        InitInfo();
    }

    public int AttackRange()
    {
        // Returns -1 when the card table has no entry for m_DataID.
        if (!DataManager.Instance.CardData.ContainsKey(m_DataID))
            return -1;
        return CardTool.CheckAttackRange(DataManager.Instance.CardData[m_DataID]);
    }

    /// <summary>
    /// 打开弹出卡牌选择框
    /// </summary>
    /// 
    public void CardInBagItemDelegate()
    {
        //卡牌碎片满足合成条件，弹出合成 卡牌碎片选择框 //
        MergeData tItem = DataManager.Instance.CardMergeData[m_MergeID];
        // This indexer requires m_MergeID to be present in CardMergeData. m_Num is the count from
        // the last InitNum or CheckState run.
        if (m_Num >= tItem.MergeMaxNum)
        {
            PanelManagerCtrl.ShowDialog("MergeFragmentCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_MergeFragment>("MergeFragmentCard_Dlg").Set(GameEnum.BAG_CARD, m_Slot);
        }
        else
        {
            //碎片数量不能完成合成 点击打开 查找卡牌碎片界面 //
            PanelManagerCtrl.ShowDialog("FindFragmentCard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_FindFragmentCard>("FindFragmentCard_Dlg").Set(m_MergeID, m_Slot, GameEnum.BAG_CARD);
        }
    }
    /// <summary>
    /// 更新此格子数据
    /// </summary>
    public void UpdateInfo()
    {
        // Refreshes only the count label and the object name; the shader is not re-checked.
        InitNum();
    }
    public int GetID()
    {
        return m_DataID;
    }

}
