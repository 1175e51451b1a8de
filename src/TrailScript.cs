/*
 * Fades a two-point LineRenderer out over lifetime seconds and then destroys it. It can also pin
 * the line's two ends to two transforms every frame.
 */
using UnityEngine;

public class TrailScript : MonoBehaviour {
    public float lifetime = 0.5f;
	[SerializeField]
	private float m_StartAlpha;
	private float life = 0.5f;
    private LineRenderer lineRenderer;

    [HideInInspector]
    public Transform followPoint1;
    [HideInInspector]
    public Transform followPoint2;

	void Awake () {
		// Copied in Awake, so changing lifetime later does not restart the countdown.
		life = lifetime;
        lineRenderer = gameObject.GetComponent<LineRenderer>();
    }
	
	void Update () {
		life -= Time.deltaTime;
		
		// The fraction of life left, from 1 down to 0. Halfway, with m_StartAlpha 0.6, the start
		// color's alpha is 0.3 and the end color's is 0.5.
		float currentAlpha = (life / lifetime);
		lineRenderer.SetColors(new Color(1, 1, 1, m_StartAlpha * currentAlpha),
		                       new Color(1, 1, 1, currentAlpha));
		
		if (life <= 0) {
			Destroy(gameObject); 
		}
		
		if (followPoint1 != null)
			lineRenderer.SetPosition(0, followPoint1.position);
		if (followPoint2 != null)
			lineRenderer.SetPosition(1, followPoint2.position);
	}
}
