/*
 * Dialog that shows a mine's accumulated output and closes on either button; the OK button also
 * raises onOkDelegate. Set must be called with the mine info before the text can be built.
 */
using UnityEngine;

public class Panel_MineReward : MonoBehaviour
{
	[SerializeField] private XUIButton m_CloseBtn;
	[SerializeField] private XUIButton m_OkBtn;
	[SerializeField] private NGUILabel m_Label;

	MineHoleSimpleInfo m_Info;


	// Use this for initialization
	void Start () 
	{
		Init ();
	}
	
	void OnDestroy()
	{
	}


	void Init()
	{
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		m_OkBtn.AddClickDelegate (OkDelegate);
	}
	
	void CloseDelegate(GameObject gObj)
	{
		Close ();
	}
	void Close()
	{
		PanelManagerCtrl.DestroyDialog (this.gameObject.name);
	}
	
	public delegate void OnCloseDelegate();
	public event OnCloseDelegate onOkDelegate;
	
	
	void OkDelegate(GameObject gObj)
	{
		Close ();
		if (onOkDelegate != null)
		{
			onOkDelegate();
		}
	}
	
	void InitInfo(string pLabel)
	{
		m_Label.text = pLabel;
	}
	
	public void Set(MineHoleSimpleInfo pInfo)
	{
		m_Info = pInfo;
		string tLabel = GetCumulativeProductionTxt ();
		// Picks the ended message when the current system time is past mineLeftTime, otherwise the
		// other message; both receive the production text.
		if (SyncTime.GetSystemTimeLong() > m_Info.mineLeftTime) 
		{
			InitInfo (string.Format(StringLoc.Loc("UI_MineRewardForEnd02"),tLabel));
		}
		else
		{
			InitInfo (string.Format(StringLoc.Loc("UI_MineRewardForEnd1"),tLabel));
		}
	}
	public string GetCumulativeProductionTxt()
	{
		string tString = string.Empty;
		
		int currentCanGetResourcesTypeKey = m_Info.mineProduceType.Get() + 1;
		
		int currentCanGetResourcesTypeValue = 0;
		int level = m_Info.mineLevel.Get();
		int mType = m_Info.mineProduceType.Get();
		// Resources are keyed by an ID derived from mine level and produce type; an absent key
		// shows 0 followed by the icon text.
		int tDevilID = CardTool.GetDevilID(level,mType);
		

		if (m_Info.currentCanGetResources.ContainsKey(tDevilID))
		{
			currentCanGetResourcesTypeValue = m_Info.currentCanGetResources[tDevilID];
		}
		
		tString = string.Format("{0} {1}", currentCanGetResourcesTypeValue, CardTool.InItIcon(m_Info));
		return tString;
	}
}
