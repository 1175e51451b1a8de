/*
 * Hosts two Panel_EquipmentBagType children, one for intact items and one for fragments, and shows
 * one at a time by moving the other 3000 units along x. A right button toggles a sell mode stored
 * in Panel_EquipmentBagType.CanSell, which both children read, and a centre button swaps children
 * outside that mode. Type-filter buttons forward a filter to both children. Server events from
 * MenuObject for selling, equipment level-up and split or compose are subscribed in Start and
 * removed in OnDestroy; their handlers reload the affected child lists and the bag count header.
 */
using UnityEngine;

public class Panel_EquipmentBag_All : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_bagNum;
    [SerializeField]
    private NGUILabel m_RightLabel;
    [SerializeField]
    private NGUILabel m_CenterLabel;
    [SerializeField]
    private XUIButton m_BackBtn;
    [SerializeField]
    private XUIButton m_LeftBtn;
    [SerializeField]
    private XUIButton m_CenternBtn;
    [SerializeField]
    private XUIButton m_RightBtn;


    [SerializeField]
    private NGUILabel m_AllEquipmentbagNumber;
    [SerializeField]
    private XUIButton m_AllBtn;
    [SerializeField]
    private XUIButton m_WeaponBtn;
    [SerializeField]
    private XUIButton m_MaskBtn;
    [SerializeField]
    private XUIButton m_NeckLaceBtn;
    [SerializeField]
    private XUIButton m_RingBtn;
    [SerializeField]
    private XUIButton m_CuirsassBtn;
    [SerializeField]
    private GameObject m_BoxColliderObj;
    [SerializeField]
    private Panel_EquipmentBagType m_EquipmentBag_Integrity;
    [SerializeField]
    private Panel_EquipmentBagType m_EquipmentBag_Fragment;

    /// <summary>
    /// False means the intact panel is on screen, true the fragment panel; being static it carries
    /// over to the next opening until OnDestroy resets it.
    /// </summary>
    public static bool EquipmentType_Type = false;
    // Use this for initialization
    void Start()
    {
        // Registering IBackDelegate sends the back input to the same place as the back button;
        // every subscription here is undone in OnDestroy.
        InputManager.Instance.Register(IBackDelegate);
        MenuObject.Instance.onSellItem += onSellItem;
        MenuObject.Instance.onLevelupEquipResult += onLevelupEquipResult;
        MenuObject.Instance.onsplitComposeCardAck += onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck += onsplitComposeAck;
        Init();
    }


    void OnDestroy()
    {
        InputManager.Instance.UnRegister(IBackDelegate);
        MenuObject.Instance.onLevelupEquipResult -= onLevelupEquipResult;
        MenuObject.Instance.onSellItem -= onSellItem;
        MenuObject.Instance.onsplitComposeCardAck -= onsplitComposeCardAck;
        MenuObject.Instance.onsplitComposeAck -= onsplitComposeAck;
        EquipmentType_Type = false;
        

    }
    void Init()
    {
        m_LeftBtn.AddClickDelegate(LeftDelegate);
        m_CenternBtn.AddClickDelegate(Centernlegate);
        m_RightBtn.AddClickDelegate(RightDelegate);
        m_BackBtn.AddClickDelegate(BackDelegate);


        m_AllBtn.AddClickDelegate(AllDelegate);
        m_WeaponBtn.AddClickDelegate(WeaponDelegate);
        m_MaskBtn.AddClickDelegate(MaskDelegate);
        m_NeckLaceBtn.AddClickDelegate(NeckLaceDelegate);
        m_RingBtn.AddClickDelegate(RingDelegate);
        m_CuirsassBtn.AddClickDelegate(CuirsassDelegate);
        // Panel positions are restored from the static flag, and sell mode is always cleared when
        // the screen opens.
        InitState();
        SetSellState(false);
        UpdateEquipmentBagNum();

    }
    void UpdateEquipmentBagNum()
    {
        // Shows used over capacity, e.g. 12 items in a 50-slot bag gives 12/50.
        m_bagNum.text = PlayerInfomation.Instance.EquipmentBagData.Count + "/" + PlayerInfomation.Instance.BagEquipmentCapacity;

    }
    void LeftDelegate(GameObject gObj)
    {

    }



    void Centernlegate(GameObject gObj)
    {
        OnCenterClick();
    }
    void OnCenterClick()
    {
        // Each press swaps which panel sits at the origin and which is parked 3000 units off to
        // the side, then flips the flag.
        if (EquipmentType_Type)
        {

            m_EquipmentBag_Integrity.transform.localPosition = new Vector3(0, 0, 0);
            m_EquipmentBag_Fragment.transform.localPosition = new Vector3(3000, 0, 0);


            EquipmentType_Type = false;
        }
        else
        {
            m_EquipmentBag_Integrity.transform.localPosition = new Vector3(3000, 0, 0);
            m_EquipmentBag_Fragment.transform.localPosition = new Vector3(0, 0, 0);
            EquipmentType_Type = true;
        }
        UpdateEquipmentType();
    }


    void InitState()
    {
        if (!EquipmentType_Type)
        {
            m_EquipmentBag_Integrity.transform.localPosition = new Vector3(0, 0, 0);
            m_EquipmentBag_Fragment.transform.localPosition = new Vector3(3000, 0, 0);
        }
        else
        {
            m_EquipmentBag_Integrity.transform.localPosition = new Vector3(3000, 0, 0);
            m_EquipmentBag_Fragment.transform.localPosition = new Vector3(0, 0, 0);
        }
        UpdateEquipmentType();
    }
    
    /// <summary>
    /// Sell is attempted before the toggle: on the first press CanSell is false so
    /// SellEquipmentList returns at once and sell mode turns on; on the second press it shows the
    /// confirm and sell mode turns off.
    /// </summary>
    void RightDelegate(GameObject gObj)
    {
        OnRightDelegate();
        SetSellState(!Panel_EquipmentBagType.CanSell);
    }
    void SetSellState(bool flag)
    {
        Panel_EquipmentBagType.CanSell = flag;
        UpdateBuyStateLabel();
    }
    void OnRightDelegate()
    {
        if (!EquipmentType_Type)
        {
            m_EquipmentBag_Integrity.SellEquipmentList();
        }
        else
        {
            m_EquipmentBag_Fragment.SellEquipmentList();
        }     
    }
    void UpdateEquipmentType()
    {

        // The label names the panel not currently shown, which is the one the centre button
        // switches to.
        if (EquipmentType_Type)
        {

            m_CenterLabel.text = StringLoc.Loc("tIntegrity");
        }
        else
        {
            m_CenterLabel.text = StringLoc.Loc("tFragment");
        }
    }
    

    void UpdateBuyStateLabel()
    {
        // While selling, the centre button is hidden so the visible panel cannot change
        // mid-selection, and m_BoxColliderObj is switched on.
        if (!Panel_EquipmentBagType.CanSell)
        {
            m_RightLabel.text = StringLoc.Loc("UI_Sell");
            NGUITools.SetActive(m_BoxColliderObj, false);
            NGUITools.SetActive(m_CenternBtn.gameObject, true);
        }
        else
        {
            m_RightLabel.text = StringLoc.Loc("UI_OK");
            NGUITools.SetActive(m_BoxColliderObj, true);
            NGUITools.SetActive(m_CenternBtn.gameObject, false);
        }
    }
    void BackDelegate(GameObject gObj)
    {
        IBackDelegate();
    }
    void IBackDelegate()
    {
        PanelManagerCtrl.BringIn("CardAllTeam_Panel", SwitchType.None);
    }
    void AllDelegate(GameObject gObj)
    {
        // Both panels always receive the same value, so switching panels keeps the filter in step.
        m_EquipmentBag_Integrity.UpdateItemType(null);
        m_EquipmentBag_Fragment.UpdateItemType(null);
    }
    void WeaponDelegate(GameObject gObj)
    {
        m_EquipmentBag_Integrity.UpdateItemType(new EEquipmentType(9));
        m_EquipmentBag_Fragment.UpdateItemType(new EEquipmentType(9));
    }
    void MaskDelegate(GameObject gObj)
    {
        m_EquipmentBag_Integrity.UpdateItemType(new EEquipmentType(7));
        m_EquipmentBag_Fragment.UpdateItemType(new EEquipmentType(7));
        
    }
    void NeckLaceDelegate(GameObject gObj)
    {
        m_EquipmentBag_Integrity.UpdateItemType(new EEquipmentType(8));
        m_EquipmentBag_Fragment.UpdateItemType(new EEquipmentType(8));
    }
    void RingDelegate(GameObject gObj)
    {
        m_EquipmentBag_Integrity.UpdateItemType(new EEquipmentType(6));
        m_EquipmentBag_Fragment.UpdateItemType(new EEquipmentType(6));
    }
    void CuirsassDelegate(GameObject gObj)
    {
        m_EquipmentBag_Integrity.UpdateItemType(new EEquipmentType(5));
        m_EquipmentBag_Fragment.UpdateItemType(new EEquipmentType(5));
    }
    void onLevelupEquipResult(byte srcbagID, uint srcslot, int equipslot)
    {
        EquipmentInfo m_EquipmentInfo = PlayerInfoDataTool.GetEquipment(srcbagID, (int)srcslot, equipslot);
        // Only the intact panel's entry at the source slot is refreshed; the fragment panel and
        // bag count are left alone.
        m_EquipmentBag_Integrity.UpdateSingleData((int)srcslot);
    }
    void onSellItem(EServerErrorType reason)
    {
        // The popup shows the server's result text either way, lists and count reload only on
        // success, and sell mode ends regardless.
        PanelManagerCtrl.ShowPopup(EServerErrorTypeLoc.GetLocalizedString(reason));
        if (reason.Get() == (int)eServerErrorType.e_Error_NONE)
        {
            UpdateEquipmentList();
        }
        SetSellState(false);
    }

    void onsplitComposeAck(byte bagID, uint oldSlot)
    {
        // Compose and split change both lists and the item count, so both panels and the header
        // are rebuilt.
        m_EquipmentBag_Fragment.UpdateEquipmentList();
        m_EquipmentBag_Integrity.UpdateEquipmentList();
        UpdateEquipmentBagNum();

    }

    void onsplitComposeCardAck(byte bagID, uint oldSlot, uint newSlot)
    {
        m_EquipmentBag_Fragment.UpdateEquipmentList();
        m_EquipmentBag_Integrity.UpdateEquipmentList();
        UpdateEquipmentBagNum();
    }
    void UpdateEquipmentList()
    {
        m_EquipmentBag_Fragment.UpdateEquipmentList();
        m_EquipmentBag_Integrity.UpdateEquipmentList();
        UpdateEquipmentBagNum();
    }
    public void UpdateAll()
    {

    }


}
