/*
 * Forwards a clicked sprite to every registered click listener in registration order. Adding a
 * listener that is already present does nothing, and removing an unknown one does nothing, so each
 * listener gets a given click at most once.
 */
using com.quarevex.display;
using com.quarevex;

namespace com.galmetia.app.client.ui.clicks
{
	public class ClickProcessor : VGObject
	{
		public ClickProcessor():base()
		{
			_clickListeners = new VGVector<IClickListener>();
		}

		public void De()
		{
		}

		public void processClick(VGSprite sprite)
		{
			foreach (IClickListener listener in _clickListeners)
			{
				listener.processClick(sprite);
			}
		}

		public void addClickListener(IClickListener listener)
		{
			if (_clickListeners.indexOf(listener) < 0)
			{
				_clickListeners.push(listener);
			}
		}

		public void removeClickListener(IClickListener listener)
		{
			int id = _clickListeners.indexOf(listener);

			if(id >= 0)
			{
				_clickListeners.splice(id, 1);
			}
		}

		private VGVector<IClickListener> _clickListeners;
	}
}
