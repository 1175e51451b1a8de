/*
 * Fills the online-time gift list from the player's online reward data when it starts. When
 * MenuObject reports a claimed day-online reward, it refreshes the matching item and tells the
 * gift home dialog to update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_TimeGift : MonoBehaviour {
    [SerializeField]
    private NGUIGrid m_Grid;
    
    public static DateTime GiftTime;
    
    [SerializeField]
    private List<GiftItem> m_ListGift = new List<GiftItem>();
    
    public Panel_TimeGift() {
    }
    
    private void Start() {
        MenuObject.Instance.onGetDayOnlineReward += onGetDayOnlineReward;
        this.Init();
    }
    
    private void OnDestroy() {
        MenuObject.Instance.onGetDayOnlineReward -= onGetDayOnlineReward;
    }
    
    /// <summary>
    /// Gift item i shows the reward whose ID is i + 1, so item 0 matches ID 1. Items with no
    /// matching reward keep their prefab state. The grid is repositioned once, after all items are
    /// set.
    /// </summary>
    private void Init() {
        for(int i = 0; i < this.m_ListGift.Count; i++) {
            foreach(KeyValuePair<int, SOnlineOneRewardInfo> current in PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo) {
                SOnlineOneRewardInfo value = current.Value;
                if(i == value.OnlineOneRewardInfoSimple.ID - 1) {
                    this.m_ListGift[i].Set(value);
                    break;
                }
            }
        }
        this.m_Grid.Reposition();
    }
    
    /// <summary>
    /// Refreshes every item whose current reward ID equals id. The dictionary indexer throws if id
    /// is missing from rewardinfo. The GiftHome_Dlg dialog must exist to be updated.
    /// </summary>
    private void onGetDayOnlineReward(int id) {
        for(int i = 0; i < this.m_ListGift.Count; i++) {
            if(this.m_ListGift[i].GetSOnlineOneRewardInfo().OnlineOneRewardInfoSimple.ID == id) {
                this.m_ListGift[i].Set(PlayerInfomation.Instance.OnlineRewardInfo.rewardinfo[id]);
            }
        }
        PanelManagerCtrl.GetDialogComponent<Panel_GiftHome>("GiftHome_Dlg").OnUpdateState();
    }
}
