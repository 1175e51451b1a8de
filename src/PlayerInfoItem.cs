/*
 * Shows a player's name, level and lead card. The labels are optional, and the card holder is
 * filled only when LeadCard is set.
 */
using UnityEngine;

public class PlayerInfoItem : MonoBehaviour {

    public PlayerInfo Info { get; set; }

    [SerializeField]
    private NGUILabel m_NameText;

    [SerializeField]
    private NGUILabel m_LevelText;

    [SerializeField]
    protected Cardholder m_CardHolder;

    public virtual void Set(PlayerInfo info) {
        Info = info;
        if(m_NameText != null) {
            m_NameText.text = info.Nickname;
        }
        if(m_LevelText != null) {
            m_LevelText.text = string.Format(StringLoc.Loc("fLV"),info.Level);
        }
        if(info.LeadCard != null) {
            m_CardHolder.Set(info.LeadCard);
            // The NGUIPanel is removed from the newly set card; Unity destroys it at the end of
            // the frame.
            Destroy(m_CardHolder.Card.GetComponent<NGUIPanel>());
        }
    }
}
