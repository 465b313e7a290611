/*
 * Exposes read-only x, y, width and height values, all as doubles.
 */
namespace com.galmetia.utils.math
{
	public interface Obstacle
	{
		double x { get; }
		double y { get; }
		double width { get; }
		double height { get; }
	}
}
