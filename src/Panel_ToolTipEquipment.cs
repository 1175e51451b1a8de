/*
 * Shows an equipment tooltip: the item name and icon come from ItemData, and four stat bonuses are
 * computed from an EquipmentInfo built for the ID. Closing goes through the named dialog.
 */
using UnityEngine;

public class Panel_ToolTipEquipment : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_MaterialName;
    
    [SerializeField]
    private BagShowItem m_BagItem;
    
    [SerializeField]
    private XUIButton m_CloseBtn;
    
    [SerializeField]
    private NGUILabel m_HP;
    
    [SerializeField]
    private NGUILabel m_Atk;
    
    [SerializeField]
    private NGUILabel m_Def;
    
    [SerializeField]
    private NGUILabel m_Cri;
    
    public Panel_ToolTipEquipment() {
    }
    
    private void Start() {
        this.m_CloseBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.CloseDelegate));
    }
    
    /// <summary>
    /// An unknown ID only logs an error; no EquipmentInfo is built and the stat labels keep their
    /// old text.
    /// </summary>
    public void Set(int Id) {
        if(DataManager.Instance.ItemData.ContainsKey(Id)) {
            this.m_MaterialName.text = string.Format("{0}", DataManager.Instance.ItemData[Id].Name);
            this.m_BagItem.Set(Id, 0);
            EquipmentInfo info = new EquipmentInfo(Id);
            this.Init(info);
        }
        else  {
            Debug.LogError("Id Not Exist" + Id);
        }
    }
    
    /// <summary>
    /// Each bonus is its per-level fraction times 100 times Level, shown with a percent sign. For
    /// example, HP_Sub 0.25 at level 2 gives 0.25 × 100 × 2 = 50, so "50%". The multiplication runs
    /// before the string concatenation.
    /// </summary>
    private void Init(EquipmentInfo Info) {
        int level = Info.Level;
        this.m_HP.text = string.Format(StringLoc.Loc("tCardHP"), Info.HP_Sub * 100f * level + "%");
        this.m_Atk.text = string.Format(StringLoc.Loc("tCardAtk"), Info.AtkPhysics_Sub * 100f * level + "%");
        this.m_Def.text = string.Format(StringLoc.Loc("tCardDef"), Info.DefPhysics_Sub * 100f * level + "%");
        this.m_Cri.text = string.Format(StringLoc.Loc("tCardCri"), Info.Cri_Sub * 100f * level + "%");
    }
    
    private void CloseDelegate(GameObject tObj) {
        PanelManagerCtrl.DestroyDialog("ToolTipEquipment_Dlg");
    }
    
    /// <summary>
    /// Closes the same named dialog as the close button.
    /// </summary>
    private void OnClick() {
        PanelManagerCtrl.DestroyDialog("ToolTipEquipment_Dlg");
    }
}
