/*
 * Declares hooks for segments loaded, closing, and another ISubUIComponent being added.
 */
namespace com.galmetia.gui
{
	public interface ISubUIComponent
	{
		void onSegmentsLoaded();
		void onClose();
		void onComponentAdded(ISubUIComponent component);
	}
}
