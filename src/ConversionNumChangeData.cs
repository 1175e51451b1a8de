/*
 * Holds one row with an id, type, count and gold cost, read from columns 0 to 3 in that order. A
 * non-numeric cell throws.
 */
using System;

public class ConversionNumChangeData
{
    public ConversionNumChangeData(string[] itemInfoList)
    {
        ID = int.Parse(itemInfoList[0]);
        Type = int.Parse(itemInfoList[1]);
        Num = int.Parse(itemInfoList[2]);
        NeedGold = int.Parse(itemInfoList[3]);
    }

    public int ID { get; private set; }

    public int Type { get; private set; }

    public int Num { get; private set; }

    public int NeedGold { get; private set; }
}
