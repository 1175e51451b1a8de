/*
 * Lists the benefits of one VIP level. Set stores the level and writes the title, then Init looks
 * the level up in VIPnewVIPData. Each setter writes one localized label, and UpdateTextState shows
 * that label only for a positive value other than 999999. The table is repositioned after all
 * labels are set. If the level has no entry, every benefit label keeps its previous text and
 * visibility.
 */
using UnityEngine;

public class VIPInfoItem : MonoBehaviour 
{
    [SerializeField]
    private NGUILabel _VipLevelText;
    [SerializeField]
    private NGUILabel _ArenaBattle;
    [SerializeField]
    private NGUILabel _HardMode;
    [SerializeField]
    private NGUILabel _LostIsland;
    [SerializeField]
    private NGUILabel _LostIslandMultiply;
    [SerializeField]
    private NGUILabel _FreeSummonTime;
    [SerializeField]
    private NGUILabel _PurgeType;
    [SerializeField]
    private NGUILabel _PurgeTicket;
    [SerializeField]
    private NGUILabel _Hope;
    [SerializeField]
    private NGUILabel _GoldExchange;
    [SerializeField]
    private NGUILabel _VipShop;
    [SerializeField]
    private NGUILabel _RaidBoss;
    [SerializeField]
    private NGUILabel _MineText;
    [SerializeField]
    private NGUILabel _EmployMaxNumText;
    [SerializeField]
    private NGUILabel _HopeLimitText;
    [SerializeField]
    private NGUILabel _AutoSpeedText;
    [SerializeField]
    private NGUILabel _RestoreOneHopeText;
    [SerializeField]
    private NGUILabel _SendCardsText;
    [SerializeField]
    private NGUITable m_Table;

    /// <summary>
    /// Written by Set and read by Init for the lookup.
    /// </summary>
    public int _VipLevel;

    private void Start()
    {

    }

    public void Set(int tVipLevel)
    {
        _VipLevel   = tVipLevel;
       _VipLevelText.text  = string.Format(StringLoc.Loc("tVIPLevel"), _VipLevel);
        Init();
    }

    private void Init()
    {
        if (DataManager.Instance.VIPnewVIPData.ContainsKey(_VipLevel))
        {
            VIPnewVIPData vipData = DataManager.Instance.VIPnewVIPData[_VipLevel];

            SetVIPArenabattle(vipData.ArenaAttackNum);
            SetVIPHardMode(vipData.HardNum);
            SetVIPLostIslandReset(vipData.LsReset);
            SetVIPLostIslandReward(vipData.LsReWard);
            SetVIPFreeSummon(vipData.GoldShortTime);
            SetVIPPurge(vipData.Sweeping);
            SetVipFreePurgeTicket(vipData.SweepingTicket);
            SetVipHopePurchase(vipData.BuyHopeNum);
            SetVipGoldExchange(vipData.TouchStone);
            SetVipShop(vipData.VipShop);
            SetVIpRaidBoss(vipData.RaidbossNum);
            SetMineText(vipData.MineMaxNum);
            SetEmployeMaxNum(vipData.EmployeMaxNum);
            SetHopeLimit(vipData.HopeLimit);
            SetAutoSpeed(vipData.AutoSpeed);
            SetRestoreOneHope(vipData.SecondsReply);
            SetSendCard(vipData.SendCards);
            m_Table.Reposition();
        }
    }
  
    private void SetHopeLimit(int HopePoint)
    {
        _HopeLimitText.text = string.Format(StringLoc.Loc("fHopeLimit"), HopePoint);
        UpdateTextState(_HopeLimitText, HopePoint);
    }

    private void SetAutoSpeed(int fTimes)
    {
        _AutoSpeedText.text = string.Format(StringLoc.Loc("fAutoSpeed"), fTimes);
        UpdateTextState(_AutoSpeedText, fTimes);
    }

    private void SetMineText(int MineNum)//矿井个数
    {
        _MineText.text = string.Format(StringLoc.Loc("tVipMine"), MineNum);
        UpdateTextState(_MineText, MineNum);
    }

    /// <summary>
    /// Parses "ID+Num", so "1001+2" gives ID 1001 and Num 2. An empty string or one without '+'
    /// leaves both at 0, which hides the label. Visibility follows Num only.
    /// </summary>
    private void SetSendCard(string _text)
    {
        int ID = 0;
        int Num = 0;
        if (_text.Length > 0)
        {
            string[] tString = _text.Split('+');
            if (tString.Length >= 2)
            {
                // int.Parse throws if either part is not a number.
                ID = int.Parse( tString[0]);
                Num = int.Parse(tString[1]);
            }
        }


        _SendCardsText.text = string.Format(StringLoc.Loc("tVipSendCard"), GetItemName(ID), Num);
        UpdateTextState(_SendCardsText, Num);
      

    }

    /// <summary>
    /// Looks up a card name first and then an item name, and returns an empty string when neither
    /// table has the ID (for example ID 0).
    /// </summary>
    private string GetItemName(int Id)
    {
        string id = string.Empty;

        if (DataManager.Instance.CardData.ContainsKey(Id))
        {
            id = DataManager.Instance.CardData[Id].Name;
        }
        else if (DataManager.Instance.ItemData.ContainsKey(Id))
        {
            id = DataManager.Instance.ItemData[Id].Name;
        }
        return id;
    }

