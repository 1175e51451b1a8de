/*
 * Dialog for buying sweep tickets. The count stays between 1 and 99 and changes while the plus or
 * minus button is held; UpdateState redraws the count, total cost and button states after each
 * change. OK sends the purchase for the chosen count. OK and Cancel both close the dialog and show
 * Panel_Purge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_BuyPurgeTicket : MonoBehaviour
{
    [SerializeField]
    XUIButton m_OkButton;
    [SerializeField]
    XUIButton m_CancelButton;
    [SerializeField]
    XUIButton m_AddButton;
    [SerializeField]
    XUIButton m_MinusButton;
    [SerializeField]
    NGUILabel m_CurrentNumText;
    [SerializeField]
    NGUILabel m_PriceText;
    [SerializeField]
    NGUILabel m_CostText;
    [SerializeField]
    BagShowItem m_BagShowItem;
    

    /// <summary>
    /// Shared by both buttons: true while one is held, and each hold coroutine loops until the
    /// release clears it.
    /// </summary>
    bool m_IsPress = false;
    int m_MaxNum = 99;
    int m_Current = 1;

    void Start()
    {
        m_AddButton.AddPressDelegate(AddPressDelegate);
        m_MinusButton.AddPressDelegate(MinusPressDelegate);
        m_OkButton.AddClickDelegate(OKDelegate);
        m_CancelButton.AddClickDelegate(CancelDelegate);

        m_BagShowItem.Set(GameEnum.SweepTicketID, 0);
        m_PriceText.text = string.Format(StringLoc.Loc("tPurgeTicketsPrice"), GameEnum.PurgeTicketPrice);

        UpdateState();
    }

    void OnDestroy()
    {
        
    }

    /// <summary>
    /// The release also arrives here with false, which starts a coroutine that exits at once.
    /// </summary>
    void AddPressDelegate(GameObject obj, bool state)
    {
        m_IsPress = state;
        StartCoroutine(AddPressCoroutine());
    }

    IEnumerator AddPressCoroutine()
    {
        // The first steps come every 0.2 s, each one 0.01 s faster; after about twenty steps the
        // delay reaches the 0.0001 s floor, which WaitForSeconds stretches to one frame.
        float fTime = 0.2f;
        while(m_IsPress)
        {
            if(m_Current < m_MaxNum)
            {
                m_Current++;
                UpdateState();
                fTime -= 0.01f;
                if(fTime < 0.00001f)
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
        float fTime = 0.2f;
        while (m_IsPress)
        {
            if (m_Current > 1)
            {
                m_Current--;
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
        m_CurrentNumText.text = m_Current.ToString();
        // Total cost is count times unit price; 5 tickets at a price of 20 shows 100. Minus
        // disables at 1 and plus at 99.
        m_CostText.text = (m_Current * GameEnum.PurgeTicketPrice).ToString();
        m_MinusButton.isEnabled = m_Current > 1;
        m_AddButton.isEnabled = m_Current < m_MaxNum;
    }

    void OKDelegate(GameObject obj)
    {
        LogManager.Log_Error("BuyPurgeTicketNum" + m_Current);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.BuySweepTicketRequest(m_Current));
        PanelManagerCtrl.ShowWait();

        PanelManagerCtrl.DestroyDialog(gameObject.name);
        Panel_Purge.Instance.Show(0);
    }

    void CancelDelegate(GameObject obj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        Panel_Purge.Instance.Show(0);
    }
}
