/*
 * Shows a tooltip for an item ID, with its name, description and icon taken from ItemData, and
 * closes its named dialog from the close button or OnClick.
 */
using UnityEngine;

public class Panel_TooTipCommonProp : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_MaterialName;
    
    [SerializeField]
    private BagShowItem m_BagItem;
    
    [SerializeField]
    private NGUILabel m_Des;
    
    [SerializeField]
    private XUIButton m_CloseBtn;
    
    public Panel_TooTipCommonProp() {
    }
    
    private void Start() {
        this.m_CloseBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(this.CloseDelegate));
    }
    
    public void Set(int Id) {
        this.Init(Id);
    }
    
    /// <summary>
    /// An ID missing from ItemData logs an error and leaves the labels and icon as they were.
    /// FitLabel runs after the description text is set, so it sizes the label to that text.
    /// </summary>
    private void Init(int Id) {
        if(DataManager.Instance.ItemData.ContainsKey(Id)) {
            this.m_MaterialName.text = string.Format("{0}", DataManager.Instance.ItemData[Id].Name);
            this.m_Des.text = string.Format("{0}", DataManager.Instance.ItemData[Id].Introduction);
            this.m_Des.FitLabel();
            this.m_BagItem.Set(Id, 0);
        }
        else  {
            Debug.LogError("ID Not Exist" + Id);
        }
    }
    
    /// <summary>
    /// Closes the same named dialog as the close button.
    /// </summary>
    private void OnClick() {
        PanelManagerCtrl.DestroyDialog("ToolTipCommonProp_Dlg");
    }
    
    private void CloseDelegate(GameObject tObj) {
        PanelManagerCtrl.DestroyDialog("ToolTipCommonProp_Dlg");
    }
}
