using com.galmetia.app.common;
using com.galmetia.net.requests;

namespace com.quarevex
{
	/// <summary>
	/// The app on the Unity player: the player's frames drive the tick controller and the request
	/// queue, and the player's screen gives the initial screen size.
	/// </summary>
	public class PlatformDependentApp : App
	{
		protected virtual void Update()
		{
			App.tickController.tick();
			RequestQueue.getInstance().tick();
		}

		protected virtual void OnApplicationPause(bool paused)
		{
			App.tickController.onPauseUnPause();
		}

		protected override int initialScreenWidth()
		{
			return UnityEngine.Screen.width;
		}

		protected override int initialScreenHeight()
		{
			return UnityEngine.Screen.height;
		}
	}
}
