// Stand-in for the UI toolkit's slider / progress bar: keeps its value and scales its foreground.
using UnityEngine;

public class NGUISlider : MonoBehaviour
{
    public Transform foreground;

    public Transform thumb;

    [SerializeField]
    float m_Value = 1f;
    [SerializeField]
    Vector3 m_FullScale;
    [SerializeField]
    bool m_HasFullScale;

    // A slider without its parts gets blank ones, as the engine stand-in does for game scripts.
    void Awake()
    {
        if (foreground == null)
            foreground = Part("foreground");
        if (thumb == null)
            thumb = Part("thumb");
    }

    Transform Part(string partName)
    {
        Transform existing = transform.Find(partName);
        if (existing != null)
            return existing;
        GameObject go = new GameObject(partName);
        go.transform.SetParent(transform, false);
        return go.transform;
    }

    public float sliderValue
    {
        get { return m_Value; }
        set
        {
            m_Value = Mathf.Clamp01(value);
            if (foreground == null)
                return;
            // The foreground's first scale is the full bar; the value scales it along x.
            if (!m_HasFullScale)
            {
                m_FullScale = foreground.localScale;
                m_HasFullScale = true;
            }
            foreground.localScale = new Vector3(m_FullScale.x * m_Value, m_FullScale.y, m_FullScale.z);
        }
    }
}
