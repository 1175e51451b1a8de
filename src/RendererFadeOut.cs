/*
 * Fades every renderer under this object to transparent over timeToFadeOut seconds, then disables
 * itself. Awake switches mesh renderers to a shader found by name and sets _Opacity to 1. Each
 * Update lowers _Opacity linearly. For particle renderers it also caps the alpha of _Color and
 * _TintColor at the same level.
 */
using UnityEngine;
using System;

public class RendererFadeOut : MonoBehaviour {
    private Renderer[] renderers;
    private float timePassed;
    private bool fadeDone;

    [HideInInspector]
    public float timeToFadeOut = 1.0f;

    private string[] names = new string[] { "_Color", "_TintColor" };

    void Awake() {
        timePassed = 0.0f;
        renderers = gameObject.GetComponentsInChildren<Renderer>();
        fadeDone = false;

        foreach (Renderer ren in renderers) {
            if (ren is MeshRenderer || ren is SkinnedMeshRenderer) {
                // Reading material gives each renderer its own material instance, so the shader
                // swap does not touch shared assets.
                ren.material.shader = Shader.Find("Transparent/Diffuse2Sided_NV");
                ren.material.SetFloat("_Opacity", 1);
            }
        }
    }

    void Update() {
        if (fadeDone) {
            this.enabled = false;
            return;
        }

        // Keeps the divisor at least 0.01 so the fade fraction never divides by zero.
        timeToFadeOut = Mathf.Clamp(timeToFadeOut, 0.01f, timeToFadeOut);

        timePassed += Time.smoothDeltaTime;
        // Pinning timePassed to the end makes this frame draw fully transparent before the next
        // Update disables the component. With 1 second, 0.6 passed gives opacity 0.4.
        if (timePassed >= timeToFadeOut) {
            fadeDone = true;
            timePassed = timeToFadeOut;
        }

        foreach (Renderer ren in renderers) {
            if (!ren) continue;

            ren.material.SetFloat("_Opacity", 1.0f - timePassed / timeToFadeOut);

            if (ren is ParticleRenderer || ren is ParticleSystemRenderer) {
                foreach (string name in names) {
                    if (ren.material.HasProperty(name)) {
                        Color col = ren.material.GetColor(name);
                        // Min keeps an alpha that is already below the fade level instead of
                        // raising it.
                        col.a = Math.Min(1.0f - timePassed / timeToFadeOut, col.a);
                        ren.material.SetColor(name, col);
                    }
                }
            }
        }
    }
}
