/*
 * Opens a shop dialog when clicked. m_ShopType 0 opens the boss shop and hides the boss info
 * panel, 1 opens the lost-island shop, and any other value loads no icon and does nothing on
 * click.
 */
using UnityEngine;

public class RaidBossShopBtn : MonoBehaviour
{
    [SerializeField]
    private int m_ShopType;
    [SerializeField]
    private NGUITexture m_Icon;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    private void Init()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(RaidBossShopDelegate);
        if (m_ShopType == 0)
        {
            ResourceManager.LoadTexture(m_Icon, "raidshop", true);
        }
        else if (m_ShopType == 1)
        {
            ResourceManager.LoadTexture(m_Icon, "raidshop", true);
        }
    }

    public void RaidBossShopDelegate(GameObject gObj)
    {
        if (m_ShopType == 0)
        {
            //跳转Boss商店
            PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
            // The dialog is shown first so GetDialogComponent can find it before Set is called on
            // it.
            PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_Boss);
            PanelManagerCtrl.GetPanelComponent<Panel_BossInfo>("HomeBossInfo_Panel").ShowPanel(false);
        }
        else if (m_ShopType == 1)
        {
            //跳转失落之岛商店
            PanelManagerCtrl.ShowDialog("ShopHome_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_ShopHome>("ShopHome_Dlg").Set(ShopHomeType.ShopHomeType_LostIsLand);
        }
    }
}
