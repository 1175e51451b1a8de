/*
 * Plays the reveal of a newly obtained card and returns to the screen that opened it. Set stores
 * the card and back-panel name and starts a coroutine. After a delay, the coroutine loads the
 * model, stars, name, class, rating and attack type, runs the effect and tweens, then shows the
 * continue prompt. Camera input is locked in Awake and released when the coroutine finishes or the
 * dialog is destroyed. Closing re-shows the panels matching the back-panel name and destroys
 * NewCard_Dlg, and OnDestroy raises onEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_NewCard : MonoBehaviour {
	[SerializeField]
	private PlayVfxItem m_PlayVfxItem03;
	[SerializeField]
	private ModelUI m_loadMonsterModel;
	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private NGUISprite m_Property;
	[SerializeField]
	private NGUILabel m_CardName;
	[SerializeField]
	private GameObject m_Content;
	[SerializeField]
	private GameObject m_ContinueObj;
	[SerializeField]
	private List<GameObject> m_StartList;
	[SerializeField]
	private GameObject m_NotifyObj;
	[SerializeField]
	private NGUILabel m_Title;
	[SerializeField]
	private NGUIGrid m_Grid;
    [SerializeField]
    private NGUISprite m_Rating;        //评级
    [SerializeField]
    private NGUISprite m_ElementType;   //攻击方式图片
    [SerializeField]
    private NGUILabel m_ElementTypeText;//攻击方式文字
    public delegate void OnEnd();

    public event OnEnd onEnd;

	private CardInfo m_CardInfo;
	private string m_BackPanel;
	/// <summary>
	/// Tracks whether this dialog still holds the camera lock, so OnDestroy releases it only if the
	/// coroutine did not.
	/// </summary>
	private bool m_CameraLocked;

	void Awake ()
	{
		// Camera input stays locked from Awake until the reveal coroutine finishes or the
		// dialog is destroyed, whichever comes first.
		CameraTool.Lock (true);
		m_CameraLocked = true;
	}

	// Use this for initialization
	void Start () {
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		
		// The InputManager cancel input closes the dialog the same way as the close button.
		InputManager.Instance.Register(CloseDelegatePop);
	}

    void OnDestroy()
    {
	    InputManager.Instance.UnRegister(CloseDelegatePop);
		if (m_CameraLocked)
		{
			CameraTool.Lock (false);
		}
		// onEnd fires on any destruction, including when the dialog goes away before the reveal
		// finishes.
		if(onEnd != null)
		{
			onEnd();
		}
    }

#region ExternalCall
	/// <summary>
	/// IsNewCard true hides the shard notice and uses the new-demon title; false shows the notice
	/// and the other title.
	/// </summary>
	public void Set (int tID, string tBackPanelName, bool IsNewCard)
	{
        m_CardInfo = new CardInfo(tID);
        m_BackPanel = tBackPanelName;

        SetChangeToShardNotifyState(IsNewCard);

		StartCoroutine (showCardCoroutine ());
	}
    /// <summary>
    /// This overload leaves the notice object and the title as they are in the dialog.
    /// </summary>
    public void Set(int tID, string tBackPanelName)
    {
        m_CardInfo = new CardInfo(tID);
        m_BackPanel = tBackPanelName;

        StartCoroutine(showCardCoroutine());
    }
#endregion ExternalCall

	void SetChangeToShardNotifyState(bool IsNewCard)
	{
		if (IsNewCard)
		{
			NGUITools.SetActive(m_NotifyObj, false);
			m_Title.text = string.Format (StringLoc.Loc("tNewDemon"));
		}
		else
		{
			NGUITools.SetActive(m_NotifyObj, true);
			m_Title.text = string.Format (StringLoc.Loc("tNDemon"));
		}
	}

	private IEnumerator showCardCoroutine ()
	{
		// Timing: the model appears after 1 s, the continue prompt at 3.5 s, and the camera
		// unlocks at 3.9 s.
		yield return new WaitForSeconds (1.0f);
		InitRoleModel ();
		NGUITools.SetActive (m_Content, true);
		m_PlayVfxItem03.StartVfx ();
        UISoundManager.instance.Play("NewCard");
		// The model is scaled to 90 on each axis and moved to (0, -800, 650) in parallel over 0.8
		// s.
		TweenScale tweenScal = TweenScale.Begin (m_loadMonsterModel.gameObject, 0.8f, new Vector3 (90, 90, 90));
		TweenPosition tweenPosition = TweenPosition.Begin (m_loadMonsterModel.gameObject, 0.8f, new Vector3 (0f, -800f, 650f));
		yield return new WaitForSeconds (2.5f);
		NGUITools.SetActive (m_ContinueObj, true);
		yield return new WaitForSeconds (0.4f);
		CameraTool.Lock (false);
		m_CameraLocked = false;
	}

	void InitRoleModel()
	{
		m_loadMonsterModel.SetUIModel(m_CardInfo.ID);
		InitStart ();
		InitText ();
		InitProperty ();
        InitRating();
        InitElementType();
	}
    void InitRating() { //评级
        if (m_Rating == null)
        {
            return;
        }
        // Ratings 0 to 5 each pick a sprite and resize it to its native pixel size; other values
        // leave the sprite unchanged.
        CardSubData data = DataManager.Instance.CardSubData[m_CardInfo.ID];
        int _rating = data.Rating;
        switch (_rating)
        {
            case 0:
                m_Rating.spriteName = "sss";
                m_Rating.MakePixelPerfect();
                break;
            case 1:
                m_Rating.spriteName = "ss";
                m_Rating.MakePixelPerfect();
                break;
            case 2:
                m_Rating.spriteName = "s";
                m_Rating.MakePixelPerfect();
                break;
            case 3:
                m_Rating.spriteName = "A";
                m_Rating.MakePixelPerfect();
                break;
            case 4:
                m_Rating.spriteName = "B";
                m_Rating.MakePixelPerfect();
                break;
            case 5:
                m_Rating.spriteName = "C";
                m_Rating.MakePixelPerfect();
                break;
            default:
                break;
        }
    }
    void InitElementType() { //攻击方式图片
        if (m_ElementType == null)
        {
            return;
        }
        // Element 0 and 1 set both the sprite and the localized label; any other value leaves both
        // as they were.
        int _attack = m_CardInfo.Data.Element;
        switch (_attack)
        {
            case 0:
                m_ElementType.spriteName = "Physics";
                m_ElementType.MakePixelPerfect();
                m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_PhysicsAttack"));
                break;
            case 1:
                m_ElementType.spriteName = "Magic";
                m_ElementType.MakePixelPerfect();
                m_ElementTypeText.text = string.Format(StringLoc.Loc("UI_MagicAttack"));
                break;
            default:
                break;
        }
    }
	void CloseDelegate(GameObject gObj)
	{
		CloseDelegatePop ();
	}

	void CloseDelegatePop()
	{
		// Back-panel names are compared as exact strings; a name with no branch re-shows nothing
		// and only destroys the dialog.
		if (m_BackPanel == "Panel_BuyShopResult")
		{
			Panel_BuyShopResult.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_FirstRecharge")
		{
			Panel_Top.Instance.Show (0.0f);
			Panel_Home.Instance.Show (0.0f);
			Panel_FirstRecharge.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_DayReward" || m_BackPanel == "Panel_LevelUpReward" || m_BackPanel == "Panel_Achievement")
		{
			Panel_Top.Instance.Show (0.0f);
			Panel_Home.Instance.Show (0.0f);
			Panel_GiftHome.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_MailDetail")
		{
			Panel_Top.Instance.Show (0.0f);
			Panel_Home.Instance.Show (0.0f);
			Panel_MailDetail.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_CardCollection")
		{
			Panel_Top.Instance.Show (0.0f);
            // Returns to the material bag when it exists, otherwise to the card collection.
            if (Panel_MaterialBag.Instance != null)
            {
                Panel_MaterialBag.Instance.Show(0.0f);
            }
            else 
            {
                Panel_CardCollection.Instance.Show(0.0f);
            }
		}
		else if (m_BackPanel == "Panel_Expedition")
		{
			Panel_Top.Instance.Show (0.0f);
			Panel_Expedition.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_PveLevel")
		{
			Panel_Top.Instance.Show (0.0f);
			PanelManagerCtrl.GetPanelComponent<Panel_PveLevel> ("PveLevel_Panel").ShowPanel(true);
		}
		else if (m_BackPanel == "Panel_ShopVIP")
		{
			Panel_ShopVIP.Instance.Show (0.0f);
			Panel_Home.Instance.Show (0.0f);
			Panel_Top.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_GiftPve")
		{
			Panel_Top.Instance.Show (0.0f);
			PanelManagerCtrl.GetDialogComponent<Panel_GiftPve> ("PveGift_Dlg").ShowPanel (true);
			PanelManagerCtrl.GetPanelComponent<Panel_PveLevel> ("PveLevel_Panel").ShowPanel (true);
		}
		else if (m_BackPanel == "Panel_FriendInvite")
		{
			Panel_Top.Instance.Show (0.0f);
			Panel_HomeFriend.Instance.Show (0.0f);
		}
		else if (m_BackPanel == "Panel_MatchEnd")
		{
			PanelManagerCtrl.GetDialogComponent<Panel_MatchEnd> ("MatchEnd_Dlg").ShowPanel (true);
			GameUI.instance.ShowPanel (true);
		}
		else if (m_BackPanel == string.Empty)
		{
			// With no back panel, the first existing of material bag, card collection and
			// employ-card panel is shown, then MenuObject.On_NewCardMove(true) is called.
			Panel_Top.Instance.Show (0.0f);
            if (Panel_MaterialBag.Instance != null)
            {
                Panel_MaterialBag.Instance.Show(0.0f);
            }
            else if (Panel_CardCollection.Instance != null)
            {
                Panel_CardCollection.Instance.Show(0.0f);
            }
            else if (Panel_HomeEmployCard.Instance != null) 
            {
                Panel_HomeEmployCard.Instance.Show(0.0f);
            }
            
			MenuObject.Instance.On_NewCardMove (true);
		}
		// Every branch, including an unmatched name, ends by destroying NewCard_Dlg.
		PanelManagerCtrl.DestroyDialog ("NewCard_Dlg");
	}
    
	void InitText()
	{
		if (m_CardName != null)
		{
			// The colour lookup returns a format string into which the card name is inserted.
			string tColorName = PlayerInfoDataTool.GetCardNameColor(m_CardInfo);
			m_CardName.text = string.Format(tColorName, m_CardInfo.CardName);
		}

	}

	void InitProperty()
	{
		if (m_Property == null)
		{
			return;
		}
		
		CardSubData card = DataManager.Instance.CardSubData[m_CardInfo.ID];
		// Class 0, 1 and 2 select the three role sprites; any other class falls back to the
		// class-0 sprite.
		switch(card.Class)
		{
		case 0:
			m_Property.spriteName = "dun";
			break;
		case 1:
			m_Property.spriteName = "shuchu";
			break;
		case 2:
			m_Property.spriteName = "fuzhu";
			break;	
		default:
			m_Property.spriteName = "dun";
			break;
		}
	}
	
	void InitStart()
	{
		for(int i=0; i<m_StartList.Count; i++) 
		{
		}
		// The first rarity stars are shown with the filled sprite and the rest are hidden; e.g.
		// rarity 3 with 5 stars shows stars 0 to 2.
		int rarity = m_CardInfo.Data.Rarity;
		
		for (int i = 0; i < m_StartList.Count; i++) 
		{
			if(i < rarity)
			{
                NGUITools.SetActive(m_StartList[i].gameObject, true);
				m_StartList[i].GetComponent<NGUISprite>().spriteName = "xingxing_2";
			}else{
                NGUITools.SetActive(m_StartList[i].gameObject, false);
			}
		}
		UpdateStarPosition (rarity);
	}

	void UpdateStarPosition(int tRarity)
	{
		
		// Centres the visible stars by shifting the grid right by half a cell per missing star out
		// of five; e.g. rarity 3 and cellWidth 40 move it by 40. The shift is added to the current
		// position, so each call moves the grid again.
		Vector3 tVec = new Vector3 (m_Grid.gameObject.transform.localPosition.x + m_Grid.cellWidth * 0.5f * (5 - tRarity), m_Grid.gameObject.transform.localPosition.y, m_Grid.gameObject.transform.localPosition.z);
		m_Grid.gameObject.transform.localPosition = tVec;
	}


}
