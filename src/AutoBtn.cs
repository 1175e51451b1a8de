using UnityEngine;

/// <summary>
/// The battle screen's auto-fight toggle. A click switches the player's team between AI and hand
/// control through GameUI's autoDelegate; the on and off marks show the state.
/// </summary>
public class AutoBtn : MonoBehaviour
{
    [SerializeField]
    private XUIButton m_Btn;
    [SerializeField]
    private GameObject m_OnObj;
    [SerializeField]
    private GameObject m_OffObj;

    void Start()
    {
        m_Btn.AddClickDelegate(clickDelegate);
    }

    void OnEnable()
    {
        UpdateState();
    }

    private void clickDelegate(GameObject obj)
    {
        if (MainGameUnity.instance == null || GameUI.instance == null)
        {
            return;
        }
        GameUI.instance.gameObject.SendMessage("autoDelegate", !MainGameUnity.instance.isAuto);
        UpdateState();
    }

    private void UpdateState()
    {
        bool isAuto = MainGameUnity.instance != null && MainGameUnity.instance.isAuto;
        NGUITools.SetActive(m_OnObj, isAuto);
        NGUITools.SetActive(m_OffObj, !isAuto);
    }
}
