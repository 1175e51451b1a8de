using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A reward ready to be claimed, on the gift panel: a finished daily mission (CommitMissionReq), a
/// level reached (GetLevelupReward) or an achievement done (GetCompleteAchievement). The panel
/// drops the row when the matching reply arrives.
/// </summary>
public class GiftCompleteItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_NameLab;
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private XUIButton m_GetBtn;

    private int m_ID;
    private Gift_Type m_Type;

    void Start()
    {
        m_GetBtn.AddClickDelegate(GetDelegate);
    }

    /// <summary>
    /// id is the mission ID, the level, or the achievement ID, after type.
    /// </summary>
    public void Set(int id, Gift_Type type)
    {
        m_ID = id;
        m_Type = type;
        m_BagShowItem.MakeEmpty();
        switch (type)
        {
            case Gift_Type.GIFT_Mission:
                m_NameLab.text = PlayerInfoDataTool.GetMissionName(PlayerInfomation.Instance.DailyMissionInfo[id]);
                break;
            case Gift_Type.GIFT_LevelUp:
                m_NameLab.text = string.Format(StringLoc.Loc("tLevelUpReward"), id);
                // The first item of the level's reward stands for all of it.
                foreach (KeyValuePair<int, int> item in PlayerInfomation.Instance.LevelupReward[id].itemMap)
                {
                    m_BagShowItem.Set(item.Key, item.Value);
                    break;
                }
                break;
            case Gift_Type.GIFT_Achievement:
                AchievementData data = DataManager.Instance.AchivementData[id];
                m_NameLab.text = data.Description;
                m_BagShowItem.Set(data.RewardID, data.RewardNum);
                break;
        }
    }

    public bool IsThis(int id, Gift_Type type)
    {
        return m_ID == id && m_Type == type;
    }

    private void GetDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowWait();
        switch (m_Type)
        {
            case Gift_Type.GIFT_Mission:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.CommitMissionReq(m_ID));
                break;
            case Gift_Type.GIFT_LevelUp:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetLevelupReward(m_ID));
                break;
            case Gift_Type.GIFT_Achievement:
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetCompleteAchievement(m_ID));
                break;
        }
    }
}
