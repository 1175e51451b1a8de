/// <summary>
/// How much of one item the material bag holds in all (an entry of PlayerInfomation.BankBagData.BagData).
/// </summary>
public class BankItem
{
    public int ID;

    public int Count;
}
