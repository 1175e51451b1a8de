/*
 * A card picker for one expedition slot, split into own-card, friend and clan tabs that are
 * swapped by moving their roots on and off screen. Set copies the given lists, keeps the slot
 * index and builds one button per own card and per friend. A chosen entry closes the picker and
 * reports the slot index with either the card or the friend's player info through onSelectCard,
 * the other argument being null.
 */
using UnityEngine;
using System.Collections.Generic;
public class Panel_ExpeditionSelectCard : MonoBehaviour
{
    public delegate void OnSelectCard(int pIndex, CardInfo pCInfo, PlayerInfo pPInfo);
    public OnSelectCard  onSelectCard;

    [SerializeField]
    XUIButton m_BackBtn;
    [SerializeField]
    XUIButton m_CardBtn;
    [SerializeField]
    XUIButton m_FirendBtn;
    [SerializeField]
    XUIButton m_ClanBtn;
    [SerializeField]
    NGUIGrid m_CardGrid;
    [SerializeField]
    NGUIGrid m_FirendGrid;
    [SerializeField]
    NGUIGrid m_ClanGrid;
    [SerializeField]
    ExpeditionCardInfoItem m_CardPrefab;
    [SerializeField]
    ExpeditionCardInfoItem m_FriendPrefab;
    [SerializeField]
    ExpeditionCardInfoItem m_ClanPrefab;
    [SerializeField]
    GameObject m_TipObj;
    [SerializeField]
    List<GameObject> m_ObjList;

    List<CardInfo> m_CardInfoList;
    List<PlayerInfo> m_PlayerInfoList;
    /// <summary>
    /// Slot index handed in by Set and passed back unchanged with the selection.
    /// </summary>
    int m_Index;



    void Start()
    {
        InputManager.Instance.Register(BackDelegate);
        Init();
    }
    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        MenuObject.Instance.On_CloseGiftHome();
        // Clearing the callback here drops the caller's handler together with the panel.
        onSelectCard = null;
    }
    
    void Init()
    {   SwitchState(0);
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_CardBtn.AddClickDelegate(CardDelegate);
        m_FirendBtn.AddClickDelegate(FriendDelegate);
        m_ClanBtn.AddClickDelegate(ClanDelegate);
        m_ClanBtn.AddPreResponder(ClanPressDelegate);
    }

    void CardDelegate(GameObject gObj)
    {
        SwitchState(0);
    }
    void FriendDelegate(GameObject gObj)
    {
        SwitchState(1);
    }
    void ClanDelegate(GameObject gObj)
    {
        SwitchState(2);
    }
    /// <summary>
    /// Tab index matches the position in m_ObjList: 0 cards, 1 friends, 2 clan; only the matching
    /// root sits at the origin, the rest go to x -6000.
    /// </summary>
    void SwitchState(int tFlag)
    {
        for (int i = 0, max = m_ObjList.Count; i < max; ++i)
        {
            if (i == tFlag)
            {
                m_ObjList[i].transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                m_ObjList[i].transform.localPosition = new Vector3(-6000, 0, 0);
            }
        }
    }

    /// <summary>
    /// Registered as a pre-responder on the clan tab: it clears the pressed button's PreClickValid
    /// and shows a coming-soon popup.
    /// </summary>
    void ClanPressDelegate(GameObject gObj)
    {
        gObj.GetComponent<XUIButton>().PreClickValid = false;
        PanelManagerCtrl.ShowPopup(StringLoc.Loc("tcomingsoon"));
    }


    /// <summary>
    /// Back input and the back button both end here.
    /// </summary>
    void BackDelegate()
    {
        MenuObject.Instance.HidePanel(true);
        Panel_Top.Instance.ShowBottom(true);
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    void BackDelegate(GameObject gObj)
    {
        BackDelegate();
    }

    void InitInfo()
    {
        InitCreateItem();
        NGUITools.SetActive(m_TipObj, false);
    }

    /// <summary>
    /// Items whose CanUseFlag is set are ignored; otherwise the picker is closed first and the
    /// callback then reports the card with a null friend.
    /// </summary>
    void SelectCard(GameObject gObj)
    {
        ExpeditionCardInfoItem tInfoItem = gObj.GetComponent<ExpeditionCardInfoItem>();
        if (tInfoItem.CanUseFlag) return;
        BackDelegate(gObj);
        if (onSelectCard != null)
        {
            onSelectCard(m_Index, tInfoItem.Info,null);
        }
    }
    void SelectFriendCard(GameObject gObj)
    {
        ExpeditionCardInfoItem tInfoItem = gObj.GetComponent<ExpeditionCardInfoItem>();
        if (tInfoItem.CanUseFlag) return;
        BackDelegate(gObj);
        if (onSelectCard != null)
        {
            onSelectCard(m_Index, null, tInfoItem.mPlayInfo);
        }
    }
    /// <summary>
    /// Own cards and friends go to separate grids, each button wired to its own selection handler
    /// so the callback fills the right argument.
    /// </summary>
    void InitCreateItem()
    {
        LogManager.Log_Debug("Expedition_Select_Card Num:" + m_CardInfoList.Count);
        for (int i = 0, max = m_CardInfoList.Count; i < max; ++i)
        {
            GameObject obj = NGUITools.AddChild(m_CardGrid.gameObject, m_CardPrefab.gameObject);
            ExpeditionCardInfoItem mcItem = obj.GetComponent<ExpeditionCardInfoItem>();
            mcItem.Set(m_CardInfoList[i]);
            XUIButton mBtn = mcItem.GetComponent<XUIButton>();
            mBtn.AddClickDelegate(SelectCard);
        }
        m_CardGrid.Reposition();
        for (int i = 0, max = m_PlayerInfoList.Count; i < max; ++i)
        { 
            GameObject obj = NGUITools.AddChild(m_FirendGrid.gameObject, m_FriendPrefab.gameObject);
            ExpeditionCardInfoItem mcItem = obj.GetComponent<ExpeditionCardInfoItem>();
            mcItem.Set(m_PlayerInfoList[i]);
            XUIButton mBtn = mcItem.GetComponent<XUIButton>();
            mBtn.AddClickDelegate(SelectFriendCard);
        }
    }

    public void Set(List<CardInfo> pCardList,List<PlayerInfo> pPlayerInfoList,int pIndex)
    {
        Debug.LogError("pCardList:" + pCardList.Count + "pPlayerInfoList:"+pPlayerInfoList.Count);
        m_CardInfoList = new List<CardInfo>(pCardList);
        m_PlayerInfoList = new List<PlayerInfo>(pPlayerInfoList);
        m_Index = pIndex;
        InitInfo();
    }

    public void TipForNoCanUseFriend(bool pFlag)
    {
        NGUITools.SetActive(m_TipObj, pFlag);
    }



}
