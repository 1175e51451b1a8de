/// <summary>
/// What happened to a mine entry that the menu is told about. Update, Add and Remove carry the
/// server's mine operate types 0, 1 and 2 (SessionGameClient.On_updateMineHoleSimpleInfo).
/// </summary>
public enum OperationResponse
{
    Update = 0,
    Add = 1,
    Remove = 2,
    Succeed = 3,
}
