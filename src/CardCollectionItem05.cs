using UnityEngine;

/// <summary>
/// A card in the home model picker (Panel_CardSelectModel). A click reports the card's ID through
/// onSelectChange; the picker then marks the chosen one through UpdateState. The row is the
/// button.
/// </summary>
public class CardCollectionItem05 : MonoBehaviour
{
    [SerializeField]
    private Cardholder m_CardHolder;
    [SerializeField]
    private GameObject m_SelectObj;

    public CardInfo m_Info;

    public event System.Action<int> onSelectChange;

    void Start()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(ClickDelegate);
    }

    public void Set(CardInfo info)
    {
        m_Info = info;
        m_CardHolder.Set(info);
        UpdateState(false);
    }

    public void UpdateState(bool selected)
    {
        NGUITools.SetActive(m_SelectObj, selected);
    }

    private void ClickDelegate(GameObject obj)
    {
        if (onSelectChange != null)
        {
            onSelectChange(m_Info.ID);
        }
    }
}
