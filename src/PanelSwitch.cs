/*
 * Plays m_Tween forward on start, and when it finishes raises onHalfFinish once, sets
 * PanelManagerCtrl.switchReady and plays m_TweenEnd in the direction given by !m_Inverse. When
 * m_TweenEnd finishes, the dialog named after this GameObject is destroyed.
 */
using UnityEngine;

public class PanelSwitch : MonoBehaviour 
{
	[SerializeField]
	private NGUITweener m_Tween ;

	[SerializeField]
	private NGUITweener m_TweenEnd ;

	[SerializeField]
	private bool m_Inverse ;

	void Start ()
	{
		m_Tween.Play(true) ;
		m_Tween.onFinished += FadeInDelegate ;
	}

	void FadeInDelegate (NGUITweener tween)
	{
		if(onHalfFinish != null)
		{
			onHalfFinish();
			// Cleared so that its subscribers run at most once.
			onHalfFinish = null ;
		}
		m_Tween.onFinished -= FadeInDelegate ;

		m_TweenEnd.onFinished += FadeOutDelegate  ;
		PanelManagerCtrl.switchReady = true ;
		m_TweenEnd.Play(!m_Inverse) ;
	}

	void FadeOutDelegate (NGUITweener tween)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name) ;
	}

	public delegate void on_Finish() ;

	public event on_Finish onHalfFinish ;
}
