using UnityEngine;

/// <summary>
/// An owned card in the collection grid; a click opens the card's detail dialog.
/// </summary>
public class CardBagCollectionItem : MonoBehaviour
{
    [SerializeField]
    private Cardholder m_CardHolder;
    [SerializeField]
    private XUIButton m_Btn;

    private CardInfo m_Info;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(CardInfo info)
    {
        m_Info = info;
        m_CardHolder.Set(info);
    }

    /// <summary>
    /// The card table ID, which the collection's class and element filters look up.
    /// </summary>
    public int GetID()
    {
        return m_Info.DataID;
    }

    private void ClickDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("CardDetailedInfo_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_CardDetailSkillInfo>("CardDetailedInfo_Dlg").Set(m_Info);
    }
}
