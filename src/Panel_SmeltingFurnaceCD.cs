/*
 * A dialog for spending currency to cut minutes off a running furnace timer, either a furnace
 * level-up or an equipment compose. A caller fills it through one of the Set overloads; each
 * frame, Update recomputes the cap as the stored minutes minus the minutes elapsed since the
 * matching begin time, clamps the typed value and shows value times the per-minute cost. Holding
 * add or minus runs a coroutine that steps the count with a shrinking delay, and OK sends the
 * request for the chosen type and closes the dialog. Leaving the clan or a furnace level-up
 * success also closes it.
 */
using UnityEngine;
using System.Collections;
public class Panel_SmeltingFurnaceCD : MonoBehaviour
{
    /// <summary>
    /// Chooses which begin time UpdateMax subtracts and which request OKDelegate sends.
    /// </summary>
    public enum eSubTimeTYPE
    {
        eSubTimeTYPE_FurnanceUpgrade,
        eSubTimeTYPE_FurnanceComposeEquipment,
    }

    [SerializeField]
    XUIButton m_OkButton;
    [SerializeField]
    XUIButton m_CancelButton;

    [SerializeField]
    XUIButton m_AddButton;
    [SerializeField]
    XUIButton m_MinusButton;

    [SerializeField]
    NGUILabel m_CostText;

    [SerializeField]
    NGUIInput m_InputField;
    /// <summary>
    /// Minutes chosen; set to 1 in Start, then reread from the input field when a press coroutine
    /// starts and when OK is clicked.
    /// </summary>
    int m_Current = 0;
    long m_EquipUUID = 0;

    int m_MaxAdd;
    /// <summary>
    /// Remaining minutes as passed to Set; the cap is this minus the elapsed minutes.
    /// </summary>
    int m_LeftTime;
    /// <summary>
    /// Shared by both press coroutines; a release sets it false and ends whichever loop is running.
    /// </summary>
    bool m_IsPress = false;
    eSubTimeTYPE  m_eSubTimeTYPE;
    void Start()
    {
        m_AddButton.AddPressDelegate(AddPressDelegate);
        m_MinusButton.AddPressDelegate(MinusPressDelegate);
        m_OkButton.AddClickDelegate(OKDelegate);
        m_CancelButton.AddClickDelegate(CancelDelegate);
        m_Current = 1;
        MenuObject.Instance.onClanQuit += OnClanQuit;

		// A level-up success notification closes the dialog through the same handler as leaving
		// the clan.
		MenuObject.Instance.onfurnanceLevelUpSuccNotify += OnClanQuit;

        UpdateLabel();
    }



    void Update()
    {
        UpdateMax();
        if (m_InputField.text != string.Empty)
        {
            // Clamps typed input to the remaining minutes every frame, so the cap shrinks as time
            // passes; text that is not a valid int is replaced by the cap too.
            int value;
            if (!int.TryParse(m_InputField.text, out value) || value > m_MaxAdd)
            {
                m_InputField.text = m_MaxAdd.ToString();
                value = m_MaxAdd;
            }

            m_CostText.text = (value * GameEnum.SubstractOneMinCost).ToString();
        }
        else
        {
			m_CostText.text = string.Format("{0}", 0);
        }
    }

    void OnDestroy()
    {
        MenuObject.Instance.onClanQuit -= OnClanQuit;

		MenuObject.Instance.onfurnanceLevelUpSuccNotify -= OnClanQuit;
    }
    /// <summary>
    /// Overload for the level-up type; fTime is the minute count the cap starts from.
    /// </summary>
    public void Set(eSubTimeTYPE tSubTimeTYPE, int fTime)
    {
        m_eSubTimeTYPE = tSubTimeTYPE;
        m_LeftTime = fTime;
    }
    void UpdateMax()
    {
        if (m_eSubTimeTYPE == eSubTimeTYPE.eSubTimeTYPE_FurnanceUpgrade)
        {
            long time_interval = SyncTime.GetSystemTimeLong() - PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.levelupBeginTime;
            // The cast binds before the division, so the elapsed value is divided by 60 as an
            // integer: with 30 minutes left and an interval of 150, 150 / 60 = 2 and the cap is
            // 28.
            m_MaxAdd = m_LeftTime - (int)time_interval / 60;
        }
        else
        {
            long time_interval = SyncTime.GetSystemTimeLong() - Info.beginFuranceTime;
            m_MaxAdd = m_LeftTime - (int)time_interval / 60;
        }

        // A chosen count above a shrunken cap overwrites the field, and Update then prices the new
        // value.
        if (m_Current > m_MaxAdd)
        {
            m_InputField.text = m_MaxAdd.ToString();
        }
    }

    SFurnanceEquipInfo Info;
    /// <summary>
    /// Overload for the compose type; the info supplies the uuid sent by OK and the begin time
    /// UpdateMax reads.
    /// </summary>
    public void Set(eSubTimeTYPE tSubTimeTYPE, SFurnanceEquipInfo tInfo, int fTime)
    {
        Info = tInfo;
        m_eSubTimeTYPE = tSubTimeTYPE;
        m_EquipUUID = Info.uuid;
        m_LeftTime = fTime;
    }

    void UpdateLabel()
    {
        m_InputField.text = m_Current.ToString();
    }

    /// <summary>
    /// Runs on both press and release, each time starting a coroutine; the one started on release
    /// parses the field and exits because m_IsPress is already false.
    /// </summary>
    void AddPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(AddPressCoroutine());
    }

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

        // The delay starts at 0.2 s and drops 0.01 s per step, reaching the 0.0001 s floor after
        // about 20 steps, so holding the button speeds up.
        float fTime = 0.2f;
        while (m_IsPress)
        {
            // At the cap the popup repeats on every wait while held, and the delay stops
            // shrinking.
            if (m_Current >= m_MaxAdd)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("fSubstructTimeMax"));
            }
            else
            {
                ++m_Current;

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

    void MinusPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(MinusPressCoroutine());
    }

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
            // One is the lowest count this button reaches; an empty field gives 0, which it leaves
            // unchanged.
            if (m_Current > 1)
            {
                --m_Current;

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
        // Buttons are enabled only while a step in their direction stays within 1 and the cap.
        m_MinusButton.isEnabled = m_Current > 1;
        m_AddButton.isEnabled = m_Current < m_MaxAdd;
    }

    void OKDelegate(GameObject obj)
    {
        if (m_InputField.text == string.Empty)
        {
            return;
        }

        // The amount sent is minutes times the per-minute cost, so 5 minutes sends 5 *
        // SubstractOneMinCost.
        m_Current = int.Parse(m_InputField.text);

        if (m_eSubTimeTYPE == eSubTimeTYPE.eSubTimeTYPE_FurnanceUpgrade)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.subtractFurnanceLevelupTime(m_Current * GameEnum.SubstractOneMinCost));
            PanelManagerCtrl.ShowWait();
        }
        else if (m_eSubTimeTYPE == eSubTimeTYPE.eSubTimeTYPE_FurnanceComposeEquipment)
        {
            CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.subtractEquipComposeTime(m_EquipUUID, m_Current * GameEnum.SubstractOneMinCost));
            PanelManagerCtrl.ShowWait();
        }
        // The dialog closes right after the request, with the wait indicator still shown.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CancelDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void OnClanQuit()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
