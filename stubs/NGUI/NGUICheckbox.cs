// Stand-in for the UI toolkit's checkbox (and radio button / tab when radioButtonRoot is set).
using UnityEngine;

public class NGUICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public bool startsChecked = true;

    /// <summary>
    /// Checking this box unchecks the other boxes that share this root.
    /// </summary>
    public Transform radioButtonRoot;

    public OnStateChange onStateChange;

    bool m_Checked = true;
    bool m_HasStarted;

    /// <summary>
    /// A radio button can't be unchecked directly, only by checking another one of its group.
    /// </summary>
    public bool isChecked
    {
        get { return m_Checked; }
        set
        {
            if (radioButtonRoot == null || value || !m_HasStarted)
                Set(value);
        }
    }

    // As the toolkit does, the starting state is applied at Start and reported to onStateChange.
    void Start()
    {
        m_Checked = !startsChecked;
        m_HasStarted = true;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled)
            isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (!m_HasStarted)
        {
            m_Checked = state;
            startsChecked = state;
            return;
        }
        if (m_Checked == state)
            return;
        if (radioButtonRoot != null && state)
        {
            foreach (NGUICheckbox cb in radioButtonRoot.GetComponentsInChildren<NGUICheckbox>(true))
            {
                if (cb != this && cb.radioButtonRoot == radioButtonRoot)
                    cb.Set(false);
            }
        }
        m_Checked = state;
        if (onStateChange != null)
            onStateChange(m_Checked);
    }
}
