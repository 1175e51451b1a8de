/*
 * Dialog that shows the title passed to Set and destroys itself, by its GameObject name, when the
 * close button is clicked.
 */
using UnityEngine;

public class Panel_Txt : MonoBehaviour {
	[SerializeField]
	private NGUILabel m_Title;
	[SerializeField]
	private XUIButton m_CloseBtn;

	void Start () {
		Init ();
	}

	private void Init()
	{
		m_CloseBtn.AddClickDelegate(CloseDelegate);
	}

	private void CloseDelegate(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(name);
	}

	public void Set(string title)
	{
		m_Title.text = title;
	}
}
