/*
 * Level-up dialog that shows the previous and current level side by side, with the second row
 * showing energy from level data, and routes the player onward when closed. Closing is reachable
 * through the OK button and through the back input, including during the tutorial.
 */
using UnityEngine;

public class Panel_LevelUp : MonoBehaviour {
	[SerializeField]
	private NGUILabel[] m_PrevText = null;
	[SerializeField]
	private NGUILabel[] m_NewText = null;
	
	[SerializeField] 
	XUIButton	m_OKButton = null;
	
	void		Start	()
	{
		m_OKButton.AddClickDelegate(closeDelegate);
		InputManager.Instance.Register(IcloseDelegate);
		InputManager.Instance.RegisterForTutorial(IcloseDelegate);
		init();
	}

	void		OnDestroy()
	{
		InputManager.Instance.UnRegister(IcloseDelegate);
		InputManager.Instance.UnRegisterForTutorial(IcloseDelegate);
	}

	private void	init()
	{
		int iCurrLevel = PlayerInfomation.Instance.Level;
		int iPrevLevel = PlayerInfomation.Instance.PrevLevel;

		// Keeps the previous level below the current one; e.g. PrevLevel 7 and Level 7 display as
		// 6 to 7.
		if ( iPrevLevel >= iCurrLevel )
			iPrevLevel = iCurrLevel - 1;

		// Both label arrays need at least five entries. Every row first gets the two level
		// numbers.
		for (int i=0;i<5;i++)
		{
			m_PrevText[i].text = iPrevLevel.ToString();
			m_NewText[i].text = iCurrLevel.ToString();
		}

		// Row 1 is then overwritten with each level's Energy, so both levels must be keys of
		// PlayerLevelData.
		int iPreVal = DataManager.Instance.PlayerLevelData[iPrevLevel].Energy;
		m_PrevText[1].text = iPreVal.ToString();

		int iCurVal = DataManager.Instance.PlayerLevelData[iCurrLevel].Energy;
		m_NewText[1].text = iCurVal.ToString();
	}
	
	void		closeDelegate(GameObject obj)
	{
		IcloseDelegate();
	}
	
	/// <summary>
	/// Picks one follow-up: the sell-soul dialog, else the unlock dialog, else, in Menu_Battle, a
	/// possible next-map button and a load of Menu_PVELevel. In every branch this dialog then
	/// destroys itself.
	/// </summary>
	void		IcloseDelegate()
	{
		//## 升級解鎖地圖
		if (TempData.GlobalDatas.HaveData("SoulSellGold"))
		{
			PanelManagerCtrl.ShowDialog("SellSoul_Dlg");
		}
		else if (PlayerInfomation.Instance.UnlockInfo.Count > 0)
		{
			PanelManagerCtrl.ShowDialog("UnlockInfo_Dlg");
		}
		else if (UIManager.currentScene == "Menu_Battle") 
		{
			if (DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.MapID))
			{
				LevelData CurLevel = DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID];
				if (DataManager.Instance.LevelData.ContainsKey(CurLevel.NextMapId))
				{
					LevelData NextLevel = DataManager.Instance.LevelData[CurLevel.NextMapId];
					// The next-map button is flagged only when the next stage has a different base
					// map and that base map is unlocked; NextMapID receives the current map ID.
					if (CurLevel.BaseMapID != NextLevel.BaseMapID  && MapTool.IsUnlockMap(NextLevel.BaseMapID))
					{
						ShowNextMapBtn.NextMapID = PlayerInfomation.Instance.MapID;
						ShowNextMapBtn.isShow = true;
					}
				}
			}
			UIManager.LoadScene("Menu_PVELevel");
		}
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
