/*
 * Shows the material bag as a dialog with two views, materials and card fragments. InitState
 * switches between them, moving the inactive view 6000 units away and showing only the button for
 * the other view. Awake publishes the static Instance and OnDestroy clears it. Start hides the top
 * bar's bottom, hooks the back handler to input and to MenuObject.onCloseDlg, and fills the grid
 * from PlayerInfomation's bag data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Panel_MaterialBag : MonoBehaviour
{
    public static Panel_MaterialBag Instance = null;
    [SerializeField]
    private NGUIGrid m_Grid;
    [SerializeField]
    private BagShowItem m_PrefabItem;
    [SerializeField]
    private XUIButton m_BackBtn;

    #region Button
    [SerializeField]
    private GameObject m_MaterialObj;
    [SerializeField]
    private Panel_CardShader m_FragmentObj;
    [SerializeField]
    private XUIButton m_MaterialBtn;
    [SerializeField]
    private XUIButton m_CardFragmentBtn;
    #endregion

    private bool m_IsHide;

    void Awake()
    {
        Instance = this;
        m_IsHide = true;
    }

    void Start()
    {
        Panel_Top.Instance.ShowBottom(false);
        InputManager.Instance.Register(BackDelegate);
        MenuObject.Instance.onCloseDlg += BackDelegate;
        Init();
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegister(BackDelegate);
        MenuObject.Instance.onCloseDlg -= BackDelegate;
        // The bottom bar is restored only in Menu_Main and only when Panel_Top still exists.
        if (UIManager.currentScene == "Menu_Main" && Panel_Top.Instance != null)
        {
            Panel_Top.Instance.ShowBottom(true);
        }
        Instance = null;
    }

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackDelegate);
        m_MaterialBtn.AddClickDelegate(MaterialDelegate);
        m_CardFragmentBtn.AddClickDelegate(CardFragmentDelegate);
        InitState(0);

        CreateItem();
    }

    void InitState(int _Index)
    {
        if (_Index == 0)
        {
            m_MaterialBtn.gameObject.SetActive(false);
            m_CardFragmentBtn.gameObject.SetActive(true);

            m_MaterialObj.transform.localPosition = new Vector3(0, 0, 0);
            m_FragmentObj.transform.localPosition = new Vector3(-6000, -6000, -6000);
        }
        else
        {
            m_MaterialBtn.gameObject.SetActive(true);
            m_CardFragmentBtn.gameObject.SetActive(false);

            m_MaterialObj.transform.localPosition = new Vector3(-6000, -6000, -6000);
            m_FragmentObj.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void BackDelegate(GameObject gObj)
    {
        // This overload adapts the button's delegate signature to the parameterless handler that
        // input and onCloseDlg also use.
        BackDelegate();
    }

    void MaterialDelegate(GameObject _Obj)
    {
        InitState(0);
    }

    void CardFragmentDelegate(GameObject _Obj)
    {
        InitState(1);
    }

    void BackDelegate()
    {
        PanelManagerCtrl.DestroyDialog(this.gameObject.name);

        // SendMessage calls ShowPanel(true) on the current panel, so the panel underneath
        // reappears.
        PanelManagerCtrl.CurrentPanel.SendMessage("ShowPanel", true);
    }


    public void CreateItem()
    {
        foreach (var pair in PlayerInfomation.Instance.BankBagData.BagData)
        {
            int ID = pair.Key;
            // The count comes from GetNum, not from the dictionary value, and entries with a count
            // of zero are skipped, so the grid lists only items in stock.
            int Num = PlayerInfomation.Instance.BankBagData.GetNum(ID);

            if (Num != 0)
            {
                GameObject tObj = NGUITools.AddChild(m_Grid.gameObject, m_PrefabItem.gameObject);
                // NGUIDragPanelContents lets a drag that starts on an item scroll the panel that
                // contains it.
                tObj.AddComponent<NGUIDragPanelContents>();
                BagShowItem tBagShowItem = tObj.GetComponent<BagShowItem>();
                tBagShowItem.Set(ID, Num);
            }
        }

        // The grid is laid out once, after all children are added.
        m_Grid.Reposition();
    }

    public void Hide(float delay = 0)
    {
        // A delay of exactly 0 hides the panel in the same call; any other delay goes through the
        // coroutine, which uses scaled time.
        if (delay == 0)
        {
            transform.localPosition = new Vector3(0.0f, -3000f, 0.0f);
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
        transform.localPosition = new Vector3(0.0f, -3000f, 0.0f);
        m_IsHide = true;
    }

    public void Show(float delay)
    {
        StartCoroutine(ShowCoroutine(delay));
    }

    IEnumerator ShowCoroutine(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }
}
