/*
 * Fills a dialog of card attribute labels from the CardInfo passed to Set: base stats, combat
 * stats, secondary modifiers, and a class icon with its text. Each stat shows its localized name
 * followed by its value inside a white color tag. A stat that is zero or negative hides its label
 * instead. Once every group is filled, the grid is repositioned so the remaining labels close up.
 * Start only wires the close button, so all of the filling depends on Set.
 */
using UnityEngine;

public class Panel_CardDetailedInfo : MonoBehaviour 
{
	[SerializeField]
	private	NGUIGrid				m_Grid;
	[SerializeField]
	private	XUIButton				m_CloseBtn;
	
	[SerializeField]
	private NGUILabel				m_VITLab;
	[SerializeField]
	private NGUILabel				m_STRLab;
	[SerializeField]
	private NGUILabel				m_AGILab;
	[SerializeField]
	private NGUILabel				m_INTLab;
	[SerializeField]
	private NGUILabel				m_MaxHPLabel;
	[SerializeField]
	private NGUILabel				m_AtkDLab;
	[SerializeField]
	private NGUILabel				m_DefDLab;
	[SerializeField]
	private NGUILabel				m_DodgeLab;
	[SerializeField]
	private NGUILabel				m_AtkMLab;
	[SerializeField]
	private NGUILabel				m_DefMLab;
	[SerializeField]
	private NGUILabel				m_CriMLab;

	[SerializeField]
	private NGUILabel				m_MPHPLab;
	[SerializeField]
	private NGUILabel				m_HPHFLab;
	[SerializeField]
	private NGUILabel				m_ThroughLab;
	[SerializeField]
	private NGUILabel				m_IgnoremagicLab;
	[SerializeField]
	private NGUILabel				m_VampireLab;
	[SerializeField]
	private NGUILabel				m_EnergyLab;
	[SerializeField]
	private NGUILabel				m_CtrlDownLab;
	[SerializeField]
	private NGUILabel				m_SkilllevelLab;
	[SerializeField]
	private NGUILabel				m_ResistanceLab;
	[SerializeField]
	private NGUILabel           m_AttackSpeed;

	[SerializeField]
	private NGUISprite              m_Property;
	[SerializeField]
	private NGUILabel               m_PropertyText;

	/// <summary>
	/// Card passed to Set; every Init step reads it.
	/// </summary>
	private CardInfo				m_CardInfo;
	
	private void Start()
	{
		Init();
	}
	
	private void Init()
	{	
		// Only the close button is wired here; label contents wait for Set.
		m_CloseBtn.AddClickDelegate(CloseDelegate);
	}
	
	private void InitInfo()
	{
		InitOneInfo();
		InitSecondInfo();
		InitThreeInfo();
		InitProperty();
		// Repositioning after labels are hidden keeps hidden entries from leaving gaps. It is
		// skipped when no grid is assigned.
		if(m_Grid != null)
		{
			m_Grid.Reposition();
		}
	}
	
	private void InitProperty()
	{
		if(m_Property == null)
		{
			return;
		}
		// The class comes from the sub-data table keyed by card ID. Any unknown class value falls
		// back to the same tank sprite and text as the TANK case.
		CardSubData tSubData	= DataManager.Instance.CardSubData[m_CardInfo.ID];
		int		tType			= tSubData.Class;
		switch(tType)
		{
		case (int)EClassType.TANK:
			m_Property.spriteName		= "dun";
			m_PropertyText.text			= string.Format(StringLoc.Loc("UI_TankMare"));
			break;
		case (int)EClassType.DPS:
			m_Property.spriteName		= "shuchu";
			m_PropertyText.text			= string.Format(StringLoc.Loc("UI_DpsMare"));
			break;
		case (int)EClassType.SUPPORT:
			m_Property.spriteName		= "fuzhu";
			m_PropertyText.text			= string.Format(StringLoc.Loc("UI_SpecialMare"));
			break;
		default:
			m_Property.spriteName		= "dun";
			m_PropertyText.text			= string.Format(StringLoc.Loc("UI_TankMare"));
			break;
		}
	}
	
	
	
	private void InitOneInfo()
	{
		if(m_CardInfo.VIT>0f)
		{
			// The [ffffff]...[-] markup colors only the value white and then restores the label's
			// own color. For example, a VIT of 25 shows the localized name, a colon, and 25 in
			// white.
			m_VITLab.text	= string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_VIT"), m_CardInfo.VIT);
		}
		else
		{
			// A label hidden here is never made active again by this class, so if the panel is
			// filled a second time it stays hidden even when the new card has a positive value.
			m_VITLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.STR>0f)
		{
			m_STRLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_STR"), m_CardInfo.STR);
		}
		else
		{
			m_STRLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.AGI>0f)
		{
			m_AGILab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AGI"), m_CardInfo.AGI);
		}
		else
		{
			m_AGILab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.INT>0f)
		{
			m_INTLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_INT"), m_CardInfo.INT);
		}
		else
		{
			m_INTLab.gameObject.SetActive(false);
		}
	}
	
