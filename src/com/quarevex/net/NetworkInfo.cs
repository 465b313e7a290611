/*
 * Reports true when Unity sees any network reachability, not that a server answers.
 */
using UnityEngine;

namespace com.quarevex.net
{
	public static class NetworkInfo
	{
		public static bool isInternetConnection()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}
}
