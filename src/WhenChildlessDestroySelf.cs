/*
 * Checks five times a second, starting 0.2 seconds after Start, and destroys the object once it
 * has no children left.
 */
using UnityEngine;

public class WhenChildlessDestroySelf : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("Check", .2f, .2f);
    }

    void Check()
    {
        if (transform.childCount == 0)
        {
            CancelInvoke();
            Destroy(gameObject);
        }
    }
}
