/*
 * Shows one level-up reward entry. Set fills the level label, shows one slot per reward item and
 * hides the rest, then enables the claim button once the player's level is reached and the
 * reward's flag is not 2. Start hooks the button, and a click sends a claim request for the stored
 * reward's level behind a wait panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level-up reward: the level it needs, its items and a claim button that is enabled once the
/// player has reached that level.
/// </summary>
public class LevelUpRewardItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_LevelLabel;

    [SerializeField]
    private List<BagShowItem> m_RewardItemList = new List<BagShowItem>();

    [SerializeField]
    private XUIButton m_GetBtn;

    private SLevelupReward m_Reward;

    void Start()
    {
        m_GetBtn.AddClickDelegate(GetDelegate);
    }

    public void Set(SLevelupReward pReward)
    {
        m_Reward = pReward;
        int level = pReward.LevelupRewardInfo.levelID;
        m_LevelLabel.text = string.Format(StringLoc.Loc("UI_LimitLevel"), level);

        int i = 0;
        foreach (KeyValuePair<int, int> item in pReward.itemMap)
        {
            // Items beyond the slot count are dropped; 5 items with 4 slots show only the first
            // four.
            if (i >= m_RewardItemList.Count)
            {
                break;
            }
            NGUITools.SetActive(m_RewardItemList[i].gameObject, true);
            m_RewardItemList[i].Set(item.Key, item.Value);
            i++;
        }
        // Goes on from i, so with 2 items and 4 slots, slots 2 and 3 are hidden.
        for (; i < m_RewardItemList.Count; i++)
        {
            NGUITools.SetActive(m_RewardItemList[i].gameObject, false);
        }

        // A flag of 2 marks a reward already claimed.
        m_GetBtn.isEnabled = PlayerInfomation.Instance.Level >= level && pReward.LevelupRewardInfo.flag != 2;
    }

    public SLevelupReward GetSLevelupReward()
    {
        return m_Reward;
    }

    void GetDelegate(GameObject gObj)
    {
        // A click before Set has run sends nothing.
        if (m_Reward == null)
        {
            return;
        }
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetLevelupReward(m_Reward.LevelupRewardInfo.levelID));
    }
}
