/*
 * Lists pending friend applicants. Init fills the grid from the applicant dictionary's values,
 * reusing existing rows by position, creating missing rows from the prefab and destroying any
 * surplus. The remove-applicant and add-friend events delete matching rows, then both repack the
 * grid and reset the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_FriendApplyList : MonoBehaviour
{
	
    [SerializeField]
    private GameObject m_FriendApplyItemPrefab;
        
    [SerializeField]
    private NGUIGrid m_Grid;
    
    [SerializeField]
    private NGUIDraggablePanel m_Panel;

	private List<FriendApplyItem> m_Items = new List<FriendApplyItem>();
	
	void Start()
	{
        MenuObject.Instance.onRemoveApplicant += onRemoveApplicant;
        MenuObject.Instance.onAddFriend += onAddFriend;
		
        Init();
	}
    
    void OnDestroy() {
        MenuObject.Instance.onRemoveApplicant -= onRemoveApplicant;
        MenuObject.Instance.onAddFriend -= onAddFriend;
    }
    
	void Init()
	{
		Init( new List<PlayerInfo>(PlayerInfomation.Instance.FriendApplicantDict.Values));
	}
	
	/// <summary>
	/// Rows are reused in order. With 5 existing rows and 3 players, rows 0 to 2 are re-set and the
	/// rest are removed.
	/// </summary>
	public void Init(List<PlayerInfo> friendList)
	{	
		int i = 0;
		
		foreach (PlayerInfo info in friendList)
		{
			FriendApplyItem btn = null;
			
			if(i < m_Items.Count)
			{
				btn = m_Items[i];
			}
			else
			{
				GameObject obj = ((GameObject)Object.Instantiate(m_FriendApplyItemPrefab));
				btn = obj.GetComponent<FriendApplyItem>();
				obj.transform.parent = m_Grid.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.localPosition = Vector3.zero;
				
				// Row names are zero-padded indices, so index 7 becomes "Item007".
				obj.name = string.Format("Item{0:000}", i);
				
				m_Items.Add(btn);
			}
			
			btn.Set(info);
			
			i++;
		}
			
		// There is no increment here because RemoveAt shifts the next row into index i. In the
		// example above, index 3 is removed twice.
		while (i <  m_Items.Count)
		{			
			Object.Destroy (m_Items[i].gameObject);
			m_Items.RemoveAt(i);
		}
		
		m_Grid.Reposition();		
		m_Panel.ResetPosition();
	}
    
    /// <summary>
    /// Removes rows whose account equals the given ID, while onAddFriend stops after its first
    /// match.
    /// </summary>
    void onRemoveApplicant(string charaID) {
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].Info.Account == charaID)
            {
                Object.Destroy (m_Items[i].gameObject);
                // The object still exists until the end of the frame, so detaching it here keeps
                // it out of the Reposition below.
                m_Items[i].gameObject.transform.parent = null;
                m_Items.RemoveAt(i);
            }
        }
        
        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }
    
    void onAddFriend(string account)
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            if (m_Items[i].Info.Account == account)
            {
                Object.Destroy (m_Items[i].gameObject);
                m_Items[i].gameObject.transform.parent = null;
                m_Items.RemoveAt(i);
                break;
            }
        }

        m_Grid.Reposition();
        m_Panel.ResetPosition();
    }

    /// <summary>
    /// Reuses the row-recycling Init for any other player list.
    /// </summary>
    void On_SearchResult(List<PlayerInfo> playerlist) {
        Init(playerlist);
    }

    void onApplyFriendResult(EServerErrorType result)
    {
        
    }
}
