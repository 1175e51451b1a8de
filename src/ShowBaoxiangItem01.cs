using UnityEngine;

/// <summary>
/// The treasure-chest button of the PVE rewards: after the first reward stage is passed it shows a
/// hint icon until the chest is opened once.
/// </summary>
public class ShowBaoxiangItem01 : MonoBehaviour
{
    /// <summary>
    /// Set when the stage that first gives chest rewards is passed; cleared by HideIcon.
    /// </summary>
    public static bool IsShowRewardStart = false;

    [SerializeField]
    private GameObject m_IconObj;

    void Update()
    {
        if (m_IconObj != null && m_IconObj.activeSelf != IsShowRewardStart)
        {
            NGUITools.SetActive(m_IconObj, IsShowRewardStart);
        }
    }

    public void HideIcon()
    {
        IsShowRewardStart = false;
        if (m_IconObj != null)
        {
            NGUITools.SetActive(m_IconObj, false);
        }
    }
}
