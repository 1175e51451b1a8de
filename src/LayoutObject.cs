/*
 * On Start, applies the LayoutManager entry for its serialized ID to its local position and scale,
 * leaving any part without an entry untouched.
 */
using UnityEngine;

public class LayoutObject : MonoBehaviour
{
	[SerializeField]
	int m_ID;
	public int ID{ get { return m_ID; } }
	
	void Start()
	{
		OnLayout();
	}

	public void OnLayout()
	{
		Vector3? posAsset = null;
		Vector3? scale = null;
		LayoutManager.Instance.Get(m_ID, ref posAsset, ref scale);
		
		if (posAsset != null)
			transform.localPosition = posAsset.Value;
		if (scale != null)
			transform.localScale = scale.Value;
	}
}
