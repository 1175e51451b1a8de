/*
 * Fills one achievement row from an AchievementData record and the player's reward-flag and
 * progress dictionaries on PlayerInfomation, and sends a claim request when its gift button is
 * clicked. Set stores the record and then runs SetState. SetState chooses between the claimed look
 * and the progress look, fills the count label and slider, and then fills the reward slot through
 * m_PrefabItem. The click handler reads the record stored by Set, so Set must run before the
 * button is pressed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementItem : MonoBehaviour {

	[SerializeField] private NGUILabel m_AchievementName;
	[SerializeField] private NGUILabel m_AchievementStateLabel;
	[SerializeField] private BagShowItem m_PrefabItem;
	[SerializeField] private GameObject m_Reward;

	[SerializeField] private XUIButton m_GetGift;
	[SerializeField] private GameObject m_Complete;

	[SerializeField] private NGUISlider m_AchievementStateSlider;

	/// <summary>
	/// Record from the last Set call; GetGiftDelegate reads it and GetAchievementData returns it.
	/// </summary>
	private AchievementData m_AchievementData;

	void Start () 
	{
		m_GetGift.AddClickDelegate(GetGiftDelegate);
	}

	public void Set (AchievementData tAchievementData)
	{
		m_AchievementData = tAchievementData;
		Init(tAchievementData);
	}

	void Init(AchievementData tAchievementData)
	{
		SetState(tAchievementData);
		CreateSingleItem (tAchievementData.RewardID, tAchievementData.RewardNum);
	}

	void SetState(AchievementData _AchievementData)
	{
		bool iIsComplete = false;
		int iCurNum = 0;
		// A CriteriaValue of zero or below becomes 1, so the division further down stays finite
		// and the label counts against 1.
		int _NeedNumCondition = _AchievementData.CriteriaValue > 0 ? _AchievementData.CriteriaValue : 1; 
		m_AchievementName.text = _AchievementData.Description;
		// A missing dictionary or key leaves the defaults of not claimed and a counter of 0.
		// Reward flags are keyed by achievement Id, but progress is keyed by CriteriaEntry.
		if(PlayerInfomation.Instance.AchievementRewardFlag != null && 
		   PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(_AchievementData.Id))
		{
			iIsComplete = PlayerInfomation.Instance.AchievementRewardFlag[_AchievementData.Id];
		}
		if(PlayerInfomation.Instance.AchievementProgress != null && 
		   PlayerInfomation.Instance.AchievementProgress.ContainsKey(_AchievementData.CriteriaEntry))
		{
			iCurNum = PlayerInfomation.Instance.AchievementProgress[_AchievementData.CriteriaEntry].counter;
		}

		// If achievement already complete reward
		if(iIsComplete)
		{
			NGUITools.SetActive(m_Complete, true);
			NGUITools.SetActive(m_Reward, false);

			m_AchievementName.color = Color.grey;
		}
		// Else set progress
		else
		{
			NGUITools.SetActive(m_Complete, false);
			NGUITools.SetActive(m_Reward, true);

			// Types 26 and 30 count as met only while the counter is between 1 and the required
			// value inclusive, so a larger counter disables the button. Every other type is met
			// once the counter reaches the required value.
			switch(_AchievementData.CriteriaType)
			{
			case 26:
			case 30:
				if(iCurNum <= _NeedNumCondition && iCurNum != 0)
				{
					m_GetGift.isEnabled = true;
				}
				else
				{
					m_GetGift.isEnabled = false;
				}
				break;
			default:
				if(iCurNum >= _NeedNumCondition)
				{
					m_GetGift.isEnabled = true;
				}
				else
				{
					m_GetGift.isEnabled = false;
				}
				break;
			}
		}

		// Label and slider are filled in both the claimed and unclaimed cases. Types 26 and 30
		// only ever show 0/1 or 1/1. Otherwise the count is clamped to the target: with a need of
		// 5, a counter of 3 gives "3/5" and 0.6, and a counter of 7 gives "5/5" and 1.
		switch(_AchievementData.CriteriaType)
		{
		case 26:
		case 30:
			m_AchievementStateLabel.text = string.Format("{0}/{1}",(iCurNum <= _NeedNumCondition && iCurNum != 0)?1:0,1);
			m_AchievementStateSlider.sliderValue = (iCurNum <= _NeedNumCondition && iCurNum != 0)?1:0;
			break;
		default:
			float fCompleteRatio = iCurNum / (1.0f * _NeedNumCondition);
			m_AchievementStateLabel.text = string.Format("{0}/{1}",iCurNum >= _NeedNumCondition ? _NeedNumCondition : iCurNum,_NeedNumCondition);
			m_AchievementStateSlider.sliderValue = iCurNum >= _NeedNumCondition ? 1 : fCompleteRatio;
			break;
		}
	}

	void CreateSingleItem(int iID,int iNum)
	{
		m_PrefabItem.Set(iID, iNum);
	}
	
	/// <summary>
	/// Coroutine that fills the reward slot one frame later instead of immediately.
	/// </summary>
	IEnumerator CreateReward(int ID,int Num)
	{
		yield return null;
		CreateSingleItem(ID, Num);
	}

	public AchievementData GetAchievementData()
	{
		return m_AchievementData;
	}

	/// <summary>
	/// The claim is sent only when the reward-flag dictionary has an entry for this Id, and the
	/// wait dialog is shown before the request goes out.
	/// </summary>
	void GetGiftDelegate(GameObject tObj)
	{
		if(PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(m_AchievementData.Id))
		{
			PanelManagerCtrl.ShowWait();
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetCompleteAchievement(m_AchievementData.Id));
		}
	}


}
