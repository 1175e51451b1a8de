/*
 * Scales the legacy particle emitters, animators and Shuriken systems under this object by one
 * factor. The factor is either the serialized scale applied at Start or, with autoDetectScale on,
 * one derived from the object's world scale. ApplyScale multiplies sizes, velocities and forces in
 * place, so repeated calls compound. LateUpdate also moves each newly born legacy particle toward
 * its emitter by a factor of scale times 0.27.
 */
using UnityEngine;

public class ScaleParticle : MonoBehaviour {
    public bool autoDetectScale = false;

    private Particle[] particles;
    private ParticleEmitter[] pes = null;
    private ParticleAnimator[] pas = null;
    [SerializeField]
    private float scale = 1f;


    public float Scale {
        get { return scale; }
        // Setting Scale applies the new value at once, on top of the settings already scaled.
        set {
            scale = value;
            ApplyScale();
        }
    }

    public void ApplyScale() {
        // The arrays stay null until Start, so setting Scale earlier only stores the value.
        if (pes != null) {
            foreach (ParticleEmitter pe in pes) {
                if (pe == null)
                    continue;

                pe.minSize *= scale;
                pe.maxSize *= scale;
                pe.worldVelocity *= scale;
                pe.localVelocity *= scale;
                pe.rndVelocity *= scale;
                pe.emitterVelocityScale *= scale;
            }
        }

        if (pas != null) {
            foreach (ParticleAnimator pa in pas) {
                if (pa == null)
                    continue;

                pa.rndForce *= scale;
                pa.force *= scale;
            }
        }

        if (pasys != null) {
            foreach (ParticleSystem ps in pasys) {
                ps.startSize *= scale;
            }
        }
    }

    private ParticleSystem[] pasys = null;

    private bool inited;

    private ParticleSystem.Particle[] points = new ParticleSystem.Particle[100];
    void Start() {
        pes = GetComponentsInChildren<ParticleEmitter>();
        pas = GetComponentsInChildren<ParticleAnimator>();
        pasys = GetComponentsInChildren<ParticleSystem>();

        if (!autoDetectScale) {
            // In manual mode the transform itself is scaled as well as the particle settings.
            transform.localScale *= scale;
            ApplyScale();
        }
    }

    void LateUpdate() {
        if (autoDetectScale && !inited)
        {
            // Waits while the world x scale is within 1 percent of 1. The first other value sets
            // Scale once.
            if (transform.lossyScale.x <= 1.01f && transform.lossyScale.x >= 0.99f)
                return;
            // Dividing the length by 1.7, close to the square root of 3, turns a uniform scale
            // back into one factor. For example, lossy scale (2,2,2) has length about 3.46, which
            // gives 2.04.
            Scale = transform.lossyScale.magnitude / 1.7f;

            inited = true;
        }
        // pes is filled in Start, which Unity runs before the first LateUpdate.
        foreach (ParticleEmitter pe in pes) {
            if (pe == null)
                continue;

            particles = pe.particles;
            for (int i = 0; i < particles.Length; i++) {
                // Only particles that have lost less than one frame's energy are moved, so each
                // particle is repositioned just once.
                if (particles[i].energy
                    > particles[i].startEnergy - Time.deltaTime)  // this newly born particle
                {
                    if (pe.useWorldSpace) {
                        // World-space particles scale about the emitter's position and local-space
                        // ones about the origin. With scale 2, a particle 1 unit away ends up 0.54
                        // units away.
                        particles[i].position
                           = (particles[i].position - pe.transform.position) * scale * 0.27f + pe.transform.position;
                    } else {
                        particles[i].position *= scale * 0.27f;
                    }
                }
            }
            // The particles array is a copy, so the changes take effect only when it is written
            // back.
            pe.particles = particles;
        }
    }
}
