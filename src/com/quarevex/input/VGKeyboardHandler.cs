/*
 * Declares input callback interfaces for keys, characters and text, mouse wheel direction and
 * two-point touch, plus an empty marker interface.
 */
namespace com.quarevex.input
{
	public interface VGKeyboardHandler
	{
		void handleKeyDown(int universalKeyCode);
		void handleKeyUp(int universalKeyCode);
		void handleCharInput(int charCode);
		void handleTextChanged(string text);
	}

	public interface VGMouseWheelHandler
	{
		void onMouseWheelChanged(bool wheelDirection);
	}

	public interface VGMultiTouchHandler
	{
		void handleMultiTouch(double x1, double y1, double x2, double y2);
		void stopMultiTouch();
	}

	public interface VGInteractObject
	{
	}
}
