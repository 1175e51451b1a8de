/*
 * Shows one mine entry in the UI, filling labels, icons, card slots and formation objects from the
 * MineHoleSimpleInfo passed to Set, and rebuilding all of them on each Set call. Start only loads
 * the background and wires the attack and search-again buttons, so the displayed data comes
 * entirely from Set and SetTeamInfo. Each frame Update refreshes the countdown and, through the
 * mIsDead flag shared with OnIsDead, switches the entry to its expired view once the mine stops
 * being valid. The attack button raises onLeftClick with the current info, and subclasses extend
 * the build through the empty virtual hooks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 野矿item.
/// </summary>
public class MineSimpleInfoItem : MonoBehaviour
{

    /// <summary>
    /// Many of the methods below check these inspector references for null and skip the related
    /// update when a reference is left empty.
    /// </summary>
    [SerializeField]
    private NGUITexture m_IconTexture;//矿图背景
    [SerializeField]
    private NGUILabel m_MineName;//矿名字
    [SerializeField]
    private NGUILabel m_RemainingLabel;//剩余时间
    [SerializeField]
    private NGUILabel m_ProduceLabel;//产出速度
    [SerializeField]
    private NGUILabel m_CumulativeProductionLabel;//累积产出
    [SerializeField]
    private NGUILabel m_CumulativeProductionLabel01;//掠夺的累积产出
    [SerializeField]
    private XUIButton m_AttackBtn;//攻击按钮
	
	//星石副本
	[SerializeField]
    private XUIButton m_SearchAgainBtn;//重新寻找按钮
	/// <summary>
	/// Filled by InitMineDefendCardInfoList, which reads Count on this list without a null check,
	/// so the list itself has to be assigned.
	/// </summary>
	[SerializeField]
	private List<Cardholder> m_CardHolderList;//卡牌图片holder

    //身份图标相关
    [SerializeField]
    private NGUITexture m_MineFriendIcon;//矿伙伴头像
    [SerializeField]
    private NGUITexture m_MineMainIcon;//矿别人头像

    //名字
    [SerializeField]
    private NGUILabel m_FriendName;
    [SerializeField]
    private NGUILabel m_MyName;//自己名字
    [SerializeField]
    private NGUILabel m_GuildName;//公会名称

    [SerializeField]
    private GameObject m_MyObj;//自己阵型
	[SerializeField]
	private GameObject m_OtherObj;//伙伴阵型
	//队伍战力
    [SerializeField]
    private NGUILabel m_PowerLabel;

    [SerializeField]
    private NGUILabel m_TeamBuff;//队伍加成信息
    [SerializeField]
    private BagShowItem m_BagItem;//掉落

    //矿的情况
    [SerializeField]
    private GameObject m_ActiviteObj;//可以进攻的对象
    [SerializeField]
    private GameObject m_DeadObj;//已失效的对象
    [SerializeField]
    private NGUISprite m_YuanIcon;//战力加成图片
    

    /// <summary>
    /// 0 means the active view is shown and 1 means the expired view; OnIsDead writes it and
    /// UpdateMineState reads it so the per-frame switch to expired happens once until the next Set.
    /// </summary>
    protected int mIsDead = 0;
    //矿的信息
    protected MineHoleSimpleInfo m_Info = null;

    // 添加事件
    public event OnLeftClick onLeftClick;

    /// <summary>
    /// Returns the same object given to Set; SetTeamInfo later replaces its cardinfo in place.
    /// </summary>
    public MineHoleSimpleInfo MineInfo
    {
        get
        {
            return m_Info;
        }
    }

    /// <summary>
    /// 通过 MonoBehaviour 进行初始化。
    /// </summary>
    void Start()
    {
        // Runs before the first Update; it only prepares the background and buttons, while data
        // arrives later through Set.
        Init();
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown is refreshed when no info is set, when mineType is not 0, or when the
        // defending list holds cards; a type 0 mine with an empty card list keeps the text written
        // during Set. With null info UpdateTime itself does nothing.
        if (m_Info == null || m_Info.mineType.Get() != 0 || m_Info.cardinfo.iteminfos.Count != 0)
        {
            UpdateTime();
        }

        UpdateMineState();
    }

    void OnDestroy()
    {
        OnChildDestroy();
    }

    /// <summary>
    /// 初始化子对象
    /// </summary>
    protected virtual void InitChild()
    {

    }

    /// <summary>
    /// 子对象被销毁
    /// </summary>
    protected virtual void OnChildDestroy()
    {

    }

    #region 初始化数据

    /// <summary>
    /// 子类初始化数据
    /// </summary>
    protected virtual void InitChildInfo()
    {

    }

    private void Init()
    {
        if (m_IconTexture != null)
        {
            ResourceManager.LoadTexture(m_IconTexture, "BigMapMine", true);
            m_IconTexture.gameObject.transform.localPosition = new Vector3(0, 0, 3);
        }

        if (m_AttackBtn != null)
        {
            m_AttackBtn.AddClickDelegate(AttackDelegate);
        }

        if (m_SearchAgainBtn != null)
        {
            m_SearchAgainBtn.AddClickDelegate(SearchAgainDelegate);
        }
        InitChild();
    }

    /// <summary>
    /// 更新剩余时间
    /// </summary>
    private void UpdateTime()
    {
        if (m_Info != null)
        {
            // mineLeftTime is formatted by PlayerInfoDataTool and then inserted as argument {0} of
            // the localized template.
            string Countdown = PlayerInfoDataTool.LeftTime03_Hour(m_Info.mineLeftTime);
            string label = string.Format(StringLoc.Loc("UI_Mine_Remaining"), Countdown);
            InitLabel(m_RemainingLabel, label);
        }
    }
	/// <summary>
    /// 更新矿藏占领情况
    /// </summary>
	private void UpdateMineState()
    {
        if (m_Info == null)
        {
            return;
        }
        // The mIsDead check keeps OnIsDead from running every frame once the entry is already
        // showing the expired view.
        if (IsOverMine() && mIsDead == 0)
        {
            OnIsDead(false);
        }
    }

    /// <summary>
    /// 是否失效
    /// </summary>
    /// <returns></returns>
    private bool IsOverMine()
    {
        // An isMineValild value of 0 marks the mine as expired; any other value counts as still
        // valid.
        return m_Info.isMineValild == 0;
    }

    private void InitLabel(NGUILabel pLabel, string txt)
    {
        if (pLabel != null)
        {
            pLabel.text = txt;
        }
    }

    /// <summary>
    /// OnIsDead runs first so the active or expired objects are set before content is filled, and
    /// the guild label is hidden here until InitGuildName is called with IsShow true. m_Info and
    /// its cardinfo must be non-null.
    /// </summary>
    private void InitInfo()
    {
        //初始化可以战斗状态
        OnIsDead(!IsOverMine());
        //矿通用信息
        InitMineInfo();
        //初始化魔矿信息
        InitMineDefendCardInfoList(m_Info.cardinfo);
        //初始化子对象的信息
        InitChildInfo();
        //初始化工会名称
        InitGuildName(string.Empty, false);
    }
    /// <summary>
    /// 初始化矿藏信息
    /// </summary>
    private void InitMineInfo()
    {
        //更新时间
        UpdateTime();
        //产出速度时间
        InitProduceInfo();
        //预期产出
        InitLabel(m_CumulativeProductionLabel, GetCumulativeProductionTxt());
        //当前可掠夺的产量
        InitEndMine();
        //初始化掉落图标
        InitBagItem();
        //初始化野矿名字
        InitMineName();
        //初始化卡牌和位置信息
        InitMineCardInfo();
        //初始化死亡信息
        InitCardHoderListInfo();
    }
    /// <summary>
    /// 初始化矿藏结束
    /// </summary>
    private void InitEndMine()
    {
        if (m_CumulativeProductionLabel01 == null)
        {
            return;
        }
        // The loot defaults to 0 when the drop ID has no entry in currentCanGetResources.
        int nLoot = 0;
        int tLevelID1 = GetDevilIDInfo();
        if (m_Info.currentCanGetResources.ContainsKey(tLevelID1))
        {
            nLoot = m_Info.currentCanGetResources[tLevelID1];
        }
        // This uses PlayerInfoDataTool.isMineValild rather than IsOverMine; when that call reports
        // the mine valid, the label keeps whatever text it had.
        if (!PlayerInfoDataTool.isMineValild(m_Info))
        {
            
            // Another player's nickname as owner selects the taken text; the local player's own
            // nickname selects the completed text.
            if (m_Info.mineOwnerNick != PlayerInfomation.Instance.NickName)
            {
                m_CumulativeProductionLabel01.text = string.Format(StringLoc.Loc("tMinetaken"), nLoot, CardTool.InItIcon(m_Info));
            }
            else
            {
                m_CumulativeProductionLabel01.text = string.Format(StringLoc.Loc("tMineComplete"), nLoot, CardTool.InItIcon(m_Info));
            }
        }
    }

    /// <summary>
    /// 初始化产出速度信息
    /// </summary>
    private void InitProduceInfo()
    {
        string label = string.Format(StringLoc.Loc("UI_Mine_ProduceHour"), m_Info.mineProduceSpeed, CardTool.InItIcon(m_Info));
        InitLabel(m_ProduceLabel, label);
    }

    /// <summary>
    /// 初始化魔矿名字
    /// </summary>
    private void InitMineName()
    {
        InitLabel(m_MineName, GetMinename());
    }

    /// <summary>
    /// 获取魔矿名字
    /// </summary>
    /// <returns></returns>
    private string GetMinename()
    {
        // Type 1 and type 0 get their own localized names; any other type yields an empty name.
        if (m_Info.mineType.Get() == 1)
        {
            return StringLoc.Loc("tBloodBath");
        }
        else if (m_Info.mineType.Get() == 0)
        {
            return StringLoc.Loc("tBloodGarden");
        }
        return string.Empty;
    }

    private string MineNameNumber()
    {
        string tIDNumber = m_Info.mineID.ToString();
        // Returns the last four characters of the ID, so 1234567 gives "4567"; an ID shorter than
        // four characters gives Substring a negative start and throws.
        return tIDNumber.Substring(tIDNumber.Length - 4);
    }
    /// <summary>
    /// 初始化队伍加成信息
    /// </summary>
    private void InitTeamBuff()
    {
        // The buff icon starts hidden and is shown again only when a buff entry with key 0, 1 or 2
        // and a nonzero value is found.
        if (m_YuanIcon != null)
        {
            m_YuanIcon.gameObject.SetActive(false);
        }
        if (m_TeamBuff == null)
        {
            return;
        }
        // Buff text is only built for mineType 1; other types clear both the text and the icon
        // sprite.
        if (m_Info.mineType.Get() != 1
            || m_OtherObj.gameObject == null)
        {
            m_TeamBuff.text = string.Empty;
            if (m_YuanIcon != null)
            {
                m_YuanIcon.spriteName = string.Empty;
            }
        }
        else
        {
            string tText = string.Empty;
            mapIntInt tBuffList = m_Info.buflist;
            bool mShowAdd = false;
            // A single "+" is placed before the first entry and every entry is followed by a
            // space, even one that adds no text. For example, entries 1:5 then 0:3 give "+" +
            // MATK(5) + " " + Hp(3) + " ", and the icon ends with the sprite of the last matching
            // entry visited.
            foreach (KeyValuePair<int, int> tItem in tBuffList)
            {
                if (!mShowAdd)
                {
                    mShowAdd = true;
                    tText += "+";
                }
                int tKey = tItem.Key;
                int tValue = tItem.Value;
                Debug.LogError("Buff: key:" + tKey + " tValue:" + tValue);
                if (tKey == 1 && tValue != 0)
                {
                    tText += string.Format(StringLoc.Loc("tBuffMATK"), tValue);
                    if (m_YuanIcon != null)
                    {
                        m_YuanIcon.spriteName = "zhili";
                        m_YuanIcon.gameObject.SetActive(true);
                    }
                }
                else if (tKey == 0 && tValue != 0)
                {
                    tText += string.Format(StringLoc.Loc("tBuffHp"), tValue);
                    if (m_YuanIcon != null)
                    {
                        m_YuanIcon.spriteName = "liliang";
                        m_YuanIcon.gameObject.SetActive(true);
                    }
                }
                else if (tKey == 2 && tValue != 0)
                {
                    tText += string.Format(StringLoc.Loc("tBuffATK"), tValue);
                    if (m_YuanIcon != null)
                    {
                        m_YuanIcon.spriteName = "minjie";
                        m_YuanIcon.gameObject.SetActive(true);
                    }
                }
                tText += " ";
            }

            // The text is wrapped in an NGUI color tag, with [-] closing it.
            m_TeamBuff.text = "[b41010]" + tText + "[-]";
        }
    }

    /// <summary>
    /// 初始化名字
    /// </summary>
    /// <param name="pFriendname"></param>
    private void InitFrendName(string pFriendname)
    {
        if (m_FriendName == null)
        {
            return;
        }
        m_FriendName.text = pFriendname;
    }

    /// <summary>
    /// 初始化名字
    /// </summary>
    /// <param name="pFriendname"></param>
    private void InitLeaderName(string pFriendname)
    {
        if (m_MyName == null)
        {
            return;
        }
        m_MyName.text = pFriendname;
    }

    private void OnIsDead(bool flag)
    {
        // A true flag shows the active object and sets mIsDead to 0; false shows the expired
        // object and sets it to 1.
        mIsDead = flag == true ? 0 : 1;
        if (m_ActiviteObj != null && m_DeadObj != null)
        {
            if (m_ActiviteObj != null && m_DeadObj != null)
            {
                m_ActiviteObj.SetActive(flag);
                m_DeadObj.SetActive(!flag);
            }
        }

        // Hides both formation objects whenever the mine is expired, whatever flag was passed.
        InitOverMineInfo();
    }

    /// <summary>
    /// 矿战斗掉落ID
    /// </summary>
    /// <returns></returns>
    private int GetDevilIDInfo()
    {
        int lvl = m_Info.mineLevel.Get();
        int produceType = m_Info.mineProduceType.Get();
        // The level and produce type map through CardTool to one ID, used both as the item key for
        // the drop icon and as the key into currentCanGetResources.
        int devilID = CardTool.GetDevilID(lvl, produceType);
        return devilID;
    }
    /// <summary>
    /// 初始化魔矿卡牌列表信息
    /// </summary>
    /// <param name="tArrayInfo"></param>
    private void InitMineDefendCardInfoList(SDefCardArrayInfo tArrayInfo)
    {
        vectorItemInfos tItem = tArrayInfo.iteminfos;
        Debug.Log("Mine Card Num:" + tItem.Count);
        int tCount = 0;
        // Slots are filled in list order, and a card with ID 0 is skipped. tCount counts only the
        // filled slots, so the second loop empties from that count upward. The filled slots
        // are packed toward the front, so every slot below tCount holds a current card.
        for (int i = 0, max = m_CardHolderList.Count; i < max; i++)
        {

            // Cards beyond the holder count are ignored. With five holders and cards A, 0, B,
            // slots 0 and 1 get A and B, and slots 2 to 4 are emptied.
            if (tItem.Count > i)
            {
                SItemInfo pInfo = (SItemInfo)tItem[i];

                if (pInfo.ID != 0)
                {
                    m_CardHolderList[tCount].Set(new CardInfo(pInfo, GameEnum.BAG_Other));
                    tCount++;
                }
            }
        }
        for (int j = tCount, max = m_CardHolderList.Count; j < max; j++)
        {
            m_CardHolderList[j].MakeEmpty();
        }
        // InitPower reads m_Info.cardinfo rather than tArrayInfo, which is why SetTeamInfo assigns
        // cardinfo before calling this method.
        InitPower();
        InitCardHoderListInfo();
    }
	/// <summary>
	/// 重新寻找按钮回调
	/// </summary>
	/// <param name="gObj"></param>
	private void SearchAgainDelegate(GameObject gObj)
    {
        // The wait indicator is shown before the request is sent, and nothing in this class hides
        // it again; the request carries the current mineType.
        PanelManagerCtrl.ShowWait();
        PlayerInfoDataTool.RemoveSearchMine();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
                ProtocolGame_SendRequest.exploreMine(m_Info.mineType));

    }
    private void AttackDelegate(GameObject gObj)
    {
        if (onLeftClick != null)
        {
            onLeftClick(m_Info);
        }
    }

    /// <summary>
    /// 初始化野矿上的卡牌信息
    /// </summary>
    private void InitMineCardInfo()
    {
        // InitPosition runs first to decide which formation objects are visible before their icons
        // and names are filled.
        InitPosition();
        InitMineMyCardInfo(m_Info.cardinfo);
        InitMineOtherCardInfo();
    }

    private void InitOverMineInfo()
    {
        if (m_MyObj != null && m_OtherObj != null && IsOverMine())
        {
            m_MyObj.SetActive(false);
            m_OtherObj.SetActive(false);
        }
    }
    private void InitMineMyCardInfo(SDefCardArrayInfo tArrayInfo)
    {
        if (m_MyObj == null)
        {
            return;
        }
        vectorItemInfos tItem = tArrayInfo.iteminfos;
        // leaderSlot indexes the card list; when it is out of range, the main icon is hidden and
        // the leader name cleared.
        int tLeader = m_Info.cardinfo.leaderSlot;
        if (tItem.Count > tLeader && m_MineMainIcon != null)
        {
            m_MineMainIcon.gameObject.SetActive(true);
            SItemInfo info = (SItemInfo)tItem[tLeader];
            PlayerInfoDataTool.LoadCardIcon(new CardInfo(info.ID), m_MineMainIcon);
            InitLeaderName(m_Info.mineOwnerNick);
        }
        else if (m_MineMainIcon != null)
        {
            InitLeaderName(string.Empty);
            m_MineMainIcon.gameObject.SetActive(false);
        }
    }
    private void InitMineOtherCardInfo()
    {
        InitTeamBuff();
        // Partner data only applies to mineType 1, the only type whose partner formation
        // InitPosition shows.
        if (m_Info.mineType.Get() != 1
            || m_OtherObj.gameObject == null)
        {
            return;
        }
        vectorItemInfos tItem = m_Info.assistantCardInfo.iteminfos;
        // Only the first assistant card is shown; with no assistant cards, the icon is hidden and
        // a localized placeholder name is used.
        if (tItem.Count >= 1 && m_MineFriendIcon != null)
        {
            NGUITools.SetActive(m_MineFriendIcon.gameObject, true);
            SItemInfo info = (SItemInfo)tItem[0];
            PlayerInfoDataTool.LoadCardIcon(new CardInfo(info.ID), m_MineFriendIcon);
            InitFrendName(m_Info.assistantNick);
        }
        else if (m_MineFriendIcon != null)
        {
            NGUITools.SetActive(m_MineFriendIcon.gameObject, false);
            InitFrendName(StringLoc.Loc("tMineFriend"));
        }

    }
    private void InitBagItem()
    {
        if (m_BagItem == null)
        {
            return;
        }
        int DevilID = GetDevilIDInfo(); 
        // The drop item is set only when the ID exists in ItemData; otherwise m_BagItem keeps its
        // previous contents.
        if (DataManager.Instance.ItemData.ContainsKey(DevilID))
        {
            m_BagItem.Set(DevilID, 0);
        }
    }
    /// <summary>
    /// 获取预期产出文本
    /// </summary>
    /// <returns></returns>
    private string GetCumulativeProductionTxt()
    {
        int nLoot = 0;
        int tLevelID = GetDevilIDInfo();
        if (m_Info.currentCanGetResources.ContainsKey(tLevelID))
        {
            nLoot = m_Info.currentCanGetResources[tLevelID];
        }
        string label = string.Format(StringLoc.Loc("UI_Mine_CumulativeProduction"), nLoot, CardTool.InItIcon(m_Info));
        return label;
    }
    private void InitPosition()
    {
        if (m_MyObj == null
            || m_OtherObj == null)
        {
            return;
        }
        if (m_MyObj != null && m_OtherObj != null && IsOverMine())
        {
            m_MyObj.SetActive(false);
            m_OtherObj.SetActive(false);
            return;
        }

        // Type 1 places the own and partner formations side by side at x -180 and 180; other types
        // center the own formation and hide the partner one.
        if (m_Info.mineType.Get() == 1)
        {
            m_MyObj.transform.localPosition = new Vector3(-180, 0, 0);
            m_OtherObj.transform.localPosition = new Vector3(180, 0, 0);
            m_MyObj.SetActive(true);
            m_OtherObj.SetActive(true);
        }
        else
        {
            m_MyObj.transform.localPosition = new Vector3(0, 0, 0);
            m_OtherObj.transform.localPosition = new Vector3(180, 0, 0);
            m_MyObj.SetActive(true);
            m_OtherObj.SetActive(false);
        }
    }
    private void InitPower()
    {
        if (m_PowerLabel == null)
        {
            return;
        }
        m_PowerLabel.text = string.Format(StringLoc.Loc("tCardPower"), PlayerInfoDataTool.TeamPower(m_Info.cardinfo));
    }
	/// <summary>
    /// 初始化图片侦查中
    /// </summary>
	protected virtual void InitCardHoderListInfo()
	{
		
	}

    /// <summary>
    /// 设置野矿数据
    /// </summary>
    /// <param name="pInfo"></param>
    public void Set(MineHoleSimpleInfo pInfo)
    {
        // The reference is stored, not copied, and every part of the view is then rebuilt from it.
        m_Info = pInfo;

        InitInfo();
    }
	
	
	#region 替换矿伙伴
	
	/// <summary>
    /// 进攻阵型是替换矿伙伴的时候
    /// </summary>
    /// <param name="tArrayInfo"></param>
    public void SetTeamInfo(SDefCardArrayInfo tArrayInfo)
    {
        // cardinfo is replaced first because InitPower and InitMineMyCardInfo read it from m_Info
        // rather than from the argument.
        m_Info.cardinfo = tArrayInfo;
        InitMineDefendCardInfoList(tArrayInfo);
        InitMineMyCardInfo(tArrayInfo);
    }
    #endregion

    /// <summary>
    /// 初始化工会名字
    /// </summary>
    public void InitGuildName(string tGuildName, bool IsShow)
    {
        if (m_GuildName == null)
        {
            return;
        }

        // With IsShow false, or with an empty name, the label is hidden; the name must be non-null
        // when IsShow is true, since its Length is read.
        if (IsShow)
        {
            if (tGuildName.Length != 0)
            {
                NGUITools.SetActive(m_GuildName.gameObject, true);
                m_GuildName.text = string.Format(StringLoc.Loc("tGuildN"), tGuildName);
            }
            else
            {
                NGUITools.SetActive(m_GuildName.gameObject, false);
            }
            m_GuildName.FitLabel();
        }
        else
        {
            NGUITools.SetActive(m_GuildName.gameObject, false);
        }
    }
    #endregion

    /// <summary>
    /// Signature of onLeftClick; the argument is the item's current mine info.
    /// </summary>
    public delegate void OnLeftClick(MineHoleSimpleInfo pInfo);
}
