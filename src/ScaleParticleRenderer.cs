/*
 * Scales legacy particles by the object's world scale only around camera culling. A static
 * onPreCull event links two roles: a copy on a camera object raises the event from OnPreCull, and
 * each copy on a non-camera object subscribes preCull to it. Before culling, SaveAndScale
 * stretches particle positions by the world x scale about the object's position.
 * OnWillRenderObject then restores them before drawing and passes the center, scale and camera
 * matrices to the material, and LateUpdate restores too. The saved flag pairs each scale with
 * exactly one restore.
 */
using UnityEngine;

public class ScaleParticleRenderer : MonoBehaviour {


    private bool isCameraListener;

    /// <summary>
    /// Runs only on a camera copy; it forwards the call to every subscribed particle object.
    /// </summary>
    public void OnPreCull() {
        if (onPreCull != null)
        onPreCull();
    }

    private void preCull() {
        SaveAndScale();
    }

    public void OnWillRenderObject() {
        // Camera copies have no particles of their own to restore.
        if (isCameraListener)
            return;

        Restore();

        Renderer ren = GetComponent<Renderer>();
        if (ren != null) {
            ren.material.SetVector("_Center", transform.position);
            ren.material.SetVector("_Scaling", prevScale);
            ren.material.SetMatrix("_Camera", Camera.current.worldToCameraMatrix);
            ren.material.SetMatrix("_CameraInv", Camera.current.worldToCameraMatrix.inverse);
        }
    }

    void Start() {
        prevPos = transform.position;

        // A copy either raises the event or subscribes to it, never both.
        if (camera != null)
            isCameraListener = true;
        else
            onPreCull += preCull;
    }

    public void LateUpdate() {
        if (isCameraListener)
            return;

        // Restores here when OnWillRenderObject did not run, for example when the object was
        // culled.
        if (saved)
            Restore();
    }

    bool saved = false;
    Vector3 prevScale;
    Vector3 prevPos;
    void SaveAndScale() {
        // Further pre-cull events, such as from a second camera, do nothing until Restore clears
        // the flag.
        if (saved)
            return;

        saved = true;

        // If the object moved since the last scale, FixPos shifts the particles to compensate
        // before the new center is stored.
        if (prevPos != transform.position) {
            FixPos(prevPos - transform.position);
        }

        prevPos = transform.position;
        prevScale = transform.lossyScale;
        ScaleParticles(prevScale.x, prevPos);
    }

    void Restore() {
        if (!saved)
            return;

        saved = false;
        // Undoes the scale with its reciprocal about the same stored center. Scale 2 moves a
        // particle from 1 unit away to 2 units, and this brings it back to 1.
        ScaleParticles(1f / prevScale.x, prevPos);
    }


    public delegate void voidDelegate();
    /// <summary>
    /// Static, so one camera's pre-cull reaches every subscribed instance in the scene.
    /// </summary>
    public static event voidDelegate onPreCull;

    void OnDestroy() {
        // Unsubscribes so the static event no longer references this destroyed component.
        if (!isCameraListener)
            onPreCull -= preCull;
    }

    void ScaleParticles(float newScale, Vector3 center) {
        ParticleEmitter pe = particleEmitter;
        if (pe == null)
            return;

        Particle[] particles = pe.particles;
        for (int i = 0; i < particles.Length; i++) {
            if (pe.useWorldSpace) {
                particles[i].position = (particles[i].position - center) * newScale + center;
                // In world space, every position is scaled but velocity only for particles emitted
                // within the last frame.
                if (particles[i].energy >= particles[i].startEnergy - Time.deltaTime)
                    particles[i].velocity *= newScale;
            } else {
                particles[i].position *= newScale;
                particles[i].velocity *= newScale;
                particles[i].angularVelocity *= newScale;
            }
        }
        pe.particles = particles;
    }

    void FixPos(Vector3 delta) {
        ParticleEmitter pe = particleEmitter;
        if (pe == null)
            return;

        // Skips the shift when the world x scale is near zero, which would divide by zero below,
        // or below 1.001.
        if (prevScale.x < 0.001f && prevScale.x > -0.001f
            || prevScale.x - 1 < 0.001f)
            return;

        // The shift is the move times (s - 1) / s. With scale 2, a move of 1 unit shifts the
        // particles by 0.5.
        delta *= (prevScale.x - 1) / prevScale.x;
        Particle[] particles = pe.particles;
        for (int i = 0; i < particles.Length; i++) {
            if (pe.useWorldSpace) {
                particles[i].position -= delta;
                // Such fresh particles also have their velocity cleared, besides the position
                // shift.
                if (particles[i].energy
                    >= particles[i].startEnergy - Time.deltaTime)  // this newly born particle
                    particles[i].velocity = Vector3.zero;
            } else {
                particles[i].position -= delta;
            }
        }
        pe.particles = particles;
    }
}
