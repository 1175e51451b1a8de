/*
 * Runs the friend-invite screen. It has three sub-views picked by SwitchState, a list of
 * invite-player achievements, and share buttons for Facebook, mail and SMS. Start wires the
 * buttons and events, shows view 1, builds the list and saves the old card state. Achievement
 * events refresh or advance rows and scroll to the first row with an unclaimed reward. A completed
 * achievement may show a new-card dialog after a one-second wait with the camera locked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_FriendInvite : MonoBehaviour {
	
	[SerializeField]
	private NGUIGrid m_Grid;
	// 背景横幅
	[SerializeField]
	private NGUITexture m_Poster;
	// FaceBook按鈕
	[SerializeField]
    private XUIButton m_FaceBookBtn;
	// Email按鈕
	[SerializeField]
    private XUIButton m_EmailBtn;
	// Message按鈕
	[SerializeField]
    private XUIButton m_MessageBtn;
	[SerializeField]
    private FriendInviteItem m_FriendInviteItemPrefab;
    
    [SerializeField]
    private NGUILabel m_InviteBtnText;

    private List<FriendInviteItem> m_FriendInviteItemList = new List<FriendInviteItem>();
    
    /// <summary>
    /// Holds the criteria entries that already have a row, so each entry gets at most one row.
    /// </summary>
    private List<int> m_Entry = new List<int>();

    [SerializeField]
    private XUIButton m_InviteBtn;    
       
    [SerializeField]
    private NGUIPanel m_Panel;
    
    [SerializeField]
    private GameObject m_PanelObj01;

    [SerializeField]
	private GameObject m_PanelObj02;

    [SerializeField]
	private GameObject m_PanelObj03;

	// Use this for initialization
	void Start () {
		m_FaceBookBtn.AddClickDelegate( FaceBookbtnDelegate);
		m_EmailBtn.AddClickDelegate( EmailBtnDelegate);
		m_MessageBtn.AddClickDelegate(MessageBtnDelegate);
        
        m_InviteBtn.AddClickDelegate(InviteBtnDelegate);
        
        MenuObject.Instance.onUpdateCriteriaProgress += OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement += OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement += OnUpdateCompleteAchievement;
        
        MenuObject.Instance.onInviteOK += InitInviteBtnText;
        
        SwitchState(1);
		
		Init();
        
        PlayerInfoDataTool.SaveOldCard();
	}
    
    /// <summary>
    /// True only while ShowNewCard holds the camera lock, so OnDestroy can release the lock if the
    /// panel dies during the wait.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {        
        MenuObject.Instance.onUpdateCriteriaProgress -= OnUpdateCriteriaProgress;
        MenuObject.Instance.onCompleteAchievement -= OnCompleteAchievement;
        MenuObject.Instance.onUpdateCompleteAchievement -= OnUpdateCompleteAchievement;
        
        MenuObject.Instance.onInviteOK -= InitInviteBtnText;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }
    
    #region Initial

    void Init()
    {
        InitPoster();
        
        CreateItemList();
        
        InitInviteBtnText();
    }
    
    void InitInviteBtnText()
    {
        // An empty referrer shows the input prompt text; otherwise the gift text is shown.
        if (PlayerInfomation.Instance.Friendreferrer.Length == 0)
        {
            // Formatting with an empty argument array still parses the text, so a {0} in the
            // localized string would throw FormatException.
            m_InviteBtnText.text = string.Format(StringLoc.Loc("tFriendInput"), new object[0]);
        }
        else
        {
            m_InviteBtnText.text = string.Format(StringLoc.Loc("tFriendGift"), new object[0]);
        }
    }
    
    void CreateItemList()
    {        
        m_Entry.Clear();
        m_FriendInviteItemList.Clear();
        
        // A row is made for each invite-player achievement whose reward flag is missing or false.
        // Only the first such achievement enumerated for each criteria entry gets a row; for
        // example, with unclaimed ids 10 and 11 on one entry, only the one met first is listed.
        foreach (KeyValuePair<int, AchievementData> pair in DataManager.Instance.AchivementData)
        {
            AchievementData tData = pair.Value;
            
            if (tData.CriteriaType == (int)CriteriaType.CT_InvitePlayer)
            {
                if (!PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(tData.Id))
                {
                    if (!m_Entry.Contains(tData.CriteriaEntry))
                    {
                        CreateAchievementItem(tData);
                    }
                }
                else
                {
                    if (!PlayerInfomation.Instance.AchievementRewardFlag[tData.Id])
                    {
                        if (!m_Entry.Contains(tData.CriteriaEntry))
                        {
                            CreateAchievementItem(tData);
                        }
                    }
                }
            }
        }
        
        m_Grid.Reposition();
        
        SetPanelPosition();
    }
    
    void OnUpdateCriteriaProgress(CriteriaProgress tCriteriaProgress)
    {
        for (int i = 0; i < m_FriendInviteItemList.Count; i++)
        {
            // Rows are matched by criteria entry and re-set with their own data to redraw the
            // progress.
            if (m_FriendInviteItemList[i].GetAchievementData().CriteriaEntry == tCriteriaProgress.ID)
            {
                AchievementData tData = m_FriendInviteItemList[i].GetAchievementData();
                
                m_FriendInviteItemList[i].Set(tData);
            }
        }
        
        SetPanelPosition();
    }
    
    void OnCompleteAchievement(int AchievementID, int RewardID)
    {
        PlayerInfoDataTool.SaveNewCard();
        
        for (int i = 0; i < m_FriendInviteItemList.Count; i++)
        {
            if (m_FriendInviteItemList[i].GetAchievementData().Id == AchievementID)
            {
                // The row advances to the next id only if that id exists, is an invite type and
                // has the same entry. For example, completing 10 shows 11 if 11 matches; otherwise
                // the row keeps 10.
                if (DataManager.Instance.AchivementData.ContainsKey(AchievementID + 1))
                {
                    if (DataManager.Instance.AchivementData[AchievementID + 1].CriteriaType == (int)CriteriaType.CT_InvitePlayer && DataManager.Instance.AchivementData[AchievementID + 1].CriteriaEntry == m_FriendInviteItemList[i].GetAchievementData().CriteriaEntry)
                    {               
                        m_FriendInviteItemList[i].Set(DataManager.Instance.AchivementData[AchievementID + 1]);
                    }
                    else
                    {
                        m_FriendInviteItemList[i].Set(DataManager.Instance.AchivementData[AchievementID]);
                    }
                }
                else
                {
                    m_FriendInviteItemList[i].Set(DataManager.Instance.AchivementData[AchievementID]);
                }
            }
        }
        
        SetPanelPosition();
        
        StartCoroutine(ShowNewCard(RewardID));
    }
    
    void OnUpdateCompleteAchievement(int AchievementID, int RewardID)
    {
        SetPanelPosition();
    }
    
    IEnumerator ShowNewCard(int RewardId)
    {
        yield return null;
        
        if (DataManager.Instance.CardData.ContainsKey(RewardId))  //  是否有CardID，CardID != 0
        {
            CardInfo tInfo = new CardInfo(RewardId);
            
            // Only cards that can be equipped show the dialog.
            if (tInfo.CanEquip)
            {
                CameraTool.Lock(true);
                m_CameraLocked = true;
                
                yield return new WaitForSeconds(1f);
                
                Panel_Top.Instance.Hide(0f);
                Panel_HomeFriend.Instance.Hide(0f);            
                
                PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                
                // The dialog's flag is true only for a card listed in NewList that is not a
                // fragment.
                if (PlayerInfoDataTool.NewList.ContainsKey(RewardId) && !tInfo.IsFragment)
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_FriendInvite", true);
                }
                else
                {
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(RewardId, "Panel_FriendInvite", false);
                }

                PlayerInfoDataTool.SaveOldCard();
                
                CameraTool.Lock(false);
                m_CameraLocked = false;
            }
        }
    }
    
    
    /// <summary>
    /// Scrolls to the first row whose reward flag exists and is false. With cellHeight 120 and that
    /// row at index 2, the panel springs to y 240 at strength 12. Rows with no flag are passed
    /// over.
    /// </summary>
    void SetPanelPosition()
    {
        for (int i = 0; i < m_FriendInviteItemList.Count; i++)
        {
            if (PlayerInfomation.Instance.AchievementRewardFlag.ContainsKey(m_FriendInviteItemList[i].GetAchievementData().Id) && !PlayerInfomation.Instance.AchievementRewardFlag[m_FriendInviteItemList[i].GetAchievementData().Id])
            {
                Vector3 tVector = new Vector3(0, m_Grid.cellHeight * i, 0);
                
                SpringPanel setPanelPosition =  SpringPanel.Begin(m_Panel.gameObject, tVector, 12f);
                break;
            }
        }
    }
    
    
    void CreateAchievementItem(AchievementData _AchievementData)
    {
        FriendInviteItem tFriendInviteItem = Instantiate(m_FriendInviteItemPrefab) as FriendInviteItem;
        
        tFriendInviteItem.transform.parent = m_Grid.transform;
		tFriendInviteItem.transform.localPosition = Vector3.zero;
		tFriendInviteItem.transform.localScale = Vector3.one;
		tFriendInviteItem.transform.rotation = Quaternion.identity;
        
        tFriendInviteItem.name = _AchievementData.Id.ToString();
        
        tFriendInviteItem.Set(_AchievementData);
        
        m_FriendInviteItemList.Add(tFriendInviteItem);        
        
        if (!m_Entry.Contains(_AchievementData.CriteriaEntry))
        {
            m_Entry.Add(_AchievementData.CriteriaEntry);
        }
        
        // Any NGUIPanel on the copy is removed.
        NGUIPanel tNGUIPanel = tFriendInviteItem.GetComponent<NGUIPanel>();
        if (tNGUIPanel != null)
        {
            Destroy(tNGUIPanel);
        }
    }
    
    void InitPoster()
    {
        ResourceManager.LoadTexture(m_Poster, "Invite");
    }
    
    #endregion

    void FaceBookbtnDelegate(GameObject tObj)
    {
        if (FB.IsLoggedIn)
        {
            doFBInvite();
        }
        else
        {
            // The invite is sent only if login returns no error; a failed login does nothing
            // further.
            FB.Login( "email,publish_actions", ( FBResult res ) =>
            {
                if ( res.Error == null ) {
                    doFBInvite();
                }
            } );
        }
    }
    
    void doFBInvite()
    {
        // Unity's integer Random.Range excludes its maximum, so this picks from shSMS1 to shSMS3.
        string tIndex = "shSMS" + Random.Range(1, 4);

        string tString = string.Format( StringLoc.Loc(tIndex), PlayerInfomation.Instance.NickName);
        
        FB.AppRequest(tString);
    }

	void EmailBtnDelegate(GameObject tObj)
	{
        // This picks a mail title from 1 to 4.
        string tIndex = "shMailTitle" + Random.Range(1, 5);

        string tSubject = StringLoc.Loc(tIndex);
        
        string tBody = string.Format( StringLoc.Loc("shMail"), PlayerInfomation.Instance.NickName, PlayerInfomation.Instance.NickName, PlayerInfomation.Instance.NickName);
        
        // The mailto link has no recipient. Its subject and body are percent-encoded, and the body
        // receives the nickname in all three format slots.
        string tString = string.Format("mailto:?subject={0}&body={1}", RFC3986Encoder.Encode(tSubject), RFC3986Encoder.Encode(tBody));
        
        Application.OpenURL(tString);
	}

	void MessageBtnDelegate(GameObject tObj)
	{
        string tIndex = "shSMS" + Random.Range(1, 4);
		
        string tMessge = string.Format( StringLoc.Loc(tIndex), PlayerInfomation.Instance.NickName);

        string tPhone = string.Empty;

        // The recipient is left empty, so the SMS app opens with only the body filled in.
        string tString = string.Format("sms:{0}?body={1}", tPhone, RFC3986Encoder.Encode(tMessge));
        
        Application.OpenURL(tString);
	}
    
    void InviteBtnDelegate(GameObject tObj)
    {
        if (PlayerInfomation.Instance.Friendreferrer.Length == 0)
        {
            SwitchState(2);
            
            Panel_HomeFriend.BackType = 1;
        }
        else
        {
            SwitchState(3);
            
            Panel_HomeFriend.BackType = 1;
        }
    }
    
    /// <summary>
    /// Flags 1, 2 and 3 each show one matching view and hide the other two; any other flag changes
    /// nothing.
    /// </summary>
    public void SwitchState(int tFlag)
    {
        if (tFlag == 1)
        {
            NGUITools.SetActive(m_PanelObj01, true);
            
            NGUITools.SetActive(m_PanelObj02, false);
            
            NGUITools.SetActive(m_PanelObj03, false);
        }
        else if (tFlag == 2)
        {
            NGUITools.SetActive(m_PanelObj01, false);
            
            NGUITools.SetActive(m_PanelObj02, true);
            
            NGUITools.SetActive(m_PanelObj03, false);
        }
        else if (tFlag == 3)
        {
            NGUITools.SetActive(m_PanelObj01, false);
            
            NGUITools.SetActive(m_PanelObj02, false);
            
            NGUITools.SetActive(m_PanelObj03, true);
        }
    }
}
