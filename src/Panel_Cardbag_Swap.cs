/*
 * Shows the cards from PlayerInfoDataTool.CanBattleCards with a one-card selection limit, as the
 * picker inside the team swap dialog. Start subscribes to two MenuObject events and OnDestroy
 * removes them. Both handlers refresh the selection state of every deck item. Left closes
 * CardTeamSwap_Dlg and asks CardAllTeam_Panel to show team details. Back does nothing. Move
 * animations go through the serialized PlayMoveTo component.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Cardbag_Swap : Panel_CardBag
{

    [SerializeField]
    PlayMoveTo m_PlayMoveTo;

    protected override void Start()
    {
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
	    MenuObject.Instance.onUnEquipCardArrayResult += onUnEquipCardArrayResult;
        base.Start();
    }
    protected override void OnDestroy()
    {

        // Unsubscribing here stops the MenuObject singleton from calling handlers on a destroyed
        // panel.
        MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
	    MenuObject.Instance.onUnEquipCardArrayResult -= onUnEquipCardArrayResult;
        base.OnDestroy();
    }
    protected override void InitCardData()
    {
        m_CardList = PlayerInfoDataTool.CanBattleCards();
        m_CardSelect.MaxSelect = 1;
    }

    protected override void LeftDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog("CardTeamSwap_Dlg");
        PanelManagerCtrl.GetPanelComponent<Panel_CardAllTeam>("CardAllTeam_Panel").ShowCardTeamDetails();
    }
    protected override void BackDelegate(GameObject gObj)
    {
        
    }

    private void onlinktoCardArray(int pTeamID)
    {
        // The item count is read once before the loop, and each step fetches the list again, so
        // the list has to stay unchanged while the loop runs.
        for (int i = 0, iMax = m_CardSelect.GetAllItem().Count; i < iMax; i++)
        {
            DeckItem_Select pItem = m_CardSelect.GetAllItem()[i];
            pItem.UpdateSelect();
        }
    }

    private void onUnEquipCardArrayResult()
    {
        for (int i = 0, iMax = m_CardSelect.GetAllItem().Count; i < iMax; i++)
        {
            DeckItem_Select pItem = m_CardSelect.GetAllItem()[i];
            pItem.UpdateSelect();
        }
    }

    public void PlayMoveTo(Cardholder pPrefab)
    {
        m_PlayMoveTo.StartMoveTo(pPrefab);
    }

    public void PlayMoveTo1(GameObject tObj, int TeamID, CardInfo pCardInfo)
    {
        // GetDeckCardObj returns null when no shown item holds this bag slot, and that null is
        // passed on to StartMoveTo1 unchanged.
        DeckItem_Select tObj1 = GetDeckCardObj(pCardInfo.bagSlot);
        m_PlayMoveTo.StartMoveTo1(tObj, tObj1, TeamID, pCardInfo);
    }

    /// <summary>
    /// Linear search by bag slot over the shown items. The first match wins, and null comes back
    /// when no item has that slot; GetDeckCardObj does the same but returns the item itself.
    /// </summary>
    public GameObject GetCardObj(int cardSlot)
    {
        List<DeckItem_Select> pList = m_CardSelect.GetAllItem();
        for (int i = 0; i < pList.Count; i++)
        {
            if (pList[i].Card.Info.bagSlot == cardSlot)
            {
                return pList[i].gameObject;
            }
        }
        return null;
    }

    public DeckItem_Select GetDeckCardObj(int cardSlot)
    {
        List<DeckItem_Select> pList = m_CardSelect.GetAllItem();
        for (int i = 0; i < pList.Count; i++)
        {
            if (pList[i].Card.Info.bagSlot == cardSlot)
            {
                return pList[i];
            }
        }
        return null;
    }
}
