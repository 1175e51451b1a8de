/*
 * Evolves one equipment item. Set takes an EquipmentInfo and fills the material slots, the coin
 * and level cost text, the item holder and the comparison view. The strengthen button checks the
 * max-evolve and level limits, gathers the slots of the filled materials and sends an EvolveEquip
 * request. The server's answer arrives through MenuObject.onEvolveEquipResult and starts
 * AnimationCoroutine, which plays the material flight and effects, fetches the evolved item, shows
 * the result dialog and calls Set again so the panel moves on to the next evolve step. Back
 * returns to the select dialog, the equipment bag or the owner card's info, depending on
 * ReturnType and the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备进阶
/// </summary>
public class Panel_StrengthEquipment : MonoBehaviour
{
    public bool ReturnType = false;//由战场来的销毁手动提取销毁,另外让SelectBagEvolve调用它

    #region Variable
    /// <summary>
    /// bagitem
    /// </summary>
    [SerializeField]
    private BagShowItem m_ItemPrefab;
    /// <summary>
    /// Back button
    /// </summary>
    [SerializeField]
    private XUIButton m_Back;
    /// <summary>
    /// Name Attribute
    /// </summary>
    [SerializeField]
    private NGUILabel m_NameEquipmentC;
    /// <summary>
    /// Equipment item  current
    /// </summary>
    [SerializeField]
    private EquipmentHolder m_HolderEquipmentC;
    /// <summary>
    /// ComporeEquipmentInfo
    /// </summary>
    [SerializeField]
    private ComporeEquipmentInfo m_ComporeEquipmentInfo;
    /// <summary>
    /// Material list
    /// </summary>
    [SerializeField]
    private List<Material01Item> m_MaterialList;
    /// <summary>
    /// Material list
    /// </summary>
    [SerializeField]
    private List<Transform> m_MaterialZList;
    /// <summary>
    /// Strengthen button
    /// </summary>
    [SerializeField]
    XUIButton m_StrengthenBtn;
    /// <summary>
    /// 消耗的金钱
    /// </summary>
    [SerializeField]
    NGUILabel m_CostMoney;
    /// <summary>
    /// Equipment info
    /// </summary>
    EquipmentInfo m_EquipmentInfo;
    /// <summary>
    /// 转移点
    /// </summary>
    [SerializeField]
    Transform m_Holder;
    /// <summary>
    /// 特效1
    /// </summary>
    [SerializeField]
    PlayVfxItem m_PlayVFXItem01;
    /// <summary>
    /// 特效2
    /// </summary>
    [SerializeField]
    PlayVfxItem m_PlayVFXItem02;
    /// <summary>
    /// 特效3
    /// </summary>
    [SerializeField]
    PlayVfxItem m_PlayVFXItem03;

    #endregion

    #region Init

    void Start()
    {
        // Handlers added here are removed in OnDestroy. The bottom bar hidden below is shown again
        // only on the equipment-bag return path of BackDelegate.
        InputManager.Instance.Register(BackDelegate);
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
        MenuObject.Instance.onEvolveEquipResult += onEvolveEquipResult;
        Panel_Top.Instance.ShowBottom(false);
        MenuObject.Instance.onCloseDlg += OnCloseDlg;
        Init();
    }

    /// <summary>
    /// True from the start of AnimationCoroutine until its last step, so OnDestroy can release a
    /// lock left by an animation that did not finish.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        MenuObject.Instance.onEvolveEquipResult -= onEvolveEquipResult;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
        MenuObject.Instance.onCloseDlg -= OnCloseDlg;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }

    void OnCloseDlg()
    {
        // A dialog-close event closes this panel only in the Menu_PveLevel scene; elsewhere the
        // event is ignored.
        if (UIManager.currentScene == "Menu_PveLevel")
        {
            PanelManagerCtrl.DestroyDialog(gameObject.name);
            return;
        }
    }

    private void onEvolveEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        // Each result starts a new animation with the bag id, slot and equipment slot that the
        // server returned.
        StartCoroutine(AnimationCoroutine(srcbagID, srcslot, equipslot));
    }

    private void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoinLinshi();
    }

    private void Init()
    {
        m_StrengthenBtn.AddClickDelegate(StrengthenDelegate);
        m_Back.AddClickDelegate(BackDelegate);
    }

    private void BackDelegate()
    {
        if (ReturnType)
        {
            // With ReturnType set, the dialog is destroyed and, when CardTool.BagCanEvolve reports
            // a positive count, SelectBagEvolve_Dlg reopens for the same owner card.
            PanelManagerCtrl.DestroyDialog(gameObject.name);
            if (CardTool.BagCanEvolve() > 0)
            {
                CardInfo tCardInfo = m_EquipmentInfo.OwnerCard;
                PanelManagerCtrl.ShowDialog("SelectBagEvolve_Dlg");
                PanelManagerCtrl.GetDialogComponent<Panel_SelectBagEvolve>("SelectBagEvolve_Dlg").SetSelectCard(tCardInfo);
            }

            return;
        }

        CardInfo cardInfo = m_EquipmentInfo.OwnerCard;

        // An item without an owner card returns to the equipment bag panel with its bottom bar;
        // otherwise the owner card's info panel opens for that card.
        if (cardInfo == null)
        {
            PanelManagerCtrl.BringIn("EquipmentBag_Panel", SwitchType.None);
            Panel_Top.Instance.ShowBottom(true);
        }
        else
        {
            PanelManagerCtrl.BringIn("CardInfoHome_Panel", SwitchType.None);
            PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").Set(cardInfo);
        }
    }

    private void BackDelegate(GameObject gObj)
    {
        BackDelegate();
    }

    private void StrengthenDelegate(GameObject gObj)
    {
        // An item already at max evolve only gets a popup, and no request is sent.
        if (m_EquipmentInfo.IsMaxEvolove)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("UI_EquipmentStrenghtMax"), null);
            return;
        }

        if (m_EquipmentInfo.IsVaildEquipmentSudData)
        {
            // The level check applies only when the sub data is valid: with a limit of 30 and
            // player level 25, the popup shows 30 and nothing is sent.
            if (DataManager.Instance.EquipmentSubData[m_EquipmentInfo.ID].EvolveLimitLevel > PlayerInfomation.Instance.Level)
            {
                PanelManagerCtrl.ShowPopup(string.Format(StringLoc.Loc("UI_LimitLevel"), DataManager.Instance.EquipmentSubData[m_EquipmentInfo.ID].EvolveLimitLevel), null);
                return;
            }
        }

        PanelManagerCtrl.ShowWait();
        vectorInt tVectorInt = new vectorInt();
        byte tBagID = 0;
        uint tbagSlot = 0;
        int tEquimentSlot = 0;
        //是否来自Card,如果是，客户端需要找一下slot
        if (m_EquipmentInfo.OwnerCard == null)
        {
            // A loose bag item is addressed by its own bag and slot. An equipped item is addressed
            // by its owner card's bag and slot plus the Equipments key holding an item with the
            // same ID: the last such key if several match, or 0 if none does.
            tBagID = (byte)m_EquipmentInfo.BagID;
            tbagSlot = (uint)m_EquipmentInfo.bagSlot;
        }
        else
        {
            tBagID = (byte)m_EquipmentInfo.OwnerCard.BagID;
            tbagSlot = (uint)m_EquipmentInfo.OwnerCard.bagSlot;
            foreach (var item in m_EquipmentInfo.OwnerCard.Equipments)
            {
                EquipmentInfo tEquipmentInfo = item.Value;
                if (tEquipmentInfo.ID == m_EquipmentInfo.ID)
                {
                    tEquimentSlot = item.Key;
                }
            }
        }
        vectorInt tSuccessList = new vectorInt();
        // Only filled material slots are sent, identified by their m_Slot values.
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            if (!m_MaterialList[i].IsEmpty())
            {
                tSuccessList.Add(m_MaterialList[i].m_Slot);
            }
        }

        //如果是当前出战卡上面的物品，需要把当前战力拿到
        if (PlayerInfoDataTool.IsEquipInDeck(m_EquipmentInfo, 1))
        {
            // The owner card's power is stored in OldPower before the request, while it still
            // reflects the unevolved item.
            PlayerInfoDataTool.OldPower = m_EquipmentInfo.OwnerCard.Power;
        }

        Debug.LogError("srcbagID:" + tBagID + "srcslot:" + tbagSlot + "vectorInt:" + tVectorInt.Count + "equipslot:" + tEquimentSlot);
        // The wait indicator shown above stays until the reply; the reply is handled in
        // onEvolveEquipResult.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.EvolveEquip(tBagID, tbagSlot, tSuccessList, tEquimentSlot));
    }

    #endregion

    #region set
    public void Set(EquipmentInfo iEquipment)
    {
        m_EquipmentInfo = iEquipment;
        InitInfo();
    }

    public void Set(EquipmentInfo cCardInfo, bool breturnType)
    {
        // ReturnType is set only after Set has refreshed the display.
        Set(cCardInfo);
        ReturnType = breturnType;
    }
    #endregion

    #region Parts

    /// <summary>
    /// Init Info
    /// </summary>
    private void InitInfo()
    {
        InitMaterial();
        InitCost();
        InitEquipmenteHolder();
        m_ComporeEquipmentInfo.Set(m_EquipmentInfo);
    }

    /// <summary>
    /// Init Material
    /// </summary>
    private void InitMaterial()
    {
        // All slots are cleared first, so slots beyond the item's material count stay empty.
        // Entries then fill slots in the order EvolveMaterial enumerates them; an entry with id 0
        // or a count of 0 or less still takes its slot but leaves it empty.
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            m_MaterialList[i].MakeEmpty();
        }

        EquipmentData tIEquipmentData = m_EquipmentInfo.Data;
        int index = 0;

        foreach (var item in m_EquipmentInfo.EvolveMaterial)
        {
            int id = item.Key;
            int count = item.Value;

            if (id != 0 && count > 0)
            {
                m_MaterialList[index].Set(id, count);
            }
            else
            {
                m_MaterialList[index].MakeEmpty();
            }
            index++;
        }
    }

    /// <summary>
    /// Init Cost
    /// </summary>
    private void InitCost()
    {
        int tCostCoin = m_EquipmentInfo.NeedMoneyEvolve;
        EquipmentSubData tSubData = DataManager.Instance.EquipmentSubData[m_EquipmentInfo.ID];
        string tCoinString = string.Empty;
        // When the player has fewer coins than the cost, the red format is used: a cost of 5000
        // with 3000 coins picks tRedCostCoin.
        if (PlayerInfomation.Instance.Coin >= tCostCoin)
        {
            tCoinString = string.Format(StringLoc.Loc("tCostCoin"), tCostCoin);
        }
        else
        {
            tCoinString = string.Format(StringLoc.Loc("tRedCostCoin"), tCostCoin);
        }

        string tLimitLevelString = string.Empty;
        // A limit of 0 produces no level text; a player below the limit gets the red format.
        if (tSubData.EvolveLimitLevel != 0)
        {
            if (PlayerInfomation.Instance.Level >= tSubData.EvolveLimitLevel)
            {
                tLimitLevelString = string.Format(StringLoc.Loc("UI_EvoloveLimit"), tSubData.EvolveLimitLevel);
            }
            else
            {
                tLimitLevelString = string.Format(StringLoc.Loc("UI_RedEvoloveLimit"), tSubData.EvolveLimitLevel);
            }
        }

        // Both parts are merged into one localized format, and the level part may be empty.
        m_CostMoney.text = string.Format(StringLoc.Loc("UI_EvolveLimitAndCost"), tCoinString, tLimitLevelString);
    }

    /// <summary>
    /// Init Equipment holder
    /// </summary>
    private void InitEquipmenteHolder()
    {
        // At max evolve only the holder is filled, and the name label keeps its previous text.
        if (m_EquipmentInfo.IsMaxEvolove)
        {
            m_HolderEquipmentC.Set(m_EquipmentInfo);
            return;
        }

        m_HolderEquipmentC.Set(m_EquipmentInfo);
        // GetEquipmentNameColor returns a format string into which the item name is placed.
        string tColorName = PlayerInfoDataTool.GetEquipmentNameColor(m_HolderEquipmentC.Equipment.Info);
        m_NameEquipmentC.text = string.Format(tColorName, m_HolderEquipmentC.Equipment.Info.Data.Name);
    }

    IEnumerator AnimationCoroutine(byte srcbagID, uint srcslot, int equipslot)
    {
        // The camera is locked for the whole animation and unlocked at the end, or when the
        // panel is destroyed first.
        CameraTool.Lock(true);
        m_CameraLocked = true;
        yield return null;
        // Each filled slot spawns an item icon at its marker that shrinks to half scale and moves
        // to m_Holder over 0.5 s. The first effect fires at 0.45 s and the icon is removed at 0.5
        // s, so three materials take about 1.5 s.
        for (int i = 0; i < m_MaterialList.Count; i++)
        {
            Material01Item tM = m_MaterialList[i];
            if (tM != null)
            {
                if (tM.IsEmpty())
                {
                    continue;
                }
            }
            GameObject tGameObject = NGUITools.AddChild(m_MaterialZList[i].gameObject, m_ItemPrefab.gameObject);
            tGameObject.GetComponent<BagShowItem>().Set(m_MaterialList[i].m_NeedID, 0);
            NGUIPanel fP = tGameObject.GetComponent<NGUIPanel>();

            if (fP != null)
                Destroy(fP);

            Vector3[] tPath = new Vector3[2];
            tPath[1] = m_Holder.transform.position;//path end
            tPath[0] = m_MaterialZList[i].transform.position;//path start
            iTween.ScaleTo(tGameObject, iTween.Hash("scale", Vector3.one * 0.5f, "easetype", iTween.EaseType.easeOutCubic, "time", 0.5f));
            iTween.MoveTo(tGameObject, iTween.Hash("path", tPath, "time", 0.5f, "easetype", iTween.EaseType.linear));
            UISoundManager.instance.Play("Evolve-Start");
            yield return new WaitForSeconds(0.45f);
            m_PlayVFXItem01.StartVfx();
            yield return new WaitForSeconds(0.05f);
            tGameObject.transform.parent = null;
            Destroy(tGameObject);
        }

        // After the materials, the second effect starts at 0.1 s, the third effect with the end
        // sound 0.5 s later, and after another 0.5 s the evolved item is read back by its bag,
        // slot and equipment slot.
        yield return new WaitForSeconds(0.1f);
        m_PlayVFXItem02.StartVfxDestroy(1.2f);
        yield return new WaitForSeconds(0.5f);
        m_PlayVFXItem03.StartVfxDestroy(1.2f);
        UISoundManager.instance.Play("Evolve-End");
        yield return new WaitForSeconds(0.5f);
        EquipmentInfo tEquipmentInfo = PlayerInfoDataTool.GetEquipment(srcbagID, (int)srcslot, equipslot);
        //如果是当前正在应用的卡，需要判断下是否有战力变化，如果有，可能随之伴随的突破，因此推荐突破，突破就跳过副本了
        if (PlayerInfoDataTool.IsEquipInDeck(m_EquipmentInfo, 1))
        {
            bool isTupo = PlayerInfoDataTool.ShowCardPowerDlg(m_EquipmentInfo.OwnerCard);
            // If ShowCardPowerDlg returns true, a 2 s wait comes before the result, otherwise 0.1
            // s; items outside deck 1 wait 1.5 s.
            yield return new WaitForSeconds(isTupo ? 2 : 0.1f);
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
        }
        // The result dialog must open before Set replaces m_EquipmentInfo, because it receives the
        // pre-evolve item as its second argument.
        ShowEquitmentInfo(tEquipmentInfo);
        Set(tEquipmentInfo);
        CameraTool.Lock(false);
        m_CameraLocked = false;
    }

    private void ShowEquitmentInfo(EquipmentInfo tInfo)
    {
        PanelManagerCtrl.ShowDialog("StrengthEquipmentResult_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_StrengthenEquipmentResult>("StrengthEquipmentResult_Dlg").Set(tInfo, m_EquipmentInfo);
    }
    #endregion
}
