/*
 * Declares a single parameterless update method that returns nothing.
 */
namespace com.galmetia.locales
{
	public interface ILocaleUpdater
	{
		void update();
	}
}
