/*
 * Rains maxCount copies of element_ball down to this object's height and spawns element_impact
 * where each one lands. ElementRain owns an array of ElementRain_Ball helpers; each holds one ball
 * child and a back-reference for reading the shared settings. Every frame the component updates
 * each helper and counts durationTime down. While time remains, landed balls respawn at the top;
 * afterwards they are destroyed. Once no ball is left, the whole object destroys itself.
 */
using UnityEngine;

public class ElementRain : MonoBehaviour {
    public Transform element_ball;
    public Transform element_impact;

    private ElementRain_Ball[] balls;

    public float range = 50;
    public float durationTime = 3;
    public float speed = 200;
    public float high = 200;
    public int  maxCount =20;
    public float randomDelayTime = 0.5f;
    public float speedDelat = 10;
    

    void Start() {
        balls = new ElementRain_Ball[maxCount];
        for (int i = 0; i < maxCount;i++ )
        {
            balls[i] = new ElementRain_Ball();
            balls[i].rain = this;
            balls[i].ball = Instantiate(element_ball, transform.position, Quaternion.identity) as Transform;
            balls[i].ball.parent = transform;
            balls[i].Reset();
        }
    }

    void Update() {
        // Stays true only if every helper's ball is gone, which is what ends the effect.
        bool isDestroy = true;
        for (int i = 0; i < maxCount; i++)
        {
            balls[i].Update();
            if (balls[i].ball != null)
            {
                isDestroy = false;
            }
        }
        if (durationTime>0) {
            durationTime -=Time.deltaTime;
        }

        if (isDestroy) {
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// A plain class, not a component, so Unity never calls its Update; ElementRain.Update drives
    /// it.
    /// </summary>
    public class ElementRain_Ball
    {
        public ElementRain rain;
 
        public Transform ball;
        private float waitTime;

        /// <summary>
        /// Reset replaces this with rain.speed plus a random spread of up to speedDelat either way.
        /// </summary>
        private float speed =100;
        public void Update()
        {
            if (ball==null)
            {
                return;
            }
            if (waitTime>0)
            {
                waitTime -= Time.deltaTime;
                return;
            }
            ball.position += Vector3.down * speed * Time.deltaTime;
            // A ball lands when it falls below the rain object's y. The impact takes the ball's x
            // and z but is placed at that ground height.
            if (ball.position.y < rain.transform.position.y) {
                Instantiate(rain.element_impact, new Vector3(ball.position.x, rain.transform.position.y, ball.position.z), Quaternion.identity); 

                if (rain.durationTime>0) {
                    Reset();
                } else {
                    // After the destroy takes effect, ball compares equal to null, so this helper
                    // returns early from then on.
                    Destroy(ball.gameObject);
                }
            }
        }

        public void Reset() {
            // Position is local to the rain object: x and z anywhere in [-range, range], y at
            // high. A random wait of up to randomDelayTime staggers the drops.
            ball.localPosition = new Vector3(Random.Range(-rain.range, rain.range), rain.high, Random.Range(-rain.range, rain.range));
            waitTime = Random.Range(0, rain.randomDelayTime);
            speed = rain.speed + Random.Range(-rain.speedDelat, rain.speedDelat);
        }
    }

}
