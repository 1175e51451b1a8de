/// <summary>
/// Achievement criteria types; 35 is the one that Panel_InviteFriendInfo lists.
/// </summary>
public enum CriteriaType
{
    CT_InvitePlayer = 35,
}
