using UnityEngine;

/// <summary>
/// One day of the monthly check-in list: the day, its reward, and its state from the day reward
/// status list (0 not reached, 1 claimable, 2 claimed). A click opens the claim dialog for the day.
/// Only items inside the visible band of the scrolled list draw their content.
/// </summary>
public class DayRewardContinueItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_DayLab;
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private GameObject m_ReceivedObj;
    [SerializeField]
    private GameObject m_CanGetObj;
    [SerializeField]
    private GameObject m_Content;
    [SerializeField]
    private XUIButton m_Btn;

    private int m_Day;

    void Start()
    {
        m_Btn.AddClickDelegate(ClickDelegate);
    }

    public void Set(int day, int itemID, int num)
    {
        m_Day = day;
        m_DayLab.text = day.ToString();
        m_BagShowItem.Set(itemID, num);
        int state = 0;
        vectorInt statusVec = PlayerInfomation.Instance.DayRewrad.DayRewardSimple.dayRewardStatusVec;
        if (day - 1 < statusVec.Count)
        {
            state = (int)statusVec[day - 1];
        }
        NGUITools.SetActive(m_ReceivedObj, state == (int)MissionEnum.RewardMissionState.Received);
        NGUITools.SetActive(m_CanGetObj, state == (int)DayRewardStatus.GetAble);
    }

    /// <summary>
    /// Draws the content only while the item's height in the anchor's space lies between downY and
    /// upY, so the long list draws only what the view shows.
    /// </summary>
    public void TestPosition(Transform anchor, float upY, float downY)
    {
        float y = anchor.InverseTransformPoint(transform.position).y;
        NGUITools.SetActive(m_Content, y <= upY && y >= downY);
    }

    private void ClickDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("DailyRewardReceive_Dlg");
        PanelManagerCtrl.GetDialogComponent<Panel_DailyRewardReceive>("DailyRewardReceive_Dlg").Set(m_Day);
    }
}
