/*
 * Integer alignment constants: center is 0, then left, right, top and bottom are 1 to 4.
 */
using com.quarevex;

namespace com.galmetia.gui
{
	public class Align : VGObject
	{
		public Align ()
		{
		}

		public const int CENTER = 0;
		public const int LEFT = 1;
		public const int RIGHT = 2;
		public const int TOP = 3;
		public const int BOTTOM = 4;
	}
}
