/*
 * Row for one composition running in the furnace. Set stores the SFurnanceEquipInfo and fills the
 * name and icon from the equipment table. Every frame, Update recomputes the remaining time and
 * switches between the speed-up controls with a countdown and the receive button. Speed-up opens
 * the cooldown dialog, and receive sends the claim request and shows the wait indicator.
 * TestPosition lets a scrolling parent hide the VFX holder outside a vertical band.
 */
using UnityEngine;
using System.Collections;
using System;

public class FurnanceOnGoingComposeItem : MonoBehaviour {

    [SerializeField]
    NGUILabel m_EquipmentName;

    [SerializeField]
    NGUILabel m_LeftTime;

    [SerializeField]
    NGUITexture m_Icon;

    [SerializeField]
    XUIButton m_SpeedUpBtn;

    [SerializeField]
    GameObject m_SpeedupObj;

    [SerializeField]
    XUIButton m_ReceiveBtn;

    public SFurnanceEquipInfo Info { get; private set; }

    [SerializeField]
    PlayVfxItem m_VfxHolder;

    /// <summary>
    /// Set once ShowVfx has been started, so the effect runs at most once per object.
    /// </summary>
    private bool m_IsShow;

    void Start()
    {
        m_SpeedUpBtn.AddClickDelegate(SpeedUpBtnDelegate);
        m_ReceiveBtn.AddClickDelegate(ReceiveBtnDelegate);
    }

    /// <summary>
    /// Reads Info every frame, so Set must be called before the first Update.
    /// </summary>
    void Update()
    {
        InitUpTime();
    }


    public void Set(SFurnanceEquipInfo tFurnanceEquipInfo)
    {
        Info = tFurnanceEquipInfo;
        EquipmentData tEquipmentData = DataManager.Instance.EquipmentData[tFurnanceEquipInfo.equipID];

        ResourceManager.LoadTexture(m_Icon, tEquipmentData.BundleName, true);
        m_EquipmentName.text = tEquipmentData.Name;
    }
 
    void InitUpTime()
    {
        // The end time is the recipe's Time minus the subMinute reduction, multiplied by 60 and
        // added to beginFuranceTime. For example, Time 30 and subMinute 10 put the end 1200 past
        // the start.
        TimeSpan tTimeSpan = SyncTime.GetLeftTime((DataManager.Instance.FurnaceSyntheticData[Info.equipID].Time-Info.subMinute) * 60 + Info.beginFuranceTime);

        if (tTimeSpan.TotalSeconds <= 0)
        {
            NGUITools.SetActive(m_SpeedupObj, false);
            NGUITools.SetActive(m_ReceiveBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_SpeedupObj, true);
            NGUITools.SetActive(m_ReceiveBtn.gameObject, false);

            //VFX只需要显示一次
            if (!m_IsShow)
            {
                StartCoroutine(ShowVfx());
                m_IsShow = true;
            }

            // Above one full day the days/hours/minutes text is used, otherwise
            // hours/minutes/seconds. For example, 1.5 hours shows 1, 30 and the seconds, and
            // exactly 24 hours (TotalDays 1, which is not greater than 1) shows 24 as the hour
            // value.
            if(tTimeSpan.TotalDays > 1)
            {
                m_LeftTime.text = string.Format(StringLoc.Loc("fSmeltingfurnaceComposeTime2"), (int)tTimeSpan.TotalDays, (int)tTimeSpan.Hours, (int)tTimeSpan.Minutes);
            }
            else if (tTimeSpan.TotalHours > 1)
                m_LeftTime.text = string.Format(StringLoc.Loc("fSmeltingfurnaceComposeTime"), (int)tTimeSpan.TotalHours, (int)tTimeSpan.Minutes, (int)tTimeSpan.Seconds);
            else
                m_LeftTime.text = string.Format(StringLoc.Loc("fSmeltingfurnaceComposeTime"), (int)tTimeSpan.TotalHours, (int)tTimeSpan.Minutes, (int)tTimeSpan.Seconds);
        }
    }

    /// <summary>
    /// Waits one frame, starts the holder's effect with a 0.8 s lifetime, waits 0.8 s, then
    /// destroys the holder's first child. This relies on the holder having a child at that point.
    /// </summary>
    IEnumerator ShowVfx()
    {
        yield return null;
        m_VfxHolder.StartVfxDestroy(0.8f);
        yield return new WaitForSeconds(0.8f);
        if (m_VfxHolder.transform.GetChild(0).gameObject != null)
        {
            Destroy(m_VfxHolder.transform.GetChild(0).gameObject);
        }
    }

    void SpeedUpBtnDelegate(GameObject tObj)
    {
        PanelManagerCtrl.ShowDialog("SmeltingFurnaceCD_Dlg");

        // Passes the recipe duration minus subMinute, which is the reduced total in minutes and
        // not the time still left.
        PanelManagerCtrl.GetDialogComponent<Panel_SmeltingFurnaceCD>("SmeltingFurnaceCD_Dlg").Set(Panel_SmeltingFurnaceCD.eSubTimeTYPE.eSubTimeTYPE_FurnanceComposeEquipment, Info
            ,DataManager.Instance.FurnaceSyntheticData[Info.equipID].Time-Info.subMinute);

    }

    void ReceiveBtnDelegate(GameObject tObj)
    {
        // The claim request identifies the composition by its uuid together with the equipment id.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.getFurnanceEquip(Info.uuid, Info.equipID));
        PanelManagerCtrl.ShowWait();
    }

    /// <summary>
    /// Converts the VFX holder's world position into pTran's local space. The holder stays active
    /// only when its y lies strictly between pDown and pUp; for example, with -200 and 200, y 150
    /// shows it and y 200 hides it.
    /// </summary>
    public void TestPosition(Transform pTran,float pUp,float pDown)
    {
        Vector3 tPos = pTran.InverseTransformPoint(m_VfxHolder.transform.position);
        if (tPos.y > pDown && tPos.y < pUp)
        {
            NGUITools.SetActive(m_VfxHolder.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(m_VfxHolder.gameObject, false);
        }
    }

}
