/*
 * Result dialog that shows the reward item and the cards that gained experience; Set fills both
 * and the close button destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
public class Panel_ExpeditionSubResult : MonoBehaviour
{
    [SerializeField]
    List<MatchEndCard> m_AddExpCardList;
    [SerializeField]
    List<BagShowItem> m_ItemList;
    [SerializeField]
    XUIButton m_CloseBtn;

	void Start () 
    {   
        Init();
	}
    void OnDestroy()
    { 
        
    }

    void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
    }
    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
    void InitInfo(itemInfoSimple pReward, List<CardInfo> pCardList)
    {
        InitReward(pReward);
        InitAddExpCard(pCardList);
    }

    /// <summary>
    /// Cards map to display slots by index, so the card list must not be longer than
    /// m_AddExpCardList.
    /// </summary>
    void InitAddExpCard(List<CardInfo> pCardList)
    {
        for (int i = 0; i < pCardList.Count; i++)
        {
            m_AddExpCardList[i].Set(pCardList[i]);
        }
    }

    /// <summary>
    /// The single reward is wrapped in a list so the loop fills the first item slot and empties the
    /// rest: with three slots, slot 0 shows the reward and slots 1 and 2 are cleared.
    /// </summary>
    void InitReward(itemInfoSimple pItem)
    {   
        List<itemInfoSimple> tRewardList = new List<itemInfoSimple>();
        tRewardList.Add(pItem);
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            if (i < tRewardList.Count)
            {
                m_ItemList[i].Set(tRewardList[i].itemID, tRewardList[i].Count);
            }
            else
            {
                m_ItemList[i].MakeEmpty();
            }
        }
    }
   
    public void Set(itemInfoSimple pReward, List<CardInfo> pCardList,string pAccount)
    {
        InitInfo(pReward, pCardList);
    }
}
