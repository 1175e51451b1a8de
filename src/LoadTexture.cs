/*
 * Loads a texture from Resources on Start, optionally suffixed with
 * ResourceManager.GetResolution(), and assigns it to the required NGUITexture. The texture is
 * unloaded when the object is destroyed.
 */
using UnityEngine;

[RequireComponent (typeof(NGUITexture))]
public class LoadTexture : MonoBehaviour
{
	public string m_TextureName;
	private NGUITexture m_LoadTexture;
	Texture _mTexture = null;
	public bool isResolution = false;
		
	// Use this for initialization
	void Start ()
	{	
		m_LoadTexture = GetComponent<NGUITexture>();
		if(string.IsNullOrEmpty(m_TextureName))
			m_TextureName = string.Empty;
		
		if(m_LoadTexture == null)
		{
			LogManager.Log_Debug("LoadTexture Class is error" + gameObject.name);
			return;
		}		
		m_LoadTexture.mainTexture = GetTexture(m_TextureName);
	}
	
	void OnDestroy()
	{
		releaseTexture();
	}
	
	public Texture GetTexture(string sName)
	{
		// The texture is cached after the first successful load, so later calls return it even
		// when sName differs.
		if (null == _mTexture)
		{
			string loadName = sName;
			// 增加分辨率层级
			if(isResolution)
				loadName = sName + ResourceManager.GetResolution();

			// A failed load leaves the field null, so the next call tries again.
			_mTexture = Resources.Load(loadName, typeof(Texture)) as Texture;
			if (null == _mTexture)
			{
				Debug.LogError("texture not found! " + loadName);
			}
		}
		return _mTexture;
	}
	
	void releaseTexture()
	{
		if (null != _mTexture)
		{
			// Clearing the field after unloading lets a later GetTexture load it again.
			Resources.UnloadAsset(_mTexture);
			_mTexture = null;
		}
	}

}
