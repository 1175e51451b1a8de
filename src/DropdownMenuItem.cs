/*
 * Fills a dropdown entry's caption and an optional badge: SetNum shows the badge only for a count
 * above zero, SetText always shows it with the given text, and both do nothing while either badge
 * reference is unset.
 */
using UnityEngine;

public class DropdownMenuItem : MonoBehaviour
{
    [SerializeField]
    GameObject m_NewGroup;
    [SerializeField]
    NGUILabel m_NumText;
    [SerializeField]
    NGUILabel m_ButtonText;

    public void Set(string name)
    {
        m_ButtonText.text = name;
    }

    public void SetNum(int num)
    {
        if( m_NewGroup != null && m_NumText != null )
        {
            m_NewGroup.SetActive(num > 0);
            m_NumText.text = num.ToString();
        }
    }

    public void SetText(string text)
    {
        if (m_NewGroup != null && m_NumText != null)
        {
            m_NewGroup.SetActive(true);
            m_NumText.text = text;
        }
    }
}
