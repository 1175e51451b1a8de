/*
 * Shows one guild hire card that can be selected. Set stores the owner's player ID and the hire
 * info, builds a CardInfo in the guild employ bag for the card holder, and fills the cost and
 * owner name. Unless time-state mode is on, it also checks the guild use-card map for a cooldown
 * on this card's slot. A click first reaches EmployResponder, which asks onCheckCanSelectEmploy
 * and can clear PreClickValid, and then DelegateEmploy, which toggles selection and raises
 * onSelectEmply. IsCanClick gates both, and it is cleared by an active cooldown, OnHideClick and
 * SetState.
 */
using UnityEngine;

public class EmployCardItem : MonoBehaviour
{
    [SerializeField]
    Cardholder			m_CardHolder;
    [SerializeField]
    NGUILabel			m_CostLab;
    [SerializeField]
    NGUILabel			m_EmployNameLab;
    [SerializeField]
    GameObject			m_SelectObj;

    SHireCardInfo		m_sHireCardInfo;
    [SerializeField]
    GameObject			m_TimeObj;

    XUIButton m_EmployBtn;	

    long				m_PlayerID;
   
    bool				IsSelectFlag = false;
    bool				m_ShowTimeStateFlag = false;
    /// <summary>
    /// The handlers receive the new selection state, the card's info and the ID of the player who
    /// owns the card.
    /// </summary>
    public delegate void On_SelectEmploy(bool _IsSelect,CardInfo _Info,long _PlayerID);
    public event On_SelectEmploy onSelectEmply;
    /// <summary>
    /// 是否可以点击标记，在搜索伙伴成功的时候应为true，其余情况下应为false。
    /// </summary>
    bool IsCanClick = true;
    /// <summary>
    /// The handler receives the selection state the click would produce. Returning true marks the
    /// clicked button's PreClickValid as false.
    /// </summary>
    public delegate bool On_CheckCanSelectEmploy(bool _IsSelect,CardInfo _Info,long _PlayerID);
    public event On_CheckCanSelectEmploy onCheckCanSelectEmploy;
    
    public long PlayerID { get { return m_PlayerID; } }

    void Start()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(DelegateEmploy);
        gameObject.GetComponent<XUIButton>().AddPreResponder(EmployResponder);
        Init();
    }
    void Init()
    {
        
    }

    void InitInfo(string _PlayerName)
    {
        CardInfo tInfo = new CardInfo(m_sHireCardInfo.cardInfo,GameEnum.BAG_GuildEmplpy);
        tInfo.PlayerID = m_PlayerID;
        m_CardHolder.Set(tInfo);
        m_CostLab.text = string.Format(StringLoc.Loc("UI_EmplpyCost"),m_sHireCardInfo.sellPrice);
        m_EmployNameLab.text = _PlayerName;
        //设置冷却时间
        InitState();

        CheckCanUse();
    }
    void InitState()
    {     
        // In time-state mode the cooldown lookup is skipped, so the time marker and IsCanClick
        // keep whatever they held before.
        if( !m_ShowTimeStateFlag )
        {
            bool tFlag = true;

            if (PlayerInfomation.Instance.GuildUseCardMap.ContainsKey(m_PlayerID))//Sever表示该冷却内所有的cd数据
            {
                SGuildMemberUseInfo tInfo = PlayerInfomation.Instance.GuildUseCardMap[m_PlayerID];
                if (tInfo.hireMap.ContainsKey(m_sHireCardInfo.cardInfo.slot))//这个伙伴的CD
                {
                    SCardUseInfo tUserInfo = tInfo.hireMap[m_sHireCardInfo.cardInfo.slot];
                    // The card is usable once the synced system time passes useTime, and the time
                    // marker stays visible until then. With no record for the player or slot,
                    // tFlag stays true and IsCanClick is left as it was.
                    tFlag =  SyncTime.GetSystemTimeLong() > tUserInfo.useTime;
                    IsCanClick = tFlag;
                }
            }

            m_TimeObj.gameObject.SetActive(!tFlag);
        }
    }
    void CheckCanUse()
    {

    }
    void ChangeState(bool _Flag)
    {
        IsSelectFlag = _Flag;
        m_SelectObj.SetActive(IsSelectFlag);
    }
	void OnClick(){
	}
    void DelegateEmploy(GameObject _Obj)
    {
        if( !IsCanClick )
        {
            return;
        }
        // The toggle happens before the event, so handlers receive the state after the click.
        ChangeState(!IsSelectFlag);
        if( onSelectEmply != null )
        {
            onSelectEmply(IsSelectFlag,m_CardHolder.Card.Info,m_PlayerID);
        }
    }
    void EmployResponder(GameObject _Obj)
    {
        if( !IsCanClick )
        {
            return;
        }
        // The check is made against the state the click would produce, which is the inverse of the
        // current selection.
        if (onCheckCanSelectEmploy!=null && onCheckCanSelectEmploy(!IsSelectFlag, m_CardHolder.Card.Info, m_PlayerID)==true)
        {
            _Obj.GetComponent<XUIButton>().PreClickValid = false;
        }
    }

    public void  Set(SHireCardInfo _sHireCardInfo,string _PlayerName,long _PlayerID)
    {
        m_PlayerID = _PlayerID;
        m_sHireCardInfo = _sHireCardInfo;
        InitInfo(_PlayerName);
    }
    /// <summary>
    /// 加入显示时间状态
    /// </summary>
    /// <param name="_PlayerName"></param>
    /// <param name="_PlayerID"></param>
    public void Set(SHireCardInfo _sHireCardInfo,string _PlayerName, long _PlayerID,bool _ShowTimeStateFlag)
    {
        m_ShowTimeStateFlag = _ShowTimeStateFlag;
        // The flag is stored before the base Set runs, so the InitState call inside it already
        // sees the flag.
        Set(_sHireCardInfo,_PlayerName, _PlayerID);
    }
    /// <summary>
    /// 加入选择状态
    /// </summary>
    /// <param name="_PlayerName"></param>
    /// <param name="_PlayerID"></param>
    public void Set(SHireCardInfo _sHireCardInfo,string _PlayerName, long _PlayerID, bool _ShowTimeStateFlag, bool _Flag)
    {
        m_ShowTimeStateFlag = _ShowTimeStateFlag;
        Set(_sHireCardInfo,_PlayerName, _PlayerID);
        // The forced state is applied after the fill: it clears the selection, disables clicks and
        // shows the time marker.
        if( _Flag )//选择状态
        {
            SetState();
        }
    }
    public void OnHideClick()
    {
        // Clicks are disabled first, and then the selection marker is hidden. No event is raised.
        IsCanClick = false;
        IsSelectFlag = false;
        ChangeState(IsSelectFlag);
    }
    public void OnShowState()
    {
        // Flips only the marker, whatever the value of IsCanClick, and raises no event.
        ChangeState(!IsSelectFlag);
    }
    /// <summary>
    /// A card is identified by its owner's player ID together with its bag slot.
    /// </summary>
    public bool IsEqual( CardInfo _Info )
    {
        return _Info.PlayerID == m_PlayerID && _Info.bagSlot == m_sHireCardInfo.cardInfo.slot;
    }
    public bool IsEqual( long _PlayerID , int _Slot)
    {
        return _PlayerID == m_PlayerID && _Slot == m_sHireCardInfo.cardInfo.slot;
    }
    public void SetState()
    {
        IsSelectFlag = false;
        IsCanClick = false;
        m_TimeObj.gameObject.SetActive(true);
    }
}
