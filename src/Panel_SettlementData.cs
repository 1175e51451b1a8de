/*
 * Closes the settlement dialog from its button or the registered input callback. Both paths call
 * MenuObject.SettlementDlgClose before destroying the dialog, and OnDestroy removes the callback.
 */
using UnityEngine;

public class Panel_SettlementData : MonoBehaviour {

    [SerializeField]
    XUIButton m_CloseBtn;

    void Start()
    {
        m_CloseBtn.AddClickDelegate(ColseDelegate);
        InputManager.Instance.Register(IColseDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IColseDelegate);
    }

    void ColseDelegate(GameObject tObj)
    {
        MenuObject.Instance.SettlementDlgClose();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void IColseDelegate()
    {
        MenuObject.Instance.SettlementDlgClose();
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
