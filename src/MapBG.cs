/*
 * On Awake, passes its MeshRenderer and bgName to ResourceManager.LoadTexture when both are
 * present.
 */
using UnityEngine;

public class MapBG : MonoBehaviour
{
	public string bgName;

	// Use this for initialization
	void Awake ()
	{
		if(!string.IsNullOrEmpty(bgName))
		{
			MeshRenderer mr = GetComponent<MeshRenderer>();
			if(mr!=null)
			{
				ResourceManager.LoadTexture(mr, bgName);
			}
		}

	}
}
