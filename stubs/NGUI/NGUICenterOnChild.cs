// Stand-in for the UI toolkit's centre-on-child helper of a scrollable grid: picks the child nearest the centre.
using UnityEngine;

public class NGUICenterOnChild : MonoBehaviour
{
    public SpringPanel.OnFinished onFinished;

    public GameObject centeredObject;

    void OnEnable()
    {
        Recenter();
    }

    /// <summary>
    /// Centres the active child nearest the panel's centre (the origin of the panel's parent) and
    /// moves the panel onto it, as the toolkit does when enabled and after a drag.
    /// </summary>
    void Recenter()
    {
        NGUIDraggablePanel panel = NGUITools.FindInParents<NGUIDraggablePanel>(transform);
        if (panel == null)
            return;
        Transform panelTrans = panel.transform;
        Transform closest = null;
        Vector3 closestPos = Vector3.zero;
        float min = float.MaxValue;
        foreach (Transform child in NGUITools.ActiveChildrenByName(transform))
        {
            Vector3 pos = panelTrans.localPosition + transform.localPosition + child.localPosition;
            float dist = pos.x * pos.x + pos.y * pos.y;
            if (dist < min)
            {
                min = dist;
                closest = child;
                closestPos = pos;
            }
        }
        centeredObject = closest != null ? closest.gameObject : null;
        if (closest == null)
            return;
        SpringPanel.Begin(panel.gameObject, panelTrans.localPosition - new Vector3(closestPos.x, closestPos.y, 0f), 8f);
        if (onFinished != null)
            onFinished();
    }
}
