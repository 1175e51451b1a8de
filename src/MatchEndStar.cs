using UnityEngine;

/// <summary>
/// One star of a battle result; Show lights it and plays the tweens on the lit star.
/// </summary>
public class MatchEndStar : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Light;

    public void Show()
    {
        NGUITools.SetActive(m_Light, true);
        foreach (NGUITweener tween in m_Light.GetComponents<NGUITweener>())
        {
            tween.enabled = true;
        }
    }
}
