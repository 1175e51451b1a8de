/*
 * Shows the first-recharge rewards and lets the player open the recharge dialog or claim the
 * reward bag once the first charge is done. Set fills the reward slots and remembers the rewards.
 * A successful claim refreshes the button; after the popup is confirmed, a coroutine opens a
 * NewCard dialog for each equippable card reward, one at a time. The static flagPause is the
 * handshake: the coroutine sets it after opening a dialog and waits until that dialog's onEnd
 * clears it. Hiding moves the panel off-screen rather than deactivating it.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Panel_FirstRecharge : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null while no panel exists.
    /// </summary>
    public static Panel_FirstRecharge Instance = null;
    [SerializeField]
    private XUIButton m_CloseBtn;
    [SerializeField]
    private List<BagShowItem> m_RewardList;
    [SerializeField]
    private List<SRewardItem> m_RewardItem = new List<SRewardItem>();
    [SerializeField]
    private XUIButton m_RechargeBtn;
    [SerializeField]
    private XUIButton m_Collected;
    public static bool flagPause = false;
    private bool m_IsHide = false;
    private void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }
    private void Start()
    {
        MenuObject.Instance.onGetFirstChargeRewardBagResult += onGetFirstChargeRewardBagResult;

        Init();
        PlayerInfoDataTool.SaveOldCard();
    }

    /// <summary>
    /// Records that ShowNewCard holds the camera lock, so OnDestroy can release it if the panel is
    /// destroyed during the one-second wait.
    /// </summary>
    private bool m_CameraLocked;

    private void OnDestroy()
    {
        MenuObject.Instance.onGetFirstChargeRewardBagResult -= onGetFirstChargeRewardBagResult;
        Instance = null;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }
	// Use this for initialization
    private void Init()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        m_RechargeBtn.AddClickDelegate(RechargeDelegate);
        m_Collected.AddClickDelegate(CollectedDelegate);
        InitBtnState();
	}

    void InitBtnState()
    {
        Debug.LogError("PlayerInfomation.Instance.isGotten" + PlayerInfomation.Instance.isGotten + "f:" + PlayerInfomation.Instance.isFirstCharged);
        // The collect button is enabled only when the first charge is done and the bag has not
        // been taken; every other combination disables it.
        if (PlayerInfomation.Instance.isFirstCharged)
        {
            if (PlayerInfomation.Instance.isGotten)
            {
                m_Collected.isEnabled = false;
            }
            else
            {
                m_Collected.isEnabled = true;
            }
        }
        else
        {
            m_Collected.isEnabled = false;
        }
    }

    void CloseDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }

    void CollectedDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetFirstChargeRewardBag());
    }

    void RechargeDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.ShowDialog("Recharge_Dlg");
        PanelManagerCtrl.GetPanelComponent<Panel_Home>("Home_Panel").Show(false);
    }

    void onGetFirstChargeRewardBagResult()
    {
        // SaveOldCard ran in Start. SaveNewCard runs here, before ShowNewCard checks
        // PlayerInfoDataTool.NewList, and SaveOldCard runs again when that coroutine finishes.
        PlayerInfoDataTool.SaveNewCard();
        InitBtnState();
        PanelManagerCtrl.ShowPopup(EServerErrorType.E_Success.GetLocalizedString(), ShowNewCardDelegate);
    }

    void ShowNewCardDelegate(PopupEndResult Result)
    {
        if (Result == PopupEndResult.OK)
        {
            StartCoroutine(ShowNewCard());
        }
    }
    IEnumerator ShowNewCard()
    {
        yield return null;
        for (int i = 0, max = m_RewardItem.Count; i < max; i++)
        {
            if (DataManager.Instance.CardData.ContainsKey(m_RewardItem[i].itemID))
            {
                CardInfo l_CardInfo = new CardInfo(m_RewardItem[i].itemID);
                // Items missing from CardData, or cards that cannot be equipped, get no dialog;
                // flagPause is then false, so the wait loop below passes straight on.
                if (l_CardInfo.CanEquip)
                {
                    CameraTool.Lock(true);
                    m_CameraLocked = true;
                    yield return new WaitForSeconds(1.0f);
                    Panel_Top.Instance.Hide(0);
                    Panel_Home.Instance.Hide(0);
                    Hide(0);
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    // The last argument to Set is true only when the id is in NewList and the card
                    // is not a fragment.
                    if (PlayerInfoDataTool.NewList.ContainsKey(m_RewardItem[i].itemID) && !l_CardInfo.IsFragment)
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(m_RewardItem[i].itemID, "Panel_FirstRecharge", true);
                    }
                    else
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(m_RewardItem[i].itemID, "Panel_FirstRecharge", false);
                    }
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    flagPause = true;
                    CameraTool.Lock(false);
                    m_CameraLocked = false;
                }
            }
            // Holds the loop until OnEndNewCard clears the flag, so this coroutine opens the next
            // card only after the current dialog has ended.
            while (flagPause)
            {
                yield return null;
            }

        }
        PlayerInfoDataTool.SaveOldCard();
    }

    void OnEndNewCard()
    {
        flagPause = false;
    }

    void CreateItem(vectorRewardItems vectorItem)
    {
        // fill Reward
        for (int i = 0, max = m_RewardList.Count; i < max; i++)
        {
            // Slots beyond the reward count keep their old contents, and rewards beyond the slot
            // count are neither shown nor added to m_RewardItem; each call appends, so calling Set
            // twice duplicates entries.
            if (i < vectorItem.Count)
            {
                SRewardItem tItem = (SRewardItem)vectorItem[i];
                m_RewardItem.Add(tItem);
                m_RewardList[i].Set(tItem.itemID, tItem.count);
            }
        }

    }
    public void Set(vectorRewardItems vectorItem)
    {
        CreateItem(vectorItem);
    }

    public void Hide(float delay)
    {
        if (delay == 0)
        {
            // y = 7000 places the panel off-screen; Show moves it back to the origin after its
            // delay.
            transform.localPosition = new Vector3(0, 7000, 0);
            m_IsHide = true;
        }
        else
        {
            StartCoroutine(HideCoroutine(delay));
        }
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 7000, 0);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 0, 0);
        m_IsHide = false;
    }
}
