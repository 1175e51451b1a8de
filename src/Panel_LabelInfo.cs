/*
 * Shows a closable dialog holding one text label; Set fills the label, and the close button
 * destroys the dialog by its GameObject name.
 */
using UnityEngine;

public class Panel_LabelInfo : MonoBehaviour {
	[SerializeField]
	private XUIButton m_CloseBtn = null;
	[SerializeField]
	private NGUILabel m_Label = null;

	void						Start			()
	{
		Init( );
	}

	void						Init			()
	{
		m_CloseBtn.AddClickDelegate(ClosePanel );
	}

	void						ClosePanel		(GameObject gObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	void						InitInfo		(string txt)
	{
		m_Label.text = txt;
	}

	public void Set(string txt)
	{
		InitInfo(txt);
	}
}
