/*
 * Base card bag panel. Start wires each button that is set to an overridable handler and
 * subscribes to the selector's events. It then loads cards through the virtual InitCardData, shows
 * count over capacity, and passes the list to the selector. Subclasses choose which cards appear
 * and what the buttons do. UpdateCard repeats the load without re-wiring.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_CardBag : MonoBehaviour
{
    [SerializeField] protected CardSelectPanel m_CardSelect;

    [SerializeField] protected XUIButton m_BackBtn;
    [SerializeField] protected XUIButton m_LeftBtn;
    [SerializeField] protected XUIButton m_RighttBtn;
    [SerializeField] protected XUIButton m_CenterBtn;

    [SerializeField] private NGUILabel m_AllCardbagNumber;

    protected List<CardInfo> m_CardList = new List<CardInfo>();
    /// <summary>
    /// The most recent list sent by the selector's onSelectChange. The reference is replaced on
    /// each change.
    /// </summary>
    protected List<CardInfo> m_SelectCardList = new List<CardInfo>();

    public Panel_CardBag.OnSelectFinish onSelectFinish;

    protected virtual void Start() 
    {
        Init();
    }

    protected virtual void OnDestroy() 
    {
    }

    void Init()
    {
        if (m_LeftBtn != null)
        {
            m_LeftBtn.AddClickDelegate(LeftDelegate);
        }
        if (m_RighttBtn != null)
        {
            m_RighttBtn.AddClickDelegate(RightDelegate);
        }
        if (m_CenterBtn != null)
        {
            m_CenterBtn.AddClickDelegate(CenterDelegate);
        }
        if (m_BackBtn != null)
        {
            m_BackBtn.AddClickDelegate(BackDelegate);
        }

        // These subscriptions are made only here; UpdateCard calls InitData, not Init, so they are
        // not added twice.
        m_CardSelect.onSelectChange += OnSelectChange;
        m_CardSelect.onSelectBound += OnSelectBound;
        InitData();

    }

    void InitData()
    {

       InitCardData();
       if (m_AllCardbagNumber != null)
            m_AllCardbagNumber.text = m_CardList.Count + "/" + PlayerInfomation.Instance.BagCardCapacity;

       m_CardSelect.Init(m_CardList);
    }

    /// <summary>
    /// 请求初始化这个界面的所有的卡片
    /// </summary>
    protected virtual void InitCardData()
    {
        Debug.LogError("Parent InitCardData");
        m_CardList = PlayerInfoDataTool.GetAllCards();
        // MaxSelect equals the number of cards, so every listed card can be selected.
        m_CardSelect.MaxSelect = m_CardList.Count;
    }

    public void UpdateCard()
    {
        InitData();
    }

    protected virtual void LeftDelegate(GameObject gObj)
    {
        Debug.LogError("Parent,LeftDelegate");
    }

    protected virtual void RightDelegate(GameObject gObj)
    {
        
    }

    protected virtual void CenterDelegate(GameObject gObj)
    {
        
    }

    protected virtual void BackDelegate(GameObject gObj)
    {
        
    }

    void OnSelectChange(List<CardInfo> cardList)
    {
        m_SelectCardList = cardList;
    }

    void OnSelectBound(DeckItem_Select tDs, bool isSelect)
    { 
    }

    public delegate void OnSelectFinish(List<CardInfo> itemList);
}
