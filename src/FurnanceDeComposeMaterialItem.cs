/*
 * Shows one item that decomposition yields, as an icon plus a "×count" label. Set stores the id
 * and count and then calls Init to draw them.
 */
using UnityEngine;

public class FurnanceDeComposeMaterialItem : MonoBehaviour {

    [SerializeField]
    BagShowItem m_Item;

    [SerializeField]
    NGUILabel m_Label;

    public int m_NeedID {get;private set;}
    private int m_Count;
    public bool Enough{get;private set;}
    public int m_Slot;
    void Start()
    {

    }

    public virtual void Set(int iNeedId, int iNum)
    {
        m_NeedID = iNeedId;
        m_Count = iNum;

        Init();
    }
    void Init()
    {
        // Adding the char '×' to a string yields a string, so a count of 3 displays as "×3".
        m_Label.text = '×'+ m_Count.ToString();
        m_Item.Set(m_NeedID,0);
    }


    /// <summary>
    /// Returns the item's bundle name, or logs an error and returns an empty string when the id is
    /// not in the item table.
    /// </summary>
    string GetItemAddres(int pID)
    {
        string adrs = string.Empty;

        if (DataManager.Instance.ItemData.ContainsKey(pID))
            adrs = DataManager.Instance.ItemData[pID].BundleName;
        else
        {
            LogManager.Log_Error("BagItem Class ID is Error ("+ pID+")");
        }
        return adrs;
    }
}
