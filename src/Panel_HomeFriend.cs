/*
 * Runs the friend screen, which has three sub-views: friend list, applications and add-friend.
 * Only one sits at the origin at a time, and the other two are moved to x -6000. Awake publishes
 * the static Instance. Start sets the top bar, subscribes the two count labels to MenuObject
 * events, wires the buttons and opens the add view. OnDestroy undoes all of this and shows the
 * bottom bar again. Hide and Show move the whole panel, optionally after a delay.
 */
using UnityEngine;
using System.Collections;

public class Panel_HomeFriend : MonoBehaviour {
	//好友数量
    [SerializeField]
    NGUILabel m_FriendNumInfo;
	//申请加好友数量
	[SerializeField]
    NGUILabel  m_AddFriendLabel;

	[SerializeField]
	XUIButton m_BackBtn;
	[SerializeField]
	XUIButton m_FriendBtn;
	[SerializeField]
	XUIButton m_ApplyBtn;
	[SerializeField]
	XUIButton m_AddBtn;
	
	[SerializeField]
	XUIButton m_SearchBtn;

	[SerializeField]
	GameObject m_FriendObj;
	[SerializeField]
	GameObject m_AddObj;
	[SerializeField]
	GameObject m_ApplyObj;


	bool m_IsHide=true;
	[SerializeField]
	Panel_FriendInvite m_FriendInvitePanel;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no panel exists.
	/// </summary>
	public static Panel_HomeFriend Instance=null;
	void Awake()
	{
		Instance=this;
		m_IsHide=true;
	}

	void Start()
	{
		Panel_Top.Instance.SetBackPanel("Home_Panel");
		MenuObject.Instance.onRemoveApplicant+=InitAddFriendNum;
		MenuObject.Instance.onFriendOperate+=InitFriendNumInfo;
		Panel_Top.Instance.ShowBottom(false);
		Init();
	}

	void OnDestroy()
	{
		Instance=null;
		MenuObject.Instance.onRemoveApplicant-=InitAddFriendNum;
		MenuObject.Instance.onFriendOperate-=InitFriendNumInfo;
		if(Panel_Top.Instance!=null)
		{
			Panel_Top.Instance.ShowBottom(true);
		}
	}
	void Init()
	{
		SwitchState(3); //默认显示增加好友界面
		m_FriendBtn.AddClickDelegate(FriendListDelegate);
		m_ApplyBtn.AddClickDelegate(ApplyDelegate);
		m_AddBtn.AddClickDelegate(AddDelegate);
		m_BackBtn.AddClickDelegate(BackDelegate);
		m_SearchBtn.AddClickDelegate(SearchBtnDelegate);
		InitAddFriendNum(string.Empty);
		InitFriendNumInfo();
	}



	/// <summary>
	/// When set to 1, Back returns the invite panel to state 1 and resets this to 0, so the next
	/// Back goes to Home_Panel.
	/// </summary>
	public static int BackType=0;        //0:房间 1:好友邀请
	void BackDelegate(GameObject gObj)
	{
		if(BackType==0)
		{
			PanelManagerCtrl.BringIn("Home_Panel",SwitchType.None);
		}
		else if(BackType==1)
		{
			m_FriendInvitePanel.SwitchState(1);
			BackType=0;
		}
		
	}
	void FriendListDelegate(GameObject gObj)
	{
		SwitchState(1);
	}
	void ApplyDelegate(GameObject gObj)
	{
		SwitchState(2);
	}
	void AddDelegate(GameObject gObj)
	{
		SwitchState(3);
	}
	void SwitchState( int tFlag)    //1:Friend  2:Apply    3:Add
	{
		// Values other than 1–3 leave all three views where they are.
		if(tFlag==1)
		{
			m_FriendObj.transform.localPosition=new Vector3(0,0,0);
			m_AddObj.transform.localPosition=new Vector3(-6000,0,0);
			m_ApplyObj.transform.localPosition=new Vector3(-6000,0,0);

		}
		else if (tFlag==2)
		{
			m_FriendObj.transform.localPosition=new Vector3(-6000,0,0);
			m_ApplyObj.transform.localPosition=new Vector3(0,0,0);
			m_AddObj.transform.localPosition=new Vector3(-6000,0,0);
		}
		else if(tFlag==3)
		{
			m_FriendObj.transform.localPosition=new Vector3(-6000,0,0);
			m_ApplyObj.transform.localPosition=new Vector3(-6000,0,0);
			m_AddObj.transform.localPosition=new Vector3(0,0,0);
		}	
	}
	
	void InitAddFriendNum(string account)
	{
		int num= PlayerInfomation.Instance.FriendApplicantDict.Count;
	    m_AddFriendLabel.text=num.ToString();
		// The badge's parent is hidden when there are no applicants.
		NGUITools.SetActive(m_AddFriendLabel.transform.parent.gameObject,num!=0);
	}

	void InitFriendNumInfo()
	{
		if(m_FriendNumInfo==null){return;}
		m_FriendNumInfo.text=PlayerInfomation.Instance.FriendDict.Count+"/"+PlayerInfomation.Instance.FriendMaxNum;
	}
	void SearchBtnDelegate(GameObject tObj)
	{
		PanelManagerCtrl.ShowDialog("AddFriend_Dlg");
	}

	public void Hide(float delay)
	{
		// A zero delay moves the panel at once. Any other delay waits in a coroutine before moving
		// it to y 7000.
		if(delay==0)
		{
			this.transform.localPosition=new Vector3(0,7000,0);
			m_IsHide=true;
			return;
		}
		StartCoroutine(HideCoroutine(delay));
	}

	IEnumerator HideCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		this.transform.localPosition=new Vector3(0,7000,0);
		m_IsHide=true;
	}

	public void Show(float delay)
	{
		StartCoroutine(ShowCoroutine(delay));
	}

	
	IEnumerator ShowCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		this.transform.localPosition=new Vector3(0,0,0);
		m_IsHide=false;
	}
}
