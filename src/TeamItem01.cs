/*
 * Shows a preset team read-only. Set copies a deck, sends a per-slot card ID list to the
 * TeamSutbelVFXItem, fills the holders and sets the use label. When the type is 1, each
 * lost-island marker is switched on for a card whose LostIslandValid is false. SetType must be
 * called before Set for the markers to reflect the type, and InitSetLabel replaces the label text
 * after Set.
 */
using System.Collections.Generic;
using UnityEngine;

public class TeamItem01 : MonoBehaviour
{
    [SerializeField]
    NGUILabel m_SetLabel;

    [SerializeField]
    TeamSutbelVFXItem m_TeamSutbelVFXItem;
   

    [SerializeField]
    List<TeamCardHolder_New> m_CardList = new List<TeamCardHolder_New>();

    [SerializeField]
    List<GameObject> m_LostIslandObjList = new List<GameObject>();

    public DeckInfo m_DeckInfo = new DeckInfo();

    /// <summary>
    /// Only the value 1 changes behaviour, in InitTeamInfo.
    /// </summary>
    int m_Type = 0;

    public int TeamItemType
    {
        get { return m_Type; }
    }

    void Start()
    {
        
    }

#region 内部调用函数
    /// <summary>
    /// 拷贝信息
    /// </summary>
    void CopyInfo(DeckInfo pDeckInfo)
    {
        m_DeckInfo.ID = pDeckInfo.ID;
        m_DeckInfo.LeaderTeamSlot = pDeckInfo.LeaderTeamSlot;

        m_DeckInfo.CardSlot.Clear();
        foreach (KeyValuePair<int, CardInfo> pair in pDeckInfo.CardSlot)
        {
            int key = pair.Key;
            var cardInfo = pair.Value;
            m_DeckInfo.CardSlot.Add(key, cardInfo);
        }
        // Runs after the copy because InitSutbelItem reads m_DeckInfo.
        InitSutbelItem(pDeckInfo);
    }
    void InitSutbelItem(DeckInfo pDeckInfo)
    {
        // Builds one entry per GameEnum.TeamMaxNum slot, with 0 for empty slots;
        // TeamSutbelVFXItem.Set rejects lists whose length differs from its object count.
        List<int> cardList = new List<int>();
        for (int i = 0; i < GameEnum.TeamMaxNum; i++)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                cardList.Add(m_DeckInfo.GetCard(i).ID);
            }
            else 
            {
                cardList.Add(0);
            }
        }
        if (m_TeamSutbelVFXItem != null)
        {
            m_TeamSutbelVFXItem.Set(cardList);
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        InitCardDelegate();
        InitTeamInfo();
        InitUseLable();
    }

    void InitCardDelegate()
    {
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            XUIButton XBtn = m_CardList[i].GetComponent<XUIButton>();
            if (XBtn == null)
                continue;
            XBtn.AddClickDelegate(ClickDelegate);
        }
    }

    void InitTeamInfo()
    {
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_DeckInfo.GetCard(i) != null)
            {
                m_CardList[i].Set(m_DeckInfo.ID, m_DeckInfo.GetCard(i));
            }
            else
            {
                m_CardList[i].MakeEmpty();
            }
        }
        if (m_Type == 1)
        {
            // Marker i is tied to deck slot i, so a marker is shown only for a card that is
            // present and has LostIslandValid false.
            for (int i = 0; i < m_LostIslandObjList.Count; i++)
            {
                if (m_DeckInfo.GetCard(i) != null)
                {
                    m_LostIslandObjList[i].SetActive(!m_DeckInfo.GetCard(i).LostIslandValid);
                }
                else
                {
                    // Empty slots always hide their marker.
                    m_LostIslandObjList[i].SetActive(false);
                }
            }
        }
    }
    void ClickDelegate(GameObject _Obj)
    {

    }
    void InitUseLable()
    {
        if (m_SetLabel != null)
        {
            m_SetLabel.text = StringLoc.Loc("UI_PrefabTeamUse");
        }
    }
    #endregion


    #region 外部调用函数
  
    public void Set(DeckInfo pDeckInfo)
    {
        CopyInfo(pDeckInfo);
        Init();
    }

    public void SetType(TeamItem_Type _Type)
    {
        // Stores the enum's integer value for the check against 1.
        m_Type =(int) _Type;
    }

    public void InitSetLabel()
    {
        if (m_SetLabel != null)
        {
            m_SetLabel.text = StringLoc.Loc("UI_PrefabTeamSet");
        }
    }
    #endregion
}
