/*
 * Runs the shop screen. Start hides every shop entry, subscribes to MenuObject events and asks for
 * shop data. When the item info arrives, the items are sorted into a normal group and a special
 * group, and these fill the first two entries. Free card bag updates are passed on to every entry,
 * and a successful purchase opens the result panel with the bought cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_Shop : MonoBehaviour
{
    [SerializeField]
    List<ShopItem> m_ShopList;
    void Start()
    {
        Panel_Top.Instance.SetBackPanel("Home_Panel");
        Init();
        MenuObject.Instance.onSendShopRareitemTrackInfo += On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin += onUpdateFreeShopCardBagBegin;
        MenuObject.Instance.onBuyItemSuccAck += On_BuyItemSuccAck;
        MenuObject.Instance.OnNoEnoughCoin += OnNoEnoughCoin;
        MenuObject.Instance.OnNoEnoughGold += OnNoEnoughGold;
        RequestShopData();
        // The current cards are saved here, and On_BuyItemSuccAck saves the new cards after a
        // purchase.
        PlayerInfoDataTool.SaveOldCard();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onSendShopRareitemTrackInfo -= On_SendShopRareitemTrackInfo;
        MenuObject.Instance.onBuyItemSuccAck -= On_BuyItemSuccAck;
        MenuObject.Instance.onUpdateFreeShopCardBagBegin -= onUpdateFreeShopCardBagBegin;
        MenuObject.Instance.OnNoEnoughCoin -= OnNoEnoughCoin;
        MenuObject.Instance.OnNoEnoughGold -= OnNoEnoughGold;
    }

    void RequestShopData()
    {
		PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.RequestPlayerShopInfo(1));
    }

    void Init()
    {
        // Entries stay hidden until On_SendShopRareitemTrackInfo fills them.
        for(int i=0,icout = m_ShopList.Count;i<icout;i++)
        {
            NGUITools.SetActive(m_ShopList[i].gameObject, false);
        }
    }

    void onUpdateFreeShopCardBagBegin(int cardbagID, int isBegin, int leftTime)
    {
        for(int i=0;i<m_ShopList.Count;i++)
        {
            m_ShopList[i].onUpdateFreeShopCardBagBegin(cardbagID, isBegin, leftTime);
        }
    }

    void OnNoEnoughCoin()
    {
        PlayerInfoDataTool.OnNoEnoughCoin();
    }

    void OnNoEnoughGold()
    {
        PlayerInfoDataTool.OnNoEnoughGold();
    }

    void On_SendShopRareitemTrackInfo(bool isUpdate, vectorShopItemInfos vectorShopItem)
    {
        if (!isUpdate)
        {
            // The wait indicator shown by RequestShopData is hidden only when the delivery is not
            // an update.
            PanelManagerCtrl.HideWait();
        }
        // In each group, key 1 is Level, key 2 is Appear and key 3 is History. A second item of
        // the same type makes Add throw. A missing type makes the indexer below throw
        // KeyNotFoundException.
        Dictionary<int, SShopItemInfo> tNormalDic = new Dictionary<int, SShopItemInfo>();
        Dictionary<int, SShopItemInfo> tSpecialDic = new Dictionary<int, SShopItemInfo>();
        for (int i = 0, icout = vectorShopItem.Count; i < icout; i++)
        {
            SShopItemInfo tInfo = (SShopItemInfo)vectorShopItem[i];
            if (tInfo.type == (int)EShopItemCardBagType.ESTP_NormalLevel)
            {
                tNormalDic.Add(1, tInfo);
            }
            else if (tInfo.type == (int)EShopItemCardBagType.ESTP_NormalAppear)
            {
                tNormalDic.Add(2, tInfo);
            }
            else if (tInfo.type == (int)EShopItemCardBagType.ESTP_NormalHistory)
            {
                tNormalDic.Add(3, tInfo);
            }
            else if (tInfo.type == (int)EShopItemCardBagType.ESTP_SpecialLevel)
            {
                tSpecialDic.Add(1, tInfo);
            }
            else if (tInfo.type == (int)EShopItemCardBagType.ESTP_SpecialAppear)
            {
                tSpecialDic.Add(2, tInfo);
            }
            else if (tInfo.type == (int)EShopItemCardBagType.ESTP_SpecialHistory)
            {
                tSpecialDic.Add(3, tInfo);
            }
        }

        // Entry 0 always gets the normal group and entry 1 the special group, so m_ShopList needs
        // at least two entries.
        m_ShopList[0].gameObject.SetActive(true);
        m_ShopList[0].Set(tNormalDic[1], tNormalDic[2], tNormalDic[3]);

        m_ShopList[1].gameObject.SetActive(true);
        m_ShopList[1].Set(tSpecialDic[1], tSpecialDic[2], tSpecialDic[3]);
    }



    public void On_BuyItemSuccAck( SBuyItemInfo info, VecItemInfoSimple cardVec)
    {
        PlayerInfoDataTool.SaveNewCard();
		
		// The new cards are saved first, then the top bar is hidden before the result panel is
		// brought in.
		Panel_Top.Instance.Hide(0);
		PanelManagerCtrl.BringIn("BuyShopResult_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_BuyShopResult>("BuyShopResult_Panel").Set(cardVec);
	}
}
