/*
 * Maps the platform codes below to short string tags. Passing -1 to toShortStringID, or calling
 * the overload that takes no argument, first replaces the code with the result of
 * VGSystem.getPlatformID(). NONE, UNITY and any code not listed all give "none".
 */
using com.quarevex;

namespace com.galmetia
{
    public class PlatformID: VGObject
    {
	    public const int NONE		= 0; 
	    public const int APPLE		= 1;
	    public const int GOOGLE		= 2;
	    public const int AMAZON		= 3;
	    public const int WINDOWS_STORE = 4;
	    public const int STEAM		= 5;

	    public const int VK			= 20;
	    public const int FACEBOOK	= 21;
	    public const int ARMOR_GAMES = 22;
	    public const int KONGREGATE	= 23;
	    public const int OK			= 24;
	    public const int MOI_MIR	= 25;

	    public const int UNITY		= 26;

	    public static string toShortStringID(int platformID)
	    {
		    // -1 stands for the running platform. For example, if the running platform reports 2,
		    // the result is "a".
		    if(platformID == -1)
		    {
			    platformID = VGSystem.getPlatformID();
		    }

		    switch ( platformID )
		    {
		    case APPLE:			return "i";
		    case GOOGLE:		return "a";
		    case AMAZON:		return "am";
		    case WINDOWS_STORE:	return "w";
		    case STEAM:			return "s";

		    case VK:			return "vk";
		    case FACEBOOK:		return "fb";
		    case ARMOR_GAMES:	return "ag";
		    case KONGREGATE:	return "k";
		    case OK:			return "ok";
		    case MOI_MIR:		return "moi";
                default:            return "none";
            }
        }

	    public static string toShortStringID()
	    {
		    return toShortStringID(-1);
        }
    }

}
