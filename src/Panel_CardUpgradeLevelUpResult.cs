/*
 * A dialog that shows a card's colored name and new level and the stat changes from a level-up.
 * Set must be given the new and the old card before the text is built. The close button, the back
 * input and the tutorial back input all destroy the dialog by its GameObject name.
 */
using UnityEngine;

public class Panel_CardUpgradeLevelUpResult : MonoBehaviour
{
    [SerializeField]
    XUIButton m_CloseBtn;

    [SerializeField]
    CardLevelUpPropertiesItem m_CardLevelUpPropertiesItem;

    [SerializeField]
    NGUILabel m_CardName;

    CardInfo m_CardInfo;

    // Use this for initialization
    void Start()
    {
        m_CloseBtn.AddClickDelegate(CloseDelegate);
        InputManager.Instance.RegisterForTutorial(ICloseDelegate);
        InputManager.Instance.Register(ICloseDelegate);
    }

    void OnDestroy()
    {
        InputManager.Instance.UnRegisterForTutorial(ICloseDelegate);
        InputManager.Instance.UnRegister(ICloseDelegate);
    }

    void Init()
    {
        string tNameColor = PlayerInfoDataTool.GetCardNameColor(m_CardInfo);
        // The color string from GetCardNameColor serves as the format with the name as {0},
        // followed by the level as {1}.
        m_CardName.text = string.Format(tNameColor + "   Lv.{1}", m_CardInfo.CardName, m_CardInfo.Level);
    }

    public void Set(CardInfo pCardInfo, CardInfo oldCardInfo)
    {
        m_CardInfo = pCardInfo;
        m_CardLevelUpPropertiesItem.Set(pCardInfo, oldCardInfo);
        Init();
    }


    void CloseDelegate(GameObject gObj)
    {
        ICloseDelegate();
    }

    void ICloseDelegate()
    {
        PanelManagerCtrl.DestroyDialog(gameObject.name);
    }
}
