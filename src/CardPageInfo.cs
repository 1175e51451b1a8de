/*
 * Holds a page ID set in the inspector (zero by default) and returns it through GetPageID.
 */
using UnityEngine;

public class CardPageInfo : MonoBehaviour {

    public int m_CardPageID = 0;
	// Use this for initialization
	void Start () {
	
	}

    public int GetPageID()
    {
        return m_CardPageID;
    }
}
