/*
 * Sets obj to startState when its tunnel receives OnNewWaveStart, and to endState on OnNewWaveEnd.
 */
using UnityEngine;

public class SO_DisableObj : MonoBehaviour {
	public bool startState;
	public bool endState;
	public GameObject obj;
	
	// Use this for initialization
	void Start ()
    {
	
	}

	void OnNewWaveStart()
	{
		if(obj != null)
			obj.SetActive(startState);
	}

	void OnNewWaveEnd()
	{
		if(obj != null)
			obj.SetActive(endState);
	}
}
