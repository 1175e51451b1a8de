/*
 * Plays the prefabs in effectList one after another as children of this object. Each starts when
 * the previous instance is destroyed or, if delay gives it a positive entry, once that many
 * seconds pass. After the last one it destroys itself.
 */
using UnityEngine;

public class PlayEffectQueve : MonoBehaviour {

    public Transform[] effectList;

    public float[] delay;


    int curIndex = 0;
    Transform currentEffect;

    bool curHaveDealy = false;
    float delayTimer = 0;

    void PlayNextEffect() {
        if (  effectList != null && effectList.Length > curIndex)
        {
            currentEffect = Instantiate(effectList[curIndex], transform.position, transform.rotation) as Transform;
            curHaveDealy = false;
            if (delay != null && delay.Length > curIndex && delay[curIndex] >0)
            {
                curHaveDealy = true;
                delayTimer = delay[curIndex];
            }
            currentEffect.parent = transform;

            curIndex++;

        } else {
            // Destroying this object also destroys any effect instances still parented to it.
            Destroy(gameObject);
        }
    }


    void Update() {
        if (curHaveDealy && delayTimer > 0) {
            delayTimer -= Time.deltaTime;
        }

        // The first Update finds no current effect and starts entry 0. An effect without a delay
        // is followed only once its instance is gone.
        if(currentEffect == null || (curHaveDealy && delayTimer <=0)) {
            PlayNextEffect();
        }

    }
}
