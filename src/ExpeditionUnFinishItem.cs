/*
 * Displays an expedition the player can start or reset, driven by a reset record from the server.
 * Set loads the table row, stores the refresh time and then shows the record's elements. That step
 * must come after the base Set, which hides all element icons. Start opens the detail panel with
 * the record, and reset asks for confirmation before sending its request.
 */
using UnityEngine;

public class ExpeditionUnFinishItem : ExpeditionItem 
{
	[SerializeField]
	private XUIButton m_StartBtn;
	[SerializeField]
	private XUIButton m_ResetBtn;
	private SExpeditionReset m_SExpeditionReset;
	[SerializeField]
	private NGUILabel m_TimeLabel;	private int m_RefreshTime;

	#region MonoBehaviour methods

	private void Start()
	{
		Init();
	}

	private void Update()
	{
		// Redraws the refresh countdown every frame from the stored time.
		InitReflshTime(m_RefreshTime);
	}
	#endregion
	
	#region Public methods

	public void Set(SExpeditionReset tSExpeditionReset)
	{
		m_SExpeditionReset = tSExpeditionReset;
		this.Set(m_SExpeditionReset.taskID);
		m_RefreshTime = (int)tSExpeditionReset.resetTime;
		InitElements(m_SExpeditionReset.elementVec);
	}
	#endregion
	
	#region Private methods

	private void InitReflshTime(int pFinishedTime)
	{
		if (m_TimeLabel != null)
		{
			m_TimeLabel.text = string.Format(StringLoc.Loc("tFinishIn"), PlayerInfoDataTool.LeftTime03(pFinishedTime));
		}
	}

	protected override void Init()
	{
		if (m_StartBtn != null)
		{
			m_StartBtn.AddClickDelegate(StartDelegate);
		}

		if (m_ResetBtn != null)
		{
			m_ResetBtn.AddClickDelegate(ResetDelegate);
		};
	}
	private void StartDelegate(GameObject gObj)
	{
		PanelManagerCtrl.BringIn("ExpeditionDetailInfo_Panel", SwitchType.None);
		PanelManagerCtrl.GetPanelComponent<Panel_ExpeditionDetailInfo>("ExpeditionDetailInfo_Panel").Set(m_SExpeditionReset);
	}
	private void ResetDelegate(GameObject gObj)
	{
		// The cost is indexed by star minus one, so a one-star task reads entry 0; the
		// PopupEndResult overload of ResetDelegate is passed as the confirm callback.
		PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("tExpeditionRestTaskTips"), GameEnum.ExpeditionResetCost[m_SExpeditionReset.star - 1]), ResetDelegate);
	}
	private void ResetDelegate(PopupEndResult result)
	{
		if (result == PopupEndResult.OK)
		{
			PanelManagerCtrl.ShowWait();
			// The reset request carries only the star level, not a task ID.
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.ResetExpeditionReq(m_SExpeditionReset.star));
		}
	}
	#endregion

	public int GetTotalTimeNum()
	{
		return m_ExpeditionData.LastTime;
	}
}
