/*
 * Displays one card, or a player's lead card, as an expedition choice. It shows its icon, optional
 * nickname, selection markers and in-use markers. Set stores the data and Init redraws, so the
 * item has no state until Set is called.
 */
using UnityEngine;

using System.Collections.Generic;

public class ExpeditionCardInfoItem : MonoBehaviour
{
	[SerializeField] NGUILabel m_FriendLabel;
	[SerializeField] NGUITexture m_Icon;
	[SerializeField] List<GameObject> m_SelectObj;
	[SerializeField] List<GameObject> m_IsUseObj;
	
    CardInfo m_CardInfo;
    public CardInfo Info
	{
		get{return m_CardInfo;}
	}

	/// <summary>
	/// Holds the last value given to OnUse; true means the card or player cannot go on an
	/// expedition.
	/// </summary>
	public bool CanUseFlag = false;

	PlayerInfo m_PlayInfo;
	public PlayerInfo mPlayInfo
	{
		get {return m_PlayInfo;}
	}

	void Awake()
	{
	}
	
	void Start()
	{
	}

	void Init()
	{
		// The loading texture stays in place when no card is set, because the early return skips
		// icon loading.
		m_Icon.mainTexture = ResourceManager.Instance.loadingTexture;
		if(m_CardInfo == null)
		{
			return;
		}
		PlayerInfoDataTool.LoadCardIcon (m_CardInfo, m_Icon);
		On_Select(false);
		// A player's own CanExpedition takes precedence over the card's flag when the item was set
		// from a PlayerInfo.
		if(mPlayInfo != null)
		{
			OnUse(!mPlayInfo.CanExpedition());
		}
		else
		{
			OnUse(!m_CardInfo.CanExpedition);
		}
	}
		
	public void Set(CardInfo pCardInfo)
	{
		m_CardInfo = pCardInfo;
		Init();
	}

	public void Set(PlayerInfo pPlayInfo)
	{
		// m_PlayInfo is stored before Set(CardInfo) runs Init, so Init already sees the player.
		m_PlayInfo = pPlayInfo;
		Set (pPlayInfo.LeadCard);
		if(m_FriendLabel != null)
		{
			m_FriendLabel.text = pPlayInfo.Nickname;
			m_FriendLabel.FitLabel();
		}
	}
	
	public virtual bool CanOnClick()
	{
		return true;
	}
	
	/// <summary>
	/// Shows or hides every selection marker together.
	/// </summary>
	protected void On_Select(bool falg)
	{
		int cnt = m_SelectObj.Count;
		for (int i = 0; i < cnt; ++i)
		{
			NGUITools.SetActive(m_SelectObj[i], falg);
		}
	}
    
	/// <summary>
	/// Sets CanUseFlag and toggles every in-use marker to the same value.
	/// </summary>
	protected void OnUse(bool falg)
	{
		CanUseFlag = falg;
		int cnt = m_IsUseObj.Count;
		for (int i = 0; i < cnt; ++i)
		{
			NGUITools.SetActive(m_IsUseObj[i], falg);
		}
	}
}