	private void InitSecondInfo()
	{
		if(m_CardInfo.HP_>0)
		{
			m_MaxHPLabel.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_HP"), m_CardInfo.HP_);
		}
		else
		{
			m_MaxHPLabel.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.AtkPhysics>0)
		{
			m_AtkDLab.text		= string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AtkD"), m_CardInfo.AtkPhysics);
		}
		else
		{
			m_AtkDLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.DefPhysics>0)
		{
			m_DefDLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_DefD"), m_CardInfo.DefPhysics);
		}
		else
		{
			m_DefDLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Dodge>0f)
		{
			// P1 turns a fraction into a percentage with one decimal, formatted by the current
			// culture; a dodge of 0.125 shows as 12.5 with a percent sign.
			m_DodgeLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_Dodge"), (string.Format("{0:P1}",m_CardInfo.Dodge)));
		}
		else
		{
			m_DodgeLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.AtkMagic>0)
		{
			m_AtkMLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_AtkM"), m_CardInfo.AtkMagic);
		}
		else
		{
			m_AtkMLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.DefMagic>0)
		{
			m_DefMLab.text	= string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_DefM"), m_CardInfo.DefMagic);
		}
		else
		{
			m_DefMLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Cri>0f)
		{
			// Crit uses the same P1 percentage format as dodge.
			m_CriMLab.text	= string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UI_CriM"), (string.Format("{0:P1}",m_CardInfo.Cri)));
		}
		else
		{
			m_CriMLab.gameObject.SetActive(false);
		}
	}
	
	private void InitThreeInfo()
	{
		// This group uses UIT_ text keys and shows each value in its default number format, not as
		// a percentage.
		if(m_CardInfo.MPHP>0f)
		{
			m_MPHPLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_MPHF"), m_CardInfo.MPHP);
		}
		else
		{
			m_MPHPLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.HPHF>0f)
		{
			m_HPHFLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_HPHF"), m_CardInfo.HPHF);
		}
		else
		{
			m_HPHFLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Through>0f)
		{
			m_ThroughLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_Through"), m_CardInfo.Through);
		}
		else
		{
			m_ThroughLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Ignoremagic>0f)
		{
			m_IgnoremagicLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_Ignoremagic"), m_CardInfo.Ignoremagic);
		}
		else
		{
			m_IgnoremagicLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Vampire>0f)
		{
			m_VampireLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_Vampire"), m_CardInfo.Vampire);
		}
		else
		{
			m_VampireLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Energy>0f)
		{
			m_EnergyLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_EnergyDown"), m_CardInfo.Energy);
		}
		else
		{
			m_EnergyLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.CtrlDown>0f)
		{
			m_CtrlDownLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_CtrlDown"), m_CardInfo.CtrlDown);
		}
		else
		{
			m_CtrlDownLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Skilllevel>0f)
		{
			m_SkilllevelLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_Skilllevel"), m_CardInfo.Skilllevel);
		}
		else
		{
			m_SkilllevelLab.gameObject.SetActive(false);
		}
		
		if(m_CardInfo.Resistance>0f)
		{
			m_ResistanceLab.text = string.Format("{0}: [ffffff]{1}[-]", StringLoc.Loc("UIT_Resistance"), m_CardInfo.Resistance);
		}
		else
		{
			m_ResistanceLab.gameObject.SetActive(false);
		}
		
		if (m_CardInfo.AttackSpeed > 0)
		{
			// Attack speed keeps two decimals, with a trailing s outside the color tag. A value of
			// 1.5 shows as 1.50 in white, followed by s in the label's own color.
			m_AttackSpeed.text = string.Format("{0}: [ffffff]{1}[-]s", StringLoc.Loc("UIT_AttackSpeed"), m_CardInfo.AttackSpeed.ToString("f2"));
		}
		else
		{
			m_AttackSpeed.gameObject.SetActive(false);
		}
	}
	
	private void CloseDelegate(GameObject _Obj)
	{
		// Closes the dialog by the panel's own object name.
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
	
	public void Set(CardInfo _Info)
	{
		m_CardInfo	= _Info;
		InitInfo();
	}
}
