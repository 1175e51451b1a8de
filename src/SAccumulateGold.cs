/// <summary>
/// Holds a charge total, a rank, a card limit and two reward lists. They are written as three ints,
/// then the item list, then the card list, and read back in that order.
/// </summary>
public class SAccumulateGold 
{
	public int sum;          //充值的总额
	public int rank;         //当前名次
	public int cardLimitCount;    //卡牌的数量
	public vectorRewardItems itemsVec;
	public vectorRewardItems cardsVec;
	public SAccumulateGold()
	{
		sum = 0;
		// New records start with a card limit of 1, and rank stays 0.
		cardLimitCount = 1;
	}
	public static void Write(Packet os, SAccumulateGold v)
	{
		os.WriteInt( v.sum ); 
		os.WriteInt( v.rank ); 
		os.WriteInt( v.cardLimitCount ); 
		vectorRewardItems.Write( os, v.itemsVec ); 
		vectorRewardItems.Write( os, v.cardsVec ); 
	}
	
	public static void Read(Packet ins, out SAccumulateGold v)
	{
		v = new SAccumulateGold();
		v.sum = ins.ReadInt(); 
		v.rank = ins.ReadInt(); 
		v.cardLimitCount = ins.ReadInt(); 
		vectorRewardItems.Read( ins, out v.itemsVec ); 
		vectorRewardItems.Read( ins, out v.cardsVec ); 
	}
}
