/*
 * Shows the effect object only while the TouchStone VIP purchase limit exceeds CoinBuy. It
 * rechecks only when MenuObject raises onUpdateLeftTimeMap, which Start subscribes to and
 * OnDestroy leaves.
 */
using UnityEngine;

public class ExchangeVFXItem : MonoBehaviour 
{
    [SerializeField]
    private GameObject m_VFX;
	
	void Start() 
    {
		MenuObject.Instance.onUpdateLeftTimeMap += Init;
	}

    void OnDestroy() 
    {
		MenuObject.Instance.onUpdateLeftTimeMap -= Init;
	}
	
	private void Init()
	{
		int vipMaxNum = PlayerInfoDataTool.GetVIPMaxNum(PlayerInfoDataTool.VIPTYPE.eVIPTYPE_TouchStone);
		int overnum = vipMaxNum - PlayerInfomation.Instance.CoinBuy;
		if(m_VFX != null)
		{
			m_VFX.SetActive(overnum>0);
		}
	}
}
