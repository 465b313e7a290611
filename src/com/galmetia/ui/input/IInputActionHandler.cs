/*
 * Declares a single method that receives an InputAction to handle.
 */
namespace com.galmetia.ui.input
{
	public interface IInputActionHandler
	{
		void handleInputAction(InputAction action);
	}
}
