/*
 * Collection page that switches between a demon list view and a team list view by moving the
 * unused one 6000 units down. Awake publishes the static Instance and OnDestroy clears it. Back,
 * from the button or the input manager, first returns from the team list to the demon list and
 * otherwise brings in the home panel. Choosing a team opens the team card set dialog, whose button
 * links the deck through CardTool. The onlinktoCardArray event then refreshes that deck in the
 * team list. Hide and Show move the whole panel, with an optional delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_CardCollection : MonoBehaviour 
{
    public static Panel_CardCollection Instance;

    [SerializeField] GameObject m_TeamListObj;
    [SerializeField] HomeCardCollectionItem m_DemonListObj;

    [SerializeField] XUIButton m_BackBtn;

    [SerializeField] Transform m_TransPosition;
    [SerializeField] float m_TranUpY;
    [SerializeField] float m_TranDownY;

    [SerializeField] NGUIScrollBar m_ScrollBar;

    [SerializeField] XUIButton m_TeamListBtn;
    [SerializeField] XUIButton m_MaterialBagBtn;

    private bool m_IsDemoPanel = false;
    private bool m_IsHide = false;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is true only while an instance exists.
    /// </summary>
    public static bool IsInitLabelFlag = false;

    void Awake()
    {
        Panel_CardCollection.IsInitLabelFlag = true;
        Panel_CardCollection.Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        InputManager.Instance.Register(IBackDeleagte);
        MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
        m_ScrollBar.onChange += onChange;
        PlayerInfoDataTool.SaveOldCard();
        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDeleagte);
        MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
        MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
        Panel_CardCollection.Instance = null;
        Panel_CardCollection.IsInitLabelFlag = false;
    }

    void Init()
    {
        // The page always opens on the demon list.
        SwapInPanel(true);
        InitDelegate();
        InitAllTeamBtn();
    }

    void InitDelegate()
    {
        m_TeamListBtn.AddClickDelegate(TeamListDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MaterialBagBtn.AddClickDelegate(MaterialDelegate);
    }

    public void ShowPanel(bool flag)
    {
        if (!flag)
        {
            transform.localPosition = new Vector3(0, -6000, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        }
    }

    void SwapInPanel(bool _IsDemonPanel)
    {
        // Records which view is showing; IBackDeleagte uses it to decide what back does.
        m_IsDemoPanel = _IsDemonPanel;

        if (_IsDemonPanel)
        {
            m_TeamListObj.transform.localPosition = new Vector3(0, -6000, 0);
            m_DemonListObj.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_TeamListObj.transform.localPosition = new Vector3(0, 0, 0);
            m_DemonListObj.gameObject.transform.localPosition = new Vector3(0, -6000, 0);
        }
    }

    void BackDelegate(GameObject gObj)
    {
        IBackDeleagte();
    }

    void MaterialDelegate(GameObject gObj)
    {
        PanelManagerCtrl.ShowDialog("MaterialBag_Dlg");
        // Opens the material dialog, then moves this panel offscreen.
        ShowPanel(false);
    }

    void IBackDeleagte()
    {
        if (!m_IsDemoPanel)
        {
            SwapInPanel(true);
        }
        else
        {
            PanelManagerCtrl.BringIn("Home_Panel");
        }
    }

    void TeamListDelegate(GameObject _Obj)
    {
        SwapInPanel(false);
    }

    void InitAllTeamBtn()
    {
        HomeCardTeamListItem _HomeCardTeamListItem = m_TeamListObj.GetComponent<HomeCardTeamListItem>();
        _HomeCardTeamListItem.onClickTeamBtn += OpenSwapDlg;
    }

    void OpenSwapDlg(DeckInfo _DeckInfo)
    {
        PanelManagerCtrl.ShowDialog("TeamCardSet_Dlg");
        Panel_TeamCardSet _Panel_TeamCardSet = PanelManagerCtrl.GetDialogComponent<Panel_TeamCardSet>("TeamCardSet_Dlg");
        _Panel_TeamCardSet.Set(_DeckInfo);
        // SwapTeamCard receives the deck from the dialog's button and passes it to
        // CardTool.linktoCardArray.
        _Panel_TeamCardSet.onButtondelegate += SwapTeamCard;
    }

    void SwapTeamCard(DeckInfo pDeckInfo)
    {
        CardTool.linktoCardArray(pDeckInfo);
    }

    public void OnOpenToolTip(int tId)
    {
        m_DemonListObj.OpenFindFragment(tId);
    }

    void onsplitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
    {

    }

    void onlinktoCardArray(int _DstbagID)
    {
        // Deck IDs missing from DeckData are ignored.
        if (PlayerInfomation.Instance.DeckData.ContainsKey(_DstbagID) == false)
        {
            return;
        }
        DeckInfo _DeckInfo = PlayerInfomation.Instance.DeckData[_DstbagID];
        HomeCardTeamListItem _HomeCardTeamListItem = m_TeamListObj.GetComponent<HomeCardTeamListItem>();
        _HomeCardTeamListItem.SetTeamInfoIndex(_DeckInfo);
    }

    void onChange(NGUIScrollBar sb)
    {
    }

    IEnumerator NewCard(int RewardId)
    {
        yield return null;
    }

    public void Hide(float delay = 0)
    {
        // A delay of exactly 0 hides the panel at once; any other value hides it from a coroutine
        // after that many seconds. Hiding here uses -3000, not the -6000 of ShowPanel.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0, -3000, 0);
            m_IsHide = true;
            return;
        }
        StartCoroutine(HideCoroutine(delay));
    }

    IEnumerator HideCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, -3000, 0);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        // Always runs through a coroutine, so the panel moves back to the origin only after the
        // delay.
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0, 0, 0);
    }
}
