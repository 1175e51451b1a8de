/*
 * Drives the five-battle home panel: it shows the day countdown, rank and points, attack tickets,
 * the current round's opponent with that opponent's cards, and the buttons to attack, refresh,
 * clear or open hidden cards. Start subscribes to MenuObject events and runs Init, and OnDestroy
 * removes every subscription. Init takes one of two layouts: an inert one when
 * PlayerInfoDataTool.IsFiveBattleOver() returns false, and a fully wired one otherwise. Button
 * handlers open dialogs or send protocol requests, and the event handlers redraw from
 * PlayerInfomation.Instance.Fight5Data. DataType, select and the static mFighType carry choices
 * from one handler to the next.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_HomeFivebattle : MonoBehaviour
{
    [SerializeField]
    List <XUIButton> m_HideBG; 
    [SerializeField]
    NGUILabel m_AlreadyStartDay;
    [SerializeField]
    NGUILabel m_RankIng;
    [SerializeField]
    NGUILabel m_Points;
    [SerializeField]
    List <NGUILabel> m_ALlDay;
    [SerializeField]
    List <NGUICheckbox> m_ALlDayCheckBox;
    [SerializeField]
    List <NGUISprite> m_AttackSpriteList;
    [SerializeField]
    NGUILabel m_OpponentNameLevel;
    [SerializeField]
    NGUILabel m_OpponentPower;
    [SerializeField]
    NGUILabel m_OpponentPVPRank;
    [SerializeField]
    NGUILabel m_OpponentTodayRand;
    [SerializeField]
    NGUILabel m_SuperAttackLab;
    [SerializeField]
    List <Cardholder> m_CardholderList;
    [SerializeField]
    NGUILabel m_CurrentPoint;
    [SerializeField]
    XUIButton m_AddNumBtn;
    [SerializeField]
    XUIButton m_RefreshBtn;
    [SerializeField]
    XUIButton m_TodayBtn;
    [SerializeField]
    XUIButton m_CompositeBtn;
    [SerializeField]
    XUIButton m_AttackOneBtn;
    [SerializeField]
    XUIButton m_AttackTwoBtn;
    [SerializeField]
    FiveBattleChooseItem m_FiveBattleChooseItem;

    [SerializeField]
    GameObject m_FiveBattleInfoObj;
    [SerializeField]
    XUIButton m_ClearFiveBattleBtn;
    public static  bool GetDataFlag=false;
    [SerializeField]
    NGUILabel m_ResetTime;
    /// <summary>
    /// Written only by TodayDelegate and CompositeDelegate. InitRankInfo reads it, and so does
    /// InitLeftTime on every frame, so changing it switches both the rank source and the countdown
    /// format.
    /// </summary>
    int DataType=0;       //0:today  1:synthesis
    /// <summary>
    /// Set by OnAttackDelegate to 1 for the super attack and 0 otherwise, then sent with the
    /// start-fight request in OnAddTeamToMine. Being static, it keeps its value across panel
    /// instances.
    /// </summary>
    public static Fight5_FightType mFighType=new Fight5_FightType();
    /// <summary>
    /// Index of the card cover last clicked. It is held while the confirm popup is open and read by
    /// OpenCardDeleagte once the player confirms.
    /// </summary>
    int select;
    void Start()
    {
        // Subscribing comes before Init, so events raised while the panel lives reach these
        // handlers.
        AddMenuObject();
        Init();
    }

    void Update()
    {
        // Both run every frame so the recovery timer and the day countdown keep ticking.
        OnNextAddTime();
        InitLeftTime();
    }
    #region Instance Function

        void OnDestroy()
        {
            RemoveMenuObject();
        }
    #endregion

    #region PreFunction

        void AddMenuObject()
        {
            MenuObject.Instance.onFight5_OpenCard_request_succeed+=onFight5_OpenCard_request_succeed;
            MenuObject.Instance.onFight5_FightCount_Notify += onFight5_FightCount_Notify;
            MenuObject.Instance.onFight5_SelectBaseScore_request_succeed+=On_Fight5_SelectBaseScore_request_succeed;
            MenuObject.Instance.onUpdateFight5RankInfo+=onUpdateFight5RankInfo;
            MenuObject.Instance.OnNoEnoughGold+=On_NoEnoughGold;
            MenuObject.Instance.onFight5_ClearFight_request+=onFight5_ClearFight_request;

        }

        /// <summary>
        /// Must mirror AddMenuObject one for one. Any handler left attached keeps this destroyed
        /// component referenced by MenuObject's events.
        /// </summary>
        void RemoveMenuObject()
        {
            MenuObject.Instance.onFight5_OpenCard_request_succeed-=onFight5_OpenCard_request_succeed;
            MenuObject.Instance.onFight5_FightCount_Notify -= onFight5_FightCount_Notify;
            MenuObject.Instance.onFight5_SelectBaseScore_request_succeed-=On_Fight5_SelectBaseScore_request_succeed;
            MenuObject.Instance.onUpdateFight5RankInfo-=onUpdateFight5RankInfo;
            MenuObject.Instance.OnNoEnoughGold-=On_NoEnoughGold;
            MenuObject.Instance.onFight5_ClearFight_request-=onFight5_ClearFight_request;

        }

    #endregion


    #region Init

        void Init()
        {
            if(!PlayerInfoDataTool.IsFiveBattleOver())
            {
                // In this branch only the card covers get click handlers. The action buttons are
                // hidden or disabled, and the labels show zero.
                InitDelegate(false);
                m_AlreadyStartDay.text=string.Format(StringLoc.Loc("QualifyingDay"),0);
                m_RankIng.text=string.Format(StringLoc.Loc("tFiveBattleRank"),0);
                m_Points.text=string.Format(StringLoc.Loc("tFiveBattlePoints"),0);
                InitSwitchSate();
            }
            else
            {
                InitDelegate(true);
                InitAllDayTxt();
                InitAttackNum();
                InitBattleDayInfo();
                InitSwitchSate();
                // Reuses the open-card response handler to set cover visibility from the current
                // data. It reads the card holders that InitBattleDayInfo has just filled, so it
                // must run after that call.
                onFight5_OpenCard_request_succeed(0);
                InitRankInfo();
           }
        }

        void InitDelegate(bool flag)
        {
            if(flag)
            {
                m_AddNumBtn.AddClickDelegate(AddNumDelegate);
                m_RefreshBtn.AddClickDelegate(RefreshDelegate);
                m_TodayBtn.AddClickDelegate(TodayDelegate);
                m_CompositeBtn.AddClickDelegate(CompositeDelegate);
                m_AttackOneBtn.AddClickDelegate(AttackOneDelegate);
                m_AttackTwoBtn.AddClickDelegate(AttackTwoDelegate);
                m_ClearFiveBattleBtn.AddClickDelegate(ClearFivebattleDelegate);
            }
            else
            {
                m_AddNumBtn.gameObject.SetActive(false);
                m_RefreshBtn.gameObject.SetActive(false);
                m_AttackOneBtn.isEnabled=false;
                m_AttackTwoBtn.isEnabled=false;
                m_ClearFiveBattleBtn.gameObject.SetActive(false);        
            }
            // Covers are wired in both branches, which needs at least four entries in m_HideBG.
            m_HideBG[0].AddClickDelegate(OpenCardDelegate0);
            m_HideBG[1].AddClickDelegate(OpenCardDelegate1);
            m_HideBG[2].AddClickDelegate(OpenCardDelegate2);
            m_HideBG[3].AddClickDelegate(OpenCardDelegate3);
        }
        
        /// <summary>
        /// DataType 0 shows PlayFiveBattleRank(false) with TodayScore. Any other value shows
        /// PlayFiveBattleRank(true) with WorldScore.
        /// </summary>
        void InitRankInfo()
        {
            if(DataType==0)
            {             
                m_RankIng.text=string.Format(StringLoc.Loc("tFiveBattleRank"),PlayerInfoDataTool.PlayFiveBattleRank(false));
                m_Points.text=string.Format(StringLoc.Loc("tFiveBattlePoints"),PlayerInfomation.Instance.Fight5Data.TodayScore);
            }
            else
            {
                m_RankIng.text=string.Format(StringLoc.Loc("tFiveBattleRank"),PlayerInfoDataTool.PlayFiveBattleRank(true));
                m_Points.text=string.Format(StringLoc.Loc("tFiveBattlePoints"),PlayerInfomation.Instance.Fight5Data.WorldScore);
            }
        }

        void InitLeftTime()
        {
            if(!PlayerInfoDataTool.IsFiveBattleOver())
            {
                m_AlreadyStartDay.text=string.Format(StringLoc.Loc("QualifyingDay"),"00:00:00");
                return;
            }
            if(DataType==0)
            {
                System.TimeSpan tDate = SyncTime.GetNowDayLeftTime(24);
                // Fields are not zero-padded and hours come from TotalHours, so 1 h 5 min 3 s
                // shows as "1:5:3", and a span over a day shows more than 24 hours.
                m_AlreadyStartDay.text=string.Format(StringLoc.Loc("QualifyingDay"),string.Format("{0}:{1}:{2}", (int)tDate.TotalHours,tDate.Minutes,tDate.Seconds));
            }
            else      
            {
                // The composite view counts down to FiveBattleOverTime instead of the end of the
                // day.
                m_AlreadyStartDay.text=string.Format(StringLoc.Loc("QualifyingDay"),PlayerInfoDataTool.LeftTime03_Hour(PlayerInfomation.Instance.FiveBattleOverTime));

            }
        }
        /// <summary>
        /// The first NumberOfAttack sprites get "juan1" and the rest get "juan2". With 3 sprites
        /// and NumberOfAttack 2, the first two get "juan1" and the third gets "juan2".
        /// </summary>
        void InitAttackNum()
        {
            for(int i=0,max=m_AttackSpriteList.Count;i<max;i++)
            {
                if(PlayerInfomation.Instance.Fight5Data.NumberOfAttack>i)
                {
                    m_AttackSpriteList[i].spriteName="juan1";
                }
                else
                {
                    m_AttackSpriteList[i].spriteName="juan2";
                }
            }
        }

        void InitAllDayTxt()
        {
            for(int i=0,max=m_ALlDay.Count;i<max;i++)
            {
                NGUILabel m_All=m_ALlDay[i];
                // Each day label has its own key: i=0 uses "tFiveBattleDay1" formatted with 1.
                m_All.text=string.Format(StringLoc.Loc("tFiveBattleDay"+(i+1)),i+1);
            }
        }
        #region BatttleDayInfo

            /// <summary>
            /// The holders filled by InitOppentInfoCard here are what
            /// onFight5_OpenCard_request_succeed later sorts, so any caller of the open-card
            /// handler must run this first.
            /// </summary>
            void InitBattleDayInfo()
            {
                SelectBattleDay();
                InitOpponentInfo();
                InitOppentInfoCard();
                InitBtnListState();
                InitCurrentPoints();
            }

            void InitOpponentInfo()
            {
                Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
                // CurrentRound is 1-based, so round 3 reads OpponentData[2]. Round 0 gives -1 and
                // falls to the blanking branch.
                int tRound=fightData.CurrentRound-1;
                if(fightData.OpponentData.Count>tRound&&tRound>=0)
                {
                    Fight5_Opponent_Data opponent=(Fight5_Opponent_Data)fightData.OpponentData[tRound];
                    m_OpponentNameLevel.text=string.Format(StringLoc.Loc("tFiveBattlePlayerNameAndLevel"),opponent.Nickname,opponent.Level);
                    int tMaxPower=0;
                    tMaxPower=opponent.MaxPower;
                    m_OpponentPower.text=string.Format(StringLoc.Loc("tFiveBattlePower"),tMaxPower);
                }
                else
                {
                    m_OpponentNameLevel.text=string.Empty;
                    m_OpponentPower.text=string.Empty;
                }
            }

            void InitOppentInfoCard()
            {
                // Every cover is hidden here, and only onFight5_OpenCard_request_succeed shows any
                // again.
                for(int i=0;i<m_HideBG.Count;i++)
                {
                    m_HideBG[i].gameObject.SetActive(false);
                }
                Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
                Debug.Log("OppentInfoCardList:"+fightData.OpponentData.Count);
                int tRound=fightData.CurrentRound-1;
                if(fightData.OpponentData.Count>tRound&&tRound>=0)
                {
                    Fight5_Opponent_Data opponent=(Fight5_Opponent_Data)fightData.OpponentData[tRound];
                    for(int i=0,max=m_CardholderList.Count;i<max;i++)
                    {               
                         Cardholder cardHolder=m_CardholderList[i];
                        // Holders beyond the opponent's card count are emptied.
                        if(opponent.DefenseCards.iteminfos.Count>i)
                        {
                            SItemInfo itemInfo=(SItemInfo)opponent.DefenseCards.iteminfos[i];
                            CardInfo tCardInfo=new CardInfo(itemInfo,GameEnum.BAG_Other);    
                            cardHolder.Set(tCardInfo);
                            Debug.Log(i+"Card Power:"+tCardInfo.Power);
                        }           
                        else
                        {
                            cardHolder.MakeEmpty();
                        }
                    }
                    m_OpponentPVPRank.text=string.Format(StringLoc.Loc("tFiveBattlePVPRank"),opponent.PvpRank);
                    m_OpponentTodayRand.text=string.Format(StringLoc.Loc("tFiveBattleTodayRanking"),opponent.Fight5TodayRank);
                }
                else
                {
                    for(int i=0,max=m_CardholderList.Count;i<max;i++)
                    {                  
                       m_CardholderList[i].MakeEmpty();
                    }
                    m_OpponentPVPRank.text=string.Empty;
                    m_OpponentTodayRand.text=string.Empty;
                }
             }

            void InitCurrentPoints()
            {
                 // Round 1 always shows 0 whatever CurrentRoundScore holds.
                 if(PlayerInfomation.Instance.Fight5Data.CurrentRound==1)
                 {
                        m_CurrentPoint.text=string.Format(StringLoc.Loc("tFiveBattleDayCurrentPoints"),0);
                 }
                 else
                 {
                        m_CurrentPoint.text=string.Format(StringLoc.Loc("tFiveBattleDayCurrentPoints"),PlayerInfomation.Instance.Fight5Data.CurrentRoundScore);
                 }

            }

            void InitSwitchSate()
            {
                // In the inert layout the chooser is always shown. Otherwise round 0 shows the
                // chooser and any other round shows the battle info.
                if(!PlayerInfoDataTool.IsFiveBattleOver())
                {
                     NGUITools.SetActive(m_FiveBattleChooseItem.gameObject,true);
                     NGUITools.SetActive(m_FiveBattleInfoObj,false);
                     return;
                }


                Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
                int tCurrentDay=fightData.CurrentRound;
               NGUITools.SetActive(m_FiveBattleChooseItem.gameObject,tCurrentDay==0);
               NGUITools.SetActive(m_FiveBattleInfoObj,tCurrentDay!=0);        
             }

            void InitBtnListState()
            {
                Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
                int tCurrentDay=fightData.CurrentRound;
                // The round's config row decides which buttons appear. Without a row for
                // CurrentRound, the clear and both attack buttons are hidden.
                if(DataManager.Instance. Fing5FightRoundData.ContainsKey(tCurrentDay))
                {
                    Fing5FightRoundData fight5Data= DataManager.Instance. Fing5FightRoundData[tCurrentDay];
                    m_ClearFiveBattleBtn.isEnabled=fight5Data.Clear;
                    m_ClearFiveBattleBtn.gameObject.SetActive(fight5Data.Clear);
                    m_AttackOneBtn.gameObject.SetActive(true);
                    m_AttackTwoBtn.gameObject.SetActive(fight5Data.HasSuperFight);
                    if(fight5Data.HasSuperFight)
                    {
                        m_SuperAttackLab.text=string.Format(StringLoc.Loc("tFiveBattleAttack2"),fight5Data.SuperFightWin);
                    }
                    if(!fight5Data.HasSuperFight)
                    {
                        // A lone first-attack button is centred at x 0. When the second attack
                        // button is shown, the first shifts to x -162 to sit beside it.
                        m_AttackOneBtn.transform.localPosition=new Vector3(0,0,0);
                    }
                    else
                    {
                        m_AttackOneBtn.transform.localPosition=new Vector3(-162,0,0);
                    }
                }
                else
                {
                    m_ClearFiveBattleBtn.gameObject.SetActive(false);
                    m_AttackOneBtn.gameObject.SetActive(false);
                    m_AttackTwoBtn.gameObject.SetActive(false);
                }
            }
        #endregion


        void OnNextAddTime()
        {
            // Returns early if the label or the battle data is missing. When attacks equal
            // GameEnum.FiveBattleAttackNum there is nothing to recover, so the label is blanked.
            // Otherwise NextRecoverTime is truncated to int and formatted by LeftTime02.
            if(m_ResetTime==null||PlayerInfomation.Instance.Fight5Data==null)
            {return;}
            if(PlayerInfomation.Instance.Fight5Data.NumberOfAttack==GameEnum.FiveBattleAttackNum)
            {
                m_ResetTime.text=string.Empty;
                return;
            }     
            m_ResetTime.text=PlayerInfoDataTool.LeftTime02((int)PlayerInfomation.Instance.Fight5Data.NextRecoverTime);
         }

         void SelectBattleDay()
         {
             int index=0;
              Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
             index=fightData.CurrentRound-1;
             // An out-of-range round, including round 0, leaves every checkbox as it is.
             if(m_ALlDayCheckBox.Count>index&&index>=0)
             {
                 m_ALlDayCheckBox[index].isChecked=true;
             }
         }   
    #endregion

    #region Delegate
       
        void AddNumDelegate(GameObject gObj)
        {
            PanelManagerCtrl.ShowDialog("FiveBattleAttackRecover_Dlg");
        }

        void RefreshDelegate(GameObject gObj)
        {
            // Refreshing is refused from hour 23 of SyncTime.GetSystemTime(). Before then a wait
            // indicator is shown and the refresh request is sent.
            if(SyncTime.GetSystemTime().Hour>=23)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tReadyFiveBattleRankTips"),null);
                return;
            }
            PanelManagerCtrl.ShowWait();
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_RefreshRankings_request());
        }

        void TodayDelegate(GameObject gObj)
       {
           // Redraws at once. The countdown label picks up the new DataType on the next Update.
           DataType=0;
           InitRankInfo();
       }
        void CompositeDelegate(GameObject gObj)
       {
           DataType=1;
           InitRankInfo();
       }
        void AttackOneDelegate(GameObject gObj)
        {
            // CanAttack may open the recovery dialog and stop here. Round 0, or a round with no
            // config row, is logged and aborts.
            if(!CanAttack()){return;}
            int tSelectBattleDay=PlayerInfomation.Instance.Fight5Data.CurrentRound;
            if(tSelectBattleDay== 0 || (!DataManager.Instance. Fing5FightRoundData.ContainsKey(tSelectBattleDay)))
            {
                LogManager.Log_Error("Five Battle Attack Error");
                return;
            }            
            PanelManagerCtrl.ShowDialog("FiveBattleCalNum_Dlg");
            Panel_FiveBattleCalNum panelFiveCalNum=PanelManagerCtrl.GetDialogComponent<Panel_FiveBattleCalNum>("FiveBattleCalNum_Dlg");
            int currentRoundScore=PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
            // The final false marks a normal attack. The dialog's onAttackDelegate leads on to
            // OnAttackDelegate, then the team dialog, then OnAddTeamToMine.
            panelFiveCalNum.Set(currentRoundScore,tSelectBattleDay,false);
            panelFiveCalNum.onAttackDelegate+=OnAttackDelegate;
        }

        void AttackTwoDelegate(GameObject gObj)
        {
            if(!CanAttack())
            {
                return;
            }   
            int tSelectBattleDay=PlayerInfomation.Instance.Fight5Data.CurrentRound;
            if(tSelectBattleDay== 0 || (!DataManager.Instance. Fing5FightRoundData.ContainsKey(tSelectBattleDay)))
            {
                LogManager.Log_Error("Five Battle Attack Error");
                return;
            }            
            PanelManagerCtrl.ShowDialog("FiveBattleCalNum_Dlg");
            Panel_FiveBattleCalNum panelFiveCalNum=PanelManagerCtrl.GetDialogComponent<Panel_FiveBattleCalNum>("FiveBattleCalNum_Dlg");
            int currentRoundScore=PlayerInfomation.Instance.Fight5Data.CurrentRoundScore;
            // Same flow as AttackOneDelegate, with true marking the super attack.
            panelFiveCalNum.Set(currentRoundScore,tSelectBattleDay,true);
            panelFiveCalNum.onAttackDelegate+=OnAttackDelegate;
        }

        bool CanAttack()
        {
            // Zero or negative attacks left opens the recovery dialog instead of attacking.
            if(PlayerInfomation.Instance.Fight5Data.NumberOfAttack<=0)
            {
                  PanelManagerCtrl.ShowDialog("FiveBattleAttackRecover_Dlg");
                  return false;
            }
            return true;
        }

        void OnAttackDelegate(bool isSuper)
        {
                mFighType.Set(isSuper?1:0);
                PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
                Panel_TeamCardSet tPanel_TeamCard= PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
                // The team dialog starts from a new DeckInfo, and the player's confirmed deck
                // comes back through OnAddTeamToMine.
                tPanel_TeamCard.Set(new DeckInfo());
                tPanel_TeamCard.onButtondelegate+=OnAddTeamToMine;
        }

        void OnAddTeamToMine(DeckInfo pDeckInfo)   //出战 
        {
            // Walks GameEnum.TeamMaxNum slots and adds only non-null cards. A deck with cards in
            // slots 0 and 2 sends two entries carrying those cards' BagID and bagSlot. A deck with
            // no cards shows a popup and sends nothing.
            vectorFight5_StartAttackCardInfo vFighting=new vectorFight5_StartAttackCardInfo();
            bool HasCard=false;
            for(int i=0;i<GameEnum.TeamMaxNum;i++)
            {
                Fight5_StartAttackCardInfo fight=new Fight5_StartAttackCardInfo();
                if(pDeckInfo.GetCard(i)!=null)
                {
                    fight.BagId=pDeckInfo.GetCard(i).BagID;
                    fight.Slot=pDeckInfo.GetCard(i).bagSlot;
                    HasCard=true;
                    vFighting.Add(fight);
                }
            }
            if(!HasCard)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tFiveBattleCardListNotNull"),null);
                return;
            }
           PanelManagerCtrl.ShowWait();
           CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_StartFight_request(mFighType,vFighting));
           // The deck is saved as the default team after the request is sent.
           CardTool.SaveDefaultTeam(pDeckInfo);
         }

         void ClearFivebattleDelegate(GameObject gObj)
         {
             PanelManagerCtrl.ShowConfirm(StringLoc.Loc("tGiveUpCurrentFive"),GiveUpFivebattle);
         }

         void GiveUpFivebattle(PopupEndResult result)
         {
             // Only a confirm opens the clear dialog. Any other popup result does nothing.
             if(result==PopupEndResult.Confirm)
             {
                  PanelManagerCtrl.ShowDialog("ClearFiveBattle_Dlg");
             }
         }

        void OpenCardDeleagte(PopupEndResult result)
        {
            if(result==PopupEndResult.Confirm)
            {
              PanelManagerCtrl.ShowWait();
              // Sends the cover index stored in select by the OpenCardDelegate handler that raised
              // the popup.
              CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.Fight5_OpenCard_request(select));
            }
        }

        void OpenCardDelegate0(GameObject gObj)
        {
            select=0;
            // The price comes from Fing5OpenCardData at key CurrentRoundOpenCardCount+1, so after
            // one card opened this round key 2 is used. The four handlers differ only in the index
            // stored in select.
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("tCostMoneyOpencard"),DataManager.Instance.Fing5OpenCardData[(PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount)+1].Gold ),OpenCardDeleagte);
        }
        void OpenCardDelegate1(GameObject gObj)
        {
            select=1;
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("tCostMoneyOpencard"),DataManager.Instance.Fing5OpenCardData[(PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount)+1].Gold ),OpenCardDeleagte);
        }
        void OpenCardDelegate2(GameObject gObj)
        {
            select=2;
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("tCostMoneyOpencard"),DataManager.Instance.Fing5OpenCardData[(PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount)+1].Gold ),OpenCardDeleagte);
        }
        void OpenCardDelegate3(GameObject gObj)
        {
            select=3;
            PanelManagerCtrl.ShowConfirm(string.Format(StringLoc.Loc("tCostMoneyOpencard"),DataManager.Instance.Fing5OpenCardData[(PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount)+1].Gold ),OpenCardDeleagte);
        }

        void On_Fight5_SelectBaseScore_request_succeed(int SelectScore)
        {
            // After a base score is chosen, the panel switch runs first, then the round view is
            // redrawn.
            InitSwitchSate();
            InitBattleDayInfo();
        }

        void onFight5_FightCount_Notify()
        {
            InitAttackNum();
        }

        void onUpdateFight5RankInfo()
        {
            InitRankInfo();
        }

        void On_NoEnoughGold()
        {
            PlayerInfoDataTool.OnNoEnoughGold();
        }

        void onFight5_ClearFight_request()
        {
              // After a clear, the panel goes back to the state InitSwitchSate picks and the
              // chooser refreshes its own content.
              InitSwitchSate();
              m_FiveBattleChooseItem.UpdateInfo();
        }

        /// <summary>
        /// Decides which covers to show. It gathers the cards now in the holders and sorts them
        /// strongest first. For the strongest CurrentRound-1 of them, it finds each card's holder
        /// and shows that holder's cover unless the holder's bit is set in
        /// CurrentRoundOpenCardWhich. Example: CurrentRound 3, holder powers 500, 900, 700, 300 →
        /// holders 1 and 2 are checked, with bits 2 and 4; with CurrentRoundOpenCardWhich 2, cover
        /// 1 stays hidden and cover 2 is shown.
        /// </summary>
        void onFight5_OpenCard_request_succeed(int YourSelectScoreId)
        {      
            for(int i=0;i<m_HideBG.Count;i++)
            {
                m_HideBG[i].gameObject.SetActive(false);
            }
            Fight5_Data fightData=PlayerInfomation.Instance.Fight5Data;
            int tRound=fightData.CurrentRound-1;
            if(fightData.OpponentData.Count>tRound&&tRound>=0)
            {
                Fight5_Opponent_Data opponent=(Fight5_Opponent_Data)fightData.OpponentData[tRound];
                List<CardInfo> tCardInfoList=new List<CardInfo>();
                for(int i=0,max=m_CardholderList.Count;i<max;i++)
                {               
                     Cardholder cardHolder=m_CardholderList[i];
                    if(cardHolder.Card!=null)
                    {
                        tCardInfoList.Add(cardHolder.Card.Info);
                    }
                }
                // Descending order by Power, so index 0 is the strongest card.
                tCardInfoList.Sort(delegate(CardInfo a, CardInfo b)
                                     {
                    return b.Power.CompareTo(a.Power);
                                     });
              int cardNum=fightData.CurrentRound-1;
              Debug.Log("CanOpenCard:"+cardNum+"CurrentRoundOpenCardCount:"+PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardCount+
                           "CurrentRoundOpenCardWhich:"+PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich);
                int findPosition=-1;
              for(int i=0;i<tCardInfoList.Count;i++)
                {
                    CardInfo info= tCardInfoList[i];
                    // Once cardNum reaches 0, the remaining weaker cards are skipped and their
                    // covers stay hidden from the reset above.
                    if(cardNum >0)
                    {
                        CardInfo tempCard=null;
                        findPosition=-1;
                        for(int j=0,max=m_CardholderList.Count;j<max;j++)
                        {               
                            Cardholder cardHolder=m_CardholderList[j];
                            // Holders are matched by bagSlot. If two holders share a slot, the
                            // later one wins.
                            if(cardHolder.Card!=null&&cardHolder.Card.Info.bagSlot==info.bagSlot)
                            {
                                tempCard=cardHolder.Card.Info;
                                findPosition=j;
                            }           
                        }

                        cardNum--;
                        int who=0;
                        // Holder position j maps to bit 1<<j (1, 2, 4, 8), the bit tested against
                        // the opened-card mask.
                        if(findPosition==0)
                        {
                            who=1;
                        }
                        else if(findPosition==1)
                        {
                            who=2;
                        }
                        else if(findPosition==2)
                        {
                            who=4;
                        }
                        else if(findPosition==3)
                        {
                            who=8;
                        }
                        // A card whose holder was not found leaves every cover unchanged.
                        if(findPosition!=-1)
                        {
                            int result=(int)(PlayerInfomation.Instance.Fight5Data.CurrentRoundOpenCardWhich & who);
                            Debug.Log("findPosition:"+findPosition+"resutl:"+result);
                            if(result!=0)
                            {
                                m_HideBG[findPosition].gameObject.SetActive(false);
                            }
                            else
                            {
                                m_HideBG[findPosition].gameObject.SetActive(true);
                            }
                        }
                   }
                }
             }
      }
    #endregion
}
