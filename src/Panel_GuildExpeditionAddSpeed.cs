/*
 * Dialog for choosing how many minutes to take off a task, with a cost of minutes times
 * GameEnum.SubstractOneMinCost. Holding the add or minus button runs a coroutine that steps the
 * value at an accelerating rate. Update re-clamps the typed text every frame. OK hands the parsed
 * value to onOKDelegate and destroys the dialog by its object name. Set must supply the upper
 * bound; m_MaxAdd is 0 until then.
 */
using UnityEngine;
using System.Collections;

public class Panel_GuildExpeditionAddSpeed : MonoBehaviour {

    public delegate void OnOkDelegate(int _minutes);

    public event OnOkDelegate onOKDelegate;

    [SerializeField]
    private XUIButton m_OkButton;
    [SerializeField]
    private XUIButton m_CancelButton;
    [SerializeField]
    private XUIButton m_AddButton;
    [SerializeField]
    private XUIButton m_MinusButton;
    [SerializeField]
    private NGUILabel m_CostText;
    [SerializeField]
    private NGUIInput m_InputField;


    /// <summary>
    /// Current step value, kept in 1..m_MaxAdd by the buttons.
    /// </summary>
    private int m_Current;
    private int m_MaxAdd;

    /// <summary>
    /// Written by the press delegates and read by the running coroutine to know when to stop.
    /// </summary>
    private bool m_IsPress;

    void Start()
    {
        Init();
    }

    void Update()
    {
        UpdateMax();

        if (m_InputField.text != string.Empty)
        {
            // Text that is not a valid int is replaced by m_MaxAdd. The value is capped at m_MaxAdd every frame,
            // and the cost is minutes multiplied by SubstractOneMinCost.
            int value;
            if (!int.TryParse(m_InputField.text, out value) || value > m_MaxAdd)
            {
                m_InputField.text = m_MaxAdd.ToString();
                value = m_MaxAdd;
            }
            m_CostText.text = (value * (GameEnum.SubstractOneMinCost)).ToString();
        }
        else
        {
            m_CostText.text = string.Format("{0}", 0);
        }
    }

    void Init()
    {
        m_AddButton.AddPressDelegate(AddPressDelegate);
        m_MinusButton.AddPressDelegate(MinusPressDelegate);
        m_OkButton.AddClickDelegate(OKDelegate);
        m_CancelButton.AddClickDelegate(CancelDelegate);
        m_Current = 1;
        UpdateLabel();
    }

    /// <summary>
    /// Pulls m_Current and the field down to m_MaxAdd when the bound has dropped below the current
    /// value.
    /// </summary>
    void UpdateMax()
    {
        if (m_Current > m_MaxAdd)
        {
            m_InputField.text = m_MaxAdd.ToString();
            m_Current = m_MaxAdd;
        }
    }

    void UpdateLabel()
    {
        m_InputField.text = m_Current.ToString();
    }

    /// <summary>
    /// Starts from the typed value, or 0 when the field is empty. While the button is held it adds
    /// 1 per tick. The wait starts at 0.2 s and shrinks by 0.01 s per step, floored at 0.0001 s. At
    /// the bound it shows the max popup on every tick instead of stepping.
    /// </summary>
    IEnumerator AddPressCoroutine()
    {
        if (m_InputField.text != string.Empty)
        {
            m_Current = int.Parse(m_InputField.text);
        }
        else
        {
            m_Current = 0;
        }

        float fTime = 0.2f;
        while (m_IsPress)
        {
            if (m_Current >= m_MaxAdd)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("fSubstructTimeMax"));
            }
            else
            {
                m_Current += 1;
                UpdateLabel();
                UpdateState();
                fTime -= 0.01f;
                if (fTime < 0.00001f)
                {
                    fTime = 0.0001f;
                }
            }
            yield return new WaitForSeconds(fTime);
        }
    }

    /// <summary>
    /// Mirrors AddPressCoroutine, except that it stops at 1 and shows no popup there.
    /// </summary>
    IEnumerator MinusPressCoroutine()
    {
        if (m_InputField.text != string.Empty)
        {
            m_Current = int.Parse(m_InputField.text);
        }
        else
        {
            m_Current = 0;
        }
        float fTime = 0.2f;
        while (m_IsPress)
        {
            if (m_Current > 1)
            {
                m_Current -= 1;
                UpdateLabel();
                UpdateState();
                fTime -= 0.01f;
                if (fTime < 0.00001f)
                {
                    fTime = 0.0001f;
                }
            }
            yield return new WaitForSeconds(fTime);
        }
    }

    void UpdateState()
    {
        m_MinusButton.isEnabled = m_Current > 1;
        m_AddButton.isEnabled = m_Current < m_MaxAdd;
    }


    /// <summary>
    /// Called on both press and release. On release, state is false, so the new coroutine's loop
    /// ends at once and the running one stops on its next tick.
    /// </summary>
    void AddPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(AddPressCoroutine());
    }


    void MinusPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(MinusPressCoroutine());
    }

    /// <summary>
    /// Does nothing on an empty field. Otherwise it passes the parsed minutes to listeners before
    /// the dialog is destroyed.
    /// </summary>
    void OKDelegate(GameObject obj)
    {
        if (m_InputField.text == string.Empty)
        {
            return;
        }
        m_Current = int.Parse(m_InputField.text);
        if (onOKDelegate != null)
        {
            onOKDelegate.Invoke(m_Current);
        }
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    void CancelDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);
    }

    /// <summary>
    /// Stores the upper bound for the minute count. The second argument is not stored.
    /// </summary>
    public void Set(int _Max, int _multiple)
    {
        m_MaxAdd = _Max;
    }

}
