/*
 * Shows one charge-activity reward tier. Set fills the title and as many reward slots as the list
 * holds. SetState compares recorded progress with the tier threshold, and the button sends a claim
 * for the tier's activityID. SetState reads the data stored by Set, so it must be called after
 * Set.
 */
using UnityEngine;
using System.Collections.Generic;


public class ActivityChargeItem : MonoBehaviour {
    [SerializeField]
    private NGUILabel m_TitleText;
    [SerializeField]
    private NGUILabel m_NumText;
    [SerializeField]
    private XUIButton m_BuyBtn;
    [SerializeField]
    private GameObject m_Received;
    [SerializeField]
    private List<BagShowItem> m_BagShowItem;

    private SActivityRewardData rewardData;

	// Use this for initialization
	void Start () {
        m_BuyBtn.AddClickDelegate(buyDelegate);
	}

    public void Set(SActivityRewardData data)
    {
        rewardData = data;
        // The title format is looked up by the reward type, and the tier threshold is inserted
        // into it.
        m_TitleText.text = string.Format(StringLoc.Loc("ActivityRewardTitle" + data.type.Get()), data.num);
        int i = 0;
        // Rewards beyond the slot count are dropped. With 2 rewards and 4 slots, slots 0 and 1 are
        // filled and the loop below hides slots 2 and 3.
        foreach (var item in data.reward)
        {
            m_BagShowItem[i++].Set(item.itemID, item.Count);
            if (i >= m_BagShowItem.Count)
            {
                break;
            }
        }
        while (i < m_BagShowItem.Count)
        {
            m_BagShowItem[i++].gameObject.SetActive(false);
        }
    }

    public void SetState(SActivityRecData state)
    {
        m_NumText.text = string.Format("{0}/{1}", state.num, rewardData.num);
        // Below the threshold the button is disabled. At or above it, a claimed tier swaps the
        // button for the received marker, and an unclaimed tier leaves the button as it is.
        if (state.num < rewardData.num)
        {
            m_BuyBtn.isEnabled = false;
        }
        else if (state.rewardMap.ContainsKey(rewardData.activityID))
        {
            m_BuyBtn.gameObject.SetActive(false);
            m_Received.SetActive(true);
        }
    }

    private void buyDelegate(GameObject obj)
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetActivityReward(rewardData.activityID));
        // The wait dialog is shown after the claim request has been sent.
        PanelManagerCtrl.ShowWait();
    }
}
