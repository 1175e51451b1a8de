/*
 * A self-destroying popup that shows a power text. It grows in vertically, slides and fades in a
 * marker object beside the text, holds, then fades out and destroys its dialog. The public float
 * fields set each phase's duration; with the defaults the sequence lasts about 1.85 seconds after
 * a one-frame wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_ShowPower : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_Label;
	[SerializeField]
	private GameObject m_UpObj;
	[SerializeField]
	private Transform m_UpStartTrans;
	[SerializeField]
	private Transform m_UpEndTrans;
	[SerializeField]
	private Transform m_AllUpOBj;

	public float RemainTime = 0.7f;
	public float ScaleTime = 0.2f;
	public float PositionTime = 0.5f;
	public float AlphaTime = 0.5f;
	public float AlphaUpObjTime = 0.5f;
	public bool ShowFlag;

	void Start () {
       
    }

    public void Set(string pText)
    {
        m_Label.text = pText;
        StartAnimation();
    }

    public void StartAnimation()
    {
        StartCoroutine(PlayAnimation());
    }

    IEnumerator PlayAnimation()
    {
        // Waits one frame before resetting and starting the tweens.
        yield return null;
        Reset();
		TweenScale.Begin(gameObject,ScaleTime,new Vector3(1,1,1));
		// The marker appears 0.05 seconds before the scale tween ends.
		yield return new WaitForSeconds(ScaleTime - 0.05f);
		PlayerInfoDataTool.SetActive (m_UpObj, true);
		m_UpObj.transform.localPosition = m_UpStartTrans.localPosition;
		TweenPosition.Begin (m_UpObj, PositionTime, m_UpEndTrans.localPosition);
		m_UpObj.GetComponentInChildren<NGUIWidget>().alpha = 0.01f;
		TweenAlpha.Begin (m_UpObj, AlphaUpObjTime, 1);

		// With the defaults, this waits 0.5 + 0.7 = 1.2 seconds from the start of the slide before
		// the fade-out.
		yield return new WaitForSeconds(PositionTime+RemainTime);

		TweenAlpha.Begin (gameObject, AlphaTime, 0.01f);

		yield return new WaitForSeconds (AlphaTime);
		PanelManagerCtrl.DestroyDialog (gameObject.name);
    }

    void Reset()
    {
		// Places the marker group to the right of the text: its x is the label's LineWidthBase
		// times its font size, plus 10.
		m_AllUpOBj.transform.localPosition = new Vector3(m_Label.LineWidthBase * m_Label.font.size + 10, 0,0);
		PlayerInfoDataTool.SetActive (gameObject, true);
		PlayerInfoDataTool.SetActive (m_UpObj, false);
		// A vertical scale of 0.01 is the starting point for the grow-in tween to full scale in
		// PlayAnimation.
		transform.localScale = new Vector3(1,0.01f,1);
		gameObject.GetComponent<NGUIPanel> ().alpha = 1;
		Bounds bound = NGUIMath.CalculateAbsoluteWidgetBounds (m_Label.transform);
    }
}
