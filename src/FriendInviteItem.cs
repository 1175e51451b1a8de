/// <summary>
/// An invite-a-friend achievement on Panel_FriendInvite (criteria type 35): the same row as any
/// achievement, with its progress and the button that claims the reward.
/// </summary>
public class FriendInviteItem : AchievementItem
{
}
