/*
 * Extends the base user with ids from several login platforms, a numeric dUserId and a ralledorID,
 * all read from a Pack after the base user's own fields. String ids start empty instead of null,
 * so an unset id and an empty one look the same to callers. isRalledorUser holds once ralledorID
 * is non-empty, and isGuestUser holds when the base key is set but ralledorID is not.
 */
using core.common.app.platform.userServices.sso;
using com.galmetia.utils.serialization;
using com.galmetia.types;
using com.quarevex.util;
using com.galmetia.app.client;
using com.quarevex;
using core.common.user;

namespace core.common.app.platform
{
	public class PlatformBindedUser : User
	{
        //----------------------------------
        //  Fields
        //----------------------------------
        private int _dUserId;

		/// <summary>
		/// With these empty defaults, a user that was never deserialized reports no platform ids
		/// and is not treated as a ralledor user.
		/// </summary>
		private string _gameCenterID = string.Empty;
		private string _googlePlayGamesID = string.Empty;
		private string _wpId = string.Empty;
		private string _amazonId = string.Empty;
		private string _facebookID = string.Empty;
        private string _vkID = string.Empty;
        private string _armorGamesID = string.Empty;
        private string _ralledorID = string.Empty;

        //----------------------------------
        //  Constructor
        //----------------------------------
        public PlatformBindedUser()
		{
		}

		//----------------------------------
		//  Properties
		//----------------------------------
		public string gameCenterID
		{
			get
			{
				return _gameCenterID;
			}
			set
			{
				_gameCenterID = value;
			}
		}
        

        public string googlePlayGamesID
		{
			get
			{
				return _googlePlayGamesID;
			}
			set
			{
				_googlePlayGamesID = value;
			}
		}

        public string wpId
        {
            get
            {
                return _wpId;
            }
            set
            {
                _wpId = value;
            }
        }


        public string amazonId
        {
            get
            {
                return _amazonId;
            }
            set
            {
                _amazonId = value;
            }
        }

  

        public string facebookID
		{
			get
			{
				return _facebookID;
			}
			set
			{
				_facebookID = value;
			}
		}

        public string vkID
        {
            get
            {
                return _vkID;
            }
            set
            {
                _vkID = value;
            }
        }

        public string armorGamesID
        {
            get
            {
                return _armorGamesID;
            }
            set
            {
                _armorGamesID = value;
            }
        }


        public string ralledorID
        {
            get
            {
                return _ralledorID;
            }
            set
            {
                _ralledorID = value;
            }
        }

        public int dUserId 
        { 
            get 
            { 
                return _dUserId;
            } 
            set 
            {
                _dUserId = value;
            } 
        }

        //----------------------------------
        //  public
        //----------------------------------

        public override void deserialize(Pack pack)
        {
            // Fields are read in wire order: the base user, then the platform ids, then dUserId,
            // then ralledorID. Changing this order breaks reading.
            base.deserialize(pack);
			
            deserializePlatformServices(pack);

            _dUserId = pack.getInt();
            _ralledorID = pack.getUTF();
        }

		private void deserializePlatformServices(Pack pack)
		{
			// The first platform id arrives as a long and is stored as its decimal text; the six
			// ids after it are read as UTF strings in the order shown, which is their order on the
			// wire.
			VGLong ssoProviderID = pack.getLong(new VGLong());
			_gameCenterID = ssoProviderID.toDecString();
			_googlePlayGamesID = pack.getUTF();
			_wpId = pack.getUTF();
			_amazonId = pack.getUTF();
			_facebookID = pack.getUTF();
            _vkID = pack.getUTF();
            _armorGamesID = pack.getUTF();           
		}

        public bool isRalledorUser()
        {
            // Null and "" both count as having no ralledor id.
            return !string.IsNullOrEmpty(_ralledorID);
        }

        /// <summary>
        /// A user is a guest when the user has a key but no ralledor id.
        /// </summary>
        public bool isGuestUser()
        {
            // Example: key "abc" with ralledorID "" is a guest, key "abc" with ralledorID "7" is
            // not, and an empty key is never a guest whatever ralledorID holds.
            return !(string.IsNullOrEmpty(_key) || isRalledorUser());
        }
    }    
}
