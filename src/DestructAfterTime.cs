/*
 * After time seconds, stops the particle effects below this object and lets them finish on their
 * own. It then moves the children out from under it and destroys only this object.
 */
using UnityEngine;

public class DestructAfterTime : MonoBehaviour {
    public float time = 1;

    void Start() {

    }

    void Update() {
        if (time > 0) {
            time -= Time.deltaTime;
        } else {
            ParticleEmitter[] parts = transform.GetComponentsInChildren<ParticleEmitter>();
            foreach (ParticleEmitter par in parts) {
                // Emitters with zero min and max energy are destroyed outright. The others stop
                // emitting and, if they have a ParticleAnimator, are set to destroy themselves
                // once empty.
                if (par.maxEnergy == 0 && par.minEnergy == 0) {
                    Destroy(par.gameObject);
                } else {
                    par.emit = false;
                    var comp = par.GetComponent<ParticleAnimator>();
                    if (comp)
                        comp.autodestruct = true;
                }
            }

            ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem part in particles) {
                // Each ParticleSystem object is scheduled for destruction after its own duration.
                Destroy(part.gameObject, part.duration);
            }

            if (transform.parent) {
                // Walks backward because reparenting removes a child and shifts the indexes. The
                // children move up to this object's parent so they survive its destruction.
                for (int i = transform.childCount - 1; i >= 0; i--) {
                    transform.GetChild(i).parent = transform.parent;
                }
            } else {
                transform.DetachChildren();
            }

            Destroy(gameObject);
        }
    }
}
