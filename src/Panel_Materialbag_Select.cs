/*
 * Hosts a MaterialSelectPanel for picking cards up to a limit and hands the picked IDs back to a
 * calling panel. Set must run before Start, because Start's Init passes SelectMax and the
 * preselected list to the select panel. The select panel's onSelectChange keeps m_SelectCardList
 * current. The left button stores a copy in TempData under CardBagSelect_slotVec and returns to
 * BackPanelName, while the back button returns without storing anything.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Materialbag_Select : MonoBehaviour 
{
    #region
    public delegate void OnSelectFinish(List<int> itemList);
    public OnSelectFinish onSelectFinish;
    #endregion

    [SerializeField]
    private MaterialSelectPanel m_MaterialSelect;

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_LeftBtn;

    private int SelectMax;
    /// <summary>
    /// This name is used only if Set is never called.
    /// </summary>
    private string BackPanelName = "CardAllTeam_Panel";
    List<int> SelectCardlist;
    private List<int> m_SelectCardList = new List<int>();

    void Start()
    {
        Init();
        // Starting this panel also sets Panel_CardBag_All.CanSell to true.
        Panel_CardBag_All.CanSell = true;
    }

    void OnDestroy()
    {
        
    }

    void Init()
    {
        if(m_LeftBtn != null)
            m_LeftBtn.AddClickDelegate(LeftDelegate);

        if (m_BackBtn != null)
            m_BackBtn.AddClickDelegate(BackDelegate);

        m_MaterialSelect.onSelectChange += OnSelectChange;
        m_MaterialSelect.onSelectBound += OnSelectBound;

        InitCardData();
    }

    /// <summary>
    /// 初始化界面参数
    /// </summary>
    /// <param name="iSelectMax">选择数量上限</param>
    /// <param name="sBackPanelName">返回界面名</param>
    public void Set(int iSelectMax, string sBackPanelName,List<int> sSelectCardlist)
    {
        SelectMax = iSelectMax;
        BackPanelName = sBackPanelName;
        // The list is kept as given and handed to MaterialSelectPanel.Init in Start.
        SelectCardlist = sSelectCardlist;
    }

    private void InitCardData()
    {
        m_MaterialSelect.MaxSelect = SelectMax;
        m_MaterialSelect.Init(SelectCardlist);
    }

    void LeftDelegate(GameObject gObj)
    {
        OnClickLeft();
    }

    void BackDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn(BackPanelName, SwitchType.None);
    }

    void OnClickLeft()
    {
        // A fresh list is stored, so the saved value is separate from the list reference held in
        // m_SelectCardList.
        List<int> tList = new List<int>();
        for (int idx = 0; idx < m_SelectCardList.Count; idx++)
        {
            tList.Add(m_SelectCardList[idx]);
        }
        TempData.GlobalDatas.AddData("CardBagSelect_slotVec",tList);
        PanelManagerCtrl.BringIn(BackPanelName, SwitchType.None);
    }

    private void OnSelectChange(List<int> cardList)
    {
        // The reference from the select panel replaces the current selection each time it reports
        // a change.
        m_SelectCardList = cardList;
    }

    private void OnSelectBound(MaterialDeckItem_Select tDs, bool isSelect)
    {

    }
}
