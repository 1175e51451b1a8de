/*
 * Star-reward chest for the PVE map whose id is stored under "PveBigArena" in TempData. When the
 * map has star reward data, Init shows the chest, shows star progress as collected over levels ×
 * 3, and finds the current reward tier from the claimed tiers. InitRewardStarNum picks that tier's
 * entry and chest texture and plays the effect when enough stars are collected; tier Three hides
 * the chest. A click opens the gift dialog for the current tier. When the reward result event
 * arrives, the tier advances, the chest refreshes, and NewCard shows either a new-card dialog or a
 * success popup. SaveOldCard and SaveNewCard snapshot the player's cards around each reward.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GiftBox : MonoBehaviour
{

    [SerializeField]
    XUIButton m_GiftBoxBtn;

    [SerializeField]
    NGUITexture m_GiftBoxTexture;

    [SerializeField]
    NGUILabel m_StartNumber;


    [SerializeField]
    NGUILabel m_RewardStarNum;

    [SerializeField]
    PlayVfxItem m_PlayVFXItem01;

    [SerializeField]
    GameObject m_Gobj;

    [SerializeField]
    GameObject m_TipBackObj;

    private int m_MapID;

    /// <summary>
    /// Reward entry for the current tier, assigned by InitRewardStarNum and read by InitVFX and
    /// GetGiftDelegate.
    /// </summary>
    private SMapStarRewardData tSMapStarRewardData;

    /// <summary>
    /// Current tier value. It is also used as the index into the map's VectorStarRewardData.
    /// </summary>
    private int rewardtime = 0;
    /// <summary>
    /// Maximum stars per level; the progress total is the level count times this.
    /// </summary>
    private int m_BaseStart = 3;

    /// <summary>
    /// Very long effect lifetime, so the chest effect stays up until hidden.
    /// </summary>
    private float destructTime = 9999999.999f;
    // Use this for initialization
    void Start()
    {
        MenuObject.Instance.onGetMapStarRewardResult += OnGetMapStarRewardResult;
        m_GiftBoxBtn.AddClickDelegate(GetGiftDelegate);
		Init();
        // Card snapshot taken before any reward, so the card set after a reward can be compared
        // with it.
        PlayerInfoDataTool.SaveOldCard();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGetMapStarRewardResult -= OnGetMapStarRewardResult;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void ShowTipsBack()
    {
    }

    public void Init()
    {
        // The map id is read from the shared TempData slot each time Init runs, so Init must be
        // called again if that slot changes.
        int tMapID = TempData.GlobalDatas.GetData<int>("PveBigArena"); 
        m_MapID = tMapID;

        InitInfo();
        ShowTipsBack();
    }

    void InitInfo()
    {
        // Without star reward data for this map the whole chest object stays hidden and no tier is
        // computed.
        if (PlayerInfomation.Instance.MapStarRewardData.ContainsKey(m_MapID) == false)
        {
            NGUITools.SetActive(m_Gobj, false);
            return;
        }
        NGUITools.SetActive(m_Gobj, true);
        
        InitStart();
        InitRewardtime();

    }

    /// <summary>
    /// Each reward result moves the tier up by one and redraws the chest for it. The clicked
    /// state's effect object is hidden first, and the reward id goes to NewCard.
    /// </summary>
    void OnGetMapStarRewardResult(int mapID, int rewardID)
    {
        PlayerInfoDataTool.SaveNewCard();
        NGUITools.SetActive(m_PlayVFXItem01.gameObject, false);
        rewardtime = rewardtime + 1;
        InitRewardStarNum(rewardtime);

        StartCoroutine(NewCard(rewardID));
    }

    /// <summary>
    /// Waits a frame. If the reward id is a card that can be equipped, it waits one second more,
    /// hides the PVE level panel, shows the top bar and opens the new-card dialog. The dialog's
    /// flag is true only for a card in NewList that is not a fragment. The snapshot is then retaken
    /// so the next reward compares against the updated cards. Other rewards show a success popup.
    /// </summary>
    IEnumerator NewCard(int rewardID)
    {
        yield return null;
        if (DataManager.Instance.CardData.ContainsKey(rewardID))
        {
            CardInfo tInfo = new CardInfo(rewardID);
            if (tInfo.CanEquip)
            {
                yield return new WaitForSeconds(1f);
                PanelManagerCtrl.GetPanelComponent<Panel_PveLevel>("PveLevel_Panel").ShowPanel(false);
                Panel_Top.Instance.Show(0);
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                if (PlayerInfoDataTool.NewList.ContainsKey(rewardID) && !tInfo.IsFragment)
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(rewardID, "Panel_PveLevel", true);
                }
                else
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(rewardID, "Panel_PveLevel", false);
                }
                PlayerInfoDataTool.SaveOldCard();
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
            }

        }
        else
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("eSuccess"), null);
        }
    }

    /// <summary>
    /// Takes the highest claimed tier found, checking Three, then Two, then One, and otherwise
    /// Zero. When the map has no claimed-tier entry, or the info map is null, rewardtime keeps its
    /// current value (0 on a new object).
    /// </summary>
    void InitRewardtime()
    {
        if (PlayerInfomation.Instance.MapStarRewardInfo != null)
        {
            if (PlayerInfomation.Instance.MapStarRewardInfo.ContainsKey(m_MapID))
            {
                vectorInt tVectorInt = PlayerInfomation.Instance.MapStarRewardInfo[m_MapID];
                if (tVectorInt.Contains((int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Three))
                {
                    rewardtime = (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Three;
                }
                else if (tVectorInt.Contains((int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Two))
                {
                    rewardtime = (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Two;
                }
                else if (tVectorInt.Contains((int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_One))
                {
                    rewardtime = (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_One;
                }
                else
                {
                    rewardtime = (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Zero;
                }
            }
        }
        InitRewardStarNum(rewardtime);
    }

    /// <summary>
    /// The parameter shadows the field of the same name. Tiers Zero, One and Two select the entry
    /// at that index and load chest textures xiang_1 to xiang_3; Three hides the chest, and any
    /// other value changes nothing.
    /// </summary>
    void InitRewardStarNum(int rewardtime)
    {
        if (PlayerInfomation.Instance.MapStarRewardData.ContainsKey(m_MapID) == false)
            return;
        VectorStarRewardData tVectorStarRewardData = PlayerInfomation.Instance.MapStarRewardData[m_MapID];
        if (rewardtime == (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Zero)
        {
            tSMapStarRewardData = (SMapStarRewardData)tVectorStarRewardData[rewardtime];
            ResourceManager.LoadTexture(m_GiftBoxTexture, "xiang_1");
            m_RewardStarNum.text = string.Format("{0}", tSMapStarRewardData.starNum);

            InitVFX();
        }
        else if (rewardtime == (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_One)
        {
            tSMapStarRewardData = (SMapStarRewardData)tVectorStarRewardData[rewardtime];
            ResourceManager.LoadTexture(m_GiftBoxTexture, "xiang_2");
            m_RewardStarNum.text = string.Format("{0}", tSMapStarRewardData.starNum);

            InitVFX();
        }
        else if (rewardtime == (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Two)
        {
            tSMapStarRewardData = (SMapStarRewardData)tVectorStarRewardData[rewardtime];
            ResourceManager.LoadTexture(m_GiftBoxTexture, "xiang_3");
            m_RewardStarNum.text = string.Format("{0}", tSMapStarRewardData.starNum);

            InitVFX();
        }
        else if (rewardtime == (int)SMapStarRewardData.m_EMapStarRewardData.eMapStarRewardData_Three)
        {
            NGUITools.SetActive(m_Gobj, false);
        }
    }

    void InitStart()
    {
        // For a map with 10 levels and 24 stars collected this gives "[00ff00]24[-]/30". The
        // markup colours only the collected count green.
        m_StartNumber.text = string.Format("[00ff00]{0}[-]/{1}", CalculateStart(), CalculateLevel() * m_BaseStart);
    }

    int CalculateStart()
    {
        return MapTool.GetMapStart(m_MapID);
    }

    /// <summary>
    /// Counts level-table entries whose BaseMapID matches this map, scanning the whole table on
    /// every call.
    /// </summary>
    int CalculateLevel()
    {
        int levelcount = 0;
        foreach (KeyValuePair<int, LevelData> item in DataManager.Instance.LevelData)
        {
            LevelData tLevelData = item.Value;
            if (tLevelData.BaseMapID == m_MapID)
            {
                levelcount++;
            }
        }
        return levelcount;
    }

    void InitVFX()
    {
        // The effect starts only once the collected stars reach the star requirement of the
        // current tier's entry.
        if (CalculateStart() >= tSMapStarRewardData.starNum)
        {
            StartCoroutine(AnimationCoroutine());
        }
    }

    void GetGiftDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("GetGIft_Dlg");
        // Passes the current tier's reward id, reward count and required stars, along with the
        // stars collected, the map and the tier itself.
        PanelManagerCtrl.GetDialogComponent<Panel_GetGift>("GetGIft_Dlg").Set(tSMapStarRewardData.rewardID,tSMapStarRewardData.rewardNum,tSMapStarRewardData.starNum,CalculateStart(),m_MapID,rewardtime);
    }


    /// <summary>
    /// Activates the chest effect object and starts it with the long destructTime.
    /// </summary>
    IEnumerator AnimationCoroutine()
    {
        NGUITools.SetActive(m_PlayVFXItem01.gameObject, true);
        m_PlayVFXItem01.StartVfxDestroy(destructTime);

        yield return new WaitForSeconds(0.2f);
    }
}
