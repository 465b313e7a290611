/*
 * Event name constants for three splash milestones: loaded, visible and finished.
 */
using com.quarevex;

namespace com.galmetia.app.client.splash
{
	public class SplashEvent:VGObject
	{
		public SplashEvent ()
		{
		}
		public const string SPLASH_LOADED = "splashLoaded";
		public const string SPLASH_FINISHED = "splashFinished";
		public const string SPLASH_VISIBLE = "splashVisible";
	}
}
