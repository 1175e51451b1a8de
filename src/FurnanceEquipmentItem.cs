/*
 * Grid cell for one equipment on the furnace screen, working in either compose or decompose mode.
 * Set loads the icon. In clickable decompose mode it counts the fragment-set equipment whose ID
 * shares this one's ID/100 group, shows that count, and masks the cell when the count is 0.
 * Non-clickable cells are desaturated and hide the count. A click opens the compose or decompose
 * dialog for Info, and GetNum returns the count from the last Set.
 */
using UnityEngine;
using System.Collections.Generic;

public class FurnanceEquipmentItem : MonoBehaviour {

    [SerializeField]
    NGUITexture m_EquipmentIcon;

    [SerializeField]
    NGUILabel m_NumLabel;

    [SerializeField]
    GameObject m_MaskObj;

    public EquipmentInfo Info{get;private set;}
    bool m_CanClick;
    private bool m_IsDecompose;
    /// <summary>
    /// Recomputed only when Set runs in clickable decompose mode; in other modes it keeps its
    /// previous value (0 on a new object).
    /// </summary>
    private int CanDecomposeNum;
	// Use this for initialization
	void Start () {
	
	}
    public void Set(EquipmentInfo equipmentInfo, bool CanClick, bool IsDecompose)
    {
        Info = equipmentInfo;
        m_CanClick = CanClick;
        m_IsDecompose = IsDecompose;

        LoadEquipmentIcon(equipmentInfo, m_EquipmentIcon);

        if (CanClick)
        {
            if (m_IsDecompose)
            {
                CanDecomposeNum = 0;
                List<EquipmentInfo> tAllEquip = new List<EquipmentInfo>();
                tAllEquip = PlayerInfoDataTool.GetAllEquipment(new EquipmentFilter { FragmentSet = true });
                for(int i= 0;i<tAllEquip.Count;i++)
                {
                    // Integer division groups IDs by all but their last two digits. For example,
                    // 12301 and 12345 both give 123 and are counted together, while 12401 is not.
                    if(tAllEquip[i].ID/100 == Info.ID/100)
                    {
                        CanDecomposeNum += 1;
                    }
                }
                NGUITools.SetActive(m_NumLabel.gameObject, true);
                m_NumLabel.text = '×'+CanDecomposeNum.ToString();

                // With none available, the mask object covers the cell; any nonzero count uncovers
                // it.
                if (CanDecomposeNum != 0)
                {
                    NGUITools.SetActive(m_MaskObj, false);

                }
                else
                {
                    
                    NGUITools.SetActive(m_MaskObj, true);
                }
            }
            else
            {
                NGUITools.SetActive(m_NumLabel.gameObject, false);
            }
        }
        else
        {
            // Every NGUITexture under this object, including the icon, switches to a desaturate
            // shader. Shader.Find finds it by name only when the shader is included in the build.
            NGUITexture[] childrenTexture = transform.GetComponentsInChildren<NGUITexture>();
            foreach (NGUITexture childTexture in childrenTexture)
            {
                childTexture.shader = Shader.Find("Unlit/Transparent Colored Desaturate");
            }
            NGUITools.SetActive(m_NumLabel.gameObject, false);
        }
    }


    public int GetNum()
    {
        return CanDecomposeNum;
    }

    /// <summary>
    /// Static so other code can load an icon from an EquipmentInfo. pEquipmentInfo.Data supplies
    /// the bundle name.
    /// </summary>
    public static void LoadEquipmentIcon(EquipmentInfo pEquipmentInfo, NGUITexture pEquipmentIcon)
    {
        var equipment = pEquipmentInfo.Data;
        var shortadrs = equipment.BundleName;
        ResourceManager.LoadTexture(pEquipmentIcon,shortadrs, true);
    }

    /// <summary>
    /// Runs on the UI click message and does nothing unless Set enabled clicking. Each branch shows
    /// the dialog first and then fetches its component to pass Info; decompose also passes the
    /// counted number.
    /// </summary>
    void OnClick()
    {
        if (m_CanClick)
        {
            if (m_IsDecompose)
            {
                PanelManagerCtrl.ShowDialog("DeComposeEquipment_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_DeComposeEquipment>("DeComposeEquipment_Dlg").Set(Info,CanDecomposeNum);
            }
            else
            {
                PanelManagerCtrl.ShowDialog("ComposeEquipment_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_ComposeEquipment>("ComposeEquipment_Dlg").Set(Info);
            }
        }
    }
}
