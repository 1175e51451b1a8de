using UnityEngine;

/// <summary>
/// Shows the model of a level's boss (or, in a level without one, of its first monster) on the
/// level map; DoDestroy clears it.
/// </summary>
public class PveLevelCreateCard : MonoBehaviour
{
    [SerializeField]
    private ModelUI m_Model;

    public void Set(int mapID)
    {
        DoDestroy();
        LevelData level;
        if (!DataManager.Instance.LevelData.TryGetValue(mapID, out level))
        {
            return;
        }
        int cardID = 0;
        if (DataManager.Instance.MonsterData.ContainsKey(level.BossID))
        {
            cardID = DataManager.Instance.MonsterData[level.BossID].CardID;
        }
        else
        {
            foreach (int monsterCardID in level.MonsterList.Keys)
            {
                cardID = monsterCardID;
                break;
            }
        }
        if (cardID != 0)
        {
            m_Model.SetUIModel(cardID);
        }
    }

    public void DoDestroy()
    {
        m_Model.MakeEmpty();
    }
}
