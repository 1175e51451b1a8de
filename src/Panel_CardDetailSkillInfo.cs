/*
 * Shows one card's skill pages together with its base info, rating and element, and lets the
 * player page through the skills with arrow buttons or by dragging. Set stores the card, hooks the
 * centering callback and runs Init, which fills every section from DataManager tables. An arrow
 * click clamps the page index, springs the drag panel to that page and refreshes the arrows and
 * the page indicator. A drag that settles on a child reports its page ID through
 * UpdateInfoPageIndex instead. Start wires the buttons and the back-key handler, and OnDestroy
 * removes that handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardDetailSkillInfo : MonoBehaviour 
{
	[SerializeField]
	private NGUITexture			m_CardBG;
	[SerializeField]
	private XUIButton			m_BackBtn;
	[SerializeField]
	private XUIButton			m_ArrowPrev;
	[SerializeField]
	private XUIButton			m_ArrowNext;
	[SerializeField]
	private TeamIndexIcon		m_IndexIcon;
	[SerializeField]
	private NGUICenterOnChild	m_CenterOnChild;
	[SerializeField]
	private CardBaseInfo		m_CardBaseInfo;
	//-----------卡牌基本信息--------------------
	[SerializeField]
	private NGUIPanel			m_DragPanel;
	[SerializeField]
	private NGUIGrid			m_Grid;
	[SerializeField]
	private List<CardDetailSkillItem>	m_SkillList;
	[SerializeField]
	private NGUISprite          m_Rating;
	[SerializeField]
	private NGUISprite          m_ElementType;
	[SerializeField]
	private NGUILabel           m_ElementTypeText;
	
	/// <summary>
	/// Card supplied by Set; every Init step reads it, so Set must run before any of them.
	/// </summary>
	private CardInfo			m_CardInfo;
	/// <summary>
	/// Number of skill pages, equal to the skill item count; it is the upper clamp for paging and
	/// the page on which the next arrow hides.
	/// </summary>
	private int					m_MaxPage;
	/// <summary>
	/// Blocks a second arrow click while a move is being started; ShowDestroy clears it.
	/// </summary>
	private bool				m_IsMove = false;
	
	/// <summary>
	/// One-based current page; page 1 puts the drag panel at offset zero.
	/// </summary>
	public		int				m_InfoPageIndex = 1;
	
	[SerializeField]
	private		float			strength		= 8f;
	
	private void Start()
	{
		m_MaxPage	= m_SkillList.Count;
		m_BackBtn.AddClickDelegate(BackBtnDelegate);
		m_ArrowPrev.AddClickDelegate(PrePageDelegate);
		m_ArrowNext.AddClickDelegate(NextPageDelegate);
		
		InputManager.Instance.Register(IBackDelegate);
	}
	
	private void OnDestroy()
	{
		m_CenterOnChild = null;
		InputManager.Instance.UnRegister(IBackDelegate);
	}
	
	private void Init()
	{
		InitSkill();
		InitBaseInfo();
		InitIndexPage();
		InitIcon();
		InitRating();
		InitElementType();
	}
	
	private void InitRating()
	{
		if(m_Rating == null)
		{
			return;
		}
		// The rating comes from the sub-data table keyed by card ID; a rating that matches no case
		// leaves the sprite as it was.
		CardSubData tSubData	= DataManager.Instance.CardSubData[m_CardInfo.ID];
		int		tRating			= tSubData.Rating;
		switch(tRating)
		{
		case (int)EQualityRankType.EX:
			m_Rating.spriteName		= "sss";
			m_Rating.MakePixelPerfect();
			break;
		case (int)EQualityRankType.SS:
			m_Rating.spriteName		= "ss";
			m_Rating.MakePixelPerfect();
			break;
		case (int)EQualityRankType.S:
			m_Rating.spriteName		= "s";
			m_Rating.MakePixelPerfect();
			break;
		case (int)EQualityRankType.A:
			m_Rating.spriteName		= "A";
			m_Rating.MakePixelPerfect();
			break;
		case (int)EQualityRankType.B:
			m_Rating.spriteName		= "B";
			m_Rating.MakePixelPerfect();
			break;
		case (int)EQualityRankType.C:
			m_Rating.spriteName		= "C";
			m_Rating.MakePixelPerfect();
			break;
		default:
			break;
		}
		
	}
	
	private void InitElementType()
	{
		if(m_ElementType == null)
		{
			return;
		}
		// Only the physical and magic elements set a sprite and text; any other value leaves both
		// unchanged.
		int tType			= m_CardInfo.Data.Element;
		switch(tType)
		{
		case (int)EElementType.PHYSICAL:
			m_ElementType.spriteName	= "Physics";
			m_ElementType.MakePixelPerfect();
			m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_PhysicsAttack"));
			break;
		case (int)EElementType.MAGIC:
			m_ElementType.spriteName	= "Magic";
			m_ElementType.MakePixelPerfect();
			m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_MagicAttack"));
			break;
		default:
			break;
		}
	}
	
	//基本信息的初始化====================================================
	private void InitBaseInfo()
	{
		m_CardBaseInfo.Set(m_CardInfo);
	}
	
	
	//技能信息的初始化======================================================
	private void InitSkill()
	{
		CardInfo 					tInfo;
		tInfo=null;
		// Looks for the base form of the card: entries whose key divided by 1000 equals the card
		// ID divided by 1000, and whose EvolveID is 0. For card 3005, keys 3000 to 3999 qualify.
		// If several qualify, the last one enumerated wins.
		foreach(KeyValuePair<int, CardData> kvp in DataManager.Instance.CardData)
		{
			if(kvp.Key/1000==m_CardInfo.ID/1000)
			{
				if (DataManager.Instance.CardData[kvp.Key].EvolveID==0)
				{
					tInfo			= new CardInfo(kvp.Key);
				}
			}
		}
		// When no base form is found, the skill items keep whatever they showed before.
		if (tInfo!=null)
		{
			for(int i=0;i<m_SkillList.Count;i++)
			{
				// Skill i of the base form fills skill item i, so the Skill array needs at least
				// as many entries as m_SkillList. A zero ID is skipped, and the second argument is
				// i+2, so the first item receives 2.
				int tSkillId			= tInfo.Data.Skill[i];
				if(tSkillId !=0)
				{
					m_SkillList[i].Set(tSkillId,i+2);
				}
			}
		}
	}
	//	图片初始化======================================
	private void InitIcon()
	{
		string		tBundleName	= m_CardInfo.Data.BundleName;
		ResourceManager.LoadTexture(m_CardBG, tBundleName);
	}
	
	private void InitIndexPage()
	{
		m_IndexIcon.Set(m_InfoPageIndex);
		// The initial display assumes page 1, so only the previous arrow is hidden here.
		NGUITools.SetActive(m_ArrowPrev.gameObject, false);
	}
	
	//翻页指示器的初始化
	private void PrePageDelegate(GameObject tObj)
	{
		if(m_IsMove)
		{
			return;
		}
		m_IsMove	= true;
		// Both arrow colliders stay disabled until ShowDestroy enables them again.
		ShowPageBtnBox(false);
		m_InfoPageIndex--;
		// Clamps to 1..m_MaxPage, so pressing previous on page 1 stays on page 1 and pressing next
		// on the last page stays there.
		m_InfoPageIndex		= endIndex(m_InfoPageIndex, 1, m_MaxPage);
		Move(m_InfoPageIndex);
		SetInfoPageIndex(m_InfoPageIndex);
	}
	
	private void NextPageDelegate(GameObject tObj)
	{
		if(m_IsMove)
		{
			return;
		}
		m_IsMove	= true;
		ShowPageBtnBox(false);
		m_InfoPageIndex++;
		m_InfoPageIndex		= endIndex(m_InfoPageIndex, 1, m_MaxPage);
		Move(m_InfoPageIndex);
		SetInfoPageIndex(m_InfoPageIndex);
	}
	
	private void Move(int page)
	{
		// Page p sits at x = -cellWidth * (p - 1). For example, a cell width of 600 and page 3
		// give -1200, and SpringPanel then animates the panel toward that point with the given
		// strength.
		Vector3 pos = new Vector3(-m_Grid.cellWidth * (page - 1), 0, 0);
		SpringPanel	tSP	= SpringPanel.Begin(m_DragPanel.gameObject, pos, strength);
		// Runs as soon as the spring starts, so the arrows become clickable again while the panel
		// is still moving.
		ShowDestroy();
	}
	
	public void	ShowDestroy()
	{
		m_IsMove	= false;
		ShowPageBtnBox(true);
	}
	
	/// <summary>
	/// A value below min becomes 1 and a value above max becomes max; values in range pass through
	/// unchanged. Both callers pass 1 as min.
	/// </summary>
	private int endIndex(int page, int min, int max)
	{
		if (page < min) 
		{
			page = 1;
		} 
		else if(page > max) 
		{
			page = max;
		}
		
		return page;
	}
	
	private void ShowPageBtnBox(bool tShow)
	{
		BoxCollider tArrowPrevBC	= m_ArrowPrev.GetComponent<BoxCollider>();
		tArrowPrevBC.enabled		= tShow;
		BoxCollider tArrowNextBC	= m_ArrowNext.GetComponent<BoxCollider>();
		tArrowNextBC.enabled		= tShow;
	}

	public void Set(CardInfo tCardInfo)
	{
		m_CardInfo	= tCardInfo;
		// Drag-driven page changes come back through UpdateInfoPageIndex once centering finishes.
		m_CenterOnChild.onFinished		+= UpdateInfoPageIndex;
		Init();
	}

	private void SetInfoPageIndex(int page)
	{
		// The previous arrow hides on the first page and the next arrow on the last page, the same
		// rule that UpdateInfoPageIndex applies.
		if(page == 1)
		{
			NGUITools.SetActive(m_ArrowPrev.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(m_ArrowPrev.gameObject, true);
		}
		
		if(page == m_MaxPage)
		{
			NGUITools.SetActive(m_ArrowNext.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(m_ArrowNext.gameObject, true);
		}
		m_IndexIcon.Set(page);
	}
	
	private void UpdateInfoPageIndex()
	{
		// Centering can finish with no child selected; the page is then left as it was.
		if(m_CenterOnChild.centeredObject == null)
		{
			return;
		}
		// The centered child must carry a CardPageInfo, whose page ID becomes the current page.
		CardPageInfo	tCardPageInfo	= m_CenterOnChild.centeredObject.GetComponent<CardPageInfo>();
		m_InfoPageIndex					= tCardPageInfo.GetPageID();
		if(m_InfoPageIndex == 1)
		{
			NGUITools.SetActive(m_ArrowPrev.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(m_ArrowPrev.gameObject, true);
		}
		
		if(m_InfoPageIndex == m_MaxPage)
		{
			NGUITools.SetActive(m_ArrowNext.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(m_ArrowNext.gameObject, true);
		}
		m_IndexIcon.Set(m_InfoPageIndex);
	}
	
	private void BackBtnDelegate(GameObject obj)
	{
		IBackDelegate();
		
	}
	
	private void IBackDelegate()
	{
		// Both the back button and the back key close the dialog by its object name, then show the
		// shard tooltip again if one exists.
		PanelManagerCtrl.DestroyDialog(gameObject.name);
		if(Panel_ToolTipShard.Instance != null)
		{
			Panel_ToolTipShard.Instance.Show(0);
		}
	}
}
