using UnityEngine;

public class CardStats : MonoBehaviour {

    public CardStats()
    {

    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
