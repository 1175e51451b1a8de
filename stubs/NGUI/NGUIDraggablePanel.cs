// Stand-in for the UI toolkit's scrollable panel: ResetPosition scrolls back to where it started.
using UnityEngine;

public class NGUIDraggablePanel : MonoBehaviour
{
    Vector3 m_StartPosition;

    void Awake()
    {
        m_StartPosition = transform.localPosition;
    }

    public void ResetPosition()
    {
        transform.localPosition = m_StartPosition;
    }
}
