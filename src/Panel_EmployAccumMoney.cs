/*
 * Shows two localized amounts, an employ fee and a time-based amount, in a dialog that its close
 * button destroys.
 */
using UnityEngine;

public class Panel_EmployAccumMoney : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_01Lab;
    [SerializeField]
    private NGUILabel m_02Lab;
    [SerializeField]
    private XUIButton m_Close;
    // Use this for initialization
    void Start()
    {
        m_Close.AddClickDelegate(CloseDelegate);
    }
    /// <summary>
    /// 设置名将未领取酬劳
    /// </summary>
    /// <param name="_EmployMoney">雇佣金币</param>
    /// <param name="_TimeMoney">时间金币</param>
    public void Set(int _EmployMoney,int _TimeMoney)
    {
        // Each localized string is used as a format string, with the amount as its one argument.
        m_01Lab.text = string.Format(StringLoc.Loc("UI_EmployGuyongMoney"), _EmployMoney);
        m_02Lab.text = string.Format(StringLoc.Loc("UI_EmployTimeMoney"), _TimeMoney);
    }
    
    void CloseDelegate(GameObject _Obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
