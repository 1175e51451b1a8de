/*
 * Holds a legacy particle emitter silent for delayTime seconds, then turns emission on and removes
 * this component. While waiting, it turns off the ParticleAnimator's autodestruct so the object is
 * not removed while it has no particles yet. The saved setting is restored when emission starts.
 */
using UnityEngine;

public class EmitDelay : MonoBehaviour {
    public float delayTime = 1;

    bool autoDstruct = false;
    ParticleAnimator parAnim;
    // Use this for initialization
    void Start() {
        parAnim = GetComponent<ParticleAnimator>();
        if (parAnim) {
            // Saves the animator's own autodestruct value so it can be put back after the delay.
            autoDstruct = parAnim.autodestruct;
        }
        // Calling Update here stops emission from the very first frame.
        Update();
    }

    // Update is called once per frame
    void Update() {
        if (particleEmitter == null) {
            Destroy(this);
            return;
        }

        if (delayTime > 0) {
            delayTime -= Time.deltaTime;

            if (parAnim) {
                parAnim.autodestruct = false;
            }

            particleEmitter.emit = false;
        } else {
            particleEmitter.emit = true;

            if (parAnim) {
                parAnim.autodestruct = autoDstruct;
            }

            Destroy(this);
        }
    }
}
