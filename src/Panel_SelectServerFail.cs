/*
 * Shows a tip naming the player and the server after server selection fails, with one button that
 * opens an external web page and one that closes the dialog.
 */
using UnityEngine;

public class Panel_SelectServerFail : MonoBehaviour {
	[SerializeField]
	private XUIButton m_ContinuesBtn;
	[SerializeField]
	private NGUILabel m_Tips;
	[SerializeField]
	private XUIButton m_AddresBtn;
	/// <summary>
	/// When not empty, this static name takes precedence over the nickname stored in PlayerPrefs.
	/// </summary>
	public static string m_NickName=string.Empty;
	void Start () {
		Init ();
	}
	
	void Init()
	{
		m_AddresBtn.AddClickDelegate( AddresDelegate);
		m_ContinuesBtn.AddClickDelegate( ContinueDelegate);
		m_Tips.text=string.Format(StringLoc.Loc("UI_SelectServerFailTip"),TakeNickName(),TakeServerName());
	}

	private string TakeNickName()
	{
		string name=string.Empty;
		if (m_NickName.Length > 0) {
			name=m_NickName;
		}else{
			name=PlayerPrefs.GetString("KNickName");
		}
		return name;
	}
	
	private string TakeServerName()
	{
		// The server name falls back from the player record to the recently saved name, and stays
		// empty when neither is set.
		string name=string.Empty;
		if (PlayerInfomation.Instance.ServerName.Length > 0) {
			name=PlayerInfomation.Instance.ServerName;
		}
		if (name.Length > 0) {
			return name;
		}
		
		if(PlayerPrefs.HasKey("kRecentServerName"))
		{
			name=PlayerPrefs.GetString("kRecentServerName");
		}
		return name;
	}

	private void AddresDelegate(GameObject gObj)
	{
		Application.OpenURL ("http://facebook.com/chainsofdarkness");
	}

	private void ContinueDelegate(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
}
