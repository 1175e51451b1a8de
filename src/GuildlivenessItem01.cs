/*
 * Shows the guild's daily liveness as a slider and a row of event markers. Start subscribes to
 * MenuObject's liveness update, and each update reruns Init, which ignores the event's arguments
 * and reads the current value from PlayerInfomation. Init does nothing when the player has no
 * clan. Otherwise it sorts the configured guild daily events by required points, fills the slider
 * in proportion, then sets each marker's sprite and position. OnDestroy removes the same handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildlivenessItem01 : MonoBehaviour {
    /// <summary>
    /// Local x distance the markers span; markers sit at equal steps, with the last one exactly at
    /// this value.
    /// </summary>
    [SerializeField]
    float LenghtLiveness;
    [SerializeField]
    List<NGUISprite> m_RewardList;
    /// <summary>
    /// Paired by index with m_RewardList; Init indexes it for every reward slot, so it needs at
    /// least as many entries.
    /// </summary>
    [SerializeField]
    List<NGUISprite> m_IndexList;
    [SerializeField]
    NGUISlider m_Silder;
    void Start () {
        MenuObject.Instance.onGuildDailyLiveness_update += onGuildDailyLiveness_update;
    }

    void OnDestroy()
    {
        MenuObject.Instance.onGuildDailyLiveness_update -= onGuildDailyLiveness_update;
    }

    void onGuildDailyLiveness_update(long _Guild,long _MySelf)
    {
        Init();
    }

    public void Init()
    {
        if (PlayerInfomation.Instance.Clan == null)
        {
            return;
        }
        Debug.LogError("PlayerInfomation.Instance.Clan.DailyLiveness:" + PlayerInfomation.Instance.Clan.DailyLiveness);
        {
            // Each fully reached threshold adds 1/N of the bar, and the first unreached one adds
            // the reached share of its gap from the previous threshold. Example with thresholds
            // 100, 200, 300 and liveness 250: 1/3 + 1/3 + (50/100)(1/3) ≈ 0.833.
            float persent = 0;
            // Starts at 0, so a liveness below the first threshold is measured from zero: 50
            // against 100 gives 0.5 × 1/3.
            long lastValue = 0;
            List<GuildDailyEventData> tDataList = new List<GuildDailyEventData>(DataManager.Instance.GuildDailyEventData.Values);
            // Ascending order is needed because the loop stops at the first unreached threshold.
            tDataList.Sort((GuildDailyEventData a, GuildDailyEventData b) =>
            {
                return a.NeedPoints().CompareTo(b.NeedPoints());
            });
            for (int i = 0; i < tDataList.Count; i++)
            {
                GuildDailyEventData tData = tDataList[i];
                if (PlayerInfomation.Instance.Clan.DailyLiveness >= tData.NeedPoints())
                {
                    lastValue = tData.NeedPoints();
                    persent = persent + 1.0f / DataManager.Instance.GuildDailyEventData.Count;
                }
                else
                {
                    //后一个需求值-前一个需求值
                    long _SecondLastValue = PlayerInfomation.Instance.Clan.DailyLiveness - lastValue;
                    float _SecondPersent = (float)_SecondLastValue / (float)(tData.NeedPoints() - lastValue);
                    persent = persent + _SecondPersent * (1.0f / DataManager.Instance.GuildDailyEventData.Count);
                    // Later thresholds are all higher, so they would add nothing.
                    break;
                }
            }
            m_Silder.sliderValue = persent;  
        }
        // The slot count comes from the serialized list, not the event count; slots beyond the
        // events are hidden.
        int tImax = m_RewardList.Count;
        {
            Dictionary<int, GuildDailyEventData> tDic = DataManager.Instance.GuildDailyEventData;
            List<GuildDailyEventData> tDataList = new List<GuildDailyEventData>(tDic.Values);
            tDataList.Sort
            (
                (GuildDailyEventData a, GuildDailyEventData b) =>
                {
                    return a.NeedPoints().CompareTo(b.NeedPoints());
                }
            );
            // Example: a span of 600 with 3 events gives steps of 200, so markers land at 200, 400
            // and 600.
            float tMoveStep = LenghtLiveness / tDic.Count;
            for (int i = 0; i < tImax; i++)
            {
                if (i < tDataList.Count)
                {
                    GuildDailyEventData tData = tDataList[i];
                    if (PlayerInfomation.Instance.Clan.DailyLiveness >= tData.NeedPoints())
                    {
                        // Event ids other than 1, 2 and 3 leave the reward sprite unchanged; the
                        // _1 names are used for reached thresholds and the _0 names for unreached
                        // ones.
                        if (tData.EventId == 1)
                        {
                            m_RewardList[i].spriteName = "baoxiang_1";
                        }
                        else if (tData.EventId == 3)
                        {
                            m_RewardList[i].spriteName = "BOSS_1";
                        }
                        else if(tData.EventId == 2)
                        {
                            m_RewardList[i].spriteName = "yuanzheng_1";
                        }
                        m_IndexList[i].spriteName = "biaoshi_1";
                    }
                    else
                    {
                        m_IndexList[i].spriteName = "biaoshi_0";
                        if (tData.EventId == 1)
                        {
                            m_RewardList[i].spriteName = "baoxiang_0";
                        }
                        else if (tData.EventId == 3)
                        {
                            m_RewardList[i].spriteName = "BOSS_0";
                        }
                        else if (tData.EventId == 2)
                        {
                            m_RewardList[i].spriteName = "yuanzheng_0";
                        }
                    }
                    m_RewardList[i].MakePixelPerfect();
                    // The last event is pinned to LenghtLiveness itself instead of step × count,
                    // which can differ by float rounding.
                    if (i + 1 == tDic.Count)
                    {
                        m_IndexList[i].transform.localPosition = new Vector3(LenghtLiveness, 0, -2);
                        m_RewardList[i].transform.localPosition = new Vector3(LenghtLiveness, 0, -2);
                    }
                    else
                    {
                        m_IndexList[i].transform.localPosition = new Vector3(tMoveStep * (i+1), 0, -2);
                        m_RewardList[i].transform.localPosition = new Vector3(tMoveStep * (i + 1), 0, -2);
                    }
                    
                }
                else
                {
                    m_RewardList[i].gameObject.SetActive(false);
                    m_IndexList[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
