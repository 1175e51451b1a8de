/*
 * Lost island node on a PVE area map that overrides the base map-type handling. MapTypeNormal
 * hides the node when the map is locked, or when it is the current LostIslandID with a non-zero
 * islandReward. Otherwise it shows the node, sets up the new icon and calls SetLostIsland, which
 * picks the sprite, effect and button state from the map's position relative to LostIslandID.
 */
using UnityEngine;

using DataCenter;

public class LostIslandSmallArea : PveSmallArea  
{
    [SerializeField]
    private GameObject m_VFx;

    protected override void MapTypeNormal()
    {

        if (MapTool.IsUnlockMap(mapID))
        {
            ///增加新关卡状态判定
            if (PlayerInfomation.Instance.LostIslandID == mapID && PlayerInfomation.Instance.islandReward != 0)
            {
                NGUITools.SetActive(this.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(this.gameObject, true);
                InitNewIcon();
                SetLostIsland();
            }

        }
        else
        {
            NGUITools.SetActive(this.gameObject, false);
        }
    }

    protected override void SetLostIsland()
    {
        LevelData tLevelData = DataManager.Instance.LevelData[mapID];
        int nMapTypeSub = tLevelData.MapTypeSub;
        if (nMapTypeSub == (int)(ExpMapLevelSubType.ExpMapLevelSubType_LostIsland))
        {
            // With islandReward non-zero, the map just before LostIslandID gets the first sprite,
            // the effect and an enabled button. The current map gets the second sprite, or its
            // variant for four listed ids, and any other map gets the third sprite with the button
            // disabled. With LostIslandID N and a reward pending, map N-1 shows the first sprite
            // and map N is hidden by MapTypeNormal.
            if (mapID == PlayerInfomation.Instance.LostIslandID - 1 && PlayerInfomation.Instance.islandReward != 0)
            {
                m_Icon.spriteName = "baoxiang";
                if (m_VFx != null)
                {
                    NGUITools.SetActive(m_VFx, true);
                }
                this.gameObject.GetComponent<XUIButton>().isEnabled = true;
            }
            else if (mapID == PlayerInfomation.Instance.LostIslandID)
            {
                m_Icon.spriteName = "yangtou";
                if (mapID == 70004 || mapID == 70008 || mapID == 70012 || mapID == 70015)
                {
                    m_Icon.spriteName = "yangtou_1";
                }
                if (m_VFx != null)
                {
                    NGUITools.SetActive(m_VFx, false);
                }
                this.gameObject.GetComponent<XUIButton>().isEnabled = true;
            }
            else
            {
                m_Icon.spriteName = "yangtou_hui";
                if (m_VFx != null)
                {
                    NGUITools.SetActive(m_VFx, false);
                }
                this.gameObject.GetComponent<XUIButton>().isEnabled = false;
            }
            // Resizes the icon to the chosen sprite's native size.
            m_Icon.MakePixelPerfect();
        }
    }



    /// <summary>
    /// Refreshing re-runs the full visibility and icon logic.
    /// </summary>
    public override void UpdateInfo()
    {
        MapTypeNormal();
    }
}
