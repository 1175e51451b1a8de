/*
 * Runs the panel where one card is fed devil-blood items. It shows the card and fills one
 * BagShowItem slot per entry of the pending selection stored in TempData under "DevilBloodData",
 * then sends the use request. Clicking a slot stores the card's bag slot and opens the item
 * selection panel; the confirm dialog later writes its choice back and calls Set again, which
 * rebuilds the view from TempData. Auto-choose fills the selection itself, stat by stat. When
 * onCardEnhanceOK fires, a coroutine plays the fly-in effects, animates each stat label from old
 * to new value and clears the stored selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Panel_DevilBlood : MonoBehaviour
{
    #region 成员变量
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_UseBtn;
	[SerializeField]
	private XUIButton m_AutoChooseBtn;
    [SerializeField]
    private Cardholder m_SelectHolder; 
    [SerializeField]
    private Transform m_Ring1;
    [SerializeField]
    private Transform m_Ring2;
	[SerializeField]
	private PlayVfxItem m_PlayVFXItem01;
	[SerializeField]
	private PlayVfxItem m_PlayVFXItem02;
	[SerializeField]
	private List<GameObject> m_CenterVFXList;
	[SerializeField]
	private List<Transform> m_TranList;
	[SerializeField]
	private Transform m_Holder;
	[SerializeField]
	private List<GameObject> m_Effect;
	
    [SerializeField]
    private List<BagShowItem> m_BagItemList;
    [SerializeField]
    private DevilBloodInfo m_DevilBloodInfo;

    /// <summary>
    /// Sets the ring spin rate in Update; AnimationCoroutine raises it toward MaxSpeed and resets
    /// it to 1 afterwards.
    /// </summary>
    public float InitSpeed;
    public float MaxSpeed;
    private CardInfo m_CardInfo;    
    /// <summary>
    /// Pending selection, item ID to count; it is replaced by the dictionary stored under
    /// "DevilBloodData" whenever that key exists.
    /// </summary>
    Dictionary<int,int> DevilBloodList = new Dictionary<int,int>();
	/// <summary>
	/// The Old values start at the card's enhancements in Set; PlayLabelAnimation advances them
	/// item by item, so each label animation starts where the previous one ended.
	/// </summary>
	float OldHp;
	float NewHp;
	float OldAtk;
	float NewAtk;
	float OldDef;
	float NewDef;
	float OldINT;
	float NewINT;
    #endregion
    #region 成员方法
    private void Start()
    {
		m_BackBtn.AddClickDelegate(BackDelegate);
        
        m_UseBtn.AddClickDelegate(UseBtnDelegate);
        m_AutoChooseBtn.AddClickDelegate(AutoChooseDelegate);
        // Paired with the removal in OnDestroy; this event is what starts the enhancement
        // animation.
        MenuObject.Instance.onCardEnhanceOK += On_EnhanceOK;
    }
    private void OnDestroy()
    {
        MenuObject.Instance.onCardEnhanceOK -= On_EnhanceOK;
    }
    private void Update()
    {
        // Opposite signs turn the two rings in opposite directions; the rate scales with
        // InitSpeed, so they speed up while the animation raises it.
        m_Ring1.Rotate(0, 0, -12f * InitSpeed * Time.deltaTime);
        m_Ring2.Rotate(0, 0, 10f * InitSpeed * Time.deltaTime);

    }
    /// <summary>
    ///  每次进入界面都要通过这个方法调用
    /// </summary>
    /// <param name="info"></param>
    public void Set(CardInfo info)
    {
        // The Old values are captured before Init, so the label animations later start from the
        // stats the card had on entry.
        m_CardInfo = info;
		OldHp = m_CardInfo.VIT_Enhance;
		OldAtk = m_CardInfo.STR_Enhance;
		OldDef = m_CardInfo.AGI_Enhance;
		OldINT = m_CardInfo.INT_Enhance;
        Init();
    }
    private void Init()
    {
        InitHolderDelgate();
        InitMainCard();
        InitBagItemList();
        // Runs after InitBagItemList so the info view gets the selection just loaded from
        // TempData.
        m_DevilBloodInfo.Set(m_CardInfo, DevilBloodList);
		 
        
    }
    private void InitMainCard()
    {
        if (m_CardInfo == null)
        {
            m_SelectHolder.MakeEmpty();
            return;
        }
        m_SelectHolder.Set(m_CardInfo);
    }
    private void InitBagItemList()
    {
        // Slots are filled in the dictionary's enumeration order; entries beyond the slot count
        // are not shown, and every slot left over is emptied.
        int _Count = 0;
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            DevilBloodList = TempData.GlobalDatas.GetData<Dictionary<int, int>>("DevilBloodData");
            foreach (var i in DevilBloodList)
            {
                
                if (_Count < m_BagItemList.Count)
                {
                    m_BagItemList[_Count].Set(i.Key, i.Value);
                    _Count++;
                }
            }
        }
        for (int i = _Count; i < m_BagItemList.Count; i++)
        {
            m_BagItemList[i].MakeEmpty();
        }
    }
    
    private void InitHolderDelgate()
    {
        for (int i = 0;i < m_BagItemList.Count;i++)
        {
            // Every slot opens the selection panel, whether it is empty or filled.
            m_BagItemList[i].gameObject.GetComponent<XUIButton>().AddClickDelegate(IntoSelectDevilBlood);
        }
    }
    void On_EnhanceOK()
    {
        StartCoroutine(AnimationCoroutine());
    }
    /// <summary>
    /// 进入选择界面
    /// </summary>
    /// <param name="tObj"></param>
    void IntoSelectDevilBlood(GameObject tObj)
    {
        // The selection panel and confirm dialog read the card back through this key.
        TempData.GlobalDatas.AddData("Panel_DevilBlood_MainCardID", m_CardInfo.bagSlot);
        int tItemID = tObj.gameObject.GetComponent<BagShowItem>().ItemID;
        PanelManagerCtrl.BringIn("DevilBloodBagSelect_Panel", SwitchType.None);
        // Passes the clicked slot's item ID, which the selection panel stores as the slot being
        // edited.
        PanelManagerCtrl.GetPanelComponent<Panel_DevilbloodBagSelect>("DevilBloodBagSelect_Panel").Set(tItemID);
    }
    /// <summary>
    ///  返回按钮 
    /// </summary>
    /// <param name="tObj"></param>
    void BackDelegate(GameObject tObj)
    {
        PanelManagerCtrl.BringIn("CardInfoHome_Panel", SwitchType.None);
        PanelManagerCtrl.GetPanelComponent<Panel_HomeCardInfo>("CardInfoHome_Panel").Set(m_CardInfo);
        // Leaving clears the pending selection and the stored card slot, so a later visit starts
        // empty.
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            TempData.GlobalDatas.RemoveData("DevilBloodData");
            DevilBloodList.Clear();
        }
        if (TempData.GlobalDatas.HaveData("Panel_DevilBlood_MainCardID") == true)
        {
            TempData.GlobalDatas.RemoveData("Panel_DevilBlood_MainCardID");
        }
    }
    void AutoChooseDelegate(GameObject tObj)
    {
        if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
        {
            TempData.GlobalDatas.RemoveData("DevilBloodData");
            DevilBloodList.Clear();
        }
        DevilBloodList.Clear();
        // Nothing is chosen when all four stats already reach their maximums.
        if (m_CardInfo.VIT_Enhance >= m_CardInfo.VIT_EnhanceMax && m_CardInfo.STR_Enhance >= m_CardInfo.STR_EnhanceMax && m_CardInfo.AGI_Enhance >= m_CardInfo.AGI_EnhanceMax && m_CardInfo.INT_Enhance >= m_CardInfo.INT_EnhanceMax)
        {
           
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUseDevilIsFull"));
            return;
        }
        // The list is rebuilt from scratch, then shown through the same steps Init uses.
        InitAutoDevilBloodList();
        InitBagItemList();
		m_DevilBloodInfo.Set(m_CardInfo, DevilBloodList);
    }
	//	1:生命,2:力量,4:防御,3:智力
	float  InitAutoDevilBloodSIngle(float LeftEnhance,int _SItemAttribID)
	{
		// Spends the remaining room LeftEnhance on up to three item tiers for one stat, tier i
		// from CardTool.GetDevillBloodID, and returns what is left. For each tier held in the bank
		// bag it takes items one at a time until their sum reaches the room or the stock runs out,
		// so the last item can overshoot: room 2.5, gain 1.0 and five held gives three items and
		// -0.5 left, which skips the later tiers.
		int DevillBootle = 0;
		for (int i = 0; i < 3; i++)
		{
			DevillBootle = CardTool.GetDevillBloodID(_SItemAttribID, i);
			if (LeftEnhance > 0 && PlayerInfomation.Instance.BankBagData.GetNum(DevillBootle) != 0)
			{				
				int NewNum = 0;     			
				float addnum = 0f;									
				UseItemData _Item = DataManager.Instance.ItemData[DevillBootle];
				// Items that do not raise this stat are skipped without touching the room.
				if (_Item.Attributes.ContainsKey(_SItemAttribID) == true) {							
					while (NewNum < PlayerInfomation.Instance.BankBagData.GetNum(DevillBootle) && addnum < LeftEnhance) {
						NewNum += 1;							
						addnum = _Item.Attributes[_SItemAttribID] * (float)NewNum;							
					}						
					LeftEnhance -= addnum;					 
					// An entry is kept only while a free slot remains; the room is reduced even
					// when the entry is not kept.
					if (DevilBloodList.Count < m_BagItemList.Count)
					{						
						DevilBloodList.Add (DevillBootle, NewNum);
					}						
				}
			}
		}	
		return LeftEnhance;
	}
    void InitAutoDevilBloodList()
    {
		// Room left on each stat, truncated to two decimals: max 10 and current 3.456 gives
		// (int)654.4 = 654, so 6.54.
		float HpTemp = (int)(m_CardInfo.VIT_EnhanceMax * 100f - m_CardInfo.VIT_Enhance * 100f) / 100f;
		float AtkTemp = (int)(m_CardInfo.STR_EnhanceMax * 100f - m_CardInfo.STR_Enhance * 100f) / 100f;
		float DefTemp = (int)(m_CardInfo.AGI_EnhanceMax * 100f - m_CardInfo.AGI_Enhance * 100f) / 100f;
		float INTTemp = (int)(m_CardInfo.INT_EnhanceMax * 100f - m_CardInfo.INT_Enhance * 100f) / 100f;

		// Stats are filled in the order HP, attack, defence, intelligence, so earlier stats take
		// the slots first when slots run short.
		HpTemp = InitAutoDevilBloodSIngle (HpTemp, 1);
		AtkTemp = InitAutoDevilBloodSIngle (AtkTemp, 2);
		DefTemp = InitAutoDevilBloodSIngle (DefTemp, 4);
		INTTemp = InitAutoDevilBloodSIngle (INTTemp, 3);
		// With nothing chosen the popup tells whether the stats are full or no matching items are
		// held, and no selection is stored.
		if (DevilBloodList.Count <= 0)
        {
			if (HpTemp <= 0 && DefTemp <= 0 && AtkTemp <= 0 && INTTemp < 0)
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("tUseDevilIsFull"));
                return;
            }
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tnotHaveFruit"));
            return;
        }
        // Stored only when non-empty; InitBagItemList reads it next.
        TempData.GlobalDatas.AddData("DevilBloodData", DevilBloodList);
    }
    void UseBtnDelegate(GameObject tObj)
    {
        //DevilBloodList含有的恶魔果实ID和数量有可能大于背包里的数量，所以重新计算DevilBloodList
        vectorSDevilFruitInfos tData = new vectorSDevilFruitInfos();
        // Each filled slot's item ID and count is resolved by BankBagData.Get into bank slot and
        // count pairs, one SDevilFruitInfo per pair.
        for (int i = 0; i < m_BagItemList.Count; i++)
        {
            if (!m_BagItemList[i].IsEmpty)
            {
                Dictionary<int, int> tSource = PlayerInfomation.Instance.BankBagData.Get(m_BagItemList[i].ItemID, m_BagItemList[i].ItemNum);
                foreach (var j in tSource)
                {
                    SDevilFruitInfo tDevilFruit = new SDevilFruitInfo();
                    tDevilFruit.srcbagID = (byte)GameEnum.BAG_BANK;
                    tDevilFruit.srcslot = (uint)j.Key;
                    tDevilFruit.count = (uint)j.Value;
                    tData.Add(tDevilFruit);
                }
            }
        }
        if (tData.Count == 0)
        {
            PanelManagerCtrl.ShowPopup(StringLoc.Loc("tSelectDevilBloodMoreOne"));
            return;
        }
        // Sends the items with the card's bag ID and slot and shows the wait indicator; the
        // animation starts later through onCardEnhanceOK.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.UseDevilFruit(tData, (byte)m_CardInfo.BagID, (uint)m_CardInfo.bagSlot));
        PanelManagerCtrl.ShowWait();
    }
    IEnumerator AnimationCoroutine()
    {
        // Waits one frame before locking the camera; Lock(false) at the end releases it.
        yield return null;
        CameraTool.Lock(true);
        float FlgTime = 0.5f;
        // Speeds the rings up by 1.2 every 0.1 seconds: from 1 with a MaxSpeed of 6 this takes
        // five steps, about half a second, ending at 7.
        while (InitSpeed < MaxSpeed)
        {
            InitSpeed += 1.2f;
            yield return new WaitForSeconds(0.1f);
        }
        
        for(int i = 0; i < m_BagItemList.Count; i++)
        {
            if (!m_BagItemList[i].IsEmpty)
            {
                // A random effect prefab is parented to the slot and placed in front of it before
                // flying to the main card.
                GameObject tGameObject = Instantiate(m_Effect[(int)(UnityEngine.Random.value * m_Effect.Count)]) as GameObject;
                tGameObject.transform.parent = m_BagItemList[i].transform;
                tGameObject.transform.localScale = Vector3.one;
                tGameObject.transform.position = m_BagItemList[i].transform.position;
                tGameObject.transform.localPosition = Vector3.forward * -10f;

                MoveTo(tGameObject, tGameObject.transform.position, m_SelectHolder.gameObject.transform.position, i);
                // The slot is emptied as its effect leaves; the 0.5 second wait matches the 0.5
                // second flight in MoveTo, so the centre effect appears on arrival.
                m_BagItemList[i].MakeEmpty();
                yield return new WaitForSeconds(FlgTime);
                int tRandom = (int)(UnityEngine.Random.value * m_CenterVFXList.Count);
                GameObject tCenterFvx = Instantiate(m_CenterVFXList[tRandom]) as GameObject;
                tCenterFvx.transform.parent = m_Holder;
                tCenterFvx.transform.localScale = Vector3.one;
                tCenterFvx.transform.localPosition = Vector3.zero;
                tCenterFvx.transform.localPosition = Vector3.forward * -10f;

                PlayLabelAnimation(m_BagItemList[i].ItemID, m_BagItemList[i].ItemNum);
            }
        }
        yield return new WaitForSeconds(0.3f);
        // Spin returns to 1 before the closing effects play one after the other, with waits
        // between them.
        InitSpeed = 1;
        m_PlayVFXItem02.StartVfxDestroy(0.6f);
        yield return new WaitForSeconds(0.6f);
        m_PlayVFXItem01.StartVfx();
        yield return new WaitForSeconds(0.2f);
		int tCardSlot = m_CardInfo.bagSlot;
		// Reloads the card by slot so m_CardInfo holds the enhanced stats, then drops the consumed
		// selection.
		m_CardInfo = PlayerInfomation.Instance.CardData[tCardSlot];
		if (TempData.GlobalDatas.HaveData("DevilBloodData") == true)
		{
			TempData.GlobalDatas.RemoveData("DevilBloodData");
			DevilBloodList.Clear();
		}
        CameraTool.Lock(false);
    }

    void PlayLabelAnimation(int id,int tCount)
    {
		// Only the first of attributes 1, 2, 4, 3 that the item has is animated. Example: OldHp 2,
		// gain 0.5 and count 3 give NewHp 3.5, and the next HP item starts from 3.5.
		if(m_CardInfo == null)
		{
			return;
		}
		int tCardSlot = m_CardInfo.bagSlot;

		CardInfo tNewInfo = PlayerInfomation.Instance.CardData[tCardSlot];
		UseItemData data = DataManager.Instance.ItemData[id];
		if(data.Attributes.ContainsKey(1) == true)
		{
			//生命
				NewHp = OldHp + data.Attributes[1] * tCount;
				m_DevilBloodInfo.PlayAnimation("HP", OldHp, NewHp);
				OldHp = NewHp;
		}
		else if(data.Attributes.ContainsKey(2) == true)
		{
			//攻击上限
				NewAtk = OldAtk + data.Attributes[2] * tCount;
				m_DevilBloodInfo.PlayAnimation("Atk", OldAtk, NewAtk);
				OldAtk = NewAtk;
		}
		else if(data.Attributes.ContainsKey(4) == true)
		{
			//防御
				NewDef = OldDef + data.Attributes[4] * tCount;
				m_DevilBloodInfo.PlayAnimation("Def", OldDef, NewDef);
				OldDef = NewDef;
			

		}
		else if(data.Attributes.ContainsKey(3))
		{
			//智力
				NewINT = OldINT + data.Attributes[3] * tCount;
				m_DevilBloodInfo.PlayAnimation("INT", OldINT, NewINT);
				OldINT = NewINT;
		}
    }
    void MoveTo(GameObject gObj, Vector3 tStart, Vector3 tEnd,int iIndex)
    {
        // The path runs from the slot through the waypoint m_TranList[iIndex] to the main card, so
        // m_TranList needs an entry for every slot index.
        Vector3[] tPos = new Vector3[3];
        tPos[0] = tStart;
        tPos[1] = m_TranList[iIndex].position;
        tPos[2] = tEnd;

        WhenChildlessDestroySelf tSelf = gObj.AddComponent<WhenChildlessDestroySelf>();
        // Linear move over 0.5 seconds, the same as FlgTime in AnimationCoroutine.
        iTween.MoveTo(gObj, iTween.Hash("path", tPos, "time", .5f, "easetype", iTween.EaseType.linear));
    }

    #endregion
}
