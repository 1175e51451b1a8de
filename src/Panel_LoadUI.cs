/*
 * Loading overlay that fades its content in or out and toggles an effect object. Show(true)
 * activates the overlay at alpha 0.1 and tweens it to 1, turning the effect on after 0.1 s.
 * Show(false) starts from alpha 1, tweens to 0, turns the effect off after 0.2 s and deactivates
 * the overlay 0.3 s later. ShowText picks a random tip.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class Panel_LoadUI : MonoBehaviour {
	[SerializeField]
	private GameObject m_LoadConent = null;
	[SerializeField]
	private GameObject m_FX = null;
	[SerializeField]
	private NGUILabel m_RandomText = null;
	
	void					Start			()
	{
		Init( );
	}
	
	void					Init			()
	{
		
	}
	
	public void				Show			(bool flag )
	{
		if (flag )
		{
			NGUITools.SetActive(gameObject, true );
			
			SetAlpha(m_LoadConent, 0.1f );
			
			StartCoroutine(loadCoroutine(true ));
		}
		else
		{
			SetAlpha(m_LoadConent, 1 );
			
			StartCoroutine(loadCoroutine(false ));
		}
	}
	
	IEnumerator				loadCoroutine	(bool flag)
	{
		yield return null;
		
		if (flag )
		{
			TweenAlpha.Begin(m_LoadConent , 0.3f, 1);
			
			yield return new WaitForSeconds(0.1f );
			NGUITools.SetActive(m_FX, true );
		}
		else
		{
			TweenAlpha.Begin(m_LoadConent , 0.3f, 0);
			
			yield return new WaitForSeconds(0.2f );
			NGUITools.SetActive(m_FX, false );
			yield return new WaitForSeconds(0.3f );

			NGUITools.SetActive(gameObject, false );
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Sets alpha on a widget found on the object or its children only when the object has no
	/// NGUIPanel, otherwise on the panel; with neither, nothing changes.
	/// </summary>
	public void				SetAlpha		(GameObject gObj, float iAlpha )
	{
		NGUIPanel panel = gObj.GetComponent<NGUIPanel>( );
		NGUIWidget widget = null;

		if (panel == null )
		{
			widget = gObj.GetComponentInChildren<NGUIWidget>( );
		}
		
		if (widget != null)
		{
			widget.alpha = iAlpha;
		}
		else if (panel != null )
		{
			panel.alpha = iAlpha;
		}
	}

	public void				ShowText		(int type)
	{
		// A zero or negative type hides the tip label and returns without picking a tip.
		if (type <= 0 )
		{
			m_RandomText.enabled = false;

			return ;
		}

		// Tips from group 0 are always pooled with the type's group and drawn uniformly; e.g. 4
		// shared and 6 typed tips give each tip a 1 in 10 chance.
		List<string> tStringList = new List<string>();
		tStringList.AddRange(DataManager.Instance.LoadingTips[0] );
		tStringList.AddRange(DataManager.Instance.LoadingTips[type] );

		int index = UnityEngine.Random.Range(0, tStringList.Count );

		m_RandomText.text = tStringList[index];
	}
}
