/*
 * Reward dialog for one star reward on a map; Set fills the item, title and name text and enables
 * OK only once enough stars are held, and OK sends GetMapStarReward and closes the dialog.
 */
using UnityEngine;

public class Panel_GetGift : MonoBehaviour {

    [SerializeField]
	private XUIButton m_OK;

    [SerializeField]
    private BagShowItem m_bagItem;

    [SerializeField]
    private NGUILabel m_Tittle;

    [SerializeField]
    private NGUILabel m_Names;

    private int m_MapID;
    private int RewardTimeId;

	// Use this for initialization
	void Start () {
        m_OK.AddClickDelegate(OKDelegete);
	}
	
	// Update is called once per frame
	void Update () {
     
	}
    public void Set(int RewardID, int RewardNum, int StarNum,int haveStarNum,int MapId,int RewardTime)
    {
        m_MapID = MapId;
        // The server request uses the reward index plus one, e.g. RewardTime 0 is sent as 1.
        RewardTimeId = RewardTime+1;
        m_bagItem.Set(RewardID, 0);
        m_Tittle.text = string.Format(StringLoc.Loc("UI_Gift_Title"), StarNum);
        if (DataManager.Instance.ItemData.ContainsKey(RewardID))
        {
            string itemName = DataManager.Instance.ItemData[RewardID].Name;
            // Known items show their name in NGUI colour markup with the count; unknown ids show
            // only the count.
            m_Names.text = string.Format("[fcd304]{0}[-] x{1}",itemName,RewardNum);
        }
        else
        {
            m_Names.text = string.Format("{0}",RewardNum);
        }
        // E.g. 8 stars held against 10 required leaves OK disabled.
        if (haveStarNum >= StarNum)
        {
            m_OK.isEnabled = true;
        }
        else
        {
            m_OK.isEnabled = false;
        }
    }
	
	void OKDelegete(GameObject tObj)
	{
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetMapStarReward(m_MapID, RewardTimeId));
        PanelManagerCtrl.DestroyDialog("GetGIft_Dlg");

	}

	void OnClick()
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}
}
