/*
 * Makes the XUIButton on the same object open the achievements view through AchievementManager
 * when clicked.
 */
using UnityEngine;

public class GameCenterButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<XUIButton>().AddClickDelegate(ClickDelegate);
    }

    void ClickDelegate(GameObject obj)
    {
        AchievementManager.ShowAchievements();
    }
}
