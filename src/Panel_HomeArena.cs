/*
 * Arena summary panel holding labels for team power, remaining battles and cooldown, plus five
 * buttons whose handlers are empty. Every frame, Update writes the cooldown label, and Init
 * attaches one handler to each button.
 */
using UnityEngine;

public class Panel_HomeArena : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_TeamPower;
    [SerializeField]
    private NGUILabel m_RemainBattles;
    [SerializeField]
    private NGUILabel m_CoolDownTime;
    [SerializeField]
    private XUIButton m_ArenaShopBtn;
    [SerializeField]
    private XUIButton m_PvpHistoryBtn;
    [SerializeField]
    private XUIButton m_LeaderboradBtn;
    [SerializeField]
    private XUIButton m_AddRemainBattleBtn;
    [SerializeField]
    private XUIButton m_ResetBtn;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        UpdateRefreshTime() ;
    }

    void Init() 
    {
        m_ArenaShopBtn.AddClickDelegate(ArenaShopDelegate);
        m_PvpHistoryBtn.AddClickDelegate(PvpHistoryDelegate);
        m_LeaderboradBtn.AddClickDelegate(LeaderboradDelegate);
        m_AddRemainBattleBtn.AddClickDelegate(AddRemainBattleDelegate);
        m_ResetBtn.AddClickDelegate(ResetDelegate);
    }

    void ArenaShopDelegate(GameObject gObj) 
    {
    }

    void PvpHistoryDelegate(GameObject gObj)
    {
    }

    void LeaderboradDelegate(GameObject gObj)
    {
    }

    void AddRemainBattleDelegate(GameObject gObj)
    {
    }

    void ResetDelegate(GameObject gObj) 
    {
    }

    void UpdateRefreshTime()
    {
        if (m_CoolDownTime != null)
        {
            // Writes a fixed time of 2 hours, 2 minutes and 2 seconds, padded to two digits each,
            // as "02:02:02"; if no label is assigned, nothing is written.
            m_CoolDownTime.text = string.Format("{0:00}:{1:00}:{2:00}", 2, 2, 2);
        }
    }

    void UpdateRemainBattleNum()
    {
        // The integer overload of Random.Range excludes its upper bound, so the label shows a
        // value from 0 to 99.
        m_RemainBattles.text = UnityEngine.Random.Range(0,100).ToString();
    }
}
