using UnityEngine;

/// <summary>
/// A tab of the activity dialog: the activity's title and a dot while it has a reward to claim. A
/// click (or Select) marks this tab and shows the activity's page.
/// </summary>
public class ActivityItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private NGUILabel m_TitleText;
    [SerializeField]
    private GameObject m_Notify;
    [SerializeField]
    private GameObject m_SelectObj;

    private EActivityRecType m_Type;
    private Panel_Activity m_Panel;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(EActivityRecType type, string title, Panel_Activity panel)
    {
        m_Type = type;
        m_Panel = panel;
        m_TitleText.text = title;
        NGUITools.SetActive(gameObject, true);
        UpdateState();
    }

    public void Select()
    {
        if (m_Panel == null)
        {
            return;
        }
        // The tabs are siblings; only the chosen one keeps its mark.
        foreach (ActivityItem item in transform.parent.GetComponentsInChildren<ActivityItem>())
        {
            NGUITools.SetActive(item.m_SelectObj, item == this);
        }
        m_Panel.Show(m_Type.Get());
    }

    public void UpdateState()
    {
        NGUITools.SetActive(m_Notify, m_Panel != null && m_Panel.CheckNotify(m_Type));
    }

    private void ClickDelegate(GameObject obj)
    {
        Select();
    }
}
