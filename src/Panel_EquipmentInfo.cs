/*
 * Dialog for a single equipment item, filled by Set, which must run before the upgrade or
 * strengthen buttons are used since their handlers read m_EquipmentInfo. Auto upgrade sends one
 * request at once; single upgrade presses are batched by a real-time timer checked in Update. Each
 * send shows a wait screen and keeps the current item in m_OldEquipmentInfo; the level-up result
 * event reloads the item, plays m_LevelUpVfx, then redraws with old and new items. A coin
 * shortfall stops either upgrade with a popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Panel_EquipmentInfo : MonoBehaviour
{
    public static CardInfo m_EquipmentCard;
    public static int m_SwapEquipmentInfo;
    public static int m_SwapEquipmentInfo_Element;
    [SerializeField]
    private PlayVfxItem m_LevelUpVfx;
    [SerializeField]
    private EquipmentHolder m_EquipmentHolder;
    [SerializeField]
    private XUIButton m_StrengthenBtn;  //精炼
    [SerializeField]
    private XUIButton m_AutoUpgradeBtn; //自动升级
    [SerializeField]
    private XUIButton m_CloseBtn;   //关闭恢复装备
    [SerializeField]
    private XUIButton m_UpgradeBtn;   //升级装备
    [SerializeField]
    private NGUILabel m_EquipmentName;
    [SerializeField]
    private NGUILabel m_EquipmentCost;
    [SerializeField]
    private NGUILabel m_UpdradeLabel;
    [SerializeField]
    private EquipmentProInfo m_EquipPro;

    private EquipmentInfo m_EquipmentInfo;
    private EquipmentInfo m_OldEquipmentInfo;

    private bool m_flag = true;
    bool SendFlag;
    int SendNum;
    /// <summary>
    /// Zero or below means no batch is pending; each upgrade press stores the real time of that
    /// press.
    /// </summary>
    private float m_PreTime = -1f;
    public float m_SendInteval = 1.0f;
    void Start()
    {
        MenuObject.Instance.onLevelupEquipResult += onLevelupEquipResult;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;

        Init();


    }


    void OnDestroy()
    {
        MenuObject.Instance.onLevelupEquipResult -= onLevelupEquipResult;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
    }

    void Update()
    {
        if (m_PreTime <= 0)
        {
            return;
        }
        // Example with interval 1.0: presses at 10.0, 10.4 and 10.9 leave SendNum at 3 and the
        // timer at 10.9, so one request carrying 3 goes out once real time passes 11.9, after
        // which the count and timer are reset.
        if (Time.realtimeSinceStartup - m_PreTime > m_SendInteval)
        {
            SendFlag = true;
            m_PreTime = -1f;

        }
        if (SendFlag)
        {
            OnSelectEquipmentInfo();
            SendFlag = false;
            SendNum = 0;
            m_PreTime = -1f;
        }
    }
    void Init()
    {
        m_StrengthenBtn.AddClickDelegate(StrengthenDelegate);
        m_AutoUpgradeBtn.AddClickDelegate(AutoUpgradeDelegate);
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_UpgradeBtn.AddClickDelegate(UpgradeDelegate);
    }
    void InitIsEquipmentFragment()
    {
        //isFragment 为1 时代表装备已经碎片化了不可以精炼和强化
        if (m_EquipmentInfo.IsFragment)
        {
            m_StrengthenBtn.isEnabled = false;
            m_AutoUpgradeBtn.isEnabled = false;
            m_UpgradeBtn.isEnabled =false;
        }
    }

    void InitInfo()
    {
        String m_Color = PlayerInfoDataTool.GetEquipmentNameColor(m_EquipmentInfo);
        m_EquipmentHolder.Set(m_EquipmentInfo);
        m_EquipmentName.text = m_EquipmentInfo.Data.Name;
        if (m_OldEquipmentInfo != null)
        {
            m_EquipPro.Set(m_EquipmentInfo, m_OldEquipmentInfo);
        }
        else
        {
            m_EquipPro.Set(m_EquipmentInfo);
        }
        

        // The cost format key depends on whether the coin balance covers the upgrade cost.
        if (PlayerInfomation.Instance.Coin < m_EquipmentInfo.NeedMoneyUpgrade)
        {
            m_EquipmentCost.text = String.Format(StringLoc.Loc("fCostUpgradeEquipment"), m_EquipmentInfo.NeedMoneyUpgrade);
        }
        else
        {
            m_EquipmentCost.text = String.Format(StringLoc.Loc("fCostUpgradeEquipment01"), m_EquipmentInfo.NeedMoneyUpgrade);
        }
    }
    void CloseDelegate(GameObject gObj)
    {
        CloseObj();
    }
    void CloseObj()
    {
        PanelManagerCtrl.DestroyDialog(name);
    }




    void StrengthenDelegate(GameObject gObj)
    {
        // This dialog is destroyed before the strengthen panel opens and receives the same item.
        CloseObj();
        PanelManagerCtrl.BringIn("StrengthenEquipment_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_StrengthEquipment>("StrengthenEquipment_Panel").Set(m_EquipmentInfo);
    }
    void AutoUpgradeDelegate(GameObject gObj)
    {
        // CanMoney returns true when the coin is short, after showing a popup, so the handler
        // stops there.
        if (CanMoney())
        {
            return;
        }
        byte SrcbagID = (byte)m_EquipmentInfo.OwnerCard.BagID;
        uint srcslot = (uint)m_EquipmentInfo.OwnerCard.bagSlot;
        int equipslot = m_EquipmentInfo.bagSlot;
        PanelManagerCtrl.ShowWait();
        // The pre-upgrade item is kept so that InitInfo, after the result, passes both old and new
        // items to m_EquipPro.
        m_OldEquipmentInfo = m_EquipmentInfo;
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.AutoLevelUpEquip(SrcbagID, srcslot, m_EquipmentInfo.bagSlot));

    }
    void UpgradeDelegate(GameObject gObj)
    {
        if (CanMoney())
        {
            return;
        }

        // Presses only count and restart the timer; Update sends the batch once presses stop for
        // m_SendInteval seconds.
        SendNum++;
        m_PreTime = Time.realtimeSinceStartup;

        LogManager.Log_Debug("SendNum:" + SendNum);
    }

    bool CanMoney()
    {
        if (m_EquipmentInfo.NeedMoneyUpgrade > PlayerInfomation.Instance.Coin)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eGS_LessMoney_Coin"));
            return true;
        }
        return false;
    }
    void OnUpgraeEquipmentLevel(PopupEndResult result)
    {
        if (PopupEndResult.PopupEndResult_OK == result)
        {
            OnSelectEquipmentInfo();
        }
      
    }
    void OnSelectEquipmentInfo()
    {
        PanelManagerCtrl.ShowWait();
        byte SrcbagID = (byte)m_EquipmentInfo.OwnerCard.BagID;
        uint srcslot = (uint)m_EquipmentInfo.OwnerCard.bagSlot;
        int junk = 0;
        int equipslot = m_EquipmentInfo.bagSlot;
        m_OldEquipmentInfo = m_EquipmentInfo;
        // The request carries SendNum, the press count gathered since the last send, and junk is
        // always 0.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.LevelupEquip(SrcbagID, srcslot, junk, m_EquipmentInfo.bagSlot, SendNum));
        
    }
    /******升级********/
    void onLevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        // The item is read again from player data by the slots the server reports, replacing the
        // shown one before the animation.
        EquipmentInfo m_EquipmentInfo = PlayerInfoDataTool.GetEquipment(srcbagID,(int)srcslot,equipslot);
        this.m_EquipmentInfo = m_EquipmentInfo;
        StartCoroutine(PlayAnimation());
    }

    IEnumerator PlayAnimation()
    {
        // The vfx starts a frame after the result, and the redraw waits 1.5 seconds so it follows
        // the effect.
        yield return null;
        m_LevelUpVfx.StartVfx();
        yield return new WaitForSeconds(1.5f);
        Set(m_EquipmentInfo, m_flag);
    }
    void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }
    public void Set(EquipmentInfo eEquipmentInfo)
    {
        m_EquipmentInfo = eEquipmentInfo;
        InitInfo();
    }
    /// <summary>
    /// Unlike the one-argument form, this also turns off all three upgrade buttons when the item is
    /// a fragment.
    /// </summary>
    public void Set(EquipmentInfo eEquipmentInfo, bool flag)
    {
        m_EquipmentInfo = eEquipmentInfo;
        InitInfo();
        m_flag = flag;
        InitIsEquipmentFragment();
    }

}
