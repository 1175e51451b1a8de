/*
 * Shows one mail, lets the player take its attached items or reply to it, and deletes it
 * afterwards. Set loads the mail by ID, records its reward item IDs and type, and enables the
 * buttons to match. A take reply runs a coroutine that shows the new-card dialog for each
 * equippable reward in turn, waiting on the static flagPause that the dialog's end callback
 * clears, then asks the server to delete the mail. The delete reply closes this dialog and reopens
 * the mail list. Static fields expose the live instance and the pause flag to other code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_MailDetail : MonoBehaviour
{

    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_DeleteBtn;
    [SerializeField]
    private XUIButton m_TakeBtn;
    [SerializeField]
    private MailItem m_MailItem;
    [SerializeField]
    private NGUILabel m_LeftLabel;
    private bool m_IsHide;

    /// <summary>
    /// Type 0 is handled as a mail with attached rewards (take) and type 1 as a player mail
    /// (reply).
    /// </summary>
    private EMailType m_Type = new EMailType(0);
    /// <summary>
    /// Reward item IDs copied in Set so the card coroutines can still read them after the mail view
    /// is cleared.
    /// </summary>
    private List<int> m_RewardList = new List<int>();

    /// <summary>
    /// Shared between the card coroutines and OnEndNewCard; while true the coroutine waits before
    /// moving to the next reward.
    /// </summary>
    public static bool flagPause = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no detail panel exists.
    /// </summary>
    public static Panel_MailDetail Instance = null;
    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        MenuObject.Instance.onCloseGiftHome += ClosePanel;
        MenuObject.Instance.onGetMailItem += onGetMailItem;
        MenuObject.Instance.onDeleteMailOK += onDeleteMailOK;
        Init();
        InputManager.Instance.Register(ClosePanel);

        // Takes the card snapshot that is later compared against SaveNewCard when items arrive.
        PlayerInfoDataTool.SaveOldCard();
    }

    /// <summary>
    /// True only while a card coroutine holds the camera lock, so OnDestroy can release it if the
    /// panel dies during the one-second wait.
    /// </summary>
    private bool m_CameraLocked;

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(ClosePanel);
        MenuObject.Instance.onCloseGiftHome -= ClosePanel;
        MenuObject.Instance.onGetMailItem -= onGetMailItem;
        MenuObject.Instance.onDeleteMailOK -= onDeleteMailOK;
        Instance = null;
        if (m_CameraLocked)
            CameraTool.Lock(false);
    }

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        // Delete and take buttons are optional here and only wired when assigned.
        if (m_DeleteBtn != null)
        {
            m_DeleteBtn.AddClickDelegate(DeleteDelegate);
        }
        if (m_TakeBtn != null)
        {
            m_TakeBtn.AddClickDelegate(TakeDelegate);
        }
    }

    void BackDelegate(GameObject gObj)
    {
        ClosePanel();
    }

    void ClosePanel()
    {
        // The dialog is destroyed by its own GameObject name before the mail list is shown again.
        PanelManagerCtrl.DestroyDialog(gameObject.name);
        PanelManagerCtrl.ShowDialog("HomeMail_Dlg");
    }
    void TakeDelegate(GameObject gObj)
    {
        if (m_Type.Get() == 0)
        {
            // Rewards are requested only if CanGetReward allows it for the current clan state;
            // otherwise a popup explains why.
            if (CanGetReward(m_MailItem.m_MailInfo) == true)
            {
                PanelManagerCtrl.ShowWait();
                CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.GetMailAll(m_MailItem.m_MailInfo.id));
            }
            else
            {
                PanelManagerCtrl.ShowPopup(StringLoc.Loc("noClanNoGetReward"), null);
            }
        }
        else if (m_Type.Get() == 1)
        {
            // Replying closes this dialog, reopens the list, and opens the send dialog with the
            // original sender's name filled in.
            PanelManagerCtrl.DestroyDialog(gameObject.name);
            PanelManagerCtrl.ShowDialog("HomeMail_Dlg");
            PanelManagerCtrl.ShowDialog("MailSend_Dlg");
            PanelManagerCtrl.GetDialogComponent<Panel_SendMail>("MailSend_Dlg").Set(m_MailItem.m_MailInfo.senderName);
        }

    }

    void DeleteDelegate(GameObject gObj)
    {

        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.DeleteMail(m_MailItem.m_MailInfo.id));
    }

    public void Set(long ID)
    {
        // Reads the mail from the player's mail dictionary by ID, so the ID must already be
        // present there.
        SMailInfo tMailInfo = PlayerInfomation.Instance.Mails[ID];
        Debug.LogError("tMailInfo:" + tMailInfo.content);
        m_MailItem.Set(tMailInfo);
        m_RewardList.Clear();
        foreach (SItemInfo v in tMailInfo.itemVec)
        {
            m_RewardList.Add(v.ID);
        }
        m_Type.Set(tMailInfo.type.Get());
        InitBtnText();
        InitBtnInfo();
    }

    private void InitBtnText()
    {

        if (m_LeftLabel == null)
        {
            return;
        }
        if (m_Type.Get() == 0)
        {
            m_LeftLabel.text = StringLoc.Loc("UI_EmailTake");
        }
        else if (m_Type.Get() == 1)
        {
            m_LeftLabel.text = StringLoc.Loc("UI_EmailReply");
        }
    }

    private void InitBtnInfo()
    {
        if (m_Type.Get() == 0)
        {
            // Mails with items enable Take and disable Delete until the items are taken; mails
            // without items allow only Delete.
            if (m_MailItem.m_MailInfo.itemVec.Count > 0)
            {
                m_TakeBtn.isEnabled = true;
                m_DeleteBtn.isEnabled = false;
            }
            else
            {
                m_TakeBtn.isEnabled = false;
                m_DeleteBtn.isEnabled = true;
            }
        }
        else if (m_Type.Get() == 1)
        {
            m_TakeBtn.isEnabled = true;
            m_DeleteBtn.isEnabled = true;
        }
    }

    void onGetMailItem(long mailID)
    {
        PlayerInfoDataTool.SaveNewCard();
        // Replies for other mail IDs only refresh the card snapshot and change nothing here.
        if (mailID == m_MailItem.m_MailInfo.id)
        {
            m_MailItem.ClearRewardItem();
            InitBtnInfo();
            JSONObject json = JSONConvert.DeserializeObject(m_MailItem.m_MailInfo.content);
            // Content without a "type" key starts no coroutine, so no delete request follows.
            if (json.ContainsKey("type"))
            {
                int MailType = int.Parse(json["type"].ToString().Trim());
                // Type 38 takes the special path, which shows only cards that are new and not
                // fragments; every other type shows every equippable card.
                if (MailType == 38)
                {
                    StartCoroutine(ShowNewCardSpecial(mailID));
                }
                else
                {
                    StartCoroutine(ShowNewCard(mailID));
                }
            }
        }
    }

    IEnumerator ShowNewCardSpecial(long mailID)
    {
        yield return null;
        // For each card reward the camera is locked for one second, this panel and the top and
        // home panels are hidden, and the new-card dialog opens; the loop then waits until
        // OnEndNewCard clears flagPause.
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            if (DataManager.Instance.CardData.ContainsKey(m_RewardList[i]))
            {
                CardInfo tInfo = new CardInfo(m_RewardList[i]);
                if (tInfo.CanEquip == true && PlayerInfoDataTool.NewList.ContainsKey(m_RewardList[i]) && !tInfo.IsFragment)
                {
                    CameraTool.Lock(true);
                    m_CameraLocked = true;
                    yield return new WaitForSeconds(1f);
                    Hide(0);
                    Panel_Top.Instance.Hide(0);
                    Panel_Home.Instance.Hide(0);
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(m_RewardList[i], "Panel_MailDetail", true);
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    flagPause = true;
                    CameraTool.Lock(false);
                    m_CameraLocked = false;
                }
            }
            while (flagPause)
            {
                yield return null;
            }
        }

        // After every reward has been shown, the snapshot is refreshed and deletion of the mail is
        // requested.
        PlayerInfoDataTool.SaveOldCard();

        RequestDeleteMail();
    }

    IEnumerator ShowNewCard(long mailID)
    {
        yield return null;
        for (int i = 0; i < m_RewardList.Count; i++)
        {
            if (DataManager.Instance.CardData.ContainsKey(m_RewardList[i]))
            {
                CardInfo tInfo = new CardInfo(m_RewardList[i]);
                if (tInfo.CanEquip == true)
                {
                    CameraTool.Lock(true);
                    m_CameraLocked = true;
                    yield return new WaitForSeconds(1f);
                    Hide(0);
                    Panel_Top.Instance.Hide(0);
                    Panel_Home.Instance.Hide(0);
                    PanelManagerCtrl.ShowDialog("NewCard_Dlg");
                    // The last Set argument is true only for a card that is in NewList and is not
                    // a fragment.
                    if (PlayerInfoDataTool.NewList.ContainsKey(m_RewardList[i]) && !tInfo.IsFragment)
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(m_RewardList[i], "Panel_MailDetail", true);
                    }
                    else
                    {
                        PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").Set(m_RewardList[i], "Panel_MailDetail", false);
                    }
                    PanelManagerCtrl.GetDialogComponent<Panel_NewCard>("NewCard_Dlg").onEnd += OnEndNewCard;
                    flagPause = true;
                    CameraTool.Lock(false);
                    m_CameraLocked = false;
                }
            }
            while (flagPause)
            {
                yield return null;
            }
        }
       
        PlayerInfoDataTool.SaveOldCard();

        RequestDeleteMail();
    }

    void OnEndNewCard()
    {
        flagPause = false;
    }
    void RequestDeleteMail()
    {
        PanelManagerCtrl.ShowWait();
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(ProtocolGame_SendRequest.DeleteMail(m_MailItem.m_MailInfo.id));
    }
    /// <summary>
    /// Both manual deletion and the deletion after rewards end here; the panel closes only for its
    /// own mail.
    /// </summary>
    void onDeleteMailOK(long mailID)
    {
        if (mailID == m_MailItem.m_MailInfo.id)
        {
            ClosePanel();
        }
    }

    public void Hide(float delay)
    {
        // A zero delay hides at once without a coroutine; any other delay hides after waiting.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0f, 7000f, 0f);
            m_IsHide = true;
        }
        else
            StartCoroutine(HideCoroutine(delay));
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0f, 7000f, 0f);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        transform.localPosition = new Vector3(0f, 0f, 0f);
        m_IsHide = false;
    }


    public static bool CanGetReward(SMailInfo _SmailInfo)
    {
        bool result = true;
        // With a clan, every mail passes; without one, a mail fails if any item has ID 100015,
        // 100016 or 100017. An empty item list passes.
        if (PlayerInfomation.Instance.Clan == null)                 //无兵团时
        {
            for (int i = 0; i < _SmailInfo.itemVec.Count; i++)
            {
                SItemInfo tItemInfo = (SItemInfo)_SmailInfo.itemVec[i];
                if (tItemInfo.ID == 100017 || tItemInfo.ID == 100016 || tItemInfo.ID == 100015)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
        else
        {
            return result;
        }
    }
}
