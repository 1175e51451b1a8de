/*
 * Dialog with links to an external support page and a community page plus a close button. Closing
 * destroys the dialog by its GameObject name. Any destruction, whatever its cause, shuts down the
 * communication module and logs out of the game.
 */
using UnityEngine;

public class Panel_UnableServer : MonoBehaviour {
	[SerializeField]
	private XUIButton m_FaceBookBtn;
	[SerializeField]
	private XUIButton m_SupportBtn;
	[SerializeField]
	private XUIButton m_CloseBtn;

	// Use this for initialization
	void Start () {
		Init ();
	}

	/// <summary>
	/// Runs on every destruction of this dialog, so shutdown comes before logout whichever way the
	/// dialog closes.
	/// </summary>
	private void OnDestroy () {
		CS_Main.Instance.g_commModule.Shutdown();
		MenuObject.Instance.On_LogOutGame(false);
	}

	void Init()
	{
		m_SupportBtn.AddClickDelegate(SupportDeleagte);
		m_FaceBookBtn.AddClickDelegate(FaceBookDelegate);
		m_CloseBtn.AddClickDelegate(CloseDelegate);
	}

	void CloseDelegate(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	void SupportDeleagte(GameObject gObj)
	{
		Application.OpenURL("http://support.example/home");
	}
	
	void FaceBookDelegate(GameObject gObj)
	{
		Application.OpenURL("https://www.facebook.com/examplegamepage");
	}
}
