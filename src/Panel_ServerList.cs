/*
 * Fills a scrolling grid with one item per server in a JSON array. The server whose id matches the
 * saved recent ID is moved into a separate recent area, and that area is hidden when nothing
 * matches. Cancel closes this dialog and brings back the login view on the start panel.
 */
using UnityEngine;
using LitJson;

public class Panel_ServerList : MonoBehaviour {
    [SerializeField]
    XUIButton m_CancelBtn;
    [SerializeField]
    GameObject m_ItemPrefab;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    NGUIDraggablePanel m_Panel;
    [SerializeField]
    Transform m_Recent;
    [SerializeField]
    GameObject RecentSeverObj;

	// Use this for initialization
	void Start () 
    {
        InputManager.Instance.Register(ICancelDelegate);
        Init();
    }

    void Init()
    {
        m_CancelBtn.AddClickDelegate(CancelDelegate);
    }

    void CancelDelegate(GameObject g)
    {
        ICancelDelegate();
    }

    void ICancelDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.GetPanelComponent<Panel_StartNew>("Start_Panel").ShowLogin();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ICancelDelegate);
    }

    public void Set(JSONArray list)
    {
        GameObject tGameObject;
        ServerListItem tItem;
        string ServerID = string.Empty;
        // Without a saved key the ID stays empty, so no item is moved into the recent area.
        if (PlayerPrefs.HasKey("kRecentServerID"))
        {
            ServerID = PlayerPrefs.GetString("kRecentServerID");
        }
        // Names count down from 99 in list order, giving Item099, then Item098, each padded to
        // three digits.
        int index = 99;
        bool isFind = false;
        JSONObject sInfo = null;
        foreach (JSONObject item in list)
        {
            tGameObject = Instantiate(m_ItemPrefab) as GameObject;
            tItem = tGameObject.GetComponent<ServerListItem>();
            tGameObject.transform.parent = m_Grid.transform;
            if (item["id"].ToString() == ServerID)
            {
                // The matching item is moved under m_Recent, so it leaves the grid that is
                // repositioned below.
                tGameObject.transform.parent = m_Recent;
                isFind = true;
            }
            tGameObject.transform.localScale = Vector3.one;
            tGameObject.transform.localPosition = Vector3.zero;
            tGameObject.name = string.Format("Item{0:000}", index);
            tItem.Set(item);
            sInfo = item;
            index--;
        }
        if(!isFind)
        {
            RecentSeverObj.SetActive(false);
        }
        m_Grid.Reposition();
    }
}
