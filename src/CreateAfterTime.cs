/*
 * Counts delayTime down each frame, then spawns the VFX prefab once at this object's position and
 * rotation and destroys itself.
 */
using UnityEngine;

public class CreateAfterTime : MonoBehaviour {
    public Transform VFX;

    public float delayTime = 0;

    void Update() {
        if (delayTime > 0) {
            delayTime -= Time.deltaTime;
        } else {
            Instantiate(VFX, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
