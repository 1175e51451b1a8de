/*
 * Sets a particle effect's root scale and prepares its renderers for it. Awake adds
 * ScaleParticleRenderer to every particle, trail and line renderer below and removes any
 * ScaleParticle on this object. The Scale and Scale3 setters store a target and rewrite localScale
 * relative to the value applied before.
 */
using UnityEngine;

// scale the particles emitted by emitters, should be the child of the root particle node
[AddComponentMenu("Particles/Scale Particles Root")]
public class ScaleParticleRoot : MonoBehaviour {
    private Particle[] particles;
    private bool inited = false;

    private float prevScale = 1.0f;
    private Vector3 prevScale3 = Vector3.one;

    [SerializeField]
    private float scale = 1f;

    private Vector3 scale3 = Vector3.one;

    public float Scale {
        get { return scale; }
        set {
            scale = value;
            ApplyScale();
        }
    }

    public Vector3 Scale3 {
        get { return scale3; }
        set {
            scale3 = value;
            ApplyScale3();
        }
    }

    void Start() {
        ApplyScale();
    }

    void Awake() {
        Renderer[] ss = GetComponentsInChildren<Renderer>();
        foreach (Renderer s in ss) {
            if (s is ParticleSystemRenderer
                || s is ParticleRenderer
                || s is TrailRenderer
                || s is LineRenderer) {
                s.gameObject.AddComponent<ScaleParticleRenderer>();
            }
        }

        ScaleParticle p = this.GetComponent<ScaleParticle>();
        if (p != null) {
            // DestroyImmediate removes it during Awake, so its Start never runs.
            DestroyImmediate(p);
        }
    }

    public void ApplyScale() {
        // Nothing happens until scale differs from the last applied value, so Start with the
        // default of 1 changes nothing.
        if (scale == prevScale)
            return;

        Vector3 prev = transform.lossyScale / prevScale;

        //将粒子系统所在节点的缩放设置为目标值除以上一次的值 将特效的缩放一直保持在目标值
        transform.localScale = Vector3.one * (scale / prevScale);
        // The next change divides by this. For example, going from 1 to 2 sets localScale to 2,
        // and from 2 to 3 sets it to 1.5, not 3.
        prevScale = scale;
    }

    public void ApplyScale3() {
        if (scale3.Equals(prevScale3))
            return;

        // The same ratio, taken per axis: going from (1,1,1) to (2,1,1) gives localScale (2,1,1).
        transform.localScale = new Vector3(scale3.x / prevScale3.x, scale3.y / prevScale3.y, scale3.z / prevScale3.z);
        prevScale3 = scale3;
    }
}
