/*
 * Shows a lost island level's name, star count, team cards and team power, along with a paged
 * model viewer. Set stores the map id, fills the name and stars, then CreateCardList binds each
 * card slot and records each page's card id and level in tWave. The arrow buttons and
 * NGUICenterOnChild both change m_InfoPageIndex. Each change refreshes arrow visibility from
 * tWave.Count and reloads m_CardbaseInfo from that page's tWave entry. Move scrolls the draggable
 * panel with SpringPanel.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DataCenter;

public class LostIslandDetailInfo : MonoBehaviour 
{
    [SerializeField]
    private NGUILabel m_Power ; //战力显示
    [SerializeField]
    private NGUIDraggablePanel m_NPanel;
	/// <summary>
	///  层级
	/// </summary>
    [SerializeField]
    private NGUILabel m_LevelName;
    [SerializeField]
	private List<NGUISprite> m_StartList;
	[SerializeField]
	private NGUIGrid m_GridModelList;
    [SerializeField]
    private int strength = 8;
    [SerializeField]
    private CardBaseInfo m_CardbaseInfo;
    [SerializeField]
    private List<Cardholder> m_CardList;
    [SerializeField]
    private List<ModelUI> m_ModelList;
    [SerializeField]
	private List<GameObject> m_DeadObj;
    [SerializeField]
	private NGUICenterOnChild m_CenterOnChild;
    [SerializeField]
    private XUIButton m_ArrowNext;
    [SerializeField]
    private XUIButton m_ArrowPrev;
    [SerializeField]
    private TeamSutbelVFXItem m_TeamSutbelVFXItem ;
    /// <summary>
    /// Current page, kept within 0..tWave.Count-1 by endIndex.
    /// </summary>
    private  int m_InfoPageIndex;
    private int m_MapID;

    /// <summary>
    /// Maps a page index to {card id, level}, only for filled slots, so its count is the number of
    /// cards shown.
    /// </summary>
    private Dictionary<int,int[]> tWave = new Dictionary<int, int[]>();
    /// <summary>
    /// Blocks arrow clicks while a move is in progress; ShowDestroy clears it.
    /// </summary>
    private bool m_IsMove;



    void Start()
    {
  		m_CenterOnChild.onFinished += CenterOnChild;
        m_ArrowNext.AddClickDelegate(NextPageDelegate);
        m_ArrowPrev.AddClickDelegate(PrePageDelegate);
       	// Starts on page 0 with both arrows hidden; CreateCardList later shows whichever arrows
       	// tWave allows.
       	InitModelDirection();
    }

    public void Set(vectorItemInfos cardVec,int mapID) 
    {
		m_MapID = mapID;
		Init();
        CreateCardList(cardVec);
	}




    private void Init()
    {
        m_LevelName.text = DataManager.Instance.LevelData[m_MapID].Name ;
		InitStart();
    }
	private void InitStart()
	{
		// Every star is reset to the first sprite, then the first StartNum stars get the second.
		// With 3 sprites and StartNum 2, the last star keeps the first sprite, and a map with no
		// star info keeps all three reset.
		for(int i =0 , count = m_StartList.Count; i < count; i++)
		{
            m_StartList[i].spriteName = "xingxing_1";
		}
        if (PlayerInfomation.Instance.MapStarInfo != null && PlayerInfomation.Instance.MapStarInfo.ContainsKey(m_MapID))
        {
            int StartNum = PlayerInfomation.Instance.MapStarInfo[m_MapID];

            for (int i = 0, count = m_StartList.Count; i < count; i++)
            {
                if (i < StartNum)
                {
                    m_StartList[i].spriteName = "xingxing_2";
                }
            }
        }
	}

	private void CreateCardList(vectorItemInfos cardVec)
	{
		tWave.Clear();
        // m_CardList, m_ModelList and m_DeadObj are indexed together, so they need matching
        // lengths. Slots beyond cardVec.Count are emptied.
        for (int i = 0, count = m_CardList.Count; i < count; i++)
        {
            if(i < cardVec.Count)
            {
                SItemInfo pSItemInfo = (SItemInfo)cardVec[i] ;

                CardInfo mCard = new CardInfo(pSItemInfo,GameEnum.BAG_CARD);
                m_CardList[i].Set(mCard);
                NGUITools.SetActive(m_DeadObj[i], !mCard.LostIslandValid);

                m_ModelList[i].SetUIModel(mCard.ID);

                tWave.Add(i,new int[]{mCard.ID,mCard.Level});
            }
            else
            {
                m_CardList[i].MakeEmpty();
                NGUITools.SetActive(m_DeadObj[i], false);

                NGUITools.SetActive(m_DeadObj[i], false);
                m_ModelList[i].MakeEmpty();
            }
           
        }
        // Shows page 0 after binding; it reads tWave[0], so at least one card is expected.
        UpdateModelInfo(tWave[0][0],tWave[0][1]);
        UpdateModelDirection();

        List<int> IDList = new List<int>();
        // Builds exactly GameEnum.TeamMaxNum ids for the team effect item, with 0 for empty slots
        // and for cards not valid on the lost island.
        for(int i=0;i<GameEnum.TeamMaxNum;i++)
        {
            if(i < cardVec.Count)
            {
                SItemInfo pSItemInfo = (SItemInfo)cardVec[i];
                CardInfo tCard = new CardInfo(pSItemInfo, GameEnum.BAG_CARD);
                if(tCard.LostIslandValid)
                {
                    IDList.Add(pSItemInfo.ID);
                }
                else
                {
                    IDList.Add(0);
                }
            }
            else
            {
                IDList.Add(0);
            }
        }

        if (m_TeamSutbelVFXItem != null)
        {
            m_TeamSutbelVFXItem.Set(IDList);
        }

        InitPower(cardVec);
     }
    private void InitPower(vectorItemInfos cardVec)
    {
        if (m_Power != null)
        {
            m_Power.text = string.Format(StringLoc.Loc("tCardPower"), CardTool.TeamPower_LostIsland(cardVec));
        }
    }



    void SwitchModelDelegate(GameObject gObj) 
    {
	}
	private void CenterOnChild()
	{
		// With no centred child only the arrows refresh; otherwise the page id comes from the
		// child's CardPageInfo and selects the tWave entry.
		if (m_CenterOnChild.centeredObject == null)
		{
			UpdateModelDirection();
			return;
		}
		CardPageInfo pageInfo = m_CenterOnChild.centeredObject.GetComponent<CardPageInfo>();
        m_InfoPageIndex = pageInfo.GetPageID();
		UpdateModelDirection();

        ModelUI pModelUI = m_CenterOnChild.centeredObject.GetComponent<ModelUI>();
        UpdateModelInfo(tWave[m_InfoPageIndex][0],tWave[m_InfoPageIndex][1]);
	}

	private void  UpdateModelDirection()
	{
		if(m_InfoPageIndex == 0)
		{
            NGUITools.SetActive(m_ArrowPrev.gameObject, false);
		}
		else
		{
            NGUITools.SetActive(m_ArrowPrev.gameObject, true);
		}

        // With three cards, page 0 hides prev, page 2 hides next and page 1 shows both; with one
        // card both are hidden.
        if (m_InfoPageIndex == tWave.Count - 1)
        {
            NGUITools.SetActive(m_ArrowNext.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(m_ArrowNext.gameObject, true);
        }
	}
    private void InitModelDirection()
	{
		m_InfoPageIndex = 0;
        NGUITools.SetActive(m_ArrowPrev.gameObject, false);
        NGUITools.SetActive(m_ArrowNext.gameObject, false);
	}
	private void UpdateModelInfo(int tID,int level)
	{
		m_CardbaseInfo.Set(new CardInfo(tID, level));
       
	}
	private void UpdateInfo(int page)
	{
		UpdateModelDirection();
	
		ModelUI pModelUI = m_ModelList[page].GetComponent<ModelUI>();
        UpdateModelInfo(tWave[page][0],tWave[page][1]);
	}
    private void PrePageDelegate(GameObject tObj)
    {
        if (m_IsMove)
        {
            return;
        }
        m_IsMove = true;
        ShowPageBtnBox(false);

        // Decrement, then clamp, so prev on page 0 stays on page 0.
        m_InfoPageIndex--;
        m_InfoPageIndex = endIndex(m_InfoPageIndex, 0, tWave.Count - 1);
        Move(m_InfoPageIndex);
        UpdateInfo(m_InfoPageIndex);
    }
	private void NextPageDelegate(GameObject tObj)
    {
        if (m_IsMove)
        {
            return;
        }
        m_IsMove = true;
        ShowPageBtnBox(false);

        m_InfoPageIndex++;
        m_InfoPageIndex = endIndex(m_InfoPageIndex, 0, tWave.Count - 1);
        Move(m_InfoPageIndex);
        UpdateInfo(m_InfoPageIndex);
    }
	private void Move(int page)
	{
		// The panel's x target is minus cellWidth times page, so cellWidth 200 and page 2 give
		// -400; y is a fixed value.
		Vector3 target = new Vector3(-m_GridModelList.cellWidth * page, -349.9999f, 0);
		SpringPanel pSpringPanel = SpringPanel.Begin(m_NPanel.gameObject, target, strength);

        // Runs right after the spring starts, so the guard and arrow colliders are restored within
        // the same click, not when the spring finishes.
        ShowDestroy();
	}

    private void ShowDestroy()
    {
        m_IsMove = false;
        ShowPageBtnBox(true);
    }

	/// <summary>
	/// Clamps page into min..max.
	/// </summary>
	private int  endIndex(int page,int min,int max)
	{
		if(page < min)
		{
			page = min;
		}
		else if(page > max)
		{
			page = max;
		}

		return page;
	}
    /// <summary>
    /// Switches only the arrows' BoxColliders, so the arrows stay visible while clicks are blocked.
    /// </summary>
    private void ShowPageBtnBox(bool tShow)
    {
        BoxCollider pBoxCollider = m_ArrowPrev.GetComponent<BoxCollider>();
        pBoxCollider.enabled = tShow;
        BoxCollider pBoxCollider1 = m_ArrowNext.GetComponent<BoxCollider>();
        pBoxCollider1.enabled = tShow;
    }
}
