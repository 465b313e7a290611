/*
 * Extends ITickable with calls that start and stop dragging a VGSprite.
 */
using com.galmetia.app.common;

using com.quarevex.display;

namespace com.galmetia.app.client.ui
{
	public interface IDragger : ITickable
	{
		void startDrag(VGSprite sprite);
		void stopDrag(VGSprite sprite);
	}
}
