/*
 * Plays a staged reveal of purchased items: Set starts AnimationCoroutine, which fires the opening
 * effects and then flies a copy of m_guangquan from m_StartPosition along a three-point path to
 * each result slot. When an item is an equippable card, the panel moves itself off screen, opens
 * NewCard_Dlg and polls the static flagPause until that dialog's onEnd calls OnEndNewCard. After
 * each wait the matching BagShowItem is filled and its effects played. At the end m_Obj is shown
 * and the camera unlocked. Closing returns to the panel given to SetBackPanel, or to Shop_Panel
 * when none was given.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Panel_BuyShopResult : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no panel exists.
	/// </summary>
	public static Panel_BuyShopResult Instance = null;

	void Awake()
	{
		// The camera stays locked from here until the card dialog opens or the animation finishes.
		CameraTool.Lock(true);
		Instance = this;
		m_IsHide = true;
	}
	
	void Start()
	{
		m_CloseBtn.AddClickDelegate(CloseDelegate);
		// The same close callback is registered for normal and tutorial input; OnDestroy removes
		// both registrations.
		InputManager.Instance.Register(ICloseDelegate);
		InputManager.Instance.RegisterForTutorial(ICloseDelegate);
	}

	void OnDestroy()
	{
		InputManager.Instance.UnRegister(ICloseDelegate);
		InputManager.Instance.UnRegisterForTutorial(ICloseDelegate);
		Instance = null;
	}
	
	[SerializeField]
	private GameObject m_guangquan;
	
	[SerializeField]
	private Transform m_StartPosition;
	
	[SerializeField]
	private PlayVfxItem m_PlayVfxItem01;

	[SerializeField]
	private PlayVfxItem m_PlayVfxItem02;

	[SerializeField]
	private PlayVfxItem m_PlayVfxItem03;

	[SerializeField]
	private PlayVfxItem m_PlayVfxItem04;

	[SerializeField]
	private XUIButton m_CloseBtn;

	[SerializeField]
	private List<Transform> m_TranList;


	[SerializeField]
	private List<Transform> m_PathList;
	
	[SerializeField]
	private List<BagShowItem> m_bagItemList;
	
	[SerializeField]
	private List<GameObject> m_VfxList;
	
	[SerializeField]
	private GameObject m_ItemSummoned;
	
	[SerializeField]
	private GameObject m_Obj;
	private bool m_IsHide;

	/// <summary>
	/// Static, so it is shared by every instance. It is true while NewCard_Dlg is open, and the
	/// coroutine polls it every frame.
	/// </summary>
	public static bool flagPause = false;

	/// <summary>
	/// Left empty, ICloseDelegate returns to Shop_Panel.
	/// </summary>
	string isBackPanel=string.Empty;
	/// <summary>
	/// With one item the middle slot (index 2) is used. Otherwise item i uses slot i, so the count
	/// must not exceed the lengths of m_PathList, m_TranList, m_bagItemList and m_VfxList. With
	/// zero items the loop is skipped and only SaveOldCard and the m_Obj activation run.
	/// </summary>
	public void Set(VecItemInfoSimple cardVec)
	{
		StartCoroutine(AnimationCoroutine(cardVec));
	}

	public void SetBackPanel(string backPanelName){
		isBackPanel = backPanelName;
	}
	IEnumerator AnimationCoroutine(VecItemInfoSimple cardVec)
	{
		yield return null;
		UISoundManager.instance.Play("Cube-Activate");
		   m_PlayVfxItem01.StartVfx();
		yield return new WaitForSeconds(0.5f);
		m_PlayVfxItem03.StartVfx();
		yield return new WaitForSeconds(2.5f);

		// The first item flies 0.5 + 2.5 + 0.4 = 3.4 seconds after the first effect starts.
		yield return new WaitForSeconds(0.4f);
		if(cardVec.Count == 1)
		{
			int tmpPosition = 2;
			int tmpPath = 0;

			// Slot 2 is lowered by 200 local units before its world position becomes the path end,
			// so the flight lands on the lowered spot. The shift is applied to the Transform
			// itself on every single-item call.
			m_TranList[tmpPosition].localPosition = new Vector3(m_TranList[tmpPosition].localPosition.x, m_TranList[tmpPosition].localPosition.y - 200, m_TranList[tmpPosition].localPosition.z);

			Vector3[] _path = new Vector3[3];

			_path[0] = m_StartPosition.position;
			_path[1] = m_PathList[tmpPath].position;
			_path[2] = m_TranList[tmpPosition].position;
			GameObject tGameObject = GameObject.Instantiate(m_guangquan) as GameObject;
			tGameObject.transform.parent = m_StartPosition;
			tGameObject.transform.localScale = Vector3.one;
			tGameObject.transform.position = m_StartPosition.position;
			// Setting localPosition after position overrides it, placing the copy at the parent's
			// origin, 10 units back on z.
			tGameObject.transform.localPosition = Vector3.forward * -10;
			// The flight runs start point, then path point 0, then slot 2, over 0.5 s at constant
			// speed.
			iTween.MoveTo(tGameObject, iTween.Hash("path", _path, "time", 0.5f, "easetype", iTween.EaseType.linear) );
			
			yield return null;
			UISoundManager.instance.Play("Cube-ItemSummon");
			// This 0.45 s wait ends just before the 0.5 s flight does.
			yield return new WaitForSeconds(0.45f);
			
			itemInfoSimple tContinuetInfo = (itemInfoSimple) cardVec[0];

			// Only IDs found in CardData whose CardInfo can be equipped open the dialog; any other
			// item goes straight into its slot.
			if(DataManager.Instance.CardData.ContainsKey(tContinuetInfo.itemID))
			{
				CardInfo tInfo = new CardInfo(tContinuetInfo.itemID);
				if(tInfo.CanEquip)
				{
					Debug.LogError("tInfo.IsFragment" + tInfo.IsFragment);
					yield return null;
					NGUITools.SetActive(tGameObject, false);
					// Hide(0) moves the panel away at once but keeps it active, so this coroutine
					// keeps running.
					Hide(0);
					PanelManagerCtrl.ShowDialog("NewCard_Dlg");

					// The dialog's third argument is true only when the ID is in NewList and the
					// card is not a fragment.
					if (PlayerInfoDataTool.NewList.ContainsKey(tContinuetInfo.itemID) && !tInfo.IsFragment)
					{
						PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tContinuetInfo.itemID , "Panel_BuyShopResult", true);
					}
					else
					{
						PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tContinuetInfo.itemID , "Panel_BuyShopResult", false);
					}

					// OnEndNewCard clears flagPause. The camera is unlocked while the dialog has
					// control.
					PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
					flagPause = true;
					CameraTool.Lock(false);
				}
			}

			// The coroutine stays here until OnEndNewCard runs.
			while(flagPause)
			{
				yield return null;
			}
			

			m_bagItemList[tmpPosition].Set((int)tContinuetInfo.itemID, (int)tContinuetInfo.Count);
			m_PlayVfxItem02.StartVfx(m_bagItemList[tmpPosition].gameObject);

			
			m_PlayVfxItem04.StartVfx(m_VfxList[tmpPosition]);
			NGUITools.SetActive(m_ItemSummoned.gameObject, true);
			PlayerInfoDataTool.SaveOldCard();
		}
		else
		{
			int i = 0;
			
			// Each item i flies along path point i to slot i, one after another.
			while(i < cardVec.Count)
			{
				Vector3[] _path = new Vector3[3];
				
				_path[0] = m_StartPosition.position;
				_path[1] = m_PathList[i].position;
				_path[2] = m_TranList[i].position;
				GameObject tGameObject = GameObject.Instantiate(m_guangquan) as GameObject;
				tGameObject.transform.parent = m_StartPosition;
				tGameObject.transform.localScale = Vector3.one;
				tGameObject.transform.position = m_StartPosition.position;
				tGameObject.transform.localPosition = Vector3.forward * -10;
				iTween.MoveTo(tGameObject, iTween.Hash("path", _path, "time", 0.4f, "easetype", iTween.EaseType.linear) );
				
				yield return null;
				UISoundManager.instance.Play("Cube-ItemSummon");
				// This 0.35 s wait matches the shorter 0.4 s flight used for multiple items.
				yield return new WaitForSeconds(0.35f);
				
				itemInfoSimple tContinuetInfo = (itemInfoSimple) cardVec[i];


				if(DataManager.Instance.CardData.ContainsKey(tContinuetInfo.itemID))
				{
					CardInfo tInfo = new CardInfo(tContinuetInfo.itemID);
					if(tInfo.CanEquip)
					{
						Debug.LogError("ContinuetInfos.IsFragment" + tInfo.IsFragment);
						yield return null;
						NGUITools.SetActive(tGameObject, false);
						Hide(0);
						PanelManagerCtrl.ShowDialog("NewCard_Dlg");

						// IsHaveSameReward makes only the first copy of an ID in a batch count as
						// new. For IDs [7, 7], index 1 finds 7 at index 0, so the dialog gets
						// false.
						if (PlayerInfoDataTool.NewList.ContainsKey(tContinuetInfo.itemID)  && !IsHaveSameReward(i,cardVec) &&   !tInfo.IsFragment)
						{
							PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tContinuetInfo.itemID , "Panel_BuyShopResult", true);
						}
						else
						{
							PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(tContinuetInfo.itemID , "Panel_BuyShopResult", false);
						}
						
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
						flagPause = true;
						CameraTool.Lock(false);
					}
				}

				while(flagPause)
				{
					yield return null;
				}


				
				m_bagItemList[i].Set((int)tContinuetInfo.itemID, (int)tContinuetInfo.Count);
				m_PlayVfxItem02.StartVfx(m_bagItemList[i].gameObject);
				NGUITools.SetActive(m_ItemSummoned.gameObject, true);
				m_PlayVfxItem04.StartVfx(m_VfxList[i]);

				++i;
			}


			PlayerInfoDataTool.SaveOldCard();
		}

		NGUITools.SetActive(m_Obj, true);
		CameraTool.Lock(false);
	}

	/// <summary>
	/// Scans only the indices before tcount, so index 0 always returns false.
	/// </summary>
	private bool IsHaveSameReward(int tcount,VecItemInfoSimple cardVec){

		itemInfoSimple tContinuetInfos = (itemInfoSimple) cardVec[tcount];
		for(int i = 0; i < tcount; i++){
			itemInfoSimple tContinuetInfo = (itemInfoSimple) cardVec[i];
			if(tContinuetInfo.itemID == tContinuetInfos.itemID)
				return true;
		}

		return false;
	}
	void OnEndNewCard()
	{
		// Releases the wait in AnimationCoroutine and locks the camera again for the rest of the
		// animation.
		flagPause = false;
			CameraTool.Lock(true);
	}
	#region Button
	private void CloseDelegate( GameObject gObj)
	{
		ICloseDelegate();
	}

	private void ICloseDelegate()
	{
		Panel_Top.Instance.Show(0);
		// Returning to Home_Panel also opens PveEventGiftReward_Dlg.
		if(isBackPanel.Length>0) {
			PanelManagerCtrl.BringIn(isBackPanel, SwitchType.None);
			if(isBackPanel.Equals("Home_Panel")) {
				PanelManagerCtrl.ShowDialog("PveEventGiftReward_Dlg");
			}
		} else {
			PanelManagerCtrl.BringIn("Shop_Panel", SwitchType.None);
		}
	}
	#endregion
	
	#region HideOrShow
	/// <summary>
	/// The panel is hidden by moving it to y 9000 rather than deactivating it. Deactivating it
	/// would stop the running coroutines.
	/// </summary>
	public void Hide(float delay)
	{
		if(delay == 0)
		{
			transform.localPosition = new Vector3(0, 9000, 0);
			m_IsHide = true;
			return ;
		}
		StartCoroutine(HideCoroutine(delay));
	}
	
	
	IEnumerator HideCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		transform.localPosition = new Vector3(0, 9000, 0);
		m_IsHide = true;
	}
	
	public void Show(float delay)
	{
		// The move always goes through a coroutine, so even a delay of 0 shows the panel no
		// earlier than the next frame.
		StartCoroutine(ShowCoroutine(delay));
	}
	
	
	IEnumerator ShowCoroutine(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		transform.localPosition = new Vector3(0, 0, 0);
		m_IsHide = false;
	}
	#endregion
}
