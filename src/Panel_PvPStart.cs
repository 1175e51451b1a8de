/*
 * Hub panel for the competitive and event modes. Six buttons each load their artwork by resource
 * name, and each shows a desaturate overlay while the player is below that mode's unlock level.
 * Most buttons ask a PlayerInfoDataTool Open helper and then bring in a panel. Lost Island instead
 * loads a scene with its map id placed in TempData. The mine button requests mine data and waits
 * for onsendServerMineHoleList before switching panels. Start sets Home_Panel as the back target.
 */
using UnityEngine;

public class Panel_PvPStart : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Arena;//竞技场
    [SerializeField]
    private XUIButton m_LostIsland;//海贼岛
    [SerializeField]
    private XUIButton m_ExpeditionBtn;
    [SerializeField]
    private XUIButton m_MineBtn;//矿山
    [SerializeField]
    private XUIButton m_EventBtn;//回廊
    [SerializeField]
    private XUIButton m_BossBtn;//boss战
    #region Texture
    [SerializeField]
    private NGUITexture m_ArenaTexture;
    [SerializeField]
    private NGUITexture m_LostIslandTexture;
    [SerializeField]
    private NGUITexture m_ExpeditionTexture;
    [SerializeField]
    private NGUITexture m_MineTexture;
    [SerializeField]
    private NGUITexture m_EventTexture;
    [SerializeField]
    private NGUITexture m_BossTexture;
    #endregion


    [SerializeField]
    private GameObject m_DesaturateObjPVP;
    [SerializeField]
    private GameObject m_DesaturateObjLS;
    [SerializeField]
    private GameObject m_DesaturateObjExpedition;
    [SerializeField]
    private GameObject m_DesaturateObjMine;
    [SerializeField]
    private GameObject m_DesaturateObjEvent;
    [SerializeField]
    private GameObject m_DesaturateObjBoss;


    void Start()
    {
        Panel_Top.Instance.SetBackPanel("Home_Panel");
        // This event is how the mine panel opens after the server replies; OnDestroy removes it.
        MenuObject.Instance.onsendServerMineHoleList += onsendServerMineHoleList;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onsendServerMineHoleList -= onsendServerMineHoleList;
    }

    void Init()
    {
        InitLoadTexture();
        InitAddDelegate();
        InitDesaturate();
        // The mine button is always active, while the expedition button follows
        // PlayerInfoPVPNum.ExpeditionFlag.
        NGUITools.SetActive(m_MineBtn.gameObject, true);
        m_ExpeditionBtn.gameObject.SetActive(PlayerInfoPVPNum.ExpeditionFlag);
    }
    void InitLoadTexture()
    {
        // Each texture is fetched by its resource name, and the spelling and case must match the
        // stored asset names.
        ResourceManager.LoadTexture(m_ArenaTexture, "BigMap_Arena");
        ResourceManager.LoadTexture(m_LostIslandTexture, "BigMap_LostIsland");
        ResourceManager.LoadTexture(m_ExpeditionTexture, "BigMap_Expedition");
        ResourceManager.LoadTexture(m_MineTexture, "Bigmap_Mine");
        ResourceManager.LoadTexture(m_EventTexture, "Bigmap_Dungeon");
        ResourceManager.LoadTexture(m_BossTexture, "Bigmap_Boss");
    }

    void onsendServerMineHoleList()
    {
        // Closes the wait indicator that MineDelegate opened. The level is checked again before
        // Mine_Panel is brought in.
        PanelManagerCtrl.HideWait();
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mine_LEVEL)
        {
            PanelManagerCtrl.BringIn("Mine_Panel", SwitchType.None);
        }
    }

    void InitAddDelegate()
    {
        m_Arena.AddClickDelegate(ArenaDelegate);
        m_LostIsland.AddClickDelegate(LostIslandDelegate);
        m_ExpeditionBtn.AddClickDelegate(ExpeditionDelegate);
        m_MineBtn.AddClickDelegate(MineDelegate);
        m_EventBtn.AddClickDelegate(EventDelegate);
        m_BossBtn.AddClickDelegate(BossDelegate);
    }
    void InitDesaturate()
    {
        // An overlay is active while the player's level is below the mode's threshold. For
        // example, level 9 against a threshold of 10 shows it, and level 10 hides it. The overlays
        // are set only once, in Init.
        NGUITools.SetActive(m_DesaturateObjPVP, PlayerInfomation.Instance.Level >= GameEnum.OPEN_PVP_LEVEL ? false : true);
        NGUITools.SetActive(m_DesaturateObjLS, PlayerInfomation.Instance.Level >= GameEnum.OPEN_LostIsland_LEVEL ? false : true);
        NGUITools.SetActive(m_DesaturateObjExpedition, PlayerInfomation.Instance.Level >= GameEnum.OPEN_Expedition_LEVEL ? false : true);
        NGUITools.SetActive(m_DesaturateObjMine, PlayerInfomation.Instance.Level >= GameEnum.OPEN_Mine_LEVEL ? false : true);
        NGUITools.SetActive(m_DesaturateObjEvent, PlayerInfomation.Instance.Level >= GameEnum.OPEN_EVENT_LEVEL ? false : true);
        NGUITools.SetActive(m_DesaturateObjBoss, PlayerInfomation.Instance.Level >= GameEnum.OPEN_BOSS_LEVEL ? false : true);
    }

    void ArenaDelegate(GameObject tObj)
    {
        // When OpenPVP returns false, this panel takes no further action.
        if (PlayerInfoDataTool.OpenPVP())
        {
            PanelManagerCtrl.BringIn("PVPHome_Panel", SwitchType.None);
        }
    }
    void LostIslandDelegate(GameObject tObj)
    {
        // Stores LostIsLandMapID under "PveBigArena", sets Panel_PveLevel.FastIntoMap and loads
        // the Menu_PveLevel scene. Below the level, a popup names the required level instead.
        if (PlayerInfomation.Instance.Level >= GameEnum.OPEN_LostIsland_LEVEL)
        {
            TempData.GlobalDatas.AddData("PveBigArena", GameEnum.LostIsLandMapID);
            Panel_PveLevel.FastIntoMap = true;
            UIManager.LoadScene("Menu_PveLevel");
        }
        else
        {
            string tip = string.Format(StringLoc.Loc("tTip_LockLostIslandForLevel"), GameEnum.OPEN_LostIsland_LEVEL);
            PanelManagerCtrl.ShowPopup(tip, null);
        }
    }

    void ExpeditionDelegate(GameObject tObj)
    {
        // Like the other modes, the helper decides access, and only a true result brings in the
        // panel.
        if (PlayerInfoDataTool.OpenExpedition())
        {
            PanelManagerCtrl.BringIn("Expedition_Panel", SwitchType.None);
        }

    }

    void MineDelegate(GameObject tObj)
    {
        if (PlayerInfoDataTool.OpenMine())
        {
            // No panel switch happens here; onsendServerMineHoleList performs it once the mine
            // data arrives.
            PanelManagerCtrl.ShowWait();
            PlayerInfoDataTool.SendAllMineData();
        }

    }

    void EventDelegate(GameObject tObj)
    {
        if (PlayerInfoDataTool.OpenEvent())
        {
            PanelManagerCtrl.BringIn("HomeEvent_Panel", SwitchType.None);
        }
    }
    void BossDelegate(GameObject tObj)
    {
        if (PlayerInfoDataTool.OpenBoss())
        {
            PanelManagerCtrl.BringIn("HomeBossInfo_Panel", SwitchType.None);
        }

    }
}
