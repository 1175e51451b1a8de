/*
 * Spawns the ball prefab as a child at Start and waits delayTime seconds. It then spawns the
 * impact prefab at the same spot and destroys itself along with the ball child.
 */
using UnityEngine;

//场景中延迟爆炸
public class DelayImpact : MonoBehaviour {
    public Transform ball;
    public Transform impact;

    public float delayTime =1;

    private float timer;

    private Transform mBall;

    void Start() {
        mBall = Instantiate(ball, transform.position, transform.rotation) as Transform;
        mBall.parent = transform;
        timer = delayTime;
    }

    // Update is called once per frame
    void Update() {

        if (timer > 0) {
            timer -= Time.deltaTime;
        } else if (mBall != null && impact != null) {
            impact = Instantiate(impact, transform.position, transform.rotation) as Transform;
            Destroy(gameObject);
        }
    }
}
