/*
 * Keeps a notification marker on the activity button in step with activity data. It requests the
 * data once in Start, listens to MenuObject's onGetActivityData while enabled, and hides the
 * marker when clicked.
 */
using UnityEngine;

public class ActivityButton : MonoBehaviour {
    [SerializeField]
    private GameObject m_Notify;

	// Use this for initialization
    void Start()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(clickDelegate);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetActivityDataReq());
    }

    /// <summary>
    /// The handler is attached only while the button is enabled, and OnDisable removes it, so a
    /// disabled button ignores arriving data.
    /// </summary>
    void OnEnable()
    {
        MenuObject.Instance.onGetActivityData += onGetData;
    }

    void OnDisable()
    {
        MenuObject.Instance.onGetActivityData -= onGetData;
    }

    private void clickDelegate(GameObject obj)
    {
        m_Notify.SetActive(false);
    }

    //做notify
    private void onGetData(MapActivityControlData controlData, MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
    {
        // The marker is shown at the first reward whose type matches a control entry, whose
        // threshold num the recorded progress has reached, and whose activityID is not yet in that
        // record's rewardMap. If no reward matches, it is hidden.
        foreach (var control in controlData)
        {
            foreach (var reward in rewardMap)
            {
                if (reward.Value.type.Get() == control.Key.Get() && activityRecMap.ContainsKey(control.Key.Get()))
                {
                    if (reward.Value.num <= activityRecMap[control.Key.Get()].num
                        && !activityRecMap[control.Key.Get()].rewardMap.ContainsKey(reward.Value.activityID))
                    {
                        m_Notify.SetActive(true);
                        return;
                    }
                }
            }
        }
        m_Notify.SetActive(false);
    }
}
