/*
 * Declares a single parameterless onSegmentsLoaded notification for implementers.
 */
namespace com.galmetia.app.client.resources.segments
{
	public interface ILoadSegments
	{
		void onSegmentsLoaded();
	}
}
