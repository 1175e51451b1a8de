/*
 * Dialog that shows a skill's description under a localized passive-skill title, filled through
 * Set with a skill id, and destroys itself by its GameObject name on close.
 */
using UnityEngine;

public class Panel_UnlockNewSkill : MonoBehaviour {
	[SerializeField]
	private NGUILabel m_SkillDesLab;
	[SerializeField]
	private XUIButton m_CloseBtn;

	// Use this for initialization
	void Start () {
		Init ();
	}

	void Init()
	{
		m_CloseBtn.AddClickDelegate(CloseDelegate);
	}

	void CloseDelegate(GameObject _Obj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	void InitDes(int _ID)
	{
		// An unknown id leaves the label unchanged.
		if(!DataManager.Instance.SkillData.ContainsKey(_ID))
			return;
		SkillData data = DataManager.Instance.SkillData[_ID];
		string des = data.Des;
		m_SkillDesLab.text = string.Format("{0}\n[ffffff]{1}[-]", StringLoc.Loc("UI_CardSkill_PassiveSkill_Title") , des);
	}

	public void Set(int _ID)
	{
		InitDes(_ID);
	}
}
