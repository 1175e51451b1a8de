/*
 * Lets the user pick one player from a random list. Start wires the buttons, subscribes to the
 * random-list event and requests a list behind a wait indicator, and refresh repeats that request.
 * Each result replaces all rows. Cancel passes null and Select passes the chosen player to
 * finishSelect, which closes the dialog. Close destroys the dialog without invoking the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FriendChoose : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ItemPrefab;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private XUIButton m_CancelBtn;
    [SerializeField]
    private XUIButton m_RefreshBtn;
    [SerializeField]
    private XUIButton m_CloseBtn;

    private List<FriendChooseItem> m_Items = new List<FriendChooseItem>();

    public delegate void OnSelectFinish(PlayerInfo player);
    /// <summary>
    /// Receives null on cancel. It is cleared after its first call, so it fires at most once per
    /// assignment.
    /// </summary>
    public OnSelectFinish onSelectFinish;

    void Start()
    {
		m_CancelBtn.AddClickDelegate( (tObj) => { finishSelect(null); } );
		m_RefreshBtn.AddClickDelegate((tObj) => { CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetRandFriendList()); PanelManagerCtrl.ShowWait(); } );
		m_CloseBtn.AddClickDelegate(CloseDelegate);

        MenuObject.Instance.onGetRandomFriendList += onGetResult;

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetRandFriendList());
        PanelManagerCtrl.ShowWait();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetRandomFriendList -= onGetResult;
    }

    void onGetResult(List<PlayerInfo> playerlist)
    {
        PanelManagerCtrl.HideWait();

        foreach (FriendChooseItem btn in m_Items)
        {
            // Detaching first keeps rows that Destroy has not yet removed out of the Reposition
            // below.
            btn.gameObject.transform.parent = null;
            Destroy(btn.gameObject);
        }

        m_Items.Clear();

        int i = 0;

        foreach (PlayerInfo info in playerlist)
        {
            GameObject obj = ((GameObject)Instantiate(m_ItemPrefab));
            FriendChooseItem btn = obj.GetComponent<FriendChooseItem>();
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            obj.name = string.Format("Item{0:000}", i);

            btn.Set(info);

            m_Items.Add(btn);

            i++;
        }

        m_Grid.Reposition();
    }

    public void Select(PlayerInfo info)
    {
        finishSelect(info);
    }

    void finishSelect(PlayerInfo info)
    {
        if (onSelectFinish != null)
        {
            onSelectFinish(info);
            onSelectFinish = null;
        }

        // A chosen player already in FriendDict is not stored as NewFriend, and neither is a null
        // from cancel.
        if (info != null && !PlayerInfomation.Instance.FriendDict.ContainsKey(info.Account))
        {
            PlayerInfomation.Instance.NewFriend = info;
        }

        PanelManagerCtrl.DestroyDialog("FriendChoose_Dlg");
    }
    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog("FriendChoose_Dlg");
    }
}
