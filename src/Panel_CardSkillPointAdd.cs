/*
 * Shows the price of buying skill points and sends purchase requests for either one point or
 * enough points to reach the cap. Start subscribes to the menu's skill-point-bought event and then
 * Init wires the three buttons and fills both price labels. OnDestroy removes that subscription.
 * Each purchase event recomputes both prices from the player's current and maximum skill points.
 */
using UnityEngine;

public class Panel_CardSkillPointAdd : MonoBehaviour
{
    [SerializeField]
    XUIButton m_BackBtn;

    [SerializeField]
    XUIButton m_AddOneSkillPointBtn;

    [SerializeField]
    XUIButton m_AddAllSkillPointBtn;
    #region Text
    [SerializeField]
    NGUILabel m_AddOnePointCostText;
    [SerializeField]
    NGUILabel m_AddAllPointCostText;
    #endregion

    // Use this for initialization
    void Start()
    {
        // Subscribing here lets a purchase reply refresh the prices; the matching removal in
        // OnDestroy stops the singleton from calling this panel after it is destroyed.
        MenuObject.Instance.onBuySkillPoint += OnSkillPointUpdate;
        Init();
    }

    void OnDestroy()
    {
        MenuObject.Instance.onBuySkillPoint -= OnSkillPointUpdate;
    }

    void Init()
    {
        m_BackBtn.AddClickDelegate(BackBtnDelegate);
        m_AddAllSkillPointBtn.AddClickDelegate(AddAllSkillPointBtnDelegate);
        m_AddOneSkillPointBtn.AddClickDelegate(AddOneSkillPointBtnDelegate);
        SetNeedMoney();
    }


    // Update is called once per frame
    void Update()
    {

    }

    void SetNeedMoney()
    {
        int needMoney = 5;
        // The fill-up price is 5 per missing point: a cap of 10 with 7 points gives 5 * 3 = 15,
        // and at the cap it shows 0.
        int needMoneyAddAll = 5 * (PlayerInfomation.Instance.SkillPointMax - PlayerInfomation.Instance.SkillPoint);

        m_AddOnePointCostText.text = string.Format("{0}", needMoney);
        m_AddAllPointCostText.text = string.Format("{0}", needMoneyAddAll);
    }

    void OnSkillPointUpdate()
    {
        Debug.LogError("skillPoint:" + PlayerInfomation.Instance.SkillPoint);
        SetNeedMoney();
    }

    void BackBtnDelegate(GameObject gObj)
    {
        PanelManagerCtrl.DestroyDialog("CardSkillPointAddResult_Dlg");
    }

    void AddAllSkillPointBtnDelegate(GameObject gObj)
    {
        Debug.LogError("skillPoint:" + PlayerInfomation.Instance.SkillPoint);
        // Asks for the gap between the cap and the current count, so at the cap the request is for
        // 0 points.
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
              ProtocolGame_SendRequest.BuySkillPointReq((PlayerInfomation.Instance.SkillPointMax - PlayerInfomation.Instance.SkillPoint)));
    }

    void AddOneSkillPointBtnDelegate(GameObject gObj)
    {
        Debug.LogError("skillPoint:" + PlayerInfomation.Instance.SkillPoint);
        CS_Main.Instance.g_commModule.SendMessageByGameProtocol(
            ProtocolGame_SendRequest.BuySkillPointReq(1));
    }
}
