/*
 * Runs the end-of-match screen. Set records the result, hides every group and fills the level, XP
 * bar and gain text from the pre-match values in PlayerInfomation, then branches to the win
 * coroutine or the static lose view. On a win, winCoroutine plays a timed sequence of tweens, an
 * XP fill that can roll over levels, and a reward list that may pause on NewCard_Dlg until
 * OnEndNewCard clears the shared static flagPause. The OK button and the registered input callback
 * set m_Skip to shorten the sequence, or, once IsOverAnimation is true, call IOnOk, which picks
 * the next dialog or scene from m_LevelUp, unlock info, MapID and game type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_MatchEnd : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_DataBtn = null;
    [SerializeField]
    private XUIButton m_DataBtn01 = null;
    [SerializeField]
    private List<MatchEndStar> m_Stars = null;

    [SerializeField]
    private XUIButton m_Ok01 = null;
    [SerializeField]
    private XUIButton m_Ok02 = null;
    [SerializeField]
    private XUIButton m_Ok03 = null;

    [SerializeField]
    private GameObject m_WinGroup = null;
    [SerializeField]
    private GameObject m_LoseGroup = null;
    [SerializeField]
    private GameObject m_WinEffect = null;
    [SerializeField]
    private GameObject m_PanelObject = null;
    [SerializeField]
    private NGUITweener[] m_WinObjectTween = null;
    [SerializeField]
    private Transform m_WinVFX = null;
    [SerializeField]
    private NGUISlider m_ExpBar = null;
    [SerializeField]
    private NGUILabel m_ExpText = null;
    [SerializeField]
    private NGUILabel m_LvText = null;
    [SerializeField]
    private NGUILabel m_GainExpText = null;
    [SerializeField]
    private List<MatchEndCard> m_Cards = null;
    [SerializeField]
    private NGUILabel m_Reward = null;
    [SerializeField]
    private Transform m_RewardGroupHolder = null;
    [SerializeField]
    private Transform m_RewardPrefab = null;
    [SerializeField]
    private Transform m_RewardVFX = null;
    [SerializeField]
    private XUIButton m_OkButton = null;
    [SerializeField]
    private XUIButton m_AgainButton = null;

    /// <summary>
    /// Kept for IOnOk: when MapID is -3 and this value is 1, the searched mine is removed.
    /// </summary>
    private int m_WinTeamID = 0;
    private int m_Exp = 0;
    private int m_StarNum = 0;
    private int m_CurrentExp = 0;
    private int m_NeedExp = 0;
    /// <summary>
    /// Only the win path sets m_LevelUp; the lose path leaves it false, so IOnOk never opens
    /// LevelUp_Dlg after a loss.
    /// </summary>
    private bool m_LevelUp = false;
    /// <summary>
    /// While false, OK presses only set m_Skip; once true, the next press leaves through IOnOk.
    /// </summary>
    private bool IsOverAnimation = false;
    private bool m_Skip = false;

    /// <summary>
    /// Static, so it is shared by every instance. It is true while NewCard_Dlg is open and the
    /// reward loop is waiting, and OnEndNewCard clears it.
    /// </summary>
    public static bool flagPause = false;

    void Start()
    {
        m_DataBtn.AddClickDelegate(new NGUIEventListener.VoidDelegate(DataBtnDelegate));
        m_DataBtn01.AddClickDelegate(new NGUIEventListener.VoidDelegate(DataBtnDelegate));

        m_OkButton.AddClickDelegate(new NGUIEventListener.VoidDelegate(okDelegate));
        m_Ok01.AddClickDelegate(new NGUIEventListener.VoidDelegate(ok1Delegate));
        m_Ok02.AddClickDelegate(new NGUIEventListener.VoidDelegate(ok1Delegate));
        m_Ok03.AddClickDelegate(new NGUIEventListener.VoidDelegate(ok1Delegate));
        // Cards start hidden.
        for (int i = 0; i < m_Cards.Count; ++i)
        {
            m_Cards[i].gameObject.SetActive(false);
        }

        SoundManager.Instance.StopMusic();
        // Both the normal and the tutorial input lists get the same callback, and OnDestroy
        // removes both, so the two must stay paired.
        InputManager.Instance.Register(RegisterOkDelegate);
        InputManager.Instance.RegisterForTutorial(RegisterOkDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(RegisterOkDelegate);
        InputManager.Instance.UnRegisterForTutorial(RegisterOkDelegate);
    }

    public void Set(byte WinTeamID, int star, int exp, vectorRewardItems RewardItemIDList)
    {
        // Runs before the reward loop reads PlayerInfoDataTool.NewList; SaveOldCard is called only
        // after that loop ends.
        PlayerInfoDataTool.SaveNewCard();
        
        // All four groups start hidden; the win coroutine or setLose turns on only what its own
        // path needs.
        m_WinGroup.SetActive(false);
        m_LoseGroup.SetActive(false);
        m_WinEffect.SetActive(false);
        m_PanelObject.SetActive(false);

        m_Exp = exp;
        m_StarNum = star;
        // The bar starts from the pre-match values: a PrevExp of 80 and a PrevNeedExp of 100 give
        // a slider value of 0.8 and the text "80/100".
        m_CurrentExp = PlayerInfomation.Instance.PrevExp;
        m_NeedExp = PlayerInfomation.Instance.PrevNeedExp;
        m_GainExpText.text = string.Format("+{0} XP", exp);
        m_LvText.text = string.Format("LV.{0}", PlayerInfomation.Instance.PrevLevel);
        m_ExpBar.sliderValue = (float)m_CurrentExp / (float)m_NeedExp;
        m_ExpText.text = string.Format("{0}/{1}", m_CurrentExp, m_NeedExp);
        
        m_WinTeamID = WinTeamID;

        // The match counts as a win only if the winning team ID equals the local team ID.
        if (WinTeamID == MainGameUnity.instance.game.myTeamID)
        {
            setWin(RewardItemIDList);
        }
        else
        {
            setLose();
            UISoundManager.instance.Play("Lose");
        }
    }

    void setWin(vectorRewardItems RewardItemIDList)
    {
        // The buttons are hidden and IsOverAnimation is cleared, so input during the sequence can
        // only skip it.
        IsOverAnimation = false;
        m_OkButton.gameObject.SetActive(false);
        m_AgainButton.gameObject.SetActive(false);
        StartCoroutine(winCoroutine(RewardItemIDList));
    }

    IEnumerator winCoroutine(vectorRewardItems RewardItemIDList)
    {
        m_WinEffect.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        Instantiate(m_WinVFX, Vector3.zero, Quaternion.identity);

        yield return new WaitForSeconds(0.5f);
        
        // A MapID below zero or equal to 10000 shows SettlementData_Dlg instead of this panel's
        // own groups. IOnOk is hooked to that dialog's close event and unhooks itself first, so it
        // runs once.
        if (PlayerInfomation.Instance.MapID < 0 || PlayerInfomation.Instance.MapID == 10000)
        {
            yield return new WaitForSeconds(0.5f);
            MenuObject.Instance.onSettlementDlgClose += IOnOk;
            PanelManagerCtrl.ShowDialog("SettlementData_Dlg");
            yield break;
        }
        
        m_PanelObject.SetActive(true);
        m_WinGroup.SetActive(true);
        yield return null;
        // m_WinObjectTween needs at least three entries, because indexes 0, 1 and 2 are played in
        // turn during the sequence.
        m_WinObjectTween[0].Play(true);
        UISoundManager.instance.Play("PanelSlides");

        yield return new WaitForSeconds(1.5f);
        m_WinObjectTween[1].Play(true);
        UISoundManager.instance.Play("PanelSlides");

        yield return new WaitForSeconds(0.5f);
        m_OkButton.gameObject.SetActive(true);

        // Each PreBattleDeck index is used directly on m_Cards, so m_Cards must hold at least as
        // many entries as the deck.
        for (int i = 0; i < PlayerInfomation.Instance.PreBattleDeck.Count; ++i)
        {
            m_Cards[i].Set(PlayerInfomation.Instance.PreBattleDeck[i]);
        }

        float time = 0;
        int prevLevelExp = 0;
        int lv = PlayerInfomation.Instance.PrevLevel;
        var tAudioSource = UISoundManager.instance.Play("ScorePoints",true);
        while (!m_Skip)
        {
            // gainExp is the XP shown since the last level-up. The total shown, m_Exp*time/2,
            // reaches all of m_Exp after 2 s of frame time, and prevLevelExp subtracts what
            // earlier rollovers used. With m_Exp 100, current 80 and need 100, a rollover happens
            // at time 0.4 and sets prevLevelExp to 20; at time 2, gainExp is 80 and finish is set.
            int gainExp = Mathf.FloorToInt(m_Exp * time / 2 - prevLevelExp);
            bool finish = false;
            if (gainExp + prevLevelExp >= m_Exp)
            {
                gainExp = m_Exp - prevLevelExp;
                finish = true;
            }
            // On a rollover the bar is held full for 0.3 s and lv goes up. The need becomes
            // PlayerInfomation.Instance.NeedExp and counting restarts from zero. time does not
            // advance during that wait.
            if (gainExp + m_CurrentExp >= m_NeedExp)
            {
                m_LevelUp = true;
                prevLevelExp += (m_NeedExp - m_CurrentExp);
                m_ExpBar.sliderValue = 1.0f;
                m_ExpText.text = string.Format("[00ff00]{0}[-]/{1}", m_NeedExp, m_NeedExp);
                yield return new WaitForSeconds(0.3f);
                lv += 1;
                m_NeedExp = PlayerInfomation.Instance.NeedExp;
                m_CurrentExp = 0;
                gainExp = 0; 
            }
            time += Time.deltaTime;
            m_ExpBar.sliderValue = (float)(gainExp + m_CurrentExp) / (float)m_NeedExp;
            m_ExpText.text = string.Format("[00ff00]{0}[-]/{1}", gainExp + m_CurrentExp, m_NeedExp);
            m_LvText.text = string.Format("LV.{0}", lv);
            yield return null;
            // finish is checked after the yield, so the last value stays on screen for one frame
            // before the loop exits.
            if (finish)
            {
                break;
            }
        }

        // The looping ScorePoints sound is stopped by destroying its object.
        if (tAudioSource!=null)
        {
            Destroy(tAudioSource.gameObject);
        }

        // The final level and XP are overwritten from PlayerInfomation's current values, so a
        // skipped fill still ends on the right numbers.
        m_LvText.text = string.Format("LV.{0}", PlayerInfomation.Instance.Level);
        m_ExpBar.sliderValue = (float)PlayerInfomation.Instance.EXP / (float)PlayerInfomation.Instance.NeedExp;
        m_ExpText.text = string.Format("[00ff00]{0}[-]/{1}", PlayerInfomation.Instance.EXP, PlayerInfomation.Instance.NeedExp);
        // This also catches a level gain when a skip stopped the loop before it saw the rollover.
        if (PlayerInfomation.Instance.Level > PlayerInfomation.Instance.PrevLevel)
        {
            m_LevelUp = true;
        }
        // The particle emitters under the slider thumb stop emitting once the fill ends.
        ParticleEmitter[] pe = m_ExpBar.thumb.GetComponentsInChildren<ParticleEmitter>();
        for (int i = 0; i < pe.Length; ++i)
        {
            pe[i].emit = false;
        }
        // Real-time waits ignore Time.timeScale and end early on a skip, unlike the WaitForSeconds
        // pauses.
        float waitTime = Time.realtimeSinceStartup + 0.5f;
        while (Time.realtimeSinceStartup < waitTime && !m_Skip)
        {
            yield return null;
        }
        m_WinObjectTween[2].Play(true);
        UISoundManager.instance.Play("PanelSlides");

        yield return new WaitForSeconds(0.5f);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        int idx = 0;

        foreach (var item in RewardItemIDList)
        {

            // Only rewards found in CardData with CanEquip open NewCard_Dlg; other rewards go
            // straight into the list.
            if (DataManager.Instance.CardData.ContainsKey(item.itemID))
            {
                CardInfo tInfo = new CardInfo(item.itemID);
                if (tInfo.CanEquip)
                {
                    yield return null;
                    // ShowPanel(false) moves the panel off-screen instead of deactivating it,
                    // because deactivating the GameObject would stop this coroutine.
                    ShowPanel(false);
                    GameUI.instance.ShowPanel(false);
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    // The last argument is true only for items in NewList that are not fragments.
                    if (PlayerInfoDataTool.NewList.ContainsKey(item.itemID)
                        && !tInfo.IsFragment)
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(item.itemID, "Panel_MatchEnd", true);
                    }
                    else
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(item.itemID, "Panel_MatchEnd", false);
                    }
                    // OnEndNewCard is subscribed before flagPause is set, so the wait loop below
                    // holds until the dialog reports its end.
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    flagPause = true;
                }
            }
            while (flagPause)
            {
                yield return null;
            }
            // Each reward adds an "itemID x count" line; the text goes to m_Reward after the loop.
            sb.AppendFormat("{0} x {1}\n", item.itemID, item.count);

            Transform t = Instantiate(m_RewardPrefab) as Transform;
            t.parent = m_RewardGroupHolder;
            t.localScale = Vector3.one;
            t.localPosition = Vector3.zero;
            // Each child is named by a running index, 0, 1, 2 and so on, in reward order.
            t.name = (idx++).ToString();
            yield return null;
            t.GetComponent<BagShowItem>().Set(item.itemID, item.count);
            // The grid is repositioned after every new child, so items appear one at a time.
            m_RewardGroupHolder.GetComponent<NGUIGrid>().Reposition();
            waitTime = Time.realtimeSinceStartup + 0.5f;
            while (Time.realtimeSinceStartup < waitTime && !m_Skip)
            {
                yield return null;
            }
            UISoundManager.instance.Play("Rewardfeedback");
            Instantiate(m_RewardVFX, t.position, Quaternion.identity);
        }

        PlayerInfoDataTool.SaveOldCard();
        m_Reward.text = sb.ToString();

        yield return new WaitForSeconds(0.5f);
        // Only here does the win path allow OK to call IOnOk.
        IsOverAnimation = true;
        m_OkButton.gameObject.SetActive(true);
    }

    void setLose()
    {
        // A loss shows at once with no animation, so the first OK press goes straight to IOnOk.
        m_PanelObject.SetActive(true);
        m_LoseGroup.SetActive(true);
        IsOverAnimation = true;
    }

    void ok1Delegate(GameObject obj)
    {
        // These buttons bypass IOnOk: they set CardAllTeam_Panel as the start panel and load
        // Menu_Main.
        Scene_Main.StartPanelName = "CardAllTeam_Panel";
        UIManager.LoadScene("Menu_Main");
    }

    void okDelegate(GameObject obj)
    {
        // During the animation a press only skips it; a press after the animation ends proceeds.
        // RegisterOkDelegate follows the same rule for input.
        if (IsOverAnimation)
        {
            IOnOk();
        }
        else
        {
            m_Skip = true;
        }
    }

    void RegisterOkDelegate()
    {
        if (IsOverAnimation)
        {
            IOnOk();
        }
        else
        {
            m_Skip = true;
        }
    }

    void IOnOk()
    {
        // The unhook comes first so the settlement-close path cannot call this again; removing a
        // handler that was never added does nothing. The order of checks is level-up dialog, then
        // unlock info, then scene choice.
        MenuObject.Instance.onSettlementDlgClose -= IOnOk;
        if (m_LevelUp)
        {
            PanelManagerCtrl.ShowDialog("LevelUp_Dlg");
            PanelManagerCtrl.DestroyDialog("MatchEnd_Dlg");
        }
        else if (PlayerInfomation.Instance.UnlockInfo.Count > 0)
        {
            PanelManagerCtrl.DestroyDialog("MatchEnd_Dlg");
            PanelManagerCtrl.ShowDialog("UnlockInfo_Dlg");
        }
        else
        {
            // Scene navigation happens only while MainGameUnity.instance exists.
            if (MainGameUnity.instance != null)
            {
                if (PlayerInfomation.Instance.MapID == 10000)
                {
                    UIManager.LoadScene("Menu_Main");
                }
                else if (MainGameUnity.instance.game.gameType == 0)
                {
                    // With game type 0, ShowNextMapBtn is flagged when the next level belongs to a
                    // different base map that is unlocked; Menu_PVELevel is then loaded.
                    if (DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.MapID))
                    {
                        LevelData tLevel = DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID];
                        if (DataManager.Instance.LevelData.ContainsKey(tLevel.NextMapId))
                        {
                            LevelData tNextLevel = DataManager.Instance.LevelData[tLevel.NextMapId];
                            if (tLevel.BaseMapID != tNextLevel.BaseMapID && MapTool.IsUnlockMap(tNextLevel.BaseMapID))
                            {
                                ShowNextMapBtn.NextMapID = PlayerInfomation.Instance.MapID;
                                ShowNextMapBtn.isShow = true;
                            }
                        }
                    }
                    UIManager.LoadScene("Menu_PVELevel");
                    // passlevel is posted only for a three-star result.
                    if (m_StarNum == 3)
                    {
                        ChargeManager.Instance.PostMessage("passlevel", new object[] { PlayerInfomation.Instance.MapID });
                    }
                }
                else
                {
                    // Other game types are routed by MapID. Any MapID other than -1, -2 and -3
                    // loads Menu_Main, and only MapID 0 picks the start panel from
                    // Panel_HomePve.DefaultMapType1.
                    if (PlayerInfomation.Instance.MapID == -1)
                    {
                        UIManager.LoadScene("Menu_Main");
                        Scene_Main.StartPanelName = "PVPHome_Panel";
                    }
                    else if (PlayerInfomation.Instance.MapID == -2)
                    {
                        TempData.GlobalDatas.AddData("PveBigArena", GameEnum.LostIsLandMapID);
                        Panel_PveLevel.FastIntoMap = true;
                        UIManager.LoadScene("Menu_PveLevel");
                    }
                    else if (PlayerInfomation.Instance.MapID == -3)
                    {
                        UIManager.LoadScene("Menu_Main");
                        Scene_Main.StartPanelName = "Mine_Panel";
                        if (m_WinTeamID == 1)
                        {
                            PlayerInfoDataTool.RemoveSearchMine();
                        }
                        PlayerInfoDataTool.SendAllMineData();
                    }
                    else
                    {
                        UIManager.LoadScene("Menu_Main");
                        if (PlayerInfomation.Instance.MapID == 0)
                        {
                            if (Panel_HomePve.DefaultMapType1 == 2)
                            {
                                Scene_Main.StartPanelName = "HomeEvent_Panel";
                            }
                            else if (Panel_HomePve.DefaultMapType1 == 3)
                            {
                                Scene_Main.StartPanelName = "HomeBossInfo_Panel";
                            }
                            else
                            {
                                Scene_Main.StartPanelName = "PVEHome_Panel";
                            }
                        }
                    }
                }
            }
        }
    }

    void againDelegate(GameObject obj)
    {
    }

    void OnEndNewCard()
    {
        flagPause = false;
    }

    /// <summary>
    /// The panel is moved 6000 units along x rather than deactivated, so its coroutines keep
    /// running while it is hidden.
    /// </summary>
    public void ShowPanel(bool IsShow)
    {
        if (!IsShow)
        {
            transform.localPosition = new Vector3(6000f, 0f, 0f);
        }
        else
        {
            transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    void DataBtnDelegate(GameObject tObj)
    {
        // The data buttons open SettlementData_Dlg at any point, whatever the animation state.
        PanelManagerCtrl.ShowDialog("SettlementData_Dlg");
    }
}
