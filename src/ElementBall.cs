using UnityEngine;

/// <summary>
/// The ball a card throws at its target. FlyTo sends it in a straight line at a fixed speed and
/// isFlying stays true until it arrives. A fake ball flies unseen: it only leads the camera.
/// </summary>
public class ElementBall : MonoBehaviour
{
    [SerializeField]
    private float m_Speed = 30f;

    public Vector3 Target { get; private set; }

    public bool isFlying { get; private set; }

    public void FlyTo(Vector3 _target, bool _fake)
    {
        Target = _target;
        isFlying = true;
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = !_fake;
        }
    }

    void Update()
    {
        if (!isFlying)
        {
            return;
        }
        Vector3 way = Target - transform.position;
        float step = m_Speed * Time.deltaTime;
        if (way.magnitude <= step)
        {
            transform.position = Target;
            isFlying = false;
        }
        else
        {
            transform.position += way.normalized * step;
        }
    }
}
