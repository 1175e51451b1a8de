/*
 * Sets the main texture offset of this object's material once, at Start, to xOffset and yOffset.
 */
using UnityEngine;

public class TextureOffset : MonoBehaviour
{
    public float xOffset;
    public float yOffset;

    // Use this for initialization
    void Start()
    {
        renderer.material.SetTextureOffset("_MainTex", new Vector2(xOffset, yOffset));
    }
}
