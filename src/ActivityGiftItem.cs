/*
 * Shows one month-card gift and claims it. SetState takes the map of gifts already taken. With
 * none taken the claim is free; once any is taken, the remaining gifts are offered for gold behind
 * a confirmation popup, and taken gifts show the received group. Both paths end in doBuy, which
 * sends the claim for the item set by Set.
 */
using UnityEngine;

public class ActivityGiftItem : MonoBehaviour {
    [SerializeField]
    private XUIButton m_BuyBtn;
    [SerializeField]
    private BagShowItem m_BagShowItem;
    [SerializeField]
    private GameObject m_ReceivedGroup;
    [SerializeField]
    private NGUILabel m_PriceText;

    private int m_ItemID;
    private bool useGold;

	// Use this for initialization
	void Start () {
        m_BuyBtn.AddClickDelegate(buyDelegate);
	}

    public void Set(int id,int val)
    {
        m_ItemID = id;
        m_BagShowItem.Set(id, val);
    }

    public void SetState(mapIntInt state)
    {
        // With no month-card days left, both the button and the received group are hidden, and
        // useGold keeps its previous value.
        if (PlayerInfomation.Instance.FunctionMonthCardLeftDay <= 0)
        {
            m_BuyBtn.gameObject.SetActive(false);
            m_ReceivedGroup.SetActive(false);
            return;
        }

        // The first gift from an empty map is free. After that, every other gift costs the
        // displayed gold price.
        if (state.Count > 0)
        {
            if (state.ContainsKey(m_ItemID))
            {
                m_BuyBtn.gameObject.SetActive(false);
                m_ReceivedGroup.SetActive(true);
            }
            else
            {
                m_BuyBtn.gameObject.SetActive(true);
                m_ReceivedGroup.SetActive(false);
                m_PriceText.text = "[gold]300";
                useGold = true;
            }
        }
        else
        {
            m_BuyBtn.gameObject.SetActive(true);
            m_ReceivedGroup.SetActive(false);
            m_PriceText.text = StringLoc.Loc("UI_Receive");
            useGold = false;
        }
    }

    /// <summary>
    /// useGold comes from the last SetState call; gold claims go through a confirmation, and free
    /// ones are sent straight away.
    /// </summary>
    private void buyDelegate(GameObject obj)
    {
        if (useGold)
        {
            PanelManagerCtrl.ShowConfirm(StringLoc.Loc("cGiftItemBuy"), onConfirm);
        }
        else
        {
            doBuy();
        }
    }

    private void onConfirm(PopupEndResult res)
    {
        // Any result other than OK drops the claim.
        if (res == PopupEndResult.OK)
        {
            doBuy();
        }
    }

    private void doBuy()
    {
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFunctionMonthCardRewardReq(m_ItemID));
        PanelManagerCtrl.ShowWait();
    }
}
