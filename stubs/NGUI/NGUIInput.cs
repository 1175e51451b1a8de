// Stand-in for the UI toolkit's text input field: keeps the typed text and its length limit.
using UnityEngine;

public class NGUIInput : MonoBehaviour
{
    [SerializeField]
    string m_Text = string.Empty;

    /// <summary>
    /// Limit for typed characters (0 = none); text set by code is kept whole.
    /// </summary>
    public int maxChars;

    /// <summary>The typed text; a label on the same object (the field's label) shows it too.</summary>
    public virtual string text
    {
        get { return m_Text; }
        set
        {
            m_Text = value ?? string.Empty;
            NGUILabel label = GetComponent<NGUILabel>();
            if (label != null) label.text = m_Text;
        }
    }
}
