/*
 * Holds at most one card view. Each Set destroys the previous card object, instantiates the shared
 * card prefab under m_Holder (or under this object when m_Holder is unassigned), resets its local
 * transform and passes it the card info. MakeEmpty destroys the card, and HideLevel forwards to
 * it.
 */
using UnityEngine;

public class Cardholder : MonoBehaviour {
    [SerializeField]
    private Transform m_Holder;
    private CardItem m_Card;

    public CardItem Card
    {
        get { return m_Card; }
    }

	// Use this for initialization
	void Start () {
	
	}

    public void Set(int id)
    {
        // Builds a CardInfo from the ID and then goes through the same path as Set(CardInfo).
        Set(new CardInfo(id));
    }

    public void Set(CardInfo info)
    {
        if (m_Card != null)
        {
            Destroy(m_Card.gameObject);
        }
        GameObject holder = Instantiate(PrefabManager.Instance.CardPrefab) as GameObject;

        if (m_Holder == null)
        {
            holder.transform.parent = gameObject.transform;
        }
        else
        {
            holder.transform.parent = m_Holder;
        }
        holder.transform.localPosition = Vector3.zero;
        holder.transform.localScale = Vector3.one;
        holder.transform.localRotation = Quaternion.identity;
        m_Card = holder.GetComponent<CardItem>();
        m_Card.Set(info);
    }

    public void Show()
    {
        
    }

    public void MakeEmpty()
    {
        // Destroy takes effect at the end of the frame. After that, Unity's object comparison
        // makes m_Card equal null, so HideLevel and later Set calls skip it.
        if (m_Card != null)
        {
            Destroy(m_Card.gameObject);
        }
    }

    public void OnClick()
    {
    
    }

    public void HideLevel()
    {
        if (m_Card != null)
        {
            m_Card.HideLevel();
        }
    }


}
