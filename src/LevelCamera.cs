using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The camera of the level maps ("LevelCameraMain"): it zooms in onto the big map, moves to a
/// small area and back, each move a TweenTransform towards a placement the scene gives.
/// </summary>
public class LevelCamera : MonoBehaviour
{
    /// <summary>
    /// Where the zoom starts, the big-map view, and one view per small-area position index.
    /// </summary>
    [SerializeField]
    private Transform m_StartPoint;

    [SerializeField]
    private Transform m_BigMapPoint;

    [SerializeField]
    private List<Transform> m_SmallMapPoints = new List<Transform>();

    [SerializeField]
    private float m_ZoomTime = 1f;

    [SerializeField]
    private float m_MoveTime = 0.5f;

    private List<PveSmallArea> m_Areas = new List<PveSmallArea>();

    public void InitCamera(List<PveSmallArea> pAreas)
    {
        m_Areas = pAreas;
        if (m_StartPoint != null)
        {
            transform.position = m_StartPoint.position;
            transform.rotation = m_StartPoint.rotation;
        }
    }

    /// <summary>
    /// With no animation the camera is placed on the big map at once and the tween reports no
    /// finish.
    /// </summary>
    public TweenTransform StartZoom(bool pAnimate)
    {
        return TweenTransform.Begin(gameObject, pAnimate ? m_ZoomTime : 0f, transform, m_BigMapPoint);
    }

    public TweenTransform IntoBigMap()
    {
        return TweenTransform.Begin(gameObject, m_MoveTime, transform, m_BigMapPoint);
    }

    /// <summary>
    /// An index without a view of its own moves the camera onto the area itself.
    /// </summary>
    public TweenTransform IntoSmallMap(int pPositionIndex)
    {
        Transform target = null;
        if (pPositionIndex >= 0 && pPositionIndex < m_SmallMapPoints.Count)
        {
            target = m_SmallMapPoints[pPositionIndex];
        }
        else
        {
            foreach (PveSmallArea area in m_Areas)
            {
                if (area != null && area.m_PositionIndex == pPositionIndex)
                {
                    target = area.transform;
                    break;
                }
            }
        }
        return TweenTransform.Begin(gameObject, m_MoveTime, transform, target);
    }

    /// <summary>
    /// Called once the camera rests on the big map: each area takes its laid-out place as the rest
    /// point of its bobbing badge.
    /// </summary>
    public void SetPosition(List<PveSmallArea> pAreas)
    {
        m_Areas = pAreas;
        foreach (PveSmallArea area in m_Areas)
        {
            if (area != null && area.gameObject.activeSelf)
            {
                area.SurePosition();
            }
        }
    }
}
