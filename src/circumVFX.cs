/*
 * Creates two copies of m_VfxCDSkill as children and, each frame, moves them around a circle of
 * radius m_r in the local X-Y plane at z -15. The second copy is offset from the first by
 * m_AddAngle, used directly as radians. Start builds the pair, then deactivates this object with
 * NGUITools, so the motion resumes only once it is enabled again.
 */
using UnityEngine;

public class circumVFX : MonoBehaviour
{

    int m_AddAngle = 160;


    [SerializeField]
    private Transform m_VfxCDSkill = null;
    private Transform[] m_Vfx;
    float m_Angle;
    bool isRate;

    private float m_r = 120;
    private float m_speed = 0.045f;
    private float m_Interval = 0.025f;

    float m_Current = 0;

    // Use this for initialization
    void Start()
    {
        On_PlaySkillCD();
        NGUITools.SetActive(this.gameObject, false);
    }

    // Update is called once per frame
    void Update()
    {
        Rate();
    }



    void Rate()
	{
		if (m_Vfx == null)
			return;
       // Advances a fixed amount per frame, not per second. At 60 frames per second, 0.045 gives
       // 2.7 radians, about 155 degrees, per second.
       m_Angle += m_speed;

        // Keeps the angle from growing without limit as frames pass.
        if (m_Angle >= 10000)
		{
			m_Angle = m_Angle % 10000;
		}

        m_Vfx[0].localPosition = new Vector3( Mathf.Sin(m_Angle) * m_r, Mathf.Cos(m_Angle) * m_r, -15);

        float ang = m_Angle + m_AddAngle;
        m_Vfx[1].localPosition = new Vector3( Mathf.Sin(ang) * m_r, Mathf.Cos(ang) * m_r, -15);

    }




    void On_PlaySkillCD()
	{
		m_Vfx = new Transform[2];
        int angle = 0;
       m_Angle = angle;
        for (int i = 0; i < m_Vfx.Length; i++)
		{
			Transform vfx = (Transform)GameObject.Instantiate(m_VfxCDSkill);
			Transform t = this.transform;
			m_Vfx[i] = vfx;
			vfx.parent = t;
			// This first placement is overwritten by the Rate call after the loop.
			vfx.localPosition = new Vector3(Mathf.Cos(angle) * m_r, Mathf.Sin(m_Angle) * m_r , -15);
			vfx.localScale = Vector3.one;
			vfx.gameObject.layer = t.gameObject.layer;
			angle += m_AddAngle;
		}
		// Puts both copies on the circle right away instead of waiting for the first Update.
		Rate();
	}




}
