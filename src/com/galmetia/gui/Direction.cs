/*
 * Groups integer direction codes as constants: NONE is -1, the two axes are 0 and 1, the four
 * sides are 2 to 5, next and previous are 6 and 7, and the four corners are 8 to 11. They are
 * plain ints, so any int is accepted wherever these codes are expected.
 */
namespace com.galmetia.gui
{
    /// <summary>
    /// Integer codes.
    /// </summary>
    public class Direction
    {
        public const int NONE = -1;
        public const int HORIZONTAL = 0;
        public const int VERTICAL = 1;
        public const int LEFT = 2;
        public const int RIGHT = 3;
        public const int UP = 4;
        public const int DOWN = 5;
        public const int NEXT = 6;
        public const int PREV = 7;
        public const int TOP_LEFT = 8;
        public const int TOP_RIGHT = 9;
        public const int BOTTOM_LEFT = 10;
        public const int BOTTOM_RIGHT = 11;
    }
}
