/*
 * Plain data about a platform user; its strings default to empty and level to -1, so a fresh
 * object holds no null strings.
 */
namespace core.common.app.platform.userServices.friends
{
    public class PlatformUser
	{
		public int inGameId;
		public bool installed;
		public string name = string.Empty;
		public string secondName = string.Empty;
		public string email = string.Empty;
		public string id = string.Empty;
		public string avatarUrl = string.Empty;
		public int level = -1;
		public string locale = string.Empty;
	}
}
