/*
 * Runs the dialog that picks how many of one devil-blood item to apply to the card whose bag slot
 * is stored under "Panel_DevilBlood_MainCardID". Set loads that card, then derives the gain per
 * item (m_Cardinal) and the room left on the stat the item raises (m_MaxAddPro), and SetMaxEffect
 * subtracts what other pending items already claim on that stat (m_HaveEffect). The add, minus and
 * max buttons keep the count between 1 and the bag count while the gain fits the room. OK writes
 * the count into the "DevilBloodData" selection and reopens the main panel with the card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Panel_DevilBloodConfirm : MonoBehaviour
{
    #region 成员变量
    [SerializeField]
    private XUIButton m_OkButton;
    [SerializeField]
    private XUIButton m_CancelButton;
    [SerializeField]
    private XUIButton m_MaxButton;
    [SerializeField]
    private XUIButton m_AddButton;
    [SerializeField]
    private XUIButton m_MinusButton;
    [SerializeField]
    private NGUILabel m_CurrentNumText; //使用数量
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private NGUILabel m_NameText;   //恶魔果实名字
    [SerializeField]
    private NGUILabel m_UseInfo;    //恶魔果实效果
    [SerializeField]
    private NGUILabel m_NumText;    //背包总数量
    [SerializeField]
    private NGUILabel m_Effect;     //当前卡片属性
    [SerializeField]
    private NGUILabel m_MaxEffect; //最大卡片属性
    
    
    /// <summary>
    /// Item ID shown in the dialog; SetMaxEffect reads it, so Set assigns it before that call.
    /// </summary>
    private int m_ID;
    /// <summary>
    /// Number of this item in the bag, the upper bound for m_Current.
    /// </summary>
    private int m_MaxNum;
    /// <summary>
    /// Stat gain of one item, read from its attribute in UpdateAddNum.
    /// </summary>
    private float m_Cardinal;
    /// <summary>
    /// Count chosen in the dialog, kept at 1 or more.
    /// </summary>
    private int m_Current;

    private CardInfo m_Card;
    /// <summary>
    /// Room left on the stat, max minus current enhancement, never below 0.
    /// </summary>
    private float m_MaxAddPro;
    /// <summary>
    /// Gain already claimed on the same stat by other items in the pending selection.
    /// </summary>
    private float m_HaveEffect;
    /// <summary>
    /// Shared by both press coroutines; releasing either button sets it false and ends the running
    /// loop.
    /// </summary>
    private bool m_IsPress;
    /// <summary>
    /// Localized stat name appended to every effect label; set in UpdateAddNum.
    /// </summary>
    string labelDes = string.Empty;
    #endregion
    #region 成员方法
    void Start()
    {
        
        m_AddButton.AddPressDelegate(AddPressDelegate);
        m_MinusButton.AddPressDelegate(MinusPressDelegate);
        m_MaxButton.AddClickDelegate(MaxDelegate);
        m_OkButton.AddClickDelegate(OKDelegate);
        m_CancelButton.AddClickDelegate(CancelDelegate);
        // Starts the count at 1 and refreshes the count, buttons and effect label.
        m_Current = 1;
        UpdateState();
        updateCardEffectInfo();
        
    }

    public void Set(int id, int Num)
    {
        // GetCard must run first because UpdateAddNum reads m_Card; UpdateAddNum then sets
        // labelDes and m_Cardinal, which the labels below use.
        GetCard();
        m_ID = id;
        m_MaxNum = Num;
        m_BagShowItem.Set(id, m_MaxNum);
        // The char and the string concatenate to "×{0}".
        m_NumText.text = string.Format('×' + "{0}", m_MaxNum);
        UpdateAddNum(id);
        UpdateBtnUse();
        m_NameText.text = string.Format("{0}",DataManager.Instance.ItemData[id].Name);
        m_UseInfo.text = string.Format("+ {0} " + labelDes,m_Cardinal);
        SetMaxEffect();
        updateCardEffectInfo();
    }
    void SetMaxEffect()
    {
        float tmax = 0;
        UseItemData data = DataManager.Instance.ItemData[m_ID];
        // Adds up the gain from every other picked item, except the one in the clicked slot, that
        // raises the same stat as this one, so the shown max counts only the room still free.
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            Dictionary<int, int> DevilBloodList = new Dictionary<int, int>(TempData.GlobalDatas.GetData<Dictionary<int, int>>("DevilBloodData"));
            if (TempData.GlobalDatas.HaveData("DevilBloodHaveCheckId") == true)
            {
                // Working on the copy made above keeps the stored selection unchanged when the
                // clicked slot's entry is removed.
                DevilBloodList.Remove(TempData.GlobalDatas.GetData<int>("DevilBloodHaveCheckId"));
            }
            // Only the branch for the first of attributes 1, 2, 4, 3 that this item has runs.
            if (data.Attributes.ContainsKey(1) == true)
            {
                foreach (var _ID in DevilBloodList) 
                {
                    if (_ID.Key != m_ID)
                    {
                        int tempID = _ID.Key;
                        
                        UseItemData _Data = DataManager.Instance.ItemData[tempID];
                        if (_Data.Attributes.ContainsKey(1) == true)
                        {
                            tmax += _Data.Attributes[1]*_ID.Value;
                        }
                    }
                }
            }
            
            else if (data.Attributes.ContainsKey(2) == true)
            {
                foreach (var _ID in DevilBloodList)
                {
                    if (_ID.Key != m_ID)
                    {
                        int tempID = _ID.Key;
                        
                        UseItemData _Data = DataManager.Instance.ItemData[tempID];
                        if (_Data.Attributes.ContainsKey(2) == true)
                        {
                            tmax += _Data.Attributes[2]*_ID.Value;
                        }
                    }
                }
            }
           
            else if (data.Attributes.ContainsKey(4) == true)
            {
                foreach (var _ID in DevilBloodList)
                {
                    if (_ID.Key != m_ID)
                    {
                        int tempID = _ID.Key;
                        
                        UseItemData _Data = DataManager.Instance.ItemData[tempID];
                        if (_Data.Attributes.ContainsKey(4) == true)
                        {
                            tmax += _Data.Attributes[4]*_ID.Value;
                        }
                    }
                }
            }
            
            else if (data.Attributes.ContainsKey(3) == true)
            {
                foreach (var _ID in DevilBloodList)
                {
                    if (_ID.Key != m_ID)
                    {
                        int tempID = _ID.Key;
                        
                        UseItemData _Data = DataManager.Instance.ItemData[tempID];
                        if (_Data.Attributes.ContainsKey(3) == true)
                        {
                            tmax += _Data.Attributes[3]*_ID.Value;
                        }
                    }
                }
            }
        }
        m_HaveEffect = tmax;
        // Shows the remaining room, or 0 once other items already fill it.
        if (m_MaxAddPro - m_HaveEffect > 0)
        {
            m_MaxEffect.text = string.Format("+ {0} " + labelDes, m_MaxAddPro - m_HaveEffect);
        }
        else
        {
            m_MaxEffect.text = string.Format("+ {0} " + labelDes,0);
        }
    }
    void GetCard()
    {
        // If the slot is not in CardData, m_Card keeps its earlier value; the error is logged only
        // when the key itself is missing.
        if (TempData.GlobalDatas.HaveData("Panel_DevilBlood_MainCardID") == true)
        {
            int l_CardSlot = TempData.GlobalDatas.GetData<int>("Panel_DevilBlood_MainCardID");
            if (PlayerInfomation.Instance.CardData.ContainsKey(l_CardSlot) == true)
            {
                m_Card = PlayerInfomation.Instance.CardData[l_CardSlot];
            }
        }
        else
        {
            UnityEngine.Debug.LogError("Card is Null");
        }
    }
    
    bool IsMax(int _NextNum)
    {
        // True while n items give a positive gain below the room plus one item, so one item may
        // overshoot: gain 0.5 and room 1.2 allow 3 (1.5 < 1.7) but not 4 (2.0).
        float tempNum = m_Cardinal * _NextNum;
        if (tempNum > 0 && tempNum < m_MaxAddPro + m_Cardinal)
        {
            return true;
        }
        return false;
    }
    bool IsMaxPoP(int _NextNum)
    {
        // Same test with the gain other pending items claim added: with 0.5 claimed, 2 items give
        // 1.5 and pass, 3 give 2.0 and fail.
        float tempNum = m_Cardinal * _NextNum + m_HaveEffect;
        if (tempNum > 0 && tempNum < m_MaxAddPro + m_Cardinal)
        {
            return true;
        }
        return false;
    }

    void AddPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        // Each press or release starts a coroutine; its loop keeps running only while m_IsPress
        // stays true.
        StartCoroutine(AddPressCoroutine());
    }
    IEnumerator AddPressCoroutine()
    {
        float fTime = 0.2f;
        while (m_IsPress)
        {
            // Stops with a popup once one more item would not fit the room, counting other pending
            // items.
            if (!IsMaxPoP(m_Current + 1))
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUseDevilIsFull"));
                break;
            }
            if (m_Current < m_MaxNum && IsMax(m_Current + 1))
            {
                m_Current++;
                UpdateState();
                updateCardEffectInfo();
                // The repeat delay shrinks by 0.01 per step from 0.2, reaching the 0.0001 floor
                // after about twenty steps, so holding the button speeds up.
                fTime -= 0.01f;
                if (fTime < 0.00001f)
                {
                    fTime = 0.0001f;
                }
            }
            yield return new WaitForSeconds(fTime);

        }

    }
    void MinusPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(MinusPressCoroutine());
    }
    IEnumerator MinusPressCoroutine()
    {
        float fTime = 0.2f;
        while (m_IsPress)
        {
            // The count never goes below 1.
            if (m_Current > 1)
            {
                m_Current--;
                UpdateState();
                updateCardEffectInfo();
                fTime -= 0.01f;
                if(fTime <0.00001f)
                {
                    fTime = 0.0001f;
                }
            }
            
            yield return new WaitForSeconds(fTime);
            
        }

    }
    void MaxDelegate(GameObject obj)
    {
		//数量不能超过最大
		m_Current = m_MaxNum;
		// Starts from the bag count and steps down until the gain fits: bag 10, gain 0.5, room 1.2
		// and nothing claimed ends at 3; it stops at 1 even if that does not fit.
		while(IsMaxPoP(m_Current) == false && m_Current > 1)
		{
			m_Current--;
		}
        UpdateState();
        updateCardEffectInfo();
    }

    void UpdateState()
    {
        m_CurrentNumText.text = m_Current.ToString();
        // Minus is enabled above 1 and add below the bag count; the room is checked only while
        // pressing.
        m_MinusButton.isEnabled = m_Current > 1;
        m_AddButton.isEnabled = m_Current < m_MaxNum;
    }
    void updateCardEffectInfo()
    {
        // The shown gain is capped at the free room and floored at 0: 3 items of 0.5 with room 1.2
        // show 1.20.
        float temp = m_Current * m_Cardinal;
        if (temp >m_MaxAddPro -m_HaveEffect)
        {
            if (m_MaxAddPro - m_HaveEffect > 0)
            {
                temp = m_MaxAddPro - m_HaveEffect;
               
            }
            else
            {
                temp = 0;
            }
            
        }
        m_Effect.text = string.Format("+ {0:N2} " + labelDes, temp);
    }

    void UpdateAddNum(int id)
    {
        UseItemData data = DataManager.Instance.ItemData[id];

        // The first of attributes 1, 2, 4, 3 that the item has picks the stat; if it has none, the
        // previous values are kept.
        if (data.Attributes.ContainsKey(1) == true)
        {
            m_MaxAddPro = m_Card.VIT_EnhanceMax - m_Card.VIT_Enhance;
            labelDes = StringLoc.Loc("fDevilBloodHp");
            m_Cardinal = data.Attributes[1];
        }
        else if (data.Attributes.ContainsKey(2) == true)
        {
            m_MaxAddPro = m_Card.STR_EnhanceMax - m_Card.STR_Enhance;
            labelDes = StringLoc.Loc("fDevilBloodAtk");
            m_Cardinal = data.Attributes[2];
        }
        else if (data.Attributes.ContainsKey(4) == true)
        {
            m_MaxAddPro = m_Card.AGI_EnhanceMax - m_Card.AGI_Enhance;
            labelDes = StringLoc.Loc("fDevilBloodDef");
            m_Cardinal = data.Attributes[4];
        }
        else if (data.Attributes.ContainsKey(3) == true)
        {
            m_MaxAddPro = m_Card.INT_EnhanceMax - m_Card.INT_Enhance;
            labelDes = StringLoc.Loc("fDevilBloodINT");
            m_Cardinal = data.Attributes[3];
        }
        
        // A stat already at or over its maximum gives 0 room, which disables OK in UpdateBtnUse.
        if (m_MaxAddPro <= 0)
        {
            m_MaxAddPro = 0;
        }
    }

    void OKDelegate(GameObject obj)
    {   
        // Rechecks the count against the room, since other pending items may claim part of it, and
        // closes without saving when it does not fit.
        if (!IsMaxPoP(m_Current))
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUseDevilIsFull"));
            PanelManagerCtrl.DestroyDialog("DevilBloodConfirm_Dlg");
            return;
        }
        Dictionary<int, int> DevilBloodList = new Dictionary<int, int>();
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            DevilBloodList = TempData.GlobalDatas.GetData<Dictionary<int, int>>("DevilBloodData");
            // Stays 0 when no clicked slot ID is stored, which selects the last branch.
            int tempDevilID =0;
            if (TempData.GlobalDatas.HaveData("DevilBloodHaveCheckId") == true)
            {
                tempDevilID = TempData.GlobalDatas.GetData<int>("DevilBloodHaveCheckId");
            }
            // The clicked slot already holds this item, so only its count changes.
            if (DevilBloodList.ContainsKey(m_BagShowItem.ItemID) && tempDevilID == m_BagShowItem.ItemID)
            {
                DevilBloodList[m_BagShowItem.ItemID] = m_Current;
                TempData.GlobalDatas.UpdateData("DevilBloodData", DevilBloodList);
            }
            else if(tempDevilID != 0)
            {
                // Different item picked for an occupied slot. Rebuilds the dictionary to swap the
                // entry while keeping the slot order. If the new ID is already in another slot,
                // that entry is dropped.
                Dictionary<int, int> temDic = new Dictionary<int,int>();
                temDic.Clear();
                foreach (var i in DevilBloodList)
                {
                    if (i.Key == tempDevilID)
                    {
                        temDic.Add(m_BagShowItem.ItemID,m_Current);
                    }
                    else if (i.Key != m_BagShowItem.ItemID)
                    {
                       temDic.Add(i.Key,i.Value);
                    }
                }
                TempData.GlobalDatas.UpdateData("DevilBloodData", temDic);
            }
            else
            {
                // No clicked slot recorded: the item is added or its count replaced.
                DevilBloodList[m_BagShowItem.ItemID] = m_Current;
                TempData.GlobalDatas.UpdateData("DevilBloodData", DevilBloodList);
            }
        }
        else
        {
            // First choice: starts a new selection with this item.
            DevilBloodList.Add(m_BagShowItem.ItemID, m_Current);
            TempData.GlobalDatas.AddData("DevilBloodData", DevilBloodList);
        }
        
        PanelManagerCtrl.DestroyDialog("DevilBloodConfirm_Dlg");
        PanelManagerCtrl.BringIn("DevilBlood_Panel", SwitchType.None);
        // Reopening the main panel through Set makes it reload the selection from TempData.
        PanelManagerCtrl.GetPanelComponent<Panel_DevilBlood>("DevilBlood_Panel").Set(m_Card);
    }
    void CancelDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog("DevilBloodConfirm_Dlg");
    }
    void UpdateBtnUse()
    {
        // OK stays disabled when there is no room left or none of the item is held.
        bool temp = (m_MaxAddPro == 0 || m_MaxNum <= 0) ? false : true;
        m_OkButton.isEnabled = temp;
    }
    
    #endregion
}
