/*
 * Destroys the object after the length of its legacy Animation clip. With no animation or clip,
 * time stays zero and the object is destroyed on the first Update.
 */
using UnityEngine;

public class DestroyAfterAnimation : MonoBehaviour
{
    private float time;

    void Start()
    {
        if (animation != null && animation.clip != null)
        {
            time = animation.clip.length;
        }
    }

    //countdown counter
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
