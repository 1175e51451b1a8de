// Stand-in for the UI toolkit's text label: keeps its text, colour and font size.
using System.Text.RegularExpressions;
using UnityEngine;

public class NGUILabel : NGUIWidget
{
    static readonly NGUIFont s_DefaultFont = new NGUIFont();

    [SerializeField]
    string m_Text = string.Empty;

    public NGUIFont font = s_DefaultFont;

    public int fontSize;

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? string.Empty; }
    }

    /// <summary>
    /// Width of the printed text for a font of size 1: colour codes ([ff0000], [-]) print nothing,
    /// every other character is taken as half an em.
    /// </summary>
    public float LineWidthBase
    {
        get { return Regex.Replace(m_Text, @"\[([0-9a-fA-F]{6}|-)\]", string.Empty).Length * 0.5f; }
    }

    // Shrinks the label to its line width; there is no layout here.
    public void FitLabel()
    {
    }
}
