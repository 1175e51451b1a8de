/*
 * Fades in the line material over m_Duration seconds of real time, starting m_StartDelay seconds
 * after Start, so time scale has no effect. The orange-tinted light fades in after a further
 * m_LightDelay.
 */
using UnityEngine;

public class EvolveVFX : MonoBehaviour
{
	[SerializeField]
	private float m_Duration = 0.5f;
	[SerializeField]
	private MeshRenderer m_Line;
	[SerializeField]
	private MeshRenderer m_Light;
	[SerializeField]
	private float m_LightDelay;
	[SerializeField]
	private float m_StartDelay;
	private float m_StartTime;

	void Start()
	{
		m_StartTime = Time.realtimeSinceStartup + m_StartDelay;
		Update();
	}

	void Update()
	{
		float dur = Time.realtimeSinceStartup - m_StartTime;
		if (dur < 0)
			dur = 0;
		if (dur > m_Duration)
			dur = m_Duration;
		m_Line.material.SetFloat("_FadeIn", dur / m_Duration);

		// Light alpha rises from 0 at m_LightDelay to 0.5 at m_Duration. For example, duration 0.5
		// and light delay 0.25 give alpha 0.25 at 0.375 seconds.
		m_Light.material.SetColor("_TintColor", new Color(1, 0.698039234f, 0.10980392f, (dur - m_LightDelay) / (m_Duration - m_LightDelay) * 0.5f));
	}
}
