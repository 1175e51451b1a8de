/*
 * Spins the m_Prefab transform around this object's origin on a circle of radius m_r in the local
 * X-Y plane. Each frame m_Angle advances by m_speed degrees per second.
 */
using UnityEngine;

public class CirCumVFX1 : MonoBehaviour
{
    [SerializeField]
    private float m_r;
    [SerializeField]
    private float m_speed;
    [SerializeField]
    private float m_Interval;
    [SerializeField]
    private Transform m_Prefab;
    [SerializeField]
    private float m_Angle = 0;
    private float OldTime;

    public float xx;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Rate();
    }
    
    void OnEnable()
    {
        OldTime = Time.realtimeSinceStartup;
    }


    void Rate()
    {
        m_Angle += Time.deltaTime * m_speed;

        // Sine feeds x and cosine feeds y, so angle 0 places the prefab at (0, m_r, 0) and 90
        // places it at (m_r, 0, 0).
        float x = Mathf.Sin(m_Angle * Mathf.Deg2Rad);
        float z = Mathf.Cos(m_Angle * Mathf.Deg2Rad);
        m_Prefab.localPosition = new Vector3(x * m_r, z * m_r, 0);
        OldTime = Time.realtimeSinceStartup;


    }
}
