/*
 * Shows the content of each pending unlock record. On close, it opens a plot dialog for the last
 * unlock that has a tutorial; otherwise, in the battle scene, it goes to the level scene. Start
 * fills the text from the player's pending unlock ids and then empties that list. The close button
 * and the InputManager registration both run ICloseDelegate, and OnDestroy removes that
 * registration.
 */
using UnityEngine;

public class Panel_UnlockInfo : MonoBehaviour {
	[SerializeField]
	private NGUILabel m_TitleText;
	[SerializeField]
	private NGUILabel m_Text;
	[SerializeField]
	private XUIButton m_Button;
	/// <summary>
	/// Keeps the last positive TutorialId met in init. It stays 0 when no unlock has one, and that
	/// selects the non-tutorial close path.
	/// </summary>
	private int m_TutorialID;
	// Use this for initialization
	void Start () {
		m_Button.AddClickDelegate(closeDelegate);
		InputManager.Instance.Register(ICloseDelegate);
		init();
	}

	private void OnDestroy()
	{
		InputManager.Instance.UnRegister(ICloseDelegate);
	}

	private void init()
	{
		m_Text.text = string.Empty;
		foreach(int id in PlayerInfomation.Instance.UnlockInfo)
		{
			m_Text.text += DataManager.Instance.UnlockData[id].Content[0];
			
			if(DataManager.Instance.UnlockData[id].TutorialId > 0)
			{
				m_TutorialID = DataManager.Instance.UnlockData[id].TutorialId;
			}
		}
		// Clearing marks these unlocks as shown, so a later dialog won't list them again.
		PlayerInfomation.Instance.UnlockInfo.Clear();
	}

	private void onPlotEnd(int id)
	{
		if(UIManager.currentScene != "Menu_Main")
		{
			UIManager.LoadScene("Menu_Main");
		}
		else
		{

		}
		TutorialManager.Instance.StartTutorial(m_TutorialID,10);
	}

	private void ICloseDelegate()
	{
		ChargeManager.Instance.PostMessage("unlock",m_Text.text);
		if(m_TutorialID>0)
		{
			PanelManagerCtrl.ShowDialog("Plot_Dlg");
			// The plot text key is the tutorial id times 100, e.g. id 3 gives 300.
			PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").LoadText(TutorialManager.GetContent(m_TutorialID*100));
			PanelManagerCtrl.GetDialogComponent<Panel_Plot>("Plot_Dlg").onFinished += onPlotEnd;

			PanelManagerCtrl.DestroyDialog("UnlockInfo_Dlg");

			if(UIManager.currentScene == "Menu_Main")
			{
				PanelManagerCtrl.DestroyDialog("DayMission_Dlg");
			}
		}
		else
		{
			PanelManagerCtrl.DestroyDialog("UnlockInfo_Dlg");

			if(UIManager.currentScene=="Menu_Battle")
			{
				if(DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.MapID))
				{
					LevelData data = DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID];
					if(DataManager.Instance.LevelData.ContainsKey(data.NextMapId))
					{
						LevelData nextData = DataManager.Instance.LevelData[data.NextMapId];
						if(data.BaseMapID != nextData.BaseMapID && MapTool.IsUnlockMap(nextData.BaseMapID))
						{
							ShowNextMapBtn.NextMapID = PlayerInfomation.Instance.MapID;
							ShowNextMapBtn.isShow = true;
						}
					}
				}
				UIManager.LoadScene("Menu_PVELevel");
			}
		}
	}
	private void closeDelegate(GameObject obj)
	{
		ICloseDelegate();
		
	}
}
