/*
 * Keeps this object alive across scene loads and, on Start, sets Localization's current language
 * to the serialized start language.
 */
using UnityEngine;
using System.Security.Cryptography;


[ExecuteInEditMode]
public class LocalizationCtrl : MonoBehaviour
{
	public static LocalizationCtrl Instance = null;
	
	[SerializeField] string m_StartLanguage;
	[SerializeField] bool m_RefreshNow;
	
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		SetLanguage(m_StartLanguage);
	}

	public void SetLanguage(string lan)
	{
		Localization.instance.currentLanguage = lan;
	}
}
