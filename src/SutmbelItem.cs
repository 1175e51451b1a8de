using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// One card set in the set-bonus list: its cards (those in the team lit) and its bonus at each
/// number of cards (the bonuses the team reaches lit). pAlready marks a set the team already has.
/// </summary>
public class SutmbelItem : MonoBehaviour
{
    [SerializeField]
    private NGUILabel m_CardsLabel;

    [SerializeField]
    private NGUILabel m_EffectLabel;

    [SerializeField]
    private GameObject m_AlreadyObj;

    public void Set(int pSetID, List<int> pCardList, bool pAlready)
    {
        if (m_AlreadyObj != null)
        {
            NGUITools.SetActive(m_AlreadyObj, pAlready);
        }
        if (!DataManager.Instance.CardSetEffectData.ContainsKey(pSetID))
        {
            m_CardsLabel.text = string.Empty;
            m_EffectLabel.text = string.Empty;
            return;
        }
        CardSetEffectData tData = DataManager.Instance.CardSetEffectData[pSetID];
        List<int> tTeamFamilies = PlayerInfoDataTool.TeamRealdID(pCardList);

        // Cards of the set, by family (card ID / 1000); each family counts once.
        int tInTeam = 0;
        StringBuilder cards = new StringBuilder();
        foreach (int family in tData.Cards)
        {
            bool has = tTeamFamilies.Contains(family);
            if (has)
            {
                tInTeam++;
            }
            if (cards.Length > 0)
            {
                cards.Append(" ");
            }
            cards.Append(has ? "[00ff00]" : "[808080]").Append(FamilyName(family)).Append("[-]");
        }
        m_CardsLabel.text = cards.ToString();

        StringBuilder effects = new StringBuilder();
        foreach (KeyValuePair<int, CardSetEffect> pair in tData.Effects)
        {
            if (pair.Value.type == 0)
            {
                continue;
            }
            if (effects.Length > 0)
            {
                effects.Append("\n");
            }
            effects.Append(tInTeam >= pair.Key ? "[00ff00]" : "[808080]")
                .Append(pair.Key).Append(": ").Append(pair.Value.desc).Append("[-]");
        }
        m_EffectLabel.text = effects.ToString();
        m_EffectLabel.FitLabel();
    }

    static string FamilyName(int pFamily)
    {
        foreach (KeyValuePair<int, CardData> pair in DataManager.Instance.CardData)
        {
            if (pair.Key / 1000 == pFamily)
            {
                return pair.Value.Name;
            }
        }
        return pFamily.ToString();
    }
}
