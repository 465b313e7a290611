/*
 * Declares loading and unloading of a ResourceSegment, polling via tick, and progress returned as
 * a double.
 */
namespace com.galmetia.app.client.resources.segments
{
	public interface ILoadManager
	{
		void init(ResourceSegment segment);
		void clear();
		void unload(ResourceSegment segment);
		bool tick();
		double getPercentComplete();
	}
}
