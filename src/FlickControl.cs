using UnityEngine;

/// <summary>
/// Reads a flick on the battle screen: a press, a drag and a release. While enabled, each release
/// reports the flick's direction, its strength (the drag length in pixels, at most MaxHitPower)
/// and its speed (pixels per second).
/// </summary>
public class FlickControl : MonoBehaviour
{
    public delegate void controlEndDelegate(Vector3 _direction, AgentUnity _target, int _hitPower, int _speed);

    public event controlEndDelegate onControlEnd;

    const int MaxHitPower = 100;

    /// <summary>
    /// Drags shorter than this many pixels are taps, not flicks.
    /// </summary>
    const float MinDistance = 10f;

    private bool m_Enable;
    private bool m_Pressed;
    private Vector3 m_StartPosition;
    private float m_StartTime;

    public void SetEnable(bool enable)
    {
        m_Enable = enable;
        m_Pressed = false;
    }

    private void Update()
    {
        if (!m_Enable)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            m_Pressed = true;
            m_StartPosition = Input.mousePosition;
            m_StartTime = Time.time;
        }
        if (m_Pressed && Input.GetMouseButtonUp(0))
        {
            m_Pressed = false;
            Vector3 drag = Input.mousePosition - m_StartPosition;
            float distance = drag.magnitude;
            if (distance < MinDistance || onControlEnd == null)
            {
                return;
            }
            float seconds = Mathf.Max(Time.time - m_StartTime, Time.deltaTime);
            int speed = seconds > 0 ? (int)(distance / seconds) : 0;
            // A flick is a gesture on the screen, not a pick, so it names no target agent.
            onControlEnd(drag.normalized, null, Mathf.Min((int)distance, MaxHitPower), speed);
        }
    }
}
