/*
 * Shows what a piece of equipment splits into in a furnace decompose dialog and sends the split
 * request. Set stores the equipment, fills the icon, name, cost and materials from
 * FurnaceDecomposeData, and enables OK only for a non-zero count. On OK, the handler fetches the
 * player's equipment and picks the lowest-rarity piece in the same ID / 100 group. It then sends
 * EquipSplit with that piece's bag and slot, shows the wait indicator and destroys the dialog.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Panel_DeComposeEquipment : MonoBehaviour {

    [SerializeField]
    private XUIButton m_CloseBtn;

    [SerializeField]
    private XUIButton m_OkBtn;

    [SerializeField]
    private NGUITexture m_Icon;

    [SerializeField]
    private NGUILabel m_EquipmentName;

    [SerializeField]
    private NGUILabel m_CostPower;

    [SerializeField]
    private List<FurnanceDeComposeMaterialItem> m_MaterialList;

    private EquipmentInfo m_EquipmentInfo;

    private List<EquipmentInfo> m_EquipmentList = new List<EquipmentInfo>();

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_OkBtn.AddClickDelegate(OkBtnDelegate);

        MenuObject.Instance.onClanQuit += OnClanQuit;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanQuit -= OnClanQuit;
    }

    public void Set(EquipmentInfo tInfo, int tCount)
    {
        m_EquipmentInfo = tInfo;
        Init();

        // A count of zero disables OK; any other value enables it.
        if (tCount == 0)
        {
            m_OkBtn.isEnabled = false;
        }
        else
        {
            m_OkBtn.isEnabled = true;
        }
    }

    void Init()
    {
        EquipmentData tData = m_EquipmentInfo.Data;

        LoadEquipmentIcon(m_EquipmentInfo, m_Icon);
        m_EquipmentName.text = tData.Name;

        if (DataManager.Instance.FurnaceDecomposeData.ContainsKey(m_EquipmentInfo.ID))
        {
            // Materials fill the slots in map order, so the map must not have more entries than
            // m_MaterialList.
            int tCount = 0;

            m_CostPower.text = string.Format(StringLoc.Loc("fSmeltingfurnaceDecomposeCost"), DataManager.Instance.FurnaceDecomposeData[m_EquipmentInfo.ID].needEnergy);

            foreach (KeyValuePair<int, int> tPair in DataManager.Instance.FurnaceDecomposeData[m_EquipmentInfo.ID].MaterialMap)
            {
                m_MaterialList[tCount].Set(tPair.Key, tPair.Value);
                tCount++;
            }
        }
        else
        {
            Debug.LogError("Id is Not Exist" + m_EquipmentInfo.ID);
        }
       
    }

    void CloseBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void OnClanQuit()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void OkBtnDelegate(GameObject tObj)
    {
        m_EquipmentList.Clear();
        EquipmentFilter tFilter = new EquipmentFilter();
        // FragmentSet is set to true on the filter before the player's equipment list is fetched.
        tFilter.FragmentSet = true;
        m_EquipmentList = PlayerInfoDataTool.GetAllEquipment(tFilter);

        // Sorted by ascending rarity, so the first match below is the lowest-rarity piece.
        // List.Sort isn't stable, so pieces of equal rarity may come in any order.
        m_EquipmentList.Sort(SortEquipment);

        for (int i = 0; i < m_EquipmentList.Count; i++)
        {
            // Integer division groups IDs by all but their last two digits: 12345 and 12399 both
            // give 123 and match. If nothing matches, the equipment passed to Set is split.
            if (m_EquipmentList[i].ID / 100 == m_EquipmentInfo.ID/100)
            {
                // m_EquipmentInfo is replaced here, so the request below uses the chosen piece's
                // bag and slot.
                m_EquipmentInfo = m_EquipmentList[i];
                break;
            }
        }

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EquipSplit(m_EquipmentInfo.BagID, m_EquipmentInfo.bagSlot));
        PanelManagerCtrl.ShowWait();

        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    public static void LoadEquipmentIcon(EquipmentInfo pEquipmentInfo, NGUITexture pEquipmentIcon)
    {
        EquipmentData tData = pEquipmentInfo.Data;

        string tBundleName = tData.BundleName;

        ResourceManager.LoadTexture(pEquipmentIcon, tBundleName, true);
    }

    /// <summary>
    /// Returns 1, -1 or 0 by comparing Data.Rarity only.
    /// </summary>
    int SortEquipment(EquipmentInfo a, EquipmentInfo b)
    {
        if (a.Data.Rarity > b.Data.Rarity)
        {
            return 1;
        }
        else if (a.Data.Rarity < b.Data.Rarity)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}
