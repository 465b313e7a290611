/*
 * Base store configuration that takes the app id from Unity's Application.identifier. validate
 * only logs warnings and never throws: one when the id is empty and one when either URL is empty.
 * The base URLs are always empty, so only a subclass that overrides both passes.
 */
using com.quarevex;
using UnityEngine;

namespace com.galmetia.app.stores
{
	public class StoreConfig : VGObject
	{
		public StoreConfig()
		{
			_appId = Application.identifier;
		}

		public void validate()
		{
			if (_appId == string.Empty)
			{
				Debug.Log("WARNING: App id is not set " + this);
			}

			if(updateAppURL == string.Empty || rateAppURL == string.Empty)
			{
				Debug.Log("WARNING: StoreConfig is absract but it's instance is used");
			}
		}

		public virtual string updateAppURL
		{
			get{ return string.Empty;}
		}

		public virtual string rateAppURL
		{
			get{ return string.Empty;}
		}

		protected string _appId = string.Empty;
	}
}
