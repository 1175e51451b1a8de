/*
 * Shows one input material a furnace recipe needs: the item icon, plus a label formatted with the
 * required count and chosen by whether the player has enough. Callers read Enough and m_Slot after
 * calling Set. Set stores the id and required count and then calls Init. Init compares ore, slag
 * and crude oil against the guild furnace stock. Every other id goes to InitNum, which reads an
 * equipment fragment, a card fragment, or the bank bag, depending on the item type in the item
 * table.
 */
using UnityEngine;

public class FurnanceComposeMaterialItem : MonoBehaviour {

    [SerializeField]
    BagShowItem m_Item;

    [SerializeField]
    NGUILabel m_Label;

    /// <summary>
    /// Bag slot of the needed item as found by InitNum, or -1 when no equipment or card entry
    /// matched.
    /// </summary>
    public int m_Slot = -1;
    public int m_NeedID {get;private set;}
    private int m_NeddCount;
    /// <summary>
    /// True when the owned amount is at least the required count. It is only meaningful after Set.
    /// </summary>
    public bool Enough{get;private set;}
    void Start()
    {

    }

    /// <summary>
    /// Entry point. It overwrites the id and count, then recomputes Enough, the label and (for bag
    /// items) m_Slot.
    /// </summary>
    public virtual void Set(int iNeedId, int iNeedCount)
    {
        m_NeedID = iNeedId;
        m_NeddCount = iNeedCount;

        Init();
    }

    void Init()
    {
        // The icon is drawn with a count of 0, so the amount is shown only through m_Label.
        m_Item.Set(m_NeedID,0);
        // Ore, slag and crude oil are counted from the guild furnace stock rather than the bag,
        // and these branches set Enough from that stock but never set m_Slot.
        if (m_NeedID == GameEnum.Ore)
        {
            Enough = PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.Ironore >= m_NeddCount;
            if (Enough)
                m_Label.text = string.Format(StringLoc.Loc("tE3MyBagNum"),m_NeddCount);
            else
                m_Label.text = string.Format(StringLoc.Loc("tE4MyBagNum"),m_NeddCount);
        }
        else if (m_NeedID == GameEnum.Slag)
        {
            Enough = PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.devilElite >= m_NeddCount;
            if (Enough)
                m_Label.text = string.Format(StringLoc.Loc("tE3MyBagNum"),m_NeddCount);
            else
                m_Label.text = string.Format(StringLoc.Loc("tE4MyBagNum"),m_NeddCount);
        }
        else if (m_NeedID == GameEnum.CrudeOil)
        {
            Enough = PlayerInfomation.Instance.Clan.MyGuildFurnaceInfo.crude >= m_NeddCount;
            if (Enough)
                m_Label.text = string.Format(StringLoc.Loc("tE3MyBagNum"),m_NeddCount);
            else
                m_Label.text = string.Format(StringLoc.Loc("tE4MyBagNum"),m_NeddCount);
        }
        else
        {
            InitNum();
        }
    }


    /// <summary>
    /// Looks up the item's bundle name. If the id is missing from the item table, it logs an error
    /// and returns an empty string.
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

    void InitNum()
    {
        int n = 0;

        // When the id is not in the item table this returns before anything is set, so Enough and
        // the label keep their earlier values (Enough is false on a fresh object).
        if(!DataManager.Instance.ItemData.ContainsKey(m_NeedID))
            return;

        var l = DataManager.Instance.ItemData[m_NeedID];
        // Item types 12 and 13 are read from the equipment bag, and types 1 and 16 from the card
        // bag. In both cases the owned amount is FragmentCount, and it is 0 when no entry exists.
        if (l.ItemType == 13 || l.ItemType == 12)
        {
            EquipmentInfo equipinfo = PlayerInfoDataTool.GetEquipmentBag(m_NeedID);
            m_Slot = equipinfo != null ? equipinfo.bagSlot : -1;
            n = equipinfo != null ? equipinfo.FragmentCount : 0;
        }
        else if(l.ItemType == 16 || l.ItemType == 1)
        {
            CardInfo cardinfo = PlayerInfoDataTool.GetCardBag(m_NeedID);
            m_Slot = cardinfo != null ? cardinfo.bagSlot : -1;
            n = cardinfo != null ? cardinfo.FragmentCount : 0;
        }
        else
        {
            // All other item types take their slot and count from the bank bag.
            m_Slot = PlayerInfomation.Instance.BankBagData.Get(m_NeedID);
            n = PlayerInfomation.Instance.BankBagData.GetNum(m_NeedID);
        }
        // Example: needing 5 with 3 owned gives Enough false and the tE4MyBagNum text; owning 5 or
        // more gives tE3MyBagNum. Both texts are given only the required count, not the owned one.
        Enough = n >= m_NeddCount;
        if (n >= m_NeddCount)
        {

            m_Label.text = string.Format(StringLoc.Loc("tE3MyBagNum"),m_NeddCount);
        }
        else
        {
            m_Label.text = string.Format(StringLoc.Loc("tE4MyBagNum"),m_NeddCount);

        }

    }

    void InitNumGuild()
    {
    }
}
