/*
 * Donation dialog that turns a typed amount of gold, or of coin in units of 1000, into a guild
 * donation request. Set picks the currency, shows its icon and starts the per-frame checks in
 * Update, which do nothing until then. Each frame the input is parsed, clamped to what the player
 * owns and used to preview contribution and liveness from GuildDonateData. OK sends the current
 * amount and closes the dialog.
 */
using UnityEngine;

public class Panel_GuildExchange : MonoBehaviour
{
	#region 成员变量

	public enum ExchangeItemTYPE
	{
		tExchangeItemTYPE_Gold = 0,
		tExchangeItemTYPE_coin,
	}
	#endregion

	#region UI Object
	[SerializeField]
	private NGUIInput m_InputField;
	[SerializeField]
	private XUIButton m_OkBtn;
	[SerializeField]
	private XUIButton m_CloseBtn;
	[SerializeField]
	private NGUILabel m_ExchangeText;
	[SerializeField]
	private NGUILabel m_ExchangeGuildGetText;
	[SerializeField]
	private NGUISprite m_Sprit;

    [SerializeField]
    private NGUILabel m_UnitLabel;

    #endregion

    private int m_DonateNum;

	private ExchangeItemTYPE m_ExchangeItemTYPE;

    /// <summary>
    /// False until Set runs, so Update leaves the fields alone before a currency is chosen.
    /// </summary>
    private bool m_IsStart = false;
	#region Method

	// Use this for initialization
	void Start()
    {
		m_OkBtn.AddClickDelegate(OkDelegate);
		m_CloseBtn.AddClickDelegate(CloseDelegate);

	}

	// Update is called once per frame
	void Update()
	{
        if (m_IsStart)
        {
            if (m_InputField.text != string.Empty)
            {
                // Text that is not a whole number within int range counts as 0, which disables OK.
                int.TryParse(m_InputField.text, out m_DonateNum);

                if (m_DonateNum > 0)
                {
                    m_OkBtn.isEnabled = true;
                }
                else
                {
                    m_OkBtn.isEnabled = false;
                }

                if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_Gold)
                {
                    // Typing more gold than the player has rewrites the field to the full balance;
                    // for example, 500 typed with 300 owned becomes 300.
                    if (m_DonateNum > PlayerInfomation.Instance.Gold)
                    {
                        m_DonateNum = PlayerInfomation.Instance.Gold;
                        m_InputField.text = m_DonateNum.ToString();
                    }

                    // Gold previews use GuildDonateData row 100000, scaled by the amount.
                    m_ExchangeText.text = (DataManager.Instance.GuildDonateData[100000].Contribution * m_DonateNum).ToString();
                    m_ExchangeGuildGetText.text = (DataManager.Instance.GuildDonateData[100000].Liveness * m_DonateNum).ToString();
                }
                else if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_coin)
                {
                    // Coin input counts thousands: with 4500 coin and 7 typed, 7000 exceeds 4500,
                    // so the field becomes 4500 / 1000 = 4 by integer division.
                    if (m_DonateNum * 1000 > PlayerInfomation.Instance.Coin)
                    {
                        m_DonateNum = PlayerInfomation.Instance.Coin / 1000;
                        m_InputField.text = m_DonateNum.ToString();
                    }
                    // Coin previews use row 99999, scaled by the full coin amount, m_DonateNum
                    // times 1000.
                    m_ExchangeText.text = (DataManager.Instance.GuildDonateData[99999].Contribution * m_DonateNum * 1000f).ToString();
                    m_ExchangeGuildGetText.text = (DataManager.Instance.GuildDonateData[99999].Liveness * m_DonateNum * 1000f).ToString();
                }
            }
            else
            {
                // An emptied field keeps the last parsed m_DonateNum, but OK stays disabled, so
                // that value cannot be sent.
                m_OkBtn.isEnabled = false;
                m_ExchangeText.text = string.Empty;
                m_ExchangeGuildGetText.text = string.Empty;
            }

            if (m_UnitLabel != null)
            {
                // The unit label is hidden for an empty or "0" field and shown otherwise.
                if (m_InputField.text == string.Empty || m_InputField.text == "0")
                {
                    NGUITools.SetActive(m_UnitLabel.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(m_UnitLabel.gameObject, true);
                }
            }
        }
	}

	public void Set(ExchangeItemTYPE tExchangeItemTYPE)
	{
		m_ExchangeItemTYPE = tExchangeItemTYPE;
        m_IsStart = true;
		Init();
	}

	void Init()
	{
		if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_Gold)
		{
			m_Sprit.spriteName = "Icon_Gold";
		}
		else if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_coin)
		{
			m_Sprit.spriteName = "Icon_Coin";
		}
	}
	#endregion			

	#region 按钮事件方法

	void OkDelegate(GameObject tObj)
	{
		if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_Gold)
		{
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
			ProtocolGame_SendRequest.GuildDonationGoldRequest(m_DonateNum));
		}
		else if (m_ExchangeItemTYPE == ExchangeItemTYPE.tExchangeItemTYPE_coin)
		{
			// The coin request carries the full amount, so 4 in the field sends 4000.
			CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GuildDonationMoneyRequest(m_DonateNum * 1000));
		}

		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	void CloseDelegate(GameObject tObj)
	{
		PanelManagerCtrl.DestroyDialog(gameObject.name);
	}

	#endregion
}
