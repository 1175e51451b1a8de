/*
 * Animates card copies flying between slots with iTween. StartMoveTo copies a holder's card into
 * m_CardHolder and moves it from that holder to m_EndTran, or to the matching card in the swap
 * dialog when one is open. Move1 flies a selected deck card to a team slot and fills that slot
 * shortly before the tween ends. Both moves run for 0.35 s, linear, and lift the copy to z -10.
 */
using UnityEngine;
using System.Collections;

public class PlayMoveTo : MonoBehaviour {
    [SerializeField]
    private Transform m_StartTran;
    [SerializeField]
    private Transform m_EndTran;

    GameObject m_AddObj;

    [SerializeField]
    private Cardholder m_CardHolder;

    [SerializeField]
    private Cardholder m_CardToTeamCardHolder;
    void Start() {

    }

    public void StartMoveTo(Cardholder pCardholder) { 
        m_CardHolder.Set(pCardholder.Card.Info);
        m_CardHolder.transform.position = pCardholder.gameObject.transform.position; 
        // The world position is copied first, then the local z is forced to -10, keeping x and y.
        m_CardHolder.transform.localPosition = new Vector3(m_CardHolder.transform.localPosition.x, m_CardHolder.transform.localPosition.y, -10); 
         
        Vector3 StartVec3 = pCardholder.gameObject.transform.position; 
        Vector3[] tVec3 = new Vector3[2]; 
        tVec3[0] = StartVec3; 
        tVec3[1] = m_EndTran.position; 

		Panel_Cardbag_Swap tPanel_Cardbag_Swap = PanelManagerCtrl.GetDialogComponent<Panel_Cardbag_Swap>("CardTeamSwap_Dlg"); 

        // If the swap dialog exists and has a card object for this bag slot, that object replaces
        // m_EndTran as the target.
        if (tPanel_Cardbag_Swap != null) 
        { 
            GameObject GoEndPos = tPanel_Cardbag_Swap.GetCardObj(pCardholder.Card.Info.bagSlot); 
            if (GoEndPos != null) 
            { 
                tVec3[1] = GoEndPos.transform.position;
                tVec3[1] = new Vector3(tVec3[1].x, tVec3[1].y, -10); 
            } 
        }

        // iTween sends the MakeEmpty message to the moved object when the tween completes.
        iTween.MoveTo(m_CardHolder.gameObject, iTween.Hash("position", tVec3[1], "time", 0.35f, "easetype", iTween.EaseType.linear, "oncomplete", "MakeEmpty")); 
    }

    public void StartMoveTo1(GameObject pEndPosition ,DeckItem_Select pDeckItem_Select, int TeamID,CardInfo pCardInfo) { 
        StartCoroutine(Move1(pEndPosition, pDeckItem_Select, TeamID,pCardInfo)); 
    }

    IEnumerator Move1(GameObject pEndPosition, DeckItem_Select pDeckItem_Select, int TeamID,CardInfo pCardInfo) { 
        // Waits one frame before reading positions.
        yield return null; 
       
        Vector3 tStartVec3 = pDeckItem_Select.transform.position; 
        Vector3 tEndVec3 = pEndPosition.transform.position; 
       
        m_CardToTeamCardHolder.Set(pDeckItem_Select.Card.Info); 
        m_CardToTeamCardHolder.transform.position = tStartVec3; 
        m_CardToTeamCardHolder.transform.localPosition = new Vector3(m_CardToTeamCardHolder.transform.localPosition.x, m_CardToTeamCardHolder.transform.localPosition.y, -10);

        Vector3[] tVec3 = new Vector3[2]; 
        tVec3[0] = tStartVec3; 
        tVec3[1] = tEndVec3; 
       
		Panel_Cardbag_Swap tPanel_Cardbag_Swap = PanelManagerCtrl.GetDialogComponent<Panel_Cardbag_Swap>("CardTeamSwap_Dlg"); 

        if (tPanel_Cardbag_Swap != null) 
        {
            tVec3[1] = new Vector3(tVec3[1].x, tVec3[1].y, -10); 
        } 
        iTween.MoveTo(m_CardToTeamCardHolder.gameObject, iTween.Hash("position", tVec3[1], "time", 0.35f, "easetype", iTween.EaseType.linear, "oncomplete", "MakeEmpty")); 
       
        // 0.3 s is just under the 0.35 s tween, so the slot is filled as the copy arrives.
        // pEndPosition must carry a TeamCardholder.
        yield return new WaitForSeconds(0.3f); 
        pEndPosition.GetComponent<TeamCardholder>().Set(TeamID, pCardInfo); 
    }
}
