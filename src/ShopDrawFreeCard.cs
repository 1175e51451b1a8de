/*
 * Shows how many free draws remain, as total minus used from the player's key-value record for
 * this key, and once that record is at its maximum asks the ShopItem on the same object to switch
 * to paid-only buttons.
 */
using UnityEngine;

public class ShopDrawFreeCard : MonoBehaviour {

    [SerializeField]
    private NGUILabel m_FreeNum;

    private EKeyType m_EKeyType = EKeyType._EGetCrystal;

    void Start () {

	}
	
    public void onUpdateLeftTimeMap()
    {
        if(PlayerInfomation.Instance.KeyValueRMap.ContainsKey(m_EKeyType.Get()))
        {
			keyValueInfo data = PlayerInfomation.Instance.KeyValueRMap[m_EKeyType.Get()];
            
            // Remaining over total, e.g. totalnum 5 and getnum 2 give "3/5".
            m_FreeNum.text = (data.totalnum - data.getnum) + "/" + data.totalnum;

            if(PlayerInfoDataTool.TestInfoIsMax(m_EKeyType.Get()))
            {
                ShopItem _ShopItem= gameObject.GetComponent<ShopItem>();

                if(null != _ShopItem)
                {
                    _ShopItem.SetBtnInfo();
                }
            }
        }
    }
}
