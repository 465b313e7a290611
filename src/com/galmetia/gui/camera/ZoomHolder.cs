/*
 * Declares a single setter that takes a zoom level as a double.
 */
namespace com.galmetia.gui.camera
{
	public interface ZoomHolder
	{
		void setZoom(double zoom);
	}
}
