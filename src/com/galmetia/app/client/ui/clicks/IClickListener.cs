/*
 * Declares processClick, which receives the VGSprite involved in a click.
 */
using com.quarevex.display;

namespace com.galmetia.app.client.ui.clicks
{
	public interface IClickListener
	{
		void processClick(VGSprite sprite);
	}
}
