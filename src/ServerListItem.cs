/*
 * One server entry built from JSON. Set shows the name and the role nickname. InitInfo shows the
 * select button for a nonzero "state", and for zero it shows the disabled offline button. Both
 * buttons run connectDelegate, which records the server name, id and nickname, closes the server
 * list, shows the wait panel and asks ChargeManager to select the server by its parsed id.
 */
using UnityEngine;

public class ServerListItem : MonoBehaviour
{
	public JSONObject serverInfo;

	[SerializeField]
	private XUIButton m_OffLineBtn;

	[SerializeField]
	private XUIButton m_SelectBtn;
	
	[SerializeField]
	private NGUILabel m_NameText;

	[SerializeField]
	private NGUILabel m_StatusText;

	// Use this for initialization
	void Start ()
	{
		m_SelectBtn.AddClickDelegate(connectDelegate);
        m_OffLineBtn.AddClickDelegate(connectDelegate);
    }

	void connectDelegate(GameObject obj)
	{
        PlayerInfomation.Instance.ServerName = serverInfo["name"].ToString();
        Panel_SelectServerFail.m_NickName = ServerListItem.GetRoleNickName(serverInfo);
        PanelManagerCtrl.DestroyDialog("ServerList_Dlg");

        //我选中服务器了，我要开始连接服务器了
        PanelManagerCtrl.ShowWait();

		PlayerInfomation.Instance.ServerID = serverInfo["id"].ToString();

		ChargeManager.Instance.SelectServer(int.Parse(serverInfo["id"].ToString()));
	}

	void InitInfo()
	{
		int status = int.Parse(serverInfo["state"].ToString());

        m_OffLineBtn.isEnabled = false;

		if(status != 0)
		{
			m_OffLineBtn.gameObject.SetActive(false);
			m_SelectBtn.gameObject.SetActive(true);
		}
		else
		{
            m_OffLineBtn.gameObject.SetActive(true);
			m_SelectBtn.gameObject.SetActive(false);
		}
	}

	public void Set(JSONObject json)
	{
		serverInfo = json;
        m_NameText.text = json["name"].ToString();

        m_StatusText.text = json["state"].ToString();

        // The status label ends up showing the role nickname, or nothing if there is none.
        m_StatusText.text = GetRoleNickName(json);

        m_StatusText.FitLabel();

        InitInfo();
	}

    public static string GetRoleNickName(JSONObject json)
    {
        string _str = string.Empty;

        if (json.ContainsKey("role"))
        {
            // "role" holds JSON text that is parsed again; the result is empty when either "role"
            // or "nickname" is absent.
            JSONObject _count = JSONConvert.DeserializeObject(json["role"].ToString());

            if (_count.ContainsKey("nickname"))
            {
                _str = _count["nickname"].ToString();
            }
        }

        return _str;
    }
}
