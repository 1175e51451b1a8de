using UnityEngine;

/// <summary>
/// Added to a bag item (on its object, under it, or above it): a tap opens the tooltip that fits
/// the item's type.
/// </summary>
public class ItemTipsBtn : MonoBehaviour
{
    void OnClick()
    {
        onOpenTooltip();
    }

    public void onOpenTooltip()
    {
        BagShowItem item = GetComponentInParent<BagShowItem>();
        if (item == null)
        {
            item = GetComponentInChildren<BagShowItem>();
        }
        if (item == null || !DataManager.Instance.ItemData.ContainsKey(item.ItemID))
        {
            return;
        }

        int id = item.ItemID;
        int type = DataManager.Instance.ItemData[id].ItemType;
        // 16 is a card shard, 12 and 13 are equipment and its shards; the rest are materials.
        if (type == 16)
        {
            PanelManagerCtrl.ShowDialog("ToolTipShard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ToolTipShard>("ToolTipShard_Dlg").Set(id);
        }
        else if ((type == 12 || type == 13) && DataManager.Instance.EquipmentMergeData.ContainsKey(id))
        {
            PanelManagerCtrl.ShowDialog("ToolTipShard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ToolTipShard>("ToolTipShard_Dlg").Set(id, true);
        }
        else if (type == 12 || type == 13)
        {
            PanelManagerCtrl.ShowDialog("ToolTipEquipment_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ToolTipEquipment>("ToolTipEquipment_Dlg").Set(id);
        }
        else
        {
            PanelManagerCtrl.ShowDialog("ToolTipShard_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ToolTipShard>("ToolTipShard_Dlg").Set(id, false, true);
        }
    }
}
