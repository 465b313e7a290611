/*
 * String names of UI events, each value carrying a "ui_" prefix. Listeners match on the exact
 * string, so a sender and a listener must use the same constant, and changing a value changes
 * which handlers fire.
 */
using com.quarevex;

namespace com.galmetia.gui
{
    public class UIEvent : VGObject
    {
        public const string STAGE_CLICKED = "ui_stageClicked";
        public const string BUTTON_PRESSED = "ui_buttonPressed";
        public const string DIALOG_ADDED = "ui_dialogAdded";
        public const string DIALOG_CLOSED = "ui_dialogClosed";
        public const string SHOW_ACTOR = "ui_showActor";
        public const string HIDE_ACTOR = "ui_hideActor";
        public const string LIST_INITIALIZED = "ui_listInitialized";
        public const string LIST_ITEM_SELECTED = "ui_listItemSelected";
        public const string FULLSCREEN_ENTER = "ui_fullscreenEnter";
        public const string FULLSCREEN_EXIT = "ui_fullscreenExit";
        public const string KEYBOARD_CLOSED = "ui_keyboardClosed";
    }
}
