/*
 * Google Play configuration that builds a market details link from the app id and uses it for both
 * updating and rating.
 */
using System;
using com.quarevex.util;

namespace com.galmetia.app.stores
{
	public class GooglePlayStoreConfig : StoreConfig
	{
		public GooglePlayStoreConfig()
		{
			
		}

		public override String updateAppURL
		{
			get{ return StringUtil.concat("market://details?id=", _appId);}
		}

		public override String rateAppURL
		{
			get{ return updateAppURL;}
		}
	}
}
