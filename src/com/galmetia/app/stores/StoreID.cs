/*
 * Maps the platform reported by VGSystem to one of the store id constants below; any platform not
 * listed gives UNKNOWN_STORE (-1).
 */
using com.quarevex;
namespace com.galmetia.app.stores
{
	public class StoreID : VGObject
	{
		public StoreID()
		{
			
		}

		public static int getCurrentStoreID()
		{
			switch(VGSystem.getPlatformID())
			{
			case PlatformID.APPLE:
				// The Apple platform is split by OS: iOS and macOS each map to their own store,
				// and any other OS gives UNKNOWN_STORE.
				if(VGSystem.getOS() == VGSystem.OS_IOS)
				{
					return APPLE_IOS_APP_STORE;
				}
				else if(VGSystem.getOS() == VGSystem.OS_MAC)
				{
					return APPLE_MAC_APP_STORE;
				}
				else
				{
					return UNKNOWN_STORE;
				}	
			case PlatformID.GOOGLE:
				return GOOGLE_PLAY_STORE;
			case PlatformID.AMAZON:
				return AMAZON_STORE;
			case PlatformID.WINDOWS_STORE:
				return WINDOWS_STORE;
			case PlatformID.STEAM:
				return STEAM_STORE;
			case PlatformID.VK:
				return VK_STORE;
			case PlatformID.FACEBOOK:
				return FACEBOOK_STORE;
			case PlatformID.ARMOR_GAMES:
				return ARMOR_GAMES_STORE;
			case PlatformID.KONGREGATE:
				return KONGREGATE_STORE;
			case PlatformID.OK:			
				return OK_STORE;
			case PlatformID.MOI_MIR:
				return MOI_MIR_STORE;
			default:
				return UNKNOWN_STORE;
			}
		}

		/// <summary>
		/// Every id is distinct: known stores run from 1 to 12, unknown is -1, and no store uses 0.
		/// </summary>
		public const int UNKNOWN_STORE = -1;

		public const int APPLE_IOS_APP_STORE = 1;

		public const int APPLE_MAC_APP_STORE = 2;

		public const int GOOGLE_PLAY_STORE = 3;

		public const int AMAZON_STORE = 4;

		public const int WINDOWS_STORE = 5;

		public const int STEAM_STORE = 6;

		public const int VK_STORE = 7;

		public const int FACEBOOK_STORE = 8;

		public const int ARMOR_GAMES_STORE = 9;

		public const int KONGREGATE_STORE = 10;

		public const int OK_STORE = 11;

		public const int MOI_MIR_STORE = 12;
	}
}
