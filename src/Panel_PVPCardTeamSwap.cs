/*
 * PVP card swap dialog built on Panel_CardBag. It limits the cards to those PlayerInfoDataTool
 * allows in battle and allows one selection. The left and right buttons destroy the dialog, and
 * the center button does nothing. Two MenuObject events, added before base.Start and removed in
 * OnDestroy, both make every DeckItem_Select refresh its selection. Public helpers run move
 * animations through m_PlayMoveTo and find items by bag slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PVPCardTeamSwap : Panel_CardBag {

    [SerializeField]
    private PlayMoveTo m_PlayMoveTo;

    protected override void Start()
    {
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
        MenuObject.Instance.onUnEquipCardArrayResult += onUnEquipCardArrayResult;

        base.Start();
    }

    protected override void OnDestroy()
    {
         MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
         MenuObject.Instance.onUnEquipCardArrayResult -= onUnEquipCardArrayResult;

        base.OnDestroy();
    }
    protected override void InitCardData()
    {
        //持有卡列表
        m_CardList = PlayerInfoDataTool.CanBattleCards();

        // Only one card can be selected at a time.
        m_CardSelect.MaxSelect = 1;
    }

    protected override void LeftDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog("PVPCardTeamSwap_Dlg");

    }

    protected override void CenterDelegate(GameObject gObj)
    {

    }

    protected override void RightDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog("PVPCardTeamSwap_Dlg");
    }

    private void onlinktoCardArray(int pteamID)
    {
        // The team id is not read; every item refreshes its own selection.
        List <DeckItem_Select> m_DeckCardList = m_CardSelect.GetAllItem();
        for (int i = 0, imax = m_DeckCardList.Count; i < imax; i++)
        {
            DeckItem_Select m_DeckCardBtn = m_DeckCardList[i];
            m_DeckCardBtn.UpdateSelect();
        }
    }

    private void onUnEquipCardArrayResult()
    {
        // 0 is passed only to fill the parameter, since onlinktoCardArray does not use it.
        onlinktoCardArray(0);
    }

    public void PlayMoveTo(Cardholder pPrefab)
    {
        m_PlayMoveTo.StartMoveTo(pPrefab);
    }

    public void PlayMoveTo1(GameObject tObj, int TeamID,CardInfo pCardInfo)//移动动画
    {
        // GetDeckCardObj returns null when no item has the card's bag slot, and that null is
        // passed on to StartMoveTo1.
        DeckItem_Select tab = GetDeckCardObj(pCardInfo.bagSlot);//找DeckItem_Select
        m_PlayMoveTo.StartMoveTo1(tObj,tab, TeamID,pCardInfo);

    }
    public GameObject GetCardObj(int cardSlot)
    {
        List<DeckItem_Select> m_DeckCardList = m_CardSelect.GetAllItem();
        // Linear scan that returns the first item whose card has this bag slot, or null when none
        // does.
        for (int i = 0,imax=m_DeckCardList.Count; i < imax; ++i)
        {
            if (m_DeckCardList[i].Card.Info.bagSlot == cardSlot)
                return m_DeckCardList[i].gameObject;
        }
        return null;
    }

    /// <summary>
    /// 获得指定DeckItem_Select
    /// </summary>
    public DeckItem_Select GetDeckCardObj(int cardSlot)
    {
        List<DeckItem_Select> m_DeckCardList = m_CardSelect.GetAllItem();
        for (int i = 0, imax = m_DeckCardList.Count; i < imax; ++i)
        {
            if (m_DeckCardList[i].Card.Info.bagSlot == cardSlot)
                return m_DeckCardList[i];
        }
        return null;
    }
}
