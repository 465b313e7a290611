/*
 * Declares a single tick method for objects that advance in steps.
 */
namespace com.galmetia.app.common
{
	public interface ITickable
	{
		void tick();
	}
}
