/*
 * Wires the friend button so a click brings in HomeFriend_Panel with no switch transition.
 */
using UnityEngine;

public class Panel_Social : MonoBehaviour {
	[SerializeField]
	XUIButton m_FriendBtn;

	void Start() {
		Init ();
	}
	private void Init() {
		m_FriendBtn.AddClickDelegate (FriendDelegate);
	}
	private void FriendDelegate(GameObject gObj) {
		PanelManagerCtrl.BringIn ("HomeFriend_Panel", SwitchType.None);
	}
}
