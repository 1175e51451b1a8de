/*
 * Card evolution dialog. Set stores a card, looks up its EvoloveStoneData, and fills the main
 * holder, the comparison view, the cost text and five material slots (slot 0 holds the shard,
 * slots 1 to 4 the materials). The advance button is enabled only when that data exists. Advance
 * checks the player level, then sends EvolveCard with the card's bag slot, the shard slot and the
 * material slots. MenuObject's onCardEvolveOK starts an animation that flies copies of the
 * materials to m_VfxEndHolder, plays effects, opens the result dialog and reloads the panel with
 * the updated card. Back closes the dialog and raises onReturn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_CardAdvanced : MonoBehaviour
{
	public static Panel_CardAdvanced Instance = null;

	#region Delegate
	/// <summary>
	/// Raised by BackDelegate with the current card after the dialog is destroyed.
	/// </summary>
	public delegate void OnVoidReturn(CardInfo pCardInfo);
	public event OnVoidReturn onReturn;
	#endregion
	
	[SerializeField]
	private BagShowItem m_ItemPrefab;

	[SerializeField]
	private XUIButton m_BackBtn;
	
	[SerializeField]
	private XUIButton m_AdvanceBtn;

	[SerializeField]
	private NGUILabel m_CostMoney;

	[SerializeField]
	private List<Material01Item> m_MaterialList;

	[SerializeField]
	private Cardholder m_MainHolder;

	[SerializeField]
	private ComporeCardInfo m_ComporeCardInfo;

    [SerializeField]
    private NGUILabel m_ActiverSkillText;

	[SerializeField]
	private Transform m_Holder;

	[SerializeField]
	private PlayVfxItem m_PlayVFXItem01;

	[SerializeField]
	private PlayVfxItem m_PlayVFXItem02;

	[SerializeField]
	private PlayVfxItem m_PlayVFXItem03;

	[SerializeField]
	private GameObject m_VfxEndHolder;

	private CardInfo m_CardInfo;

	private EvoloveStoneData m_EvolveStoneData;

	public CardInfo Info
	{
		get
		{
			return m_CardInfo;
		}
	}
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		InputManager.Instance.Register(BackDelegate);
		
		Panel_Top.Instance.ShowBottom(false);
		// Each MenuObject subscription is removed in OnDestroy. onMoneyUpdate reruns InitCost so
		// the coin text switches between its normal and red forms.
		MenuObject.Instance.onCardEvolveOK += onCardEvolveOK;
		MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
		MenuObject.Instance.onCloseDlg += onCloseDlg;
		MenuObject.Instance.onMoneyUpdate += InitCost;
		
		Init();
	}

	/// <summary>
	/// True while AnimationCoroutine holds the camera lock, so that destroying the panel
	/// mid-animation still unlocks the camera.
	/// </summary>
	private bool m_CameraLocked;

	void OnDestroy()
	{
		InputManager.Instance.UnRegister(BackDelegate);
		MenuObject.Instance.onCardEvolveOK -= onCardEvolveOK;
		MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
		MenuObject.Instance.onCloseDlg -= onCloseDlg;
		MenuObject.Instance.onMoneyUpdate -= InitCost;
		Instance = null;
		if (m_CameraLocked)
			CameraTool.Lock(false);
	}
	
	private void onCloseDlg()
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
		// When the scene is Menu_PveLevel, closing the dialog shows the PveLevel panel again.
		if(UIManager.currentScene == "Menu_PveLevel")
		{
			PanelManagerCtrl.GetPanelComponent<Panel_PveLevel>("PveLevel_Panel").ShowPanel(true);
		}
	}
	
	#region Button
	/// <summary>
	/// 初始化
	/// </summary>
	private void Init()
	{
		m_BackBtn.AddClickDelegate(BackDelegate);
		m_AdvanceBtn.AddClickDelegate(AdvanceDelegate);
	}
	
	public void onCardEvolveOK()
	{
		StartCoroutine(AnimationCoroutine());
	}
	
	private void OnNoEnoughCoin()
	{
		PlayerInfoDataTool.OnNoEnoughCoinLinshi();
	}
	#endregion
	
	public void Set(CardInfo cCardInfo)
	{
		m_CardInfo = cCardInfo;
		InitInfo();
	}
	
	private void InitInfo()
	{
		// If no evolve data is found, every material slot is emptied, the cost text is left as it
		// was and the button is disabled.
		m_EvolveStoneData = CardTool.GetEvoloveStoneData(m_CardInfo.ID);
		InitMainCard();
		CreateItem(m_CardInfo.ID);
		m_ComporeCardInfo.Set(m_CardInfo);
		
		InitCost();
		InitEvolveState();
	}
	
	private void InitEvolveState()
	{
		m_AdvanceBtn.isEnabled = (m_EvolveStoneData == null ? false : true);
	}
	
	private void InitMainCard()
	{
		if(m_CardInfo == null)
		{
			m_MainHolder.MakeEmpty();
			return ;
		}
		
		m_MainHolder.Set(m_CardInfo);

		InitActiveSkill();
	}

    private void InitActiveSkill()
    {
    }
	
	private void CreateItem(int CardID)
	{
		// All slots are cleared first so that stale materials from a previous card do not remain.
		// The code fills indices 0 to 4, so the list needs at least five entries.
		for(int i = 0; i < m_MaterialList.Count; ++i)
		{
			m_MaterialList[i].MakeEmpty();
		}
		
		EvoloveStoneData tEData = CardTool.GetEvoloveStoneData(CardID);
		if(tEData == null)
		{
			return ;
		}
		
		CreateSingleItem(m_MaterialList[0], tEData.NeedShard, tEData.NeedShardNum);
		
		CreateSingleItem(m_MaterialList[1], tEData.Evolvematerial1, tEData.Num1);
		
		CreateSingleItem(m_MaterialList[2], tEData.Evolvematerial2, tEData.Num2);
		
		CreateSingleItem(m_MaterialList[3], tEData.Evolvematerial3, tEData.Num3);
		
		CreateSingleItem(m_MaterialList[4], tEData.Evolvematerial4, tEData.Num4);
	}
	
	private void CreateSingleItem(Material01Item pMI, int pID, int pNum)
	{
		// An ID of 0 or a count of 0 or less leaves the slot empty.
		if(pID != 0 && pNum > 0)
		{
			pMI.Set(pID, pNum);
		}
		else
		{
			pMI.MakeEmpty();
		}
	}
	
	private void InitCost()
	{
		if(m_EvolveStoneData == null)
			return ;
		
		int tCost = m_EvolveStoneData.COST;
		
		string tCoinString = string.Empty;
		
		// Example: with a cost of 500 and 400 coins, the red-cost string is used.
		if(PlayerInfomation.Instance.Coin >= tCost)
		{
			tCoinString = string.Format(StringLoc.Loc("tCostCoin"), tCost);
		}
		else
		{
			tCoinString = string.Format(StringLoc.Loc("tRedCostCoin"), tCost);
		}
		
		string tEvoloveString = string.Empty;
		
		// An EvolveLevel of 0 means no level requirement, so the level part stays empty.
		if(m_EvolveStoneData.EvolveLevel != 0)
		{
			if(PlayerInfomation.Instance.Level >= m_EvolveStoneData.EvolveLevel)
			{
				tEvoloveString = string.Format(StringLoc.Loc("UI_EvoloveLimit"), m_EvolveStoneData.EvolveLevel);
			}
			else
			{
				tEvoloveString = string.Format(StringLoc.Loc("UI_RedEvoloveLimit"), m_EvolveStoneData.EvolveLevel);
			}
		}
		
		m_CostMoney.text = string.Format(StringLoc.Loc("UI_EvolveLimitAndCost"), tCoinString, tEvoloveString);
	}
	
	#region Button
	private void BackDelegate( GameObject obj)
	{
		BackDelegate();
	}
	
	private void BackDelegate()
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
		if(onReturn != null)
		{
			onReturn(m_CardInfo);
		}
	}
	
	private void AdvanceDelegate( GameObject obj)
	{		
		// Blocks the request on the client when the player's level is below the evolve level.
		if(m_EvolveStoneData != null && m_EvolveStoneData.EvolveLevel > PlayerInfomation.Instance.Level)
		{
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_LimitLevel"), m_EvolveStoneData.EvolveLevel), null);
			return ;
		}

        PlayerInfoDataTool.OldPower = m_CardInfo.Power;

		vectorInt tVecInt = new vectorInt();
		// Starts at 1 because slot 0, the shard, is sent separately as tSelfId.
		for(int i = 1 ; i < m_MaterialList.Count; ++i)
		{
            Material01Item tMItem = m_MaterialList[i];
            if (tMItem != null && !tMItem.IsEmpty())
            {
                tVecInt.Add(tMItem.m_Slot);
            }
		}
		
		// Stays -1 when the shard slot is empty. Cast to uint this becomes 4294967295.
		int tSelfId = -1;
		
		if(m_MaterialList[0] != null && !m_MaterialList[0].IsEmpty())
		{
			tSelfId = m_MaterialList[0].m_Slot;
		}
		
		PanelManagerCtrl.ShowWait();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EvolveCard((uint)m_CardInfo.bagSlot, (uint)tSelfId, tVecInt)); 
	}
	#endregion
	
	IEnumerator AnimationCoroutine()
	{
		
		// The camera stays locked for the whole animation and is unlocked at the end.
		CameraTool.Lock(true);
		m_CameraLocked = true;
		yield return null;
		
		int i = 0;
		int imax = m_MaterialList.Count;
		
		for(; i < imax; ++i)
		{
			Material01Item tM = m_MaterialList[i];
			
			if(tM != null && tM.IsEmpty())
				continue;
			
			// Each filled slot gets a copy that shrinks to half size and flies to the end holder
			// in 0.5 s. It is destroyed after 0.45 + 0.05 s, when it arrives.
			GameObject tObj = NGUITools.AddChild(m_MaterialList[i].gameObject, m_ItemPrefab.gameObject);
			
			tObj.GetComponent<BagShowItem>().Set(m_MaterialList[i].m_NeedID, 0);
			
			Vector3[] tPath = new Vector3[2];
			tPath[1] = m_VfxEndHolder.transform.position;
			tPath[0] = m_MaterialList[i].transform.position;
			
			iTween.ScaleTo(tObj, iTween.Hash("scale",Vector3.one * 0.5f, "easetype", iTween.EaseType.easeOutCubic, "time", 0.5f));
			iTween.MoveTo(tObj, iTween.Hash("path", tPath, "time", 0.5f, "easetype", iTween.EaseType.linear) );
			
			UISoundManager.instance.Play("Evolve-Start");
			yield return new WaitForSeconds(0.45f);
			
			m_PlayVFXItem01.StartVfx();
			yield return new WaitForSeconds(0.05f);
			
			Destroy(tObj);
		}
		
		// After the materials, further waits of 0.1, 0.5 and 0.5 s stagger the two closing effects
		// before the end sound.
		yield return new WaitForSeconds(0.1f);
		
		m_PlayVFXItem02.StartVfxDestroy(1.2f);
		yield return new WaitForSeconds(0.5f);
		
		m_PlayVFXItem03.StartVfxDestroy(1.2f);		
		yield return new WaitForSeconds(0.5f);
		
		UISoundManager.instance.Play("Evolve-End");
		
		// The panel refreshes only if the card is still in its bag slot. It waits 2 s when the
		// power dialog was shown, otherwise 0.1 s.
		if(PlayerInfomation.Instance.CardData.ContainsKey(m_CardInfo.bagSlot))
		{
			CardInfo tInfo = PlayerInfomation.Instance.CardData[m_CardInfo.bagSlot];

            bool isShowed = PlayerInfoDataTool.ShowCardPowerDlg(tInfo);
            yield return new WaitForSeconds((isShowed ? 2f : 0.1f));

			// The result dialog is opened before ResetInfo replaces m_CardInfo, so it receives
			// both the new card and the old one.
			ShowCardInfo(tInfo);
			
			ResetInfo(tInfo);
		}
		
		CameraTool.Lock(false);
		m_CameraLocked = false;

        Debug.Log(m_CardInfo.Data.Rarity + "m_CardInfo.Datam_CardInfo.Data.EvolveNum:" + m_CardInfo.Data.EvolveNum);

        // After ResetInfo, m_CardInfo is the updated card, so a rarity of 3 or more with at least
        // 2 evolutions calls iRate.DoRate.
        if (m_CardInfo.Data.Rarity >=3 && m_CardInfo.Data.EvolveNum >=2)
        {
            iRate.DoRate();
        }

	}
	
	private void ResetInfo(CardInfo pCardInfo)
	{
		Set(pCardInfo);
	}
	
	private void ShowCardInfo(CardInfo tInfo)
	{
		PanelManagerCtrl.ShowDialog("CardAdvancedResult_Dlg");
		PanelManagerCtrl.GetDialogComponent<Panel_CardAdvancedResult>("CardAdvancedResult_Dlg").Set(tInfo, m_CardInfo);
	}

	/// <summary>
	/// Opens the tooltip of the first slot whose m_NeedID matches. The slot must have an
	/// ItemTipsBtn child.
	/// </summary>
	public void OnOpenTooltip(int Id)
	{
		for (var i = 0; i < m_MaterialList.Count; i++) {
			if(Id == m_MaterialList[i].m_NeedID)
			{
				m_MaterialList[i].gameObject.GetComponentInChildren<ItemTipsBtn>().onOpenTooltip();
				break;
			}
		}
	}
}
