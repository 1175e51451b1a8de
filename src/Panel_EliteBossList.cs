/*
 * Lists elite bosses as EliteBossItem rows in a grid and keeps the list in step with server
 * notifications. Init builds the rows from a boss map. After that, handlers subscribed in Start
 * add a row for a new boss, remove a finished boss and rewrite the whole list from a fresh result,
 * while clan membership changes send a new list request. Every subscription made in Start is
 * removed in OnDestroy, so a closed panel gets no further events. Closing through the button or
 * InputManager clears the stored back-panel name and destroys the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_EliteBossList : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_RuleButton;
    [SerializeField]
    private XUIButton m_CloseButton;
    [SerializeField]
    private GameObject m_ItemPrefab;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private NGUIDraggablePanel m_Panel;
    /// <summary>
    /// Rows in creation order; On_GetEliteBossListResult reuses them by index.
    /// </summary>
    private List<EliteBossItem> m_Items = new List<EliteBossItem>();

    void Start()
    {
        m_CloseButton.AddClickDelegate(ClickCloseDelegate);
        MenuObject.Instance.OnAddNewEliteBossNotify += OnAddNewBossNotify;
        MenuObject.Instance.onBossOverNotify += On_BossOverNotify;
        MenuObject.Instance.onClanQuit += On_ClanQuit;
        MenuObject.Instance.onClanRequestPass += On_ClanQuit;
        MenuObject.Instance.onGetEliteBossListResult += On_GetEliteBossListResult;
        MenuObject.Instance.onClanRemoveMember += On_ClanMember;
        MenuObject.Instance.onClanNewMember += On_ClanMember;
        InputManager.Instance.Register(IClickCloseDelegate);
    }

    void OnDestroy()
    {
        MenuObject.Instance.OnAddNewEliteBossNotify -= OnAddNewBossNotify;
        MenuObject.Instance.onBossOverNotify -= On_BossOverNotify;
        MenuObject.Instance.onClanQuit -= On_ClanQuit;
        MenuObject.Instance.onClanRequestPass -= On_ClanQuit;
        MenuObject.Instance.onGetEliteBossListResult -= On_GetEliteBossListResult;
        MenuObject.Instance.onClanRemoveMember -= On_ClanMember;
        MenuObject.Instance.onClanNewMember -= On_ClanMember;
        InputManager.Instance.UnRegister(IClickCloseDelegate);
    }

    void ClickCloseDelegate(GameObject tObj)
    {
        IClickCloseDelegate();
    }

    void IClickCloseDelegate()
    {
        // Resets the back-panel name that Init stored in PlayerInfomation.
        PlayerInfomation.Instance.BossEndBackPanelName = string.Empty;
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    /// <summary>
    /// Init the specified bossMap.
    /// </summary>
    /// <param name="bossMap">Boss map.</param>
    public void Init(mapBossInfo bossMap, mapInt64Int64 bossHPMap, SBossInfo NewBossInfo ,string tPanelName = null)
    {
        // Stored even when null, replacing any earlier value.
        PlayerInfomation.Instance.BossEndBackPanelName = tPanelName;
        m_Items.Clear();
        int i = 0;
        foreach (var item in bossMap)
        {
            GameObject go = (GameObject)Instantiate(m_ItemPrefab);
            EliteBossItem bossItem = go.GetComponent<EliteBossItem>();
            go.transform.parent = m_Grid.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // The new boss is named Item000 and every other boss is named Item plus i+1 in three
            // digits, so the new boss's name sorts first. The counter i still counts the new boss:
            // with three bosses where the second is new, the names are Item001, Item000, Item003.
            if (NewBossInfo != null && NewBossInfo.dbID == item.Value.dbID)
            {
                 go.name = string.Format("Item{0:000}", 0);
            }
            else
            {
                 go.name = string.Format("Item{0:000}", i + 1);
            }
           
            // The flag is true when the boss has no entry in bossHPMap.
            bossItem.Set(item.Value, !bossHPMap.ContainsKey(item.Value.dbID));
            m_Items.Add(bossItem);
            i++;
        }

        m_Grid.Reposition();
    }
    /// <summary>
    /// 精英挑战来了
    /// </summary>
    /// <param name="bossInfo"></param>
    void OnAddNewBossNotify(SBossInfo bossInfo)
    {
        GameObject go = (GameObject)Instantiate(m_ItemPrefab);
        EliteBossItem bossItem = go.GetComponent<EliteBossItem>();
        go.transform.parent = m_Grid.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // Named Item000 like the new boss in Init, and set with the flag true. NewEliteBoss is
        // cleared once the row exists.
        go.name = string.Format("Item{0:000}", 0);
        bossItem.Set(bossInfo, true);
        m_Items.Add(bossItem);
        m_Grid.Reposition();
        PlayerInfomation.Instance.NewEliteBoss = null;
    }

    /// <summary>
    /// Ontimed out boss notify.
    /// </summary>
    /// <param name="BossID">Boss ID.</param>
    void On_BossOverNotify(long BossID)
    {
        foreach (EliteBossItem item in m_Items)
        {
            if (item.EqualBoss(BossID))
            {
                // Removing from m_Items inside the foreach only works because the loop breaks
                // right after; continuing over the changed list would throw.
                m_Items.Remove(item);
                Destroy(item.gameObject);
                // Destroy takes effect at the end of the frame, so the object is detached to keep
                // the Reposition below from laying it out.
                item.gameObject.transform.parent = null;
                m_Grid.Reposition();
                break;
            }
        }
    }

    /// <summary>
    /// 精英挑战返回
    /// </summary>
    /// <param name="bossMap"></param>
    /// <param name="bossHPMap"></param>
    void On_GetEliteBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap)
    {
        int i = 0;
        foreach (var item in bossMap)
        {
            EliteBossItem bossItem = null;
            // Existing rows are reused by position and only the missing ones are instantiated.
            // Each row then gets a new name and new data.
            if (i < m_Items.Count)
            {
                bossItem = m_Items[i];
            }
            else
            {
                GameObject go = (GameObject)Instantiate(m_ItemPrefab);
                go.transform.parent = m_Grid.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                bossItem = go.GetComponent<EliteBossItem>();
                m_Items.Add(bossItem);
            }
            // Uses the NewEliteBoss still held in PlayerInfomation to name that row Item000, as
            // Init does with its argument.
            if (PlayerInfomation.Instance.NewEliteBoss != null && PlayerInfomation.Instance.NewEliteBoss.dbID == item.Value.dbID)
            {
                bossItem.gameObject.name = string.Format("Item{0:000}", 0 );
            }
            else
            {
                bossItem.gameObject.name = string.Format("Item{0:000}", i + 1);
            }
            
            bossItem.Set(item.Value, !bossHPMap.ContainsKey(item.Value.dbID));
            i++;
        }

        // Leftover rows are removed from the end of the new list. RemoveAt shifts the next row
        // into index i, so i stays fixed; for example, five rows and three bosses remove the rows
        // at 3 and 4. Each row is detached before Destroy so Reposition ignores it.
        while (i < m_Items.Count)
        {
            m_Items[i].gameObject.transform.parent = null;
            Destroy(m_Items[i].gameObject);
            m_Items.RemoveAt(i);
        }
        m_Grid.Reposition();
    }

    void On_ClanQuit()
    {
        // Asks the server for the boss list again and shows the wait indicator. This panel handles
        // the list result event in On_GetEliteBossListResult.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetEliteBossList());
        PanelManagerCtrl.ShowWait();
    }
    void On_ClanMember(GuildMemberInfo member)
    {
        // The member argument is ignored; any membership change fetches the list again.
        On_ClanQuit();
    }
}
