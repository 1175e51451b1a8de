/*
 * Lists the current world bosses. Start asks the server for the boss list, and onGetBossListResult
 * builds one row per boss under the grid. When a world boss record arrives, onGetWorldBoss opens
 * the boss info panel with it and closes this dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_BossList : MonoBehaviour
{
    [SerializeField]
    GameObject m_ItemPrefab;
    [SerializeField]
    NGUIGrid m_Grid;
    [SerializeField]
    NGUIDraggablePanel m_Panel;

    private List<BossListItem> m_Items = new List<BossListItem>();

    // Use this for initialization
    void Start ()
    {
        MenuObject.Instance.onGetBossListResult += onGetBossListResult;
        MenuObject.Instance.onGetWorldBoss += onGetWorldBoss;

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetBossList());
        PanelManagerCtrl.ShowWait();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetBossListResult -= onGetBossListResult;
        MenuObject.Instance.onGetWorldBoss -= onGetWorldBoss;
    }

    /// <summary>
    /// Rows get zero-padded names (Item000, Item001, ...) in list order; the second Set argument is
    /// true when bossHPMap has no entry for that boss's dbID.
    /// </summary>
    void onGetBossListResult(mapBossInfo bossMap, mapInt64Int64 bossHPMap)
    {
        PanelManagerCtrl.HideWait();
        List<SBossInfo> list = new List<SBossInfo>(bossMap.Values);
        m_Items.Clear();
        int index = 0;
        foreach (SBossInfo info in list)
        {
            GameObject obj = Instantiate(m_ItemPrefab) as GameObject;
            BossListItem item = obj.GetComponent<BossListItem>();
            obj.transform.parent = m_Grid.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.name = string.Format("Item{0:000}", index);
            
            item.Set(info, !bossHPMap.ContainsKey(info.dbID));
            m_Items.Add(item);
            index++;
        }

        m_Grid.Reposition();
    }

    void onGetWorldBoss(SBossInfo info)
    {
        PanelManagerCtrl.HideWait();
        PanelManagerCtrl.BringIn("BossInfo_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("BossInfo_Panel").Set(info);

        PanelManagerCtrl.DestroyDialog("BossList_Dlg");
    }
}
