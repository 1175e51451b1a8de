using System.Collections.Generic;

/// <summary>
/// The material bag (PlayerInfomation.BankBagData): item stacks by bag slot, and the total held of
/// each item. An item stays listed with a total of 0 once all of it is used.
/// </summary>
public class BankBag
{
    private readonly SortedDictionary<int, SItemInfo> m_Slots = new SortedDictionary<int, SItemInfo>();

    /// <summary>Total held by item ID.</summary>
    public Dictionary<int, BankItem> BagData = new Dictionary<int, BankItem>();

    public void Reset()
    {
        m_Slots.Clear();
        BagData.Clear();
    }

    /// <summary>Puts the stack item in its slot, in place of what the slot held.</summary>
    public void Update(SItemInfo item)
    {
        SItemInfo old;
        if (m_Slots.TryGetValue(item.slot, out old))
        {
            m_Slots.Remove(item.slot);
            recount(old.ID);
        }
        if (item.count > 0)
            m_Slots[item.slot] = item;
        recount(item.ID);
    }

    public void Remove(int slot)
    {
        SItemInfo old;
        if (m_Slots.TryGetValue(slot, out old))
        {
            m_Slots.Remove(slot);
            recount(old.ID);
        }
    }

    /// <summary>Total held of the item, or -1 when the bag never held it.</summary>
    public int GetNum(int id)
    {
        BankItem item;
        return BagData.TryGetValue(id, out item) ? item.Count : -1;
    }

    /// <summary>The first slot holding the item, or -1.</summary>
    public int Get(int id)
    {
        foreach (SItemInfo stack in m_Slots.Values)
        {
            if (stack.ID == id)
                return stack.slot;
        }
        return -1;
    }

    /// <summary>Where num of the item are taken from: count by slot, in slot order, as many as the bag holds.</summary>
    public Dictionary<int, int> Get(int id, int num)
    {
        Dictionary<int, int> taken = new Dictionary<int, int>();
        foreach (SItemInfo stack in m_Slots.Values)
        {
            if (num <= 0)
                break;
            if (stack.ID != id)
                continue;
            int count = stack.count < num ? stack.count : num;
            taken.Add(stack.slot, count);
            num -= count;
        }
        return taken;
    }

    private void recount(int id)
    {
        int total = 0;
        foreach (SItemInfo stack in m_Slots.Values)
        {
            if (stack.ID == id)
                total += stack.count;
        }
        BankItem item;
        if (!BagData.TryGetValue(id, out item))
        {
            item = new BankItem();
            item.ID = id;
            BagData.Add(id, item);
        }
        item.Count = total;
    }
}
