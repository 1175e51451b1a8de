/*
 * Runs the card bag as a chooser. A caller passes a card list, a selection cap and the panel to
 * return to through Set, and this must happen before InitCardData reads them; otherwise the list
 * is null and the cap is 0. Back returns without storing anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Cardbag_Select : Panel_CardBag
{

    private int SelectMax;
    private List<CardInfo> SelectCardlist;

    private string BackPanelName = "CardAllTeam_Panel";

    protected override void Start()
    {
        Panel_CardBag_All.CanSell = true;
        base.Start();
    }

    public void Set(int iSelectMax, string sBackPanelName, List<CardInfo> sSelectCardlist)
    {
        SelectMax = iSelectMax;
        BackPanelName = sBackPanelName;
        SelectCardlist = sSelectCardlist;
    }
    protected override void InitCardData()
    {
        m_CardList = SelectCardlist;
        m_CardSelect.MaxSelect = SelectMax;
    }

    protected override void LeftDelegate(GameObject gObj)
    {
        OnClickLeft();
    }
    protected override void BackDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn(BackPanelName, SwitchType.None);
    }

    private void OnClickLeft()
    {
        // Confirming turns each picked card into its bag slot. The vector is stored under
        // "CardBagSelect_slotVec" in TempData.GlobalDatas before the back panel is brought in, so
        // the returning panel can find it.
        vectorInt pVec = new vectorInt();
        for (int i = 0; i < m_SelectCardList.Count; i++)
        {
            pVec.Add(m_SelectCardList[i].bagSlot);
        }

        TempData.GlobalDatas.AddData("CardBagSelect_slotVec", pVec);
        PanelManagerCtrl.BringIn(BackPanelName, SwitchType.None);
    }
}
