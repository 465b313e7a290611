/*
 * Values for the leading int of a login reply, chosen between in LoginToRalledorAction.
 */
namespace game.actions.login
{
	public class ResponsePackType
	{
		public const int PLATFORM_USER_FOUND = 1;
		public const int USER_REGISTERED = 2;
	}
}
