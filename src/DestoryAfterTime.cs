/*
 * Counts time down by frame time and destroys the object once it reaches zero; a zero or negative
 * start destroys it on the first Update.
 */
using UnityEngine;

public class DestoryAfterTime : MonoBehaviour
{
    public float time = 1;

    //countdown counter
        void Update()
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
            }
            else {
                Destroy(gameObject);
            }
        }
}
