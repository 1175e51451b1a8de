/*
 * Shows one equipment recipe in a furnace compose dialog and sends the compose request. Set stores
 * the equipment and calls Init. Init looks up the recipe in
 * DataManager.Instance.FurnaceSyntheticData by equipment ID, fills in the cost text, and activates
 * one material slot for each required material. The OK handler gathers slot values from the
 * material items, sends EquipCompose, shows the wait indicator and destroys the dialog. The close
 * button and the clan quit event only destroy the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_ComposeEquipment : MonoBehaviour {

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
    private NGUIGrid m_Grid;

    [SerializeField]
    private List<FurnanceComposeMaterialItem> m_MaterialList;

    private EquipmentInfo m_EquipmentInfo;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseBtnDelegate);
        m_OkBtn.AddClickDelegate(OkBtnDelegate);

        // The handler is removed again in OnDestroy, so the singleton's event does not keep
        // calling a destroyed dialog.
        MenuObject.Instance.onClanQuit += OnClanQuit;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanQuit -= OnClanQuit;
    }

    public void Set(EquipmentInfo tInfo)
    {
        m_EquipmentInfo = tInfo;
        Init();
    }

    void Init()
    {
        EquipmentData tData = m_EquipmentInfo.Data;

        LoadEquipmentIcon(m_EquipmentInfo, m_Icon);
        m_EquipmentName.text = tData.Name;

        if (DataManager.Instance.FurnaceSyntheticData.ContainsKey(m_EquipmentInfo.ID))
        {
            // Every slot is hidden first, so slots left over from an earlier recipe stay hidden
            // when this recipe needs fewer.
            for (int i = 0; i < m_MaterialList.Count; i++)
            {
                NGUITools.SetActive(m_MaterialList[i].gameObject, false);
            }

            // One index is shared across both maps: normal materials take the first slots and
            // guild materials follow them. The two maps together must not have more entries than
            // m_MaterialList, or the indexing throws.
            int tCount = 0;

            m_CostPower.text = string.Format(StringLoc.Loc("fSmeltingfurnaceComposeCost"), DataManager.Instance.FurnaceSyntheticData[m_EquipmentInfo.ID].needEnergy);

            foreach (KeyValuePair<int, int> tPair in DataManager.Instance.FurnaceSyntheticData[m_EquipmentInfo.ID].MaterialMap)
            {
                NGUITools.SetActive(m_MaterialList[tCount].gameObject, true);
                m_MaterialList[tCount].Set(tPair.Key, tPair.Value);
                tCount++;
            }

            foreach (KeyValuePair<int, int> tPair in DataManager.Instance.FurnaceSyntheticData[m_EquipmentInfo.ID].GuildMaterialMap)
            {
                NGUITools.SetActive(m_MaterialList[tCount].gameObject, true);
                m_MaterialList[tCount].Set(tPair.Key, tPair.Value);
                tCount++;
            }

            // With five or more materials the grid moves to local y 91 and keeps its x and z. With
            // four or fewer it keeps its position.
            if (tCount > 4)
            {
                m_Grid.gameObject.transform.localPosition = new Vector3(m_Grid.gameObject.transform.localPosition.x,91, m_Grid.gameObject.transform.localPosition.z);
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

    void OkBtnDelegate(GameObject tObj)
    {
        vectorInt tPosVec = new vectorInt();

        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            FurnanceComposeMaterialItem tItem = m_MaterialList[i];

            // Entries whose m_Slot is -1 are left out, so the request holds only the slots the
            // material items have a value for.
            if (tItem != null && tItem.m_Slot != -1)
            {
                tPosVec.Add(tItem.m_Slot);
            }
        }

        // The bag is passed as GameEnum.BAG_BANK narrowed to a byte, together with the equipment
        // ID and the gathered slots.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EquipCompose(m_EquipmentInfo.ID, (byte)GameEnum.BAG_BANK, tPosVec));
        PanelManagerCtrl.ShowWait();

        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// Static, so an equipment icon can be loaded from EquipmentData.BundleName without an instance
    /// of this dialog.
    /// </summary>
    public static void LoadEquipmentIcon(EquipmentInfo pEquipmentInfo, NGUITexture pEquipmentIcon)
    {
        EquipmentData tData = pEquipmentInfo.Data;

        string tBundleName = tData.BundleName;

        ResourceManager.LoadTexture(pEquipmentIcon, tBundleName, true);
    }

    void OnClanQuit()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
