using UnityEngine;

/// <summary>
/// Dropdown button.
/// </summary>
public class DropdownButton : MonoBehaviour
{
    [SerializeField]
    XUIButton m_FakeButton;
    /// <summary>
    /// Finishes the select.
    /// </summary>
    /// <param name="isValid">If set to <c>true</c> is valid.</param>
    public virtual void FinishSelect(bool isValid)
    {
        if (isValid)
        {
            m_FakeButton.SendMessage("ForceClick");
        }
        else
        {
            m_FakeButton.SendMessage("OnHover", false);
        }
    }
    /// <summary>
    /// Clicking puts the hidden button into its hover state until FinishSelect decides.
    /// </summary>
    public virtual void OnClick()
    {
        m_FakeButton.SendMessage("OnHover", true);
    }
}
