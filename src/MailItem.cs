using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one mail: title, sender, text and attached items. System mails (type 0) carry JSON that
/// the mail table turns into title and text; a player's mail (type 1) shows its own text.
/// </summary>
public class MailItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_TitleLabel;

    [SerializeField]
    private NGUILabel m_SenderLabel;

    [SerializeField]
    private NGUILabel m_ContentLabel;

    [SerializeField]
    private List<BagShowItem> m_RewardItemList = new List<BagShowItem>();

    [SerializeField]
    private NGUIGrid m_RewardGrid;

    public SMailInfo m_MailInfo;

    public void Set(SMailInfo pMailInfo)
    {
        m_MailInfo = pMailInfo;
        m_TitleLabel.text = PlayerInfoDataTool.GetMailTitle(pMailInfo);
        if (pMailInfo.type.Get() == 0)
        {
            m_SenderLabel.text = PlayerInfoDataTool.GetSystemFrom(pMailInfo);
            m_ContentLabel.text = PlayerInfoDataTool.GetSystemMailContent(pMailInfo);
        }
        else
        {
            m_SenderLabel.text = pMailInfo.senderName;
            m_ContentLabel.text = pMailInfo.content;
        }
        m_ContentLabel.FitLabel();
        InitRewardItem();
    }

    void InitRewardItem()
    {
        for (int i = 0; i < m_RewardItemList.Count; i++)
        {
            if (i < m_MailInfo.itemVec.Count)
            {
                SItemInfo tItem = (SItemInfo)m_MailInfo.itemVec[i];
                NGUITools.SetActive(m_RewardItemList[i].gameObject, true);
                m_RewardItemList[i].Set(tItem.ID, tItem.count);
            }
            else
            {
                NGUITools.SetActive(m_RewardItemList[i].gameObject, false);
            }
        }
        if (m_RewardGrid != null)
        {
            m_RewardGrid.Reposition();
        }
    }

    /// <summary>
    /// After the items are taken: the mail holds none any more and the item slots are hidden.
    /// </summary>
    public void ClearRewardItem()
    {
        if (m_MailInfo != null)
        {
            m_MailInfo.itemVec.Clear();
        }
        for (int i = 0; i < m_RewardItemList.Count; i++)
        {
            m_RewardItemList[i].MakeEmpty();
            NGUITools.SetActive(m_RewardItemList[i].gameObject, false);
        }
    }
}
