using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A free slot of the guild hire screen: a click lets the player pick one of their cards and lends
/// it to the guild (SetHireCard). The screen turns the slot into a lent card when the reply
/// arrives.
/// </summary>
public class Employ_SendItem : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_AddBtn;

    void Start()
    {
        m_AddBtn.AddClickDelegate(AddDelegate);
    }

    public void Set()
    {
    }

    private void AddDelegate(GameObject obj)
    {
        List<CardInfo> cards = new List<CardInfo>();
        foreach (CardInfo info in PlayerInfoDataTool.GetAllCards())
        {
            // Whole cards only, and none that is lent already.
            if (!info.IsFragment && !PlayerInfomation.Instance.MyHireCardMap.ContainsKey(info.bagSlot))
            {
                cards.Add(info);
            }
        }
        cards.Sort(PlayerInfoDataTool.SortCardForRarity);
        PanelManagerCtrl.ShowDialog("SelectCard_Dlg");
        Panel_SelectCard panel = PanelManagerCtrl.GetDialogComponent<Panel_SelectCard>("SelectCard_Dlg");
        panel.Set(cards);
        panel.onSelectCard += OnSelectCard;
    }

    private void OnSelectCard(CardInfo info)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.SetHireCard((byte)info.BagID, (uint)info.bagSlot));
    }
}
