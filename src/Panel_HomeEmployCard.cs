/*
 * Lists the player's hire slots on a guild screen. Each card in PlayerInfomation.MyHireCardMap
 * gets a receive row, and send rows pad the list up to the VIP level's EmployeMaxNum; a label
 * shows hired against maximum. Init builds the rows once. After that, the set and unset hire-card
 * results from MenuObject trade a single send row for a receive row or back, and each change ends
 * by refreshing the label and repositioning the grid. m_ReceiveList and m_SendList mirror the rows
 * under m_Grid and have to change together with them. A static Instance is set in Awake and
 * cleared in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_HomeEmployCard : MonoBehaviour
{

    #region NGUI组件

    [SerializeField]
    private XUIButton m_BackBtn;

    [SerializeField]
    private NGUILabel m_EmployNumLab;

    [SerializeField]
    private XUIButton m_MyEmployBtn;

    [SerializeField]
    private XUIButton m_AllEmployBtn;

    [SerializeField]
    private NGUIGrid m_Grid;

    [SerializeField]
    private GameObject m_PreEmploySend;

    [SerializeField]
    private GameObject m_PreEmployReceive;

    [SerializeField]
    private GameObject m_MyEmployObj;

    [SerializeField]
    private GameObject m_AllEmployObj;

    #endregion


    /// <summary>
    /// True after Awake and after each Hide.
    /// </summary>
    private bool m_IsHide;


    private List<Employ_SendItem> m_SendList = new List<Employ_SendItem>();

    private List<Employ_ReceiveItem> m_ReceiveList = new List<Employ_ReceiveItem>();

    /// <summary>
    /// Points to the live panel between Awake and OnDestroy and is null otherwise.
    /// </summary>
    public static Panel_HomeEmployCard Instance = null;

    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }
    // Use this for initialization
    void Start()
    {
        InputManager.Instance.Register(IBackDelegate);

        MenuObject.Instance.onSetHireCardResult += On_SetHireCardResult;
        MenuObject.Instance.onUnsetHireCardResult += On_UnsetHireCardResult;          
        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);

        MenuObject.Instance.onSetHireCardResult -= On_SetHireCardResult;
        MenuObject.Instance.onUnsetHireCardResult -= On_UnsetHireCardResult;
        Instance = null;
    }

    void Init()
    {
        InitDelegate();
        InitInfo();
        SwitchState(0);
    }

    /// <summary>
    /// 数据展示初始化
    /// </summary>
    void InitInfo()
    {
        InitCreateItem();
        InitEmployNum();
    }

    void InitCreateItem()
    {
        //绑定支持我的卡牌
        int vipLev = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].EmployeMaxNum;
        // For example, with a maximum of 5 and 2 hired cards, this creates receive rows 0_00 and
        // 0_01 and then 3 send rows. Every send row is passed the hired count, so all three are
        // named 1_02. When hired cards reach or exceed the maximum, no send rows are added.
        int index = 0;
        foreach (var item in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo _SHireCardInfo = item.Value;
            AddReceiveItem(_SHireCardInfo, index);
            index++;
        }

        for (int i = index; i < vipLev; i++)
        {
            AddSendItem(index);
        }
        m_Grid.Reposition();
    }

    void AddReceiveItem(SHireCardInfo _SHireCardInfo, int _Index)
    {
        GameObject clone = NGUITools.AddChild(m_Grid.gameObject, m_PreEmployReceive);
        Employ_ReceiveItem item = clone.GetComponent<Employ_ReceiveItem>();
        item.Set(_SHireCardInfo);
        // Receive rows are named with prefix 0 and send rows with prefix 1, followed by a
        // two-digit index; {1:00} turns 3 into 03.
        clone.name = string.Format("{0}_{1:00}", 0, _Index);
        m_ReceiveList.Add(item);
    }

    void AddSendItem(int _Index)
    {
        GameObject clone = NGUITools.AddChild(m_Grid.gameObject, m_PreEmploySend);
        Employ_SendItem item = clone.GetComponent<Employ_SendItem>();
        item.Set();
        clone.name = string.Format("{0}_{1:00}", 1, _Index);
        m_SendList.Add(item);
    }

    /// <summary>
    /// 移除列表Item
    /// </summary>
    /// <param name="_SHireCardInfo"></param>
    void RemoveReceiveItem(SHireCardInfo _SHireCardInfo)
    {
        // Removes only the first row whose slot matches the card's slot; with no match, nothing
        // changes.
        for (int i = 0; i < m_ReceiveList.Count; i++)
        {
            Employ_ReceiveItem item = m_ReceiveList[i];
            if (item.IsEquals(_SHireCardInfo.cardInfo.slot))
            {
                m_ReceiveList.Remove(item);
                // Destroy takes effect at the end of the frame. Unparenting the row first keeps a
                // Reposition in the same frame from counting it.
                item.gameObject.transform.parent = null;
                Destroy(item.gameObject);
                break;
            }
        }
    }


    void RemoveSendItem()
    {
        // Takes the last send row; with none left, it does nothing.
        if (m_SendList.Count > 0)
        {
            Employ_SendItem item = m_SendList[m_SendList.Count - 1];
            m_SendList.Remove(item);
            item.gameObject.transform.parent = null;
            Destroy(item.gameObject);
        }
    }

    void InitDelegate()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MyEmployBtn.AddClickDelegate(MyEmployDelegate);
        m_AllEmployBtn.AddClickDelegate(AllEmployDelegate);
    }

    /// <summary>
    /// 显示UI的雇佣信息
    /// </summary>
    void InitEmployNum()
    {
        int LvNum = DataManager.Instance.VIPnewVIPData[PlayerInfomation.Instance.VIPLevel].EmployeMaxNum;
        int Num = PlayerInfomation.Instance.MyHireCardMap.Count;
        // The localized UI_Employ_CalNum text receives the hired count as its first argument and
        // the VIP maximum as its second.
        m_EmployNumLab.text = string.Format(StringLoc.Loc("UI_Employ_CalNum"), Num, LvNum);
    }

    void SwitchState(int _Type)
    {
        // Type 0 puts m_MyEmployObj at the origin, and type 1 puts m_AllEmployObj there. The other
        // object, or both for any other value, moves to -6000 on both x and y.
        float index1 = _Type == 0 ? 0 : -6000;
        float index2 = _Type == 1 ? 0 : -6000;
        m_MyEmployObj.transform.localPosition = new Vector3(index1, index1, 0);
        m_AllEmployObj.transform.localPosition = new Vector3(index2, index2, 0);
    }

    #region UI事件

    /// <summary>
    /// 返回按键
    /// </summary>
    /// <param name="_Obj"></param>
    void BackDelegate(GameObject _Obj)
    {
        IBackDelegate();
    }

    /// <summary>
    /// 自己招聘卡牌
    /// </summary>
    /// <param name="_Obj"></param>
    void MyEmployDelegate(GameObject _Obj)
    {
        SwitchState(0);
    }

    void AllEmployDelegate(GameObject _Obj)
    {
        SwitchState(1);
    }

    #endregion


    void IBackDelegate()
    {
        // Both the back button and back input return to GuildHome_Panel.
        PanelManagerCtrl.BringIn("GuildHome_Panel");
    }

    /// <summary>
    /// 请求成功
    /// </summary>
    void On_SetHireCardResult()
    {
        // One hire was added, so one send row is dropped. Each map key that no receive row matches
        // through IsEquals then gets a new row, indexed by the current row count.
        RemoveSendItem();
        //新添加的招聘卡牌
        foreach (var item in PlayerInfomation.Instance.MyHireCardMap)
        {
            SHireCardInfo _SHireCardInfo = item.Value;
            int key = item.Key;
            bool falg = false;
            for (int i = 0; i < m_ReceiveList.Count; i++)
            {
                Employ_ReceiveItem _item = m_ReceiveList[i];
                if (_item.IsEquals(key))
                {
                    falg = true;
                    break;
                }
            }
            if (!falg)
            {
                AddReceiveItem(_SHireCardInfo, m_ReceiveList.Count);
            }
        }
        InitEmployNum();
        m_Grid.Reposition();
    }

    void On_UnsetHireCardResult(int sellMoney, int timeMoney)
    {
        // Shows the money dialog with both amounts. It then walks the receive rows from the end
        // and removes the first one whose slot is gone from MyHireCardMap; only one row is removed
        // per call. A send row with index 0 takes its place.
        PanelManagerCtrl.ShowDialog("EmployAccumMoney_Dlg");
        Panel_EmployAccumMoney item = PanelManagerCtrl.GetDialogComponent<Panel_EmployAccumMoney>("EmployAccumMoney_Dlg");
        item.Set(sellMoney, timeMoney);
        for (int i = m_ReceiveList.Count - 1; i >= 0; i--)
        {
            Employ_ReceiveItem item2 = m_ReceiveList[i];
            if (!PlayerInfomation.Instance.MyHireCardMap.ContainsKey(item2.Info.cardInfo.slot))
            {
                RemoveReceiveItem(item2.Info);
                break;
            }
        }
        AddSendItem(0);
        InitEmployNum();
        m_Grid.Reposition();
    }

    public void Hide(float delay = 0)
    {
        // A delay of exactly 0 hides the panel at once by moving it 4000 units down. Any other
        // delay goes through a coroutine, which stops if the object is disabled or destroyed
        // first.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0, -4000, 0);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, -4000, 0);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        // Always goes through the coroutine, even for a zero delay, and only moves the panel back
        // to the origin.
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 0, 0);
    }
}
