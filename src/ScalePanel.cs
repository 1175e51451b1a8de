/*
 * On start, scales the object from 0.01 to 1 over 0.3 seconds.
 */
using UnityEngine;

public class ScalePanel : MonoBehaviour {
	void Start () {
		gameObject.transform.localScale = new Vector3(0.01f,0.01f,0.01f);
		TweenScale.Begin(gameObject,0.3f,new Vector3(1f,1f,1f));
	}
}
