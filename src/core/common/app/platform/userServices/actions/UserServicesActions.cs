using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.quarevex.util;
using core.common.app.platform.userServices.sso.actions;

namespace core.common.app.platform.userServices.actions
{
	/// <summary>
	/// Action codes sent as the "a" parameter for user service requests. init does nothing.
	/// </summary>
	public class UserServicesActions
    {
        //BIND USER TO PLATFORM ID
        public const string BIND_USER = "us_bu";
        //FIND USER BY PLATFORM USER ID
        public const string FIND_USER = "us_fu";

        //LOAD FRIENDS FOR SERVICE
        public const string LOAD_FRIENDS = "us_lf";
		
		public const string LINK_DEVICE = "us_ld";
		//----------------------------------
		//  Constructor
		//----------------------------------
		public UserServicesActions()
		{
		}

        //----------------------------------
        //  methods
        //----------------------------------
        public static void init()
        {
			
        }
    }
}
