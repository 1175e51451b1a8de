/// <summary>
/// Wraps one charge item row and derives month-card flags from its Value, each flag set by its own
/// comparison.
/// </summary>
public class ChargeItemData
{
    public ChargeItemData(string[] itemInfoList)
    {
        Id = int.Parse(itemInfoList[0]);
        Value = int.Parse(itemInfoList[1]);
        // Price is kept as the raw string and is not parsed.
        Price = itemInfoList[2];

		// Value 1024 or 1025 counts as a month card. 1024 also sets IsNormalSingleMonthCard, and
		// 1025 sets IsNormalForeverMonthCard.
		if(Value==1024||Value==1025)
		{
			IsMonthCard=true;
		}
		else
		{
			IsMonthCard=false;
		}
		if(Value==1024)
		{
			IsNormalSingleMonthCard=true;
		}
		else
		{
			IsNormalSingleMonthCard=false;
		}
		if(Value==1025)
		{
			IsNormalForeverMonthCard=true;
		}
		else
		{
			IsNormalForeverMonthCard=false;
		}
		// 1026 sets only IsFunctiomMonthCard and leaves IsMonthCard false.
		if(Value==1026)
		{
			IsFunctiomMonthCard=true;
		}
		else
		{
			IsFunctiomMonthCard=false;
		}
    }

    public int Id { get; private set; }

    public int Value { get; private set; }

    public string Price { get; private set; }
    
    public bool IsNormalSingleMonthCard { get; private set; }

    public bool IsNormalForeverMonthCard { get; private set; }

    public bool IsMonthCard { get; private set; }

    public bool IsFunctiomMonthCard { get; private set; }

    public override string ToString()
    {
        return "Id: " + Id.ToString();
    }
}
