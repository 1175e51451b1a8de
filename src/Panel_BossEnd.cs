/*
 * Shows the end-of-boss-fight result: the damage dealt and up to one slot per reward item. The OK
 * button and the registered back input both run IbackDeledate. That method picks the scene to load
 * from the current MapID and, for map 0, from BossEndBackPanelName. Both input registrations are
 * removed in OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class Panel_BossEnd : MonoBehaviour 
{

    [SerializeField]
    XUIButton m_OkButton;

    [SerializeField]
    NGUILabel m_PointText;

    [SerializeField]
    GameObject m_RewardObj;

    [SerializeField]
    List<BagShowItem> m_BagShowItemList;

    [SerializeField]
    XUIButton m_DataButton;

	void Start ()
    {
        
        m_OkButton.AddClickDelegate(okDelegate);
        m_DataButton.AddClickDelegate(DataDelegate);

        // Damage dealt is start health minus end health, for example 10000 - 7500 shows "2500".
        m_PointText.text = (MainGameUnity.instance.game.bossStartHealth - MainGameUnity.instance.game.bossEndHealth).ToString();

        InputManager.Instance.RegisterForTutorial(IbackDeledate);
        InputManager.Instance.Register(IbackDeledate);
	}
    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(IbackDeledate);
        InputManager.Instance.UnRegister(IbackDeledate);
    }

    /// <summary>
    /// A MapID found in LevelData leads somewhere only when MapTypeSub is 5: to the PVE level scene
    /// if the player has a clan, otherwise to the main scene with the empty-guild panel. MapID 0
    /// uses BossEndBackPanelName. Any other MapID loads nothing.
    /// </summary>
    void IbackDeledate()
    {
        if (DataManager.Instance.LevelData.ContainsKey(PlayerInfomation.Instance.MapID))
        {
            if (DataManager.Instance.LevelData[PlayerInfomation.Instance.MapID].MapTypeSub == 5)//判断是退出到那个场景个，5为公会boss
            {
                if (PlayerInfomation.Instance.Clan != null)
                {
                    UIManager.LoadScene("Menu_PVELevel");
                }
                else
                {
                    UIManager.LoadScene("Menu_Main");
                    Scene_Main.StartPanelName = "GuildHomeEmpty_Panel";
                }
                  
            }
        }
        else if (PlayerInfomation.Instance.MapID == 0)
        {
            if (PlayerInfomation.Instance.BossEndBackPanelName == "Home_Panel")
            {
                UIManager.LoadScene("Menu_Main");
                Scene_Main.StartPanelName = "Home_Panel";
            }
            else if (PlayerInfomation.Instance.BossEndBackPanelName == "PveLevel_Panel")
            {
                UIManager.LoadScene("Menu_PVELevel");
            }
            else if (PlayerInfomation.Instance.BossEndBackPanelName == "GuildLivenessDetailInfo_Panel")
            {
                UIManager.LoadScene("Menu_Main");
                Scene_Main.StartPanelName = "GuildLivenessDetailInfo_Panel";
            }
            else
            {
                // Any unrecognised back panel name, including an empty one, falls back to the main
                // scene with the panel from OpenMainPVEUIStr(3).
                UIManager.LoadScene("Menu_Main");
                Scene_Main.StartPanelName = PlayerInfoDataTool.OpenMainPVEUIStr(3);
            }

            // Cleared only on the MapID 0 path, after its value has been used.
            PlayerInfomation.Instance.BossEndBackPanelName = string.Empty;


        }

    }

	void okDelegate(GameObject obj)
	{
        IbackDeledate();
	}

    void DataDelegate(GameObject obj)
    {
        PanelManagerCtrl.ShowDialog("SettlementData_Dlg");

    }

    /// <summary>
    /// A null or empty list hides the whole reward area. Otherwise each slot shows the reward at
    /// its index, or is hidden when there is none. With 3 rewards and 5 slots, slots 3 and 4 are
    /// hidden, and rewards beyond the slot count are not shown.
    /// </summary>
    public void Set(vectorRewardItems RewardItemIDList)
    {
              
        if(RewardItemIDList == null)
        {
            NGUITools.SetActive(m_RewardObj, false);
            return ;
        }

        if(RewardItemIDList.Count == 0)
        {
            NGUITools.SetActive(m_RewardObj, false);
            return ;
        }

        NGUITools.SetActive(m_RewardObj, true);

        for (int i = 0; i < m_BagShowItemList.Count; i++)
        {
            if (i < RewardItemIDList.Count)
            {
                m_BagShowItemList[i].gameObject.SetActive(true);
                SRewardItem tReward = RewardItemIDList[i];
                m_BagShowItemList[i].Set(tReward.itemID, tReward.count);
            }
            else
            {
                m_BagShowItemList[i].gameObject.SetActive(false);
            }
        }
    }

   
}
