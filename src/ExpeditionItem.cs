/*
 * Base display for one expedition entry. It looks up the table row by ID and fills the name,
 * description, star icons, reward item, experience and an estimated finish label. Set(int) is the
 * entry point, and subclasses call it from their own Set overloads before adding task-specific
 * state. Init is an empty virtual hook run from Start, where subclasses wire their buttons. When
 * the ID is not in DataManager's ExpeditionData, nothing is redrawn and m_ExpeditionData keeps its
 * previous value.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionItem : MonoBehaviour 
{
	[SerializeField]
	private NGUILabel m_AddEXP;
	[SerializeField]
	private NGUILabel m_ExpeditionName;
	[SerializeField]
	private NGUILabel m_Des;
	[SerializeField]
	protected List<GameObject> m_Elements;
	[SerializeField]
	private List<GameObject> m_StarList;
	[SerializeField]
	protected NGUILabel m_FinishedTime;
	[SerializeField]
	private BagShowItem m_Item;
	[SerializeField]
	private NGUILabel m_ItemName;

	private int m_ID;//相当于表格中ID
	private int m_ResetTime;
	/// <summary>
	/// Placeholder in the description text that is replaced with the player's nickname.
	/// </summary>
	private string PlayerName = "%player%";

    public ExpeditionData m_ExpeditionData { get; private set; }


	#region MonoBehaviour methods

	private void Start()
	{
		Init();

	}

	protected virtual void Init()
	{

	}
	#endregion

	#region Public methods
	public virtual void Set(int pID)
	{
		m_ID = pID;
		InitInfo();
	}
	#endregion
	#region Private methods

	private void InitInfo()
	{
		if (!DataManager.Instance.ExpeditionData.ContainsKey(m_ID))
		{
			return;
		}
		m_ExpeditionData = DataManager.Instance.ExpeditionData[m_ID];
        if (m_ExpeditionName != null)
        {
            m_ExpeditionName.text = string.Empty;
        }

		InitStar(m_ExpeditionData.Star);
		// The finish time is the current system time plus LastTime plus 1, truncated to int; for
		// example, a LastTime of 3600 gives now + 3601.
		InitResetTime(m_ExpeditionData.LastTime + 1 + (int)SyncTime.GetSystemTimeLong());
		// An empty vector hides every element icon, so subclasses that have elements call
		// InitElements again after Set.
		InitElements(new vectorInt());
        m_Item.Set(m_ExpeditionData.RewardID, 0);
		if (m_ItemName != null)
		{
			m_ItemName.text = '×' + " " + m_ExpeditionData.RewardNum;
			m_ItemName.FitLabel();
		}
		InitExp(m_ExpeditionData.AddExp);
        if (m_ExpeditionName != null)
        {
            m_ExpeditionName.text = m_ExpeditionData.EName;
        }
        InitDes();
	}

	private void InitDes()
	{
		if (m_Des != null)
		{
			if (m_ExpeditionData.Des.Contains(PlayerName))
			{
				string strFormat = m_ExpeditionData.Des;
				// The nickname is wrapped in NGUI color tags so it renders green; without the
				// placeholder the text is shown unchanged.
				strFormat = m_ExpeditionData.Des.Replace(PlayerName, "[00ff00]" + PlayerInfomation.Instance.NickName + "[-]");
				m_Des.text = strFormat;
			}
			else
			{
				m_Des.text = m_ExpeditionData.Des;
			}
		}
	}
	private void InitExp(int pAddExp)
	{
		if (m_AddEXP != null)
		{
			m_AddEXP.text = string.Format(StringLoc.Loc("tExpeditionAddExp"), pAddExp);
		}
	}
	private void InitResetTime(int pFinishedTime)
	{
		if (m_FinishedTime != null)
		{
			m_FinishedTime.text = string.Format(StringLoc.Loc("tFinishIn01"), PlayerInfoDataTool.LeftTime03(pFinishedTime));
		}
	}

	private void InitStar(int pStarNum)
	{
		for (int i = 0; i < m_StarList.Count; i++)
		{
			// Star i is shown when the star count exceeds i, so 3 stars with 5 icons shows the
			// first three.
			NGUITools.SetActive(m_StarList[i], pStarNum > i);
		}
	}

	#endregion

	public int GetStart()
	{
		// Returns 0 until a table row has been loaded.
		if (m_ExpeditionData == null)
		{
			return 0;
		}
		return m_ExpeditionData.Star;
	}
	public void InitElements(vectorInt pelementVec)
	{
		for (int i = 0, count = m_Elements.Count; i < count; i++)
		{
			NGUISprite element = m_Elements[i].GetComponent<NGUISprite>();
			// Icons past the vector's length are hidden, and each shown icon gets its sprite from
			// CardTool by element value.
			if (i < pelementVec.Count)
			{
				NGUITools.SetActive(m_Elements[i], true);
				CardTool.InitElement((int)pelementVec[i], element);
			}
			else
			{
				NGUITools.SetActive(m_Elements[i], false);
			}
		}

	}
}
