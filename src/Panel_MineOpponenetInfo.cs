/*
 * Shows the opponent in a mine PvP attack and hands off to team selection. Start requests the
 * opponent from the server behind a wait indicator. The onRequestMineHolePvPOpponent response
 * fills the card holders and enables attacking. Attack closes this dialog and opens TeamCardSet,
 * whose chosen deck comes back through SwapTeamCard; that method sends the attack cards and starts
 * the match against AttackAccount. Cancelling, by button or by the InputManager cancel input,
 * tells the server to quit before closing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_MineOpponenetInfo : MonoBehaviour 
{
	[SerializeField] private XUIButton m_CancelBtn;
	[SerializeField] private XUIButton m_AttackBtn;
	[SerializeField] private List<Cardholder> m_CardHolderList;
	[SerializeField] private NGUILabel m_MineAttak;
	/// <summary>
	/// Set only once an opponent response with at least one entry arrives; until then Attack shows
	/// an error popup and stays on this dialog.
	/// </summary>
	bool AttackFlag;
	public string AttackAccount = string.Empty;

	void Start () 
	{
		MenuObject.Instance.onRequestMineHolePvPOpponent += onRequestMineHolePvPOpponent;

		InputManager.Instance.Register (ICancelDelegate);

		GetOpponentInfo ();
		
		Init ();
	}
	void OnDestroy()
	{
		MenuObject.Instance.onRequestMineHolePvPOpponent -= onRequestMineHolePvPOpponent;
		InputManager.Instance.UnRegister (ICancelDelegate);
	}


	void GetOpponentInfo()
	{
		PanelManagerCtrl.ShowWait ();
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestMineHolePvPOpponent());
	}

	void Init()
	{
		m_CancelBtn.AddClickDelegate(CancelDelegate);
		m_AttackBtn.AddClickDelegate (AttackDelegate);
	}
	void CancelDelegate(GameObject gObj)
	{
		ICancelDelegate ();
	}
	void ICancelDelegate()
	{
		// The quit message is sent before the dialog is destroyed, on both cancel paths.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.QuitMineHolePvPGame());
		ClosePanel ();
	}
	void AttackDelegate(GameObject gObj)
	{
		if (!AttackFlag) 
		{
			PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("fDefaultError"), -1), null);
			return;
		}
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
		PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
		Panel_TeamCardSet pTemp = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet> ("TeamCardSet_Dlg");
		// TeamCardSet starts from an empty DeckInfo in mine mode; the selected deck reaches
		// SwapTeamCard through onButtondelegate.
		pTemp.Set(new DeckInfo ());
		pTemp.SetMine ();
		
		pTemp.onButtondelegate += SwapTeamCard;
	}
	
	void SwapTeamCard(DeckInfo pDeckInfo)
	{
		PanelManagerCtrl.ShowWait ();
		vectorPvPAttackCard tPvPAttackVec = new vectorPvPAttackCard ();
		vectorSPvPFriendCard tPvPFriendVec = new vectorSPvPFriendCard ();
		// Only occupied team slots become attack cards, each addressed by card-bag ID and bag
		// slot; the friend card vector is sent empty.
		for (int i = 0; i < GameEnum.TeamMaxNum; i++) 
		{
			if(pDeckInfo.GetCard(i) != null)
			{
				SPvPAttackCard tCard = new SPvPAttackCard();
				tCard.bagID = (byte)GameEnum.BAG_CARD;
				tCard.slot = (uint)pDeckInfo.GetCard(i).bagSlot;
				tPvPAttackVec.Add(tCard);
			}
		}
		// Attack cards are sent before the start request, and the deck is then saved as the
		// default team.
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetPvPAttackCard(true, tPvPAttackVec, tPvPFriendVec));
		CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.StartMineHolePvPGame(AttackAccount));
		CardTool.SaveDefaultTeam (pDeckInfo);
	}

	void ClosePanel()
	{
		PanelManagerCtrl.DestroyDialog(this.gameObject.name);
	}
	void onRequestMineHolePvPOpponent(vectoPvPOpponentInfos infoVec)
	{
		if (infoVec.Count < 1) 
		{
			return;
		}
		AttackFlag = true;
		// Only the first opponent's defence bag is shown; e.g. 5 holders and 3 items with one ID 0
		// fill holders 0 and 1 and empty holders 2 to 4.
		SDefCardArrayInfo tcardinfo = ((SPvPOpponentInfo)infoVec[0]).defBag;
		vectorItemInfos tInfos = tcardinfo.iteminfos;
		int ActiveIndex = 0;
		for (int i = 0, max = m_CardHolderList.Count; i < max;  i++) 
		{
			if(tInfos.Count > i)
			{
				SItemInfo tInfo = (SItemInfo)tInfos[i];
				// Cards with ID 0 are skipped and non-empty ones fill holders in order by
				// ActiveIndex, so the second loop empties only the holders left unused.
				if(tInfo.ID != 0)
				{
					m_CardHolderList[ActiveIndex].Set( new CardInfo(tInfo, GameEnum.BAG_Other));
					ActiveIndex++;
				}
			}
		}
		for (int i = ActiveIndex, max = m_CardHolderList.Count; i < max;  i++) 
		{
			m_CardHolderList[i].MakeEmpty();
		}
	}
	public void Set(string pName)
	{
		AttackAccount = pName;
		InitInfo ();
	}
	void InitInfo()
	{
		m_MineAttak.text = AttackAccount;
	}
}
