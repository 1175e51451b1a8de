/*
 * Adds no behaviour to ExpeditionCardInfoItem; its constructor and Start are empty.
 */
using UnityEngine;


public class ExpeditionFriendInfoItem : ExpeditionCardInfoItem
{

    public ExpeditionFriendInfoItem()
    {
        
    }

	void Start ()
	{
	
	}
}
