/*
 * Recharge dialog showing VIP progress, the gold needed for the next level and one RechargeItem
 * per charge entry. Entries are sorted with month cards first, then by Id, and function month
 * cards are left out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Panel_Recharge : MonoBehaviour
{
    #region Field

    [SerializeField]
    private GameObject m_Obj;
    [SerializeField]
    private NGUITexture m_RechargePostIcon;
    [SerializeField]
    private NGUILabel m_ExpNumLabel;
    [SerializeField]
    private NGUILabel m_NextVIPlevelNeedGold;
    [SerializeField]
    private XUIButton m_BakcBtn;
    [SerializeField]
    private NumItem m_VIPLevel;
    [SerializeField]
    private NGUISlider m_Exp;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private RechargeItem m_PrefabRechargeItem;
    [SerializeField]
    private XUIButton m_DetailsBtn;

    #endregion

    #region Method

    void Start()
    {
        Init();
    }

    void OnDestroy()
    {
    }

    void Init()
    {
        m_BakcBtn.AddClickDelegate(BackDelegate);
        m_DetailsBtn.AddClickDelegate(DetailsBtnDelegate);
        InitInfo();
        InitIcon();
    }

    void BackDelegate(GameObject gObj)
    {
        // Destroyed by its own GameObject name, after which the menu position is reset.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        MenuObject.Instance.InitPosition();
    }

    void DetailsBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.ShowDialog("VIPInfo_Dlg");
        // The dialog closes itself first, and "Recharge_Dlg" is handed to the VIP info dialog.
        PanelManagerCtrl.GetDialogComponent<Panel_VIPInfo>("VIPInfo_Dlg").Set("Recharge_Dlg");
    }

    void InitInfo()
    {
        OnExpUpdate();
        NextVIPNeddGold();
        CreateItem();
    }

    void InitIcon()
    {
        ResourceManager.LoadTexture(m_RechargePostIcon, GameEnum.RechargePost);
    }

    void NextVIPNeddGold()
    {
        // At max level the label shows "0".
        if (PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
        {
            m_NextVIPlevelNeedGold.text = string.Format(StringLoc.Loc("UI_RechargeNextLevel"), "0");
            return;
        }
        m_NextVIPlevelNeedGold.text = string.Format(StringLoc.Loc("UI_RechargeNextLevel"), PlayerInfomation.Instance.VIPNeedGold.ToString());
    }

    void OnExpUpdate()
    {
        // Progress is gold over the next threshold; e.g. 300 of 1000 gives 0.3 and the label
        // "300/1000". At max level the bar is forced to 1.
        float pExp = (float)PlayerInfomation.Instance.VIPGold / (float)PlayerInfomation.Instance.VIPNextGold;
        if (m_Exp != null)
        {
            m_Exp.sliderValue = pExp;
            if (PlayerInfomation.Instance.VIPLevel == PlayerInfomation.Instance.VipMaxLevel)
            {
                m_Exp.sliderValue = 1f;
            }
        }
        m_ExpNumLabel.text = string.Format("{0}/{1}", PlayerInfomation.Instance.VIPGold, PlayerInfomation.Instance.VIPNextGold);
        m_VIPLevel.Set(PlayerInfomation.Instance.VIPLevel);
    }

    void CreateItem()
    {
        List<ChargeItemData> lHotRechargeList = new List<ChargeItemData>(DataManager.Instance.ChargeItemData.Values);
        // Month cards come first because comparing the booleans in reverse puts true first. Inside
        // each group the order is ascending Id; e.g. a month card with Id 7 precedes Id 2 when 2
        // is not a month card.
        lHotRechargeList.Sort((a, b) =>
        {
            if (a.IsMonthCard == b.IsMonthCard)
            {
                return a.Id.CompareTo(b.Id);
            }
            else
            {
                return b.IsMonthCard.CompareTo(a.IsMonthCard);
            }
        });

        for (int i = 0; i < lHotRechargeList.Count; i++)
        {

            if (lHotRechargeList[i].IsFunctiomMonthCard)
                continue;
            // The name index is i+1 from the full sorted list, so skipped entries leave gaps in
            // the names.
            CreateRechargeItem(lHotRechargeList[i].Id, i + 1, i == lHotRechargeList.Count - 1);
        }
    }
    void CreateRechargeItem(int pID,int pName, bool flag)
    {
        GameObject obj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabRechargeItem.gameObject);
        RechargeItem pData = obj.GetComponent<RechargeItem>();
        pData.Set(pID);
        // Names are two digits, such as "01" and "02".
        obj.name = string.Format("{0:00}", pName);
        // Only the item at the last sorted position hides its background.
        pData.ShowBg(!flag);
    }
    #endregion
}
