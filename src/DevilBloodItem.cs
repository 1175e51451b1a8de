using UnityEngine;

/// <summary>
/// A devil fruit the bag holds, on the fruit picker. A click opens the dialog that sets how many to
/// feed; a fruit already picked for another slot is marked and can't be clicked.
/// </summary>
public class DevilBloodItem : MonoBehaviour
{
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private GameObject m_UsedObj;

    private int m_ID;
    private int m_Num;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(int id, int num)
    {
        m_ID = id;
        m_Num = num;
        m_BagShowItem.Set(id, num);
        UpState(false);
    }

    /// <summary>
    /// used is true when the fruit is already picked for another slot.
    /// </summary>
    public void UpState(bool used)
    {
        NGUITools.SetActive(m_UsedObj, used);
        m_Btn.isEnabled = !used;
    }

    private void ClickDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("DevilBloodConfirm_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_DevilBloodConfirm>("DevilBloodConfirm_Dlg").Set(m_ID, m_Num);
    }
}
