/*
 * Facebook share checkbox: hidden when not logged in through FB, otherwise it starts checked and
 * saves each change to PlayerPrefs "FBCheck" as 1 or 0.
 */
using UnityEngine;

public class ShareObject : MonoBehaviour
{
	#region 私有变量
	[SerializeField]
	private NGUICheckbox m_Check;
	#endregion

	#region Mono
	// Use this for initialization
	void Start()
	{
        if (!FB.IsLoggedIn)
        {
            this.gameObject.SetActive(false);
            return;
        }

		m_Check.onStateChange += checkDelegate;
        m_Check.isChecked = true;
	}

	#endregion

	void checkDelegate(bool val)
	{
		if (val)
		{
			PlayerPrefs.SetInt("FBCheck", 1);
		}
		else
		{
			PlayerPrefs.SetInt("FBCheck", 0);
		}

		PlayerPrefs.Save();
	}
}
