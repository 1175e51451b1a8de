/*
 * Previews the score a five-battle round would add on a win or a loss, in normal or super mode,
 * and raises onAttackDelegate when the attack button is pressed. Set picks the mode and base
 * score, looks the round up in DataManager.Instance.Fing5FightRoundData and fills the labels. The
 * panel itself sends nothing and leaves the attack to whoever subscribed.
 */
using UnityEngine;

public class Panel_FiveBattleCalNum : MonoBehaviour
{
    [SerializeField]
    private NGUILabel       m_WinLeftNum;
    [SerializeField]
    private NGUILabel       m_WinRightNum;
    [SerializeField]
    private NGUILabel       m_LostLeftNum;
    [SerializeField]
    private NGUILabel       m_LostRightNum;
    [SerializeField]
    private XUIButton       m_AttackBtn;
    [SerializeField]
    private XUIButton       m_CloseBtn;
    [SerializeField]
    private NGUILabel       m_TipsLabel;
    [SerializeField]
    private GameObject      m_Obj;


    private int m_BaseScore;
    private bool m_IsSuper;

    private Fing5FightRoundData m_Fing5FightRoundData;

    public delegate void OnAttackDelegate(bool IsSuper);
    /// <summary>
    /// Carries m_IsSuper from the last Set; the dialog stays open after raising it.
    /// </summary>
    public event OnAttackDelegate onAttackDelegate;
	// Use this for initialization
	void Start () 
    {
        Init();
	}

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_AttackBtn.AddClickDelegate(AttackDelegate);
    }

    void InitInfo()
    {
        // Needs m_IsSuper, m_BaseScore and a non-null m_Fing5FightRoundData; Set calls this only
        // after a successful lookup.
        if (!m_IsSuper)
        {
            m_WinLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft"), m_BaseScore, m_Fing5FightRoundData.NormalFightWin);
            // The cast drops any fraction: a base of 7 with a factor of 1.5 gives 10.5, shown as
            // 10.
            int l_WinnNum = (int)(m_Fing5FightRoundData.NormalFightWin * m_BaseScore);
            m_WinRightNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinRight"), l_WinnNum);
            if (m_Fing5FightRoundData.NormalFightLost > 0)
            {
                m_LostLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostLeft"), m_BaseScore, m_Fing5FightRoundData.NormalFightLost);
            }
            else
            {
                m_LostLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostLeft"), m_BaseScore, m_Fing5FightRoundData.NormalFightLost);
            }
            int l_LostNum = (int)(m_Fing5FightRoundData.NormalFightLost * m_BaseScore);
            m_LostRightNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostRight"), l_LostNum);
        }
        else
        {
            // Super mode uses the same layout with the SuperFightWin and SuperFightLost factors.
            m_WinLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinLeft"), m_BaseScore, m_Fing5FightRoundData.SuperFightWin);
            int l_WinnNum = (int)(m_Fing5FightRoundData.SuperFightWin * m_BaseScore);
            m_WinRightNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumWinRight"), l_WinnNum);
            if (m_Fing5FightRoundData.SuperFightLost > 0)
            {
                m_LostLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostLeft"), m_BaseScore, m_Fing5FightRoundData.SuperFightLost);
            }
            else
            {
                m_LostLeftNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostLeft"), m_BaseScore, m_Fing5FightRoundData.SuperFightLost);
            }
            int l_LostNum = (int)(m_Fing5FightRoundData.SuperFightLost * m_BaseScore);
            m_LostRightNum.text = string.Format(StringLoc.Loc("FiveBattleCalNumLostRight"), l_LostNum);
        }
    }
   
    void InitTips(int num)
    {
        // Set passes SuperFightWin, truncated to int, here in both modes.
        m_TipsLabel.text = string.Format(StringLoc.Loc("UI_FiveBattleCalNumTips"), num);
    }

    void AttackDelegate(GameObject tObj)
    {
        if (onAttackDelegate != null) onAttackDelegate(m_IsSuper);
    }

    void CloseDelegate(GameObject tObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    public void Set(int BaseScore,int FiveBattleIndex,bool IsSuper)
    {
        m_IsSuper = IsSuper;
        m_BaseScore = BaseScore;
        // An index missing from the table leaves the labels, tips and m_Obj as they were.
        if (DataManager.Instance.Fing5FightRoundData.ContainsKey(FiveBattleIndex))
        {
            m_Fing5FightRoundData = DataManager.Instance.Fing5FightRoundData[FiveBattleIndex];
            InitInfo();
            InitTips((int)m_Fing5FightRoundData.SuperFightWin);
            // m_Obj is shown only in super mode.
            m_Obj.SetActive(m_IsSuper);
        }
        
    }
}
