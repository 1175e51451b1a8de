/*
 * Team overview page that pages horizontally through team items. The arrow buttons step
 * m_TeamIndex within 1 to 4 and spring the panel to that page. A drag that NGUICenterOnChild
 * settles sets the index from the centered item's TeamID instead. Either way, the index icon is
 * refreshed. Start subscribes to the MenuObject card-array events and OnDestroy removes them; each
 * handler refreshes one or all team items. Other buttons open the card bag panel, the equipment
 * bag panel, or the material dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_CardAllTeam : MonoBehaviour 
{
    [SerializeField] TeamIndexIcon m_IndexIcon;
    [SerializeField] XUIButton      m_MaterialBtn;
    [SerializeField] XUIButton      m_AllCardBtn;
    [SerializeField] XUIButton      m_EquipmentsBtn;
    [SerializeField] XUIButton      m_ArrowPrev;
    [SerializeField] XUIButton      m_ArrowNext;
    [SerializeField] List<TeamDetailsItem> m_TeamList = new List<TeamDetailsItem>();
    [SerializeField] NGUIPanel m_Panel;
    /// <summary>
    /// Spring strength passed to SpringPanel.Begin when paging.
    /// </summary>
    [SerializeField] float strength = 8f;

    [SerializeField] NGUIGrid m_Grid;
    [SerializeField] NGUICenterOnChild m_CenterOnChild;

    /// <summary>
    /// Team number starting at 1; the arrow handlers clamp it to 1 through 4.
    /// </summary>
    public int m_TeamIndex = 1;
    /// <summary>
    /// Blocks a second page move while one is in progress. Move clears it again at once through
    /// ShowDestroy, within the same call.
    /// </summary>
    private bool m_IsMove = false;


    void Start()
    {
        Panel_Top.Instance.SetBackPanel("Home_Panel");
        Panel_Top.Instance.ShowBottom(true);
        MenuObject.Instance.onselectMaxPowerCardArrayResult += onselectMaxPowerCardArrayResult;
        MenuObject.Instance.onselectDefCardArrayResult += onselectDefCardArrayResult;
        MenuObject.Instance.onselectCaptainCardResult += onselectCaptainCardResult;
        MenuObject.Instance.onlinktoCardArray += onlinktoCardArray;
        MenuObject.Instance.onUnEquipCardArrayResult += onUnEquipCardArrayResult;

        m_ArrowNext.AddClickDelegate(NextPageDelegate);
        m_ArrowPrev.AddClickDelegate(PrePageDelegate);
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onselectMaxPowerCardArrayResult -= onselectMaxPowerCardArrayResult;
        MenuObject.Instance.onselectDefCardArrayResult -= onselectDefCardArrayResult;
        MenuObject.Instance.onselectCaptainCardResult -= onselectCaptainCardResult;
        MenuObject.Instance.onlinktoCardArray -= onlinktoCardArray;
        MenuObject.Instance.onUnEquipCardArrayResult -= onUnEquipCardArrayResult;
        m_CenterOnChild = null;
    }

    void Init()
    {
        m_AllCardBtn.AddClickDelegate(AllCardDelegate);
        m_EquipmentsBtn.AddClickDelegate(AllEquipmentDelegate);
        m_MaterialBtn.AddClickDelegate(MaterialDelegate);

        // Runs after a drag settles, so a dragged page also updates m_TeamIndex and the icon.
        m_CenterOnChild.onFinished += UpdateTeamInfo;

        InitTeamInfo();
    }

    void InitTeamInfo()
    {
        if (m_IndexIcon != null)
        {
            m_IndexIcon.Set(m_TeamIndex);
        }
    }

    void UpdateTeamInfo()
    {
        // Nothing changes if no object is centered or the centered object has no TeamDetailsItem.
        if (m_CenterOnChild.centeredObject == null)
            return;

        TeamDetailsItem tempItem = m_CenterOnChild.centeredObject.GetComponent<TeamDetailsItem>();
        if (tempItem == null)
            return;

        m_TeamIndex = tempItem.TeamID;
        InitTeamInfo();
    }

    void AllCardDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("CardBagColleciton_Panel");
    }

    void AllEquipmentDelegate(GameObject gObj)
    {
        PanelManagerCtrl.BringIn("EquipmentBag_Panel");
    }
   
    void MaterialDelegate(GameObject gObj)
    {
        ShowPanel(false);
        PanelManagerCtrl.ShowDialog("MaterialBag_Dlg");

    }

    public void ShowPanel(bool flag)
    {
        if (!flag)
        {
            // Hides the panel by moving it 6000 units down rather than deactivating it, so its
            // event subscriptions stay live while the material dialog is open.
            transform.localPosition = new Vector3(0, -6000, transform.localPosition.z);
        }
        else
        {
            transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        }
    }

    void onselectMaxPowerCardArrayResult()
    {
        // Only the first team item is refreshed for this event.
        m_TeamList[0].UpdateTeamCardList();
    }

    void onselectDefCardArrayResult()
    {
        int _Count = m_TeamList.Count;
        for (int i = 0; i < _Count; ++i)
        {
            m_TeamList[i].UpdateTeamCardList();
        }
        InitTeamInfo();
    }

    void onselectCaptainCardResult()
    {
        int tDstbagID = TempData.GlobalDatas.GetData<int>("selectCaptainCard_DstbagID");
        int _Count = m_TeamList.Count;
        for (int i = 0; i < _Count; ++i)
        {
            m_TeamList[i].UpdateTeamLeader();
        }
    }

    void onlinktoCardArray(int DstbagID)
    {
        // Refreshes, with animation, only the team whose TeamID matches, stopping at the first
        // match; an ID that matches no team does nothing.
        for (int i = 0; i < m_TeamList.Count; ++i)
        {
            if (m_TeamList[i].TeamID == DstbagID)
            {
                m_TeamList[i].AnimationUpdateTeamCardList();
                break;
            }
        }
    }

    void onUnEquipCardArrayResult()
    {
        // Unlike onlinktoCardArray, this handler gets the destination bag ID from TempData rather
        // than from an event argument.
        int DstbagID = (int)TempData.GlobalDatas.GetData<int>("onUnEquipCardArray_DstbagID");
        for (int i = 0; i < m_TeamList.Count; ++i)
        {
            if (m_TeamList[i].TeamID == DstbagID)
            {
                m_TeamList[i].AnimationUpdateTeamCardList();
                break;
            }
        }
    }

    public void ShowCardTeamDetails()
    {
        for (int i = 0; i < m_TeamList.Count; ++i)
        {
            m_TeamList[i].ShowCardTeamDetails(true);
        }
    }

    void PrePageDelegate(GameObject tObj)
    {
        if (m_IsMove)
        {
            return;
        }

        m_IsMove = true;
        ShowPageBtnBox(false);
        m_TeamIndex--;
        // At team 1, pressing back gives 0, which is clamped to 1; Move(1) still runs and springs
        // the panel to the same page.
        m_TeamIndex = endIndex(m_TeamIndex, 1, 4);
        Move(m_TeamIndex);
        InitTeamInfo();

    }

    void NextPageDelegate(GameObject tObj)
    {
        if (m_IsMove)
        {
            return;
        }

        m_IsMove = true;
        ShowPageBtnBox(false);
        m_TeamIndex++;
        m_TeamIndex = endIndex(m_TeamIndex, 1, 4);
        Move(m_TeamIndex);
        InitTeamInfo();
    }

    void Move(int page)
    {
        // Page n sits n-1 cells to the left. For example, page 3 with a cellWidth of 600 gives x =
        // -1200.
        Vector3 pos = new Vector3(-m_Grid.cellWidth * (page - 1), 0, 0);
        SpringPanel springp = SpringPanel.Begin(m_Panel.gameObject, pos, strength);
        ShowDestroy();
    }

    void ShowDestroy()
    {
        m_IsMove = false;
        ShowPageBtnBox(true);
    }

    /// <summary>
    /// Returns page limited to min..max; min is tested first.
    /// </summary>
    int endIndex(int page, int min, int max)
    {
        if (page < min)
        {
            page = min;
        }
        else if (page > max)
        {
            page = max;
        }
        return page;
    }

    private void ShowPageBtnBox(bool tShow)
    {
        // Turns the BoxCollider on both arrows off or on to block or allow clicks. Each arrow
        // needs a BoxCollider for this to work.
        BoxCollider tbox = m_ArrowPrev.GetComponent<BoxCollider>();
        tbox.enabled = tShow;
        BoxCollider tbox1 = m_ArrowNext.GetComponent<BoxCollider>();
        tbox1.enabled = tShow;
    }
}
