/*
 * Shows the devil-blood items the bank bag holds, so one can be picked for the slot the main panel
 * was clicked on. Set records that slot's item ID under "DevilBloodHaveCheckId", which the confirm
 * dialog reads, and Init shows one button per item ID from 20001 upward. Back returns to the main
 * panel for the stored card and removes that key.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 恶魔果实选择界面
/// </summary>
public class Panel_DevilbloodBagSelect : MonoBehaviour
{
    #region  成员变量
    [SerializeField]
    private XUIButton m_BackBtn;    //返回按钮
    [SerializeField]
    private List<DevilBloodItem> m_Items = new List<DevilBloodItem>();  //恶魔果实按钮 
    /// <summary>
    /// Pending selection, loaded from TempData when present.
    /// </summary>
    Dictionary<int, int> DevilBloodList = new Dictionary<int, int>();
    #endregion
    #region 成员方法
    void Start()
    { 
        m_BackBtn.AddClickDelegate(BackDelegate);
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="ItemId"></param>
    public void Set(int ItemId)
    {
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            DevilBloodList = TempData.GlobalDatas.GetData<Dictionary<int, int>>("DevilBloodData");
        }
        // Updated or added so one clicked ID is stored under the key.
        if (TempData.GlobalDatas.HaveData("DevilBloodHaveCheckId") == true)
        {
            TempData.GlobalDatas.UpdateData("DevilBloodHaveCheckId",ItemId);
        }
        else
        { 
            TempData.GlobalDatas.AddData("DevilBloodHaveCheckId",ItemId);
        }
        Init(ItemId);
    }
    void Init(int ItemId)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            // Button i stands for item ID 20001 + i; buttons for items not held are hidden.
            int ID = 20001 + i;
            if (PlayerInfomation.Instance.BankBagData.GetNum(ID) > 0)
            {
                NGUITools.SetActive(m_Items[i].gameObject, true);
                m_Items[i].Set(ID, PlayerInfomation.Instance.BankBagData.GetNum(ID));
                // Items already in the selection are marked with UpState(true), except the one in
                // the clicked slot.
                if (DevilBloodList.ContainsKey(ID) == true)
                {
                    if (ItemId == ID)
                    {
                        m_Items[i].UpState(false);
                    }
                    else
                    {
                        m_Items[i].UpState(true);
                    }
                }
            }
            else
            {
                NGUITools.SetActive(m_Items[i].gameObject, false);
            }
        }
       
    }
    /// <summary>
    ///  返回按钮
    /// </summary>
    /// <param name="gObj"></param>
    void BackDelegate(GameObject gObj)
    {
        // Without a stored card slot only an error is logged and no panel is brought in.
        if (TempData.GlobalDatas.HaveData("Panel_DevilBlood_MainCardID") == true)
        {
            int l_CardSlot = TempData.GlobalDatas.GetData<int>("Panel_DevilBlood_MainCardID");
            if (PlayerInfomation.Instance.CardData.ContainsKey(l_CardSlot) == true)
            {
                PanelManagerCtrl.BringIn("DevilBlood_Panel", SwitchType.None);
                PanelManagerCtrl.GetPanelComponent<Panel_DevilBlood>("DevilBlood_Panel").Set(PlayerInfomation.Instance.CardData[l_CardSlot]);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("Card is Null");
        }
        if (TempData.GlobalDatas.HaveData("DevilBloodHaveCheckId") == true)
        {
            TempData.GlobalDatas.RemoveData("DevilBloodHaveCheckId");
        }
    }
    #endregion
}
