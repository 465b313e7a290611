/*
 * Fills the inherited map with fixed codes for a standard keyboard, after base.init() has run. In
 * each setValue call, the first argument is the device key code that getKeyCode receives and the
 * second is the universal code it returns. Nothing is mapped until init() is called, so before
 * that getKeyCode returns -1 for every key. The universal codes are grouped by kind of key, and
 * inside several groups they follow the device codes at a fixed offset.
 */
namespace com.galmetia.ui.input
{
    public class ASCIIKeyboardKey : InputDeviceKey
    {
        public ASCIIKeyboardKey() : base() 
        {
        }

        public override void init()
        {
            base.init();

            // Control keys take universal codes 1 to 8. For example, device 8 gives 1, so isKey(8,
            // 1) is true.
            _keyToUniversalKey.setValue(8, 1); //"BACKSPACE";
            _keyToUniversalKey.setValue(4, 2);//"BREAK";
            _keyToUniversalKey.setValue(16, 3);//"CAPS_LOCK";
            _keyToUniversalKey.setValue(17, 4);//"CONTROL";
            _keyToUniversalKey.setValue(18, 5);//"ALT";
            _keyToUniversalKey.setValue(20, 6);//"CAPS_LOCK";
            _keyToUniversalKey.setValue(27, 7);//"ESCAPE";
            _keyToUniversalKey.setValue(32, 8);//"SPACE", " ",

            // These punctuation and editing keys take 9 to 14, and device 188 gives 9.
            _keyToUniversalKey.setValue(188, 9);//"COMMA";
            _keyToUniversalKey.setValue(15, 10);//"DELETE";
            _keyToUniversalKey.setValue(192, 11);//"DIVIDE";
            _keyToUniversalKey.setValue(9, 12);//"TAB";
            _keyToUniversalKey.setValue(187, 13);//"EQUALSIGN";
            _keyToUniversalKey.setValue(189, 14);//"MINUS";

            // Digit row: the universal code is the device code minus 33, so 48 gives 15 and 57
            // gives 24.
            _keyToUniversalKey.setValue(48, 15);//"0";
            _keyToUniversalKey.setValue(49, 16);//"1";
            _keyToUniversalKey.setValue(50, 17);//"2";
            _keyToUniversalKey.setValue(51, 18);//"3";
            _keyToUniversalKey.setValue(52, 19);//"4";
            _keyToUniversalKey.setValue(53, 20);//"5";
            _keyToUniversalKey.setValue(54, 21);//"6";
            _keyToUniversalKey.setValue(55, 22);//"7";
            _keyToUniversalKey.setValue(56, 23);//"8";
            _keyToUniversalKey.setValue(57, 24);//"9";

            // Further punctuation keys continue the numbering from 25 to 31.
            _keyToUniversalKey.setValue(190, 25);//"PERIOD";
            _keyToUniversalKey.setValue(219, 26);//"LBRACKET";
            _keyToUniversalKey.setValue(220, 27);//"BACKSLASH";
            _keyToUniversalKey.setValue(221, 28);//"RBRACKET";
            _keyToUniversalKey.setValue(222, 29);//"QUOTE";

            _keyToUniversalKey.setValue(186, 30);// "SEMICOLON";
            _keyToUniversalKey.setValue(191, 31);//"SLASH";

            // Navigation and lock keys take 32 to 39, and device 33 gives 32.
            _keyToUniversalKey.setValue(33, 32);//"PAGEUP";
            _keyToUniversalKey.setValue(34, 33);//"PAGEDOWN";
            _keyToUniversalKey.setValue(35, 34);//"END";
            _keyToUniversalKey.setValue(36, 35);//"HOME";
            _keyToUniversalKey.setValue(45, 36);//"INSERT";
            _keyToUniversalKey.setValue(46, 37);//"EXTENDED_DELETE";
            _keyToUniversalKey.setValue(19, 38);//"PAUSE";
            _keyToUniversalKey.setValue(145, 39);//"NUMLOCK";

            // Letters: the universal code is the device code minus 25, so 65 gives 40 and 90 gives
            // 65.
            _keyToUniversalKey.setValue(65, 40);//"A";
            _keyToUniversalKey.setValue(66, 41);//"B";
            _keyToUniversalKey.setValue(67, 42);//"C";
            _keyToUniversalKey.setValue(68, 43);//"D";
            _keyToUniversalKey.setValue(69, 44);//"E";
            _keyToUniversalKey.setValue(70, 45);//"F";
            _keyToUniversalKey.setValue(71, 46);//"G";
            _keyToUniversalKey.setValue(72, 47);//"H";
            _keyToUniversalKey.setValue(73, 48);//"I";
            _keyToUniversalKey.setValue(74, 49);//"J";
            _keyToUniversalKey.setValue(75, 50);//"K";
            _keyToUniversalKey.setValue(76, 51);//"L";
            _keyToUniversalKey.setValue(77, 52);//"M";
            _keyToUniversalKey.setValue(78, 53);//"N";
            _keyToUniversalKey.setValue(79, 54);//"O";
            _keyToUniversalKey.setValue(80, 55);//"P";
            _keyToUniversalKey.setValue(81, 56);//"Q";
            _keyToUniversalKey.setValue(82, 57);//"R";
            _keyToUniversalKey.setValue(83, 58);//"S";
            _keyToUniversalKey.setValue(84, 59);//"T";
            _keyToUniversalKey.setValue(85, 60);//"U";
            _keyToUniversalKey.setValue(86, 61);//"V";
            _keyToUniversalKey.setValue(87, 62);//"W";
            _keyToUniversalKey.setValue(88, 63);//"X";
            _keyToUniversalKey.setValue(89, 64);//"Y";
            _keyToUniversalKey.setValue(90, 65);//"Z";

            // Arrow keys 37 to 40 map to 66 to 69, which is the device code plus 29.
            _keyToUniversalKey.setValue(37, 66);//"LEFT_ARROW";
            _keyToUniversalKey.setValue(38, 67);//"UP_ARROW";
            _keyToUniversalKey.setValue(39, 68);//"RIGHT_ARROW";
            _keyToUniversalKey.setValue(40, 69);//"DOWN_ARROW";

            // Function keys: the device code minus 42, so 112 gives 70 and 123 gives 81.
            _keyToUniversalKey.setValue(112, 70);//"F1";
            _keyToUniversalKey.setValue(113, 71);//"F2";
            _keyToUniversalKey.setValue(114, 72);//"F3";
            _keyToUniversalKey.setValue(115, 73);//"F4";
            _keyToUniversalKey.setValue(116, 74);//"F5";
            _keyToUniversalKey.setValue(117, 75);//"F6";
            _keyToUniversalKey.setValue(118, 76);//"F7";
            _keyToUniversalKey.setValue(119, 77);//"F8";
            _keyToUniversalKey.setValue(120, 78);//"F9";
            _keyToUniversalKey.setValue(121, 79);//"F10";
            _keyToUniversalKey.setValue(122, 80);//"F11";
            _keyToUniversalKey.setValue(123, 81);//"F12";

            // Keypad digits: the device code minus 14, so 96 gives 82 and 105 gives 91. The keypad
            // operator keys that follow continue from 92 to 96.
            _keyToUniversalKey.setValue(96, 82);//"NUMPAD_0";
            _keyToUniversalKey.setValue(97, 83);//"NUMPAD_1";
            _keyToUniversalKey.setValue(98, 84);//"NUMPAD_2";
            _keyToUniversalKey.setValue(99, 85);//"NUMPAD_3";
            _keyToUniversalKey.setValue(100, 86);//"NUMPAD_4";
            _keyToUniversalKey.setValue(101, 87);//"NUMPAD_5";
            _keyToUniversalKey.setValue(102, 88);//"NUMPAD_6";
            _keyToUniversalKey.setValue(103, 89);//"NUMPAD_7";
            _keyToUniversalKey.setValue(104, 90);//"NUMPAD_8";
            _keyToUniversalKey.setValue(105, 91);//"NUMPAD_9";
            _keyToUniversalKey.setValue(106, 92);//"MULTIPLY";
            _keyToUniversalKey.setValue(107, 93);//"ADD";
            _keyToUniversalKey.setValue(109, 94);//"SUBTRACT";
            _keyToUniversalKey.setValue(110, 95);//"DECIMAL";
            _keyToUniversalKey.setValue(111, 96);//"DIVIDE";

            // Universal codes 97 and 98 follow the keypad block.
            _keyToUniversalKey.setValue(144, 97);//"NUMLOCK";
            _keyToUniversalKey.setValue(13, 98);//"ENTER";

            _keyToUniversalKey.setValue(27, 7);//"ESCAPE";

            // Device 126 maps to universal 100.
            _keyToUniversalKey.setValue(126, 100);//"STACKTICK";

        }
    }
}
