/*
 * App Store configuration whose update URL is the store's app link built by appending the app id,
 * and whose rate URL reuses the same link.
 */
using System;
using com.quarevex.util;

namespace com.galmetia.app.stores
{
	public class AppleIOSStoreConfig : StoreConfig
	{
		public AppleIOSStoreConfig()
		{
		}

		public override String updateAppURL
		{
			get{ return StringUtil.concat("http://itunes.apple.com/app/id", _appId);
			}
		}

		public override String rateAppURL
		{
			get{ return updateAppURL;}
		}
	}
}
