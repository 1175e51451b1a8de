/*
 * Fades a UI object in when it is enabled and out when it is disabled, by setting the alpha of its
 * panel or first widget and starting a TweenAlpha over m_TimeAlpha seconds.
 */
using UnityEngine;

/// <summary>  
///  物品显示和消失的透明渐变
///  添加在挂UIPanel或者UIPanel子对象的GameObject上
/// </summary>  
public class ObjAlphaItem : MonoBehaviour {
	[SerializeField] private float m_TimeAlpha = 0.3f;
	void Start () {
	
	}
	
	void OnEnable()  
	{  
		// Any running tween is removed immediately so the new fade starts from 0 instead of
		// continuing the old one.
		TweenAlpha ta = this.gameObject.GetComponent<TweenAlpha>();  
		if(ta != null)  
			DestroyImmediate(ta);  
		SetAlpha(this.gameObject,0.0f);  
		TweenAlpha temp = TweenAlpha.Begin(this.gameObject,m_TimeAlpha, 1.0f);  
		temp.alpha = 0.0f;  
	}  
	void OnDisable()  
	{  
		TweenAlpha ta = this.gameObject.GetComponent<TweenAlpha>();  
		if(ta != null)  
			Destroy(ta);  
        // The fade-out starts from full alpha and tweens to 0.
        SetAlpha(this.gameObject, 1.0f);
		TweenAlpha temp = TweenAlpha.Begin(this.gameObject,m_TimeAlpha, 0.0f);   
	}  
	/// <summary>  
	/// 设置panel下所有widget的alpha值  
	/// </summary>  
	/// <param name="gObj"> 某个含有UIPanel或UIPanel子对象的对象 </param>  
	/// <param name="fAlpha"> 数值 </param>  
	public void SetAlpha(GameObject gObj,float fAlpha)  
	{  
		// A panel on the object takes priority. Without one, the first widget found on the object
		// or its children is used, and with neither nothing changes.
		NGUIPanel tp = gObj.GetComponent<NGUIPanel>();  
		NGUIWidget tw = null;  
		//如果获取不到当前Panel，则获取widget脚本并设置透明度  
		if(tp == null)  
			tw = gObj.GetComponentInChildren<NGUIWidget>();  
		if(tw != null)  
		{  
			tw.alpha = fAlpha;  
		}  
		else if (tp != null)  
		{  
			//如果获取到当前Panel，则设置当前Panel透明度  
			//而当前Panel的所有子控件的透明度也会随着改变  
			tp.alpha = fAlpha;  
		}  
	}  

	
}
