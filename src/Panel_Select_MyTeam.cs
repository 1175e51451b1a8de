/*
 * Exposes a team-power label and a leader button to the inspector.
 */
using UnityEngine;

public class Panel_Select_MyTeam : MonoBehaviour 
{
	[SerializeField]
	private NGUILabel m_TeamPower;
	[SerializeField]
	private XUIButton m_LeaderBtn;

	void Start () 
	{
	}

	void OnDestroy () 
	{

	}
}
