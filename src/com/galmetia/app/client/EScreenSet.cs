using com.galmetia.app.client.screen;

namespace com.galmetia.app.client
{
	/// <summary>
	/// Screen set names used by the config; the numbers are ScreenSet's.
	/// </summary>
	public static class EScreenSet
	{
		public const int EXTRA_SMALL = ScreenSet.XS;
		public const int SMALL = ScreenSet.S;
		public const int MEDIUM = ScreenSet.M;
		public const int EXTRA_LARGE = ScreenSet.L;
		public const int WEB = ScreenSet.WEB;
	}
}
