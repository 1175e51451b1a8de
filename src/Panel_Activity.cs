/*
 * Shows activity tabs filled from server data. Start subscribes to the data and reward events,
 * sends the activity data request and shows a wait indicator. onGetData stores the control, reward
 * and record maps, labels one button per activity and selects the first one. Show(type) swaps in
 * the sub-panel matching the activity's uiType. CheckNotify and onGetReward read the same stored
 * maps, so they depend on onGetData having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Activity : MonoBehaviour 
{
    [SerializeField]
    private List<ActivityInfoBase> m_Panels;

    [SerializeField]
    private XUIButton m_CloseBtn;

    [SerializeField]
    private List<ActivityItem> m_Btns;

    /// <summary>
    /// Index into m_Panels of the sub-panel on screen, taken from the control data's uiType. It
    /// starts at 0, so the first Show hides panel 0.
    /// </summary>
    int currentType;

    MapActivityControlData m_ControlData;

    MapActivityRewardData m_RewardMap;

    ActivityRecMap m_ActivityRecMap;
	void Start () 
	{
        MenuObject.Instance.onGetActivityData += onGetData;
        MenuObject.Instance.onGetActivityReward += onGetReward;
        m_CloseBtn.AddClickDelegate(closeDelegate);

        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetActivityDataReq());
        PanelManagerCtrl.ShowWait();
	}

    void OnDestroy()
    {
        MenuObject.Instance.onGetActivityData -= onGetData;
        MenuObject.Instance.onGetActivityReward -= onGetReward;
    }

    public void Show(int type)
    {
        m_Panels[currentType].gameObject.SetActive(false);
        SActivityControlData tData = null;

        // Finds the control entry whose key value equals the requested type with a linear scan.
        foreach (KeyValuePair<global::EActivityRecType, global::SActivityControlData> kItem in m_ControlData)
        {
            if (kItem.Key.Get() == type)
            {
                tData = kItem.Value;
                break;
            }
        }
        
        currentType = tData.uiType;
        SActivityRecData recData = null;
        if (m_ActivityRecMap.ContainsKey(type))
        {
            recData = m_ActivityRecMap[type];
        }
        else
        {
            recData = new SActivityRecData();
            recData.rewardMap = new ActivityRewardRecMap();
        }
       
        m_Panels[currentType].Set(tData, m_RewardMap, recData);
        m_Panels[currentType].Show();
    }

    public bool CheckNotify(EActivityRecType type)
    {
        if(!m_ControlData.ContainsKey(type))
        {
            return false;
        }

        if(!m_ActivityRecMap.ContainsKey(type.Get()))
        {
            return false;
        }

        // Returns true for the first reward of this type whose required num is at most the
        // recorded num and whose activityID is not yet in the record's rewardMap. For example, a
        // record num of 5 and an unclaimed reward with num 3 gives true.
        foreach(KeyValuePair<long,SActivityRewardData> kItem in m_RewardMap)
        {
            if(kItem.Value.type.Get() == type.Get())
            {
                if(kItem.Value.num <= m_ActivityRecMap[type.Get()].num && !m_ActivityRecMap[type.Get()].rewardMap.ContainsKey(kItem.Value.activityID))
                {
                    return true;
                }
            }
        }
        return false; 
    }

    void onGetData(MapActivityControlData controlData,MapActivityRewardData rewardMap, ActivityRecMap activityRecMap)
    {
        m_ControlData   = controlData;
        m_RewardMap     = rewardMap;
        m_ActivityRecMap = activityRecMap;
        int i = 0;
        // Buttons are filled in the map's enumeration order, stopping at the button count. With 3
        // activities and 5 buttons, buttons 3 and 4 are hidden.
        foreach (KeyValuePair<global::EActivityRecType, global::SActivityControlData> kItem in controlData)
        {
            m_Btns[i++].Set(kItem.Key, kItem.Value.title, this);
            if (i >= m_Btns.Count)
                break;
        }
        while (i < m_Btns.Count)
        {
            m_Btns[i++].gameObject.SetActive(false);
        }
        // Selects the first button only when there is at least one activity.
        if (controlData.Count > 0)
        {
            m_Btns[0].Select();
        }
        PanelManagerCtrl.HideWait();
    }

    void onGetReward(int id)
    {
        foreach (KeyValuePair<long, SActivityRewardData> kItem in m_RewardMap)
        {
            if (kItem.Value.activityID == id)
            {
                // Marks the reward as claimed by adding an empty record under its id in the type's
                // rewardMap. This is what CheckNotify then reads, before every button refreshes
                // its state.
                m_ActivityRecMap[kItem.Value.type.Get()].rewardMap[id] = new SActivityRewardRec();
                break;
            }
        }
        int i = 0;
        while (i < m_Btns.Count)
        {
            m_Btns[i++].UpdateState();
        }
    }

    void closeDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog("Activity_Dlg");
    }
}
