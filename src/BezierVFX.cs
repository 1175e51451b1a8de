/*
 * Moves the object along a quadratic Bezier curve from startPosition toward endPosition, pulled by
 * anchorPoint, over m_Duration seconds. It destroys itself half a second after arriving.
 */
using UnityEngine;

public class BezierVFX : MonoBehaviour {
    public Vector3 startPosition;
    public Vector3 endPosition;
    public Vector3 anchorPoint;
    [SerializeField]
    private float m_Duration;//飞行时间，控制速度

    private float m_Time;

    void Start() {
        m_Time = 0;
        Update();
    }

    void Update() {
        m_Time += Time.deltaTime;
        float t = m_Time / m_Duration;
        t = Mathf.Clamp01(t);
        // Squaring t makes the object start slow and speed up; at half the duration t becomes
        // 0.25.
        t = t * t;
        Vector3 pos = (1 - t) * (1 - t) * startPosition + (1 - t) * t * 2 * anchorPoint + t * t * endPosition;
        transform.position = pos;

        if (m_Time > m_Duration + 0.5f) {
            Destroy(gameObject);
        }
    }
}