    private void SetRestoreOneHope(int fNum)
    {
        // Both the text and the visibility use RecoveryOneHopeSecond minus fNum. If that constant
        // were 300 and fNum 60, the label would show 240.
        _RestoreOneHopeText.text = string.Format(StringLoc.Loc("fRestoreOneHope"), GameEnum.RecoveryOneHopeSecond - fNum);
        UpdateTextState(_RestoreOneHopeText, GameEnum.RecoveryOneHopeSecond - fNum);
    }
    /// <summary>
    /// 员工个数
    /// </summary>
    private void SetEmployeMaxNum(int fEmployeMaxNum)
    {
        _EmployMaxNumText.text = string.Format(StringLoc.Loc("fEmployMaxNum"), fEmployeMaxNum);
        UpdateTextState(_EmployMaxNumText, fEmployeMaxNum);
    }

    /// <summary>
    /// 竞技场次数
    /// </summary>
    private void SetVIPArenabattle(int ArenaAttackNum)
    {
        _ArenaBattle.text = string.Format(StringLoc.Loc("fRestoreArenaBattles"), ArenaAttackNum);
        UpdateTextState(_ArenaBattle, ArenaAttackNum);
    }
    /// <summary>
    /// 挑战地狱模式次数
    /// </summary>
    private void SetVIPHardMode(int HardNum)
    {
        _HardMode.text = string.Format(StringLoc.Loc("fReplayHardMode"), HardNum);
        UpdateTextState(_HardMode, HardNum);
    }

    private void SetVIPLostIslandReset(int LsReset)
    {
        _LostIsland.text = string.Format(StringLoc.Loc("fReplayLostIsland"), LsReset);
        UpdateTextState(_LostIsland, LsReset);
    }
    private void SetVIPLostIslandReward(int LsReWard)
    {
        _LostIslandMultiply.text = string.Format(StringLoc.Loc("fLostIslandmultiplier"), LsReWard);
        UpdateTextState(_LostIslandMultiply, LsReWard);
    }

    private void SetVIPFreeSummon(int GoldShortTime)
    {

        // Integer division by 60, so 720 gives 48 - 12 = 36, and 90 gives 48 - 1 = 47. Visibility
        // follows the raw GoldShortTime, not the computed time.
        int time = 48-(GoldShortTime / 60);//固定时间为48小时=2880
        _FreeSummonTime.text = string.Format(StringLoc.Loc("fFreePremiumSummon"), time);
        UpdateTextState(_FreeSummonTime,GoldShortTime);
    }
    /// <summary>
    /// 扫荡
    /// </summary>
    private void SetVIPPurge(int Sweeping)
    {
        if (Sweeping == 1)//次数为 1表示普通扫荡，2表示全部扫荡
        {
            _PurgeType.text = string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tPurge"));
        }
        else if(Sweeping ==2)
        {
            _PurgeType.text = string.Format(StringLoc.Loc("fPurgeType"), StringLoc.Loc("tSuperPurge"));
        }
        // With a positive value other than 1 or 2 the text is not rewritten, but the label is
        // still shown.
        UpdateTextState(_PurgeType, Sweeping);

    }

    private void SetVipFreePurgeTicket(int SweepingTicket)
    {

        _PurgeTicket.text = string.Format(StringLoc.Loc("fFreePurgeTickets"), SweepingTicket);
        UpdateTextState(_PurgeTicket, SweepingTicket);
    }

    private void SetVipHopePurchase(int BuyHopeNum)
    {
        _Hope.text = string.Format(StringLoc.Loc("fRestoreHope"), BuyHopeNum);
        UpdateTextState(_Hope, BuyHopeNum);
    }
    /// <summary>
    /// 金币兑换灵魂币
    /// </summary>
    private void SetVipGoldExchange(int TouchStone)
    {
        _GoldExchange.text = string.Format(StringLoc.Loc("fGoldtoSoulCoinExchange"), TouchStone);
        UpdateTextState(_GoldExchange, TouchStone);
    }
    /// <summary>
    /// VIP商店
    /// </summary>
    private void SetVipShop(int VipShop)
    {
        if (VipShop == 0)//标记值VipShop = 0  =  不开启 ,等于 1 = 开启
        {
            _VipShop.text = string.Format(StringLoc.Loc("fVIPShop"), StringLoc.Loc("tVIPShopLock"));
        }
        else if (VipShop == 1)
        {
            _VipShop.text = string.Format(StringLoc.Loc("fVIPShop"), StringLoc.Loc("tVIPShopUnlock"));
        }
        // With VipShop 0 the locked text is written, but UpdateTextState then hides the label, so
        // only the unlocked text is ever visible.
        UpdateTextState(_VipShop, VipShop);
    }
    /// <summary>
    /// 公会BOSS
    /// </summary>
    private void SetVIpRaidBoss(int RaidbossNum)
    {
        _RaidBoss.text = string.Format(StringLoc.Loc("fRestoreRaidBossBattles"), RaidbossNum);
        UpdateTextState(_RaidBoss, RaidbossNum);
    }


    /// <summary>
    /// Applies to every benefit label: Num 0, a negative Num or exactly 999999 hides it. Any other
    /// value shows the label and calls FitLabel.
    /// </summary>
    private void UpdateTextState(NGUILabel tLabel, int Num)
    {
        if (Num > 0 && Num != 999999)
        {
            NGUITools.SetActive(tLabel.gameObject, true);
            tLabel.FitLabel();
        }
        else
        {
            NGUITools.SetActive(tLabel.gameObject, false);
        }
    }
}
