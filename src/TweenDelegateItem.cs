/*
 * Calling TonDestroy destroys the GameObject that carries this component.
 */
using UnityEngine;

public class TweenDelegateItem : MonoBehaviour
{
    void Start()
    {
    }

    public void TonDestroy()
    {
        Destroy(this.gameObject);
    }
}
